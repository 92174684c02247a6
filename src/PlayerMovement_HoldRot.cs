/*
 * Calls WaveManager.HoldRot whenever the animator leaves the state this behaviour is attached to.
 */
using UnityEngine;

/// <summary>
/// Player movement.
/// </summary>
public class PlayerMovement_HoldRot : StateMachineBehaviour {
	
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		
		base.OnStateExit(animator, stateInfo, layerIndex);
		Singleton<WaveManager>.GetInstance.HoldRot();
	}
}
