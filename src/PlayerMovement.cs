/*
 * Once per state entry, after the state's normalized time passes 0.99, this tells WaveManager that
 * the player movement has ended; the flag stops repeat calls.
 */
using UnityEngine;

/// <summary>
/// Player movement.
/// </summary>
public class PlayerMovement : StateMachineBehaviour {
	
	private bool animationStarted = false;
	
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		animationStarted = true;
	}

	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		
		base.OnStateUpdate(animator, stateInfo, layerIndex);
		if(animationStarted && stateInfo.normalizedTime > 0.99f)
		{
			animationStarted = false;
			Singleton<WaveManager>.GetInstance.PlayerMovementEnd();
		}
	}
}
