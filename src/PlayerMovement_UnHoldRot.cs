/*
 * Once per state entry, this calls WaveManager.UnHoldRot on the first update where the state's
 * normalized time exceeds 0.99; the flag then blocks repeats until the next entry.
 */
using UnityEngine;

/// <summary>
/// Player movement.
/// </summary>
public class PlayerMovement_UnHoldRot : StateMachineBehaviour {
	
	private bool animationStarted = false;
	
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		animationStarted = true;
	}

	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		
		base.OnStateUpdate(animator, stateInfo, layerIndex);
		if(animationStarted && stateInfo.normalizedTime > 0.99f)
		{
			animationStarted = false;
			Singleton<WaveManager>.GetInstance.UnHoldRot();
		}
	}
}
