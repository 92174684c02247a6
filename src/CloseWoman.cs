/*
 * Once the animator state running this behaviour passes 99 percent of its normalized time, calls
 * TriggerOnFunc on the first ZombieWoman found, once per instance.
 */
using UnityEngine;

public class CloseWoman : StateMachineBehaviour
{
    bool isAnimEnd;

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateUpdate(animator, stateInfo, layerIndex);

        if (!isAnimEnd && stateInfo.normalizedTime > 0.99f)
        {
            isAnimEnd = true;
            ZombieWoman zw = FindObjectOfType<ZombieWoman>();
            zw.TriggerOnFunc();
        }
    }
}
