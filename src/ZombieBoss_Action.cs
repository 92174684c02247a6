/*
 * Animator state behaviour that calls Turn on the scene's ZombieBoss once its state nearly
 * finishes.
 */
using UnityEngine;

public class ZombieBoss_Action : StateMachineBehaviour {
    private bool animationStarted = false;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        animationStarted = true;
    } // func_end : OnStateEnter.

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        base.OnStateUpdate(animator, stateInfo, layerIndex);

        if (animationStarted == true) {
            // normalizedTime passes 0.99 near the end of the first play. Clearing the flag allows
            // one Turn call per time the state is entered.
            if (stateInfo.normalizedTime > 0.99f) {
                animationStarted = false;

                // FindObjectOfType searches the whole scene and returns the first ZombieBoss it
                // finds.
                ZombieBoss zombieBoss = FindObjectOfType<ZombieBoss>();
                zombieBoss.Turn();
            }
        }
    } // func_end : OnStateUpdate.
} // class_end : ZombieBoss_Action.
