using UnityEngine;

public class SpiderBoss_Action : StateMachineBehaviour {

	/// <summary>
	/// Ensures the end callback fires once per state entry, not every frame past 0.99.
	/// </summary>
	bool animationStarted = false;

	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animationStarted = true;
	}
	
	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		base.OnStateUpdate (animator, stateInfo, layerIndex);

		// 0.99 rather than 1 since normalizedTime may not reach exactly 1 before the state exits.
		if (animationStarted == true && stateInfo.normalizedTime > 0.99f)
		{
			animationStarted = false;

			SpiderBoss_Appear appear = GameObject.FindObjectOfType<SpiderBoss_Appear>();
			appear.SpiderBossAnimEnd();
		}
	}
}
