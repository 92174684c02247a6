/*
 * After RemoveAtTempArrayMethod arms a timer, Update waits three seconds and then removes the
 * entry equal to this object's parent transform from one shared array on the PlayerManager
 * singleton. The array is picked by the first true flag among isArrow, isForward and isDirection;
 * with none set, nothing is removed. Removal shifts later entries one slot left and clears the
 * final slot. The direction case also zeroes an angle slot and sets the stored TweenAlpha styles
 * to Once.
 */
using UnityEngine;


public class RemoveAtTempArray : MonoBehaviour
{

		private float timer = 0f;
		public bool isArrow = false;
		public bool isForward = false;
		public bool isDirection = false;
	
		private bool isOn = false;
		public TweenAlpha[] taDirArrow;


		/// <summary>
		/// Calling again restarts the three-second count, and a null argument keeps the previously
		/// stored tweens.
		/// </summary>
		public void RemoveAtTempArrayMethod(TweenAlpha[] ta = null){
			timer =0f;
			isOn = true;
			if(ta != null)
				taDirArrow = ta;
		}

		void Update () {
			if(isOn){
				timer +=Time.deltaTime;
			// At 60 frames per second, deltaTime is about 0.0167, so this fires after roughly 180
			// frames.
			if(timer>=3.0f){
				// Disarming before the removal makes each arming trigger only one removal.
				isOn=false; timer =0f;
				if(this.isArrow)
					ArrowTempArray();
				else if(this.isForward)
					ForwardTempArray();
				else if(this.isDirection)
					DirectionTempArray();
			}
			}
		}

		private void ArrowTempArray(){
		for (int i = 0; i < Singleton<PlayerManager>.GetInstance.arrowTempArray.Length; i++) {
			if (this.gameObject.transform.parent == Singleton<PlayerManager>.GetInstance.arrowTempArray [i]) {
				Singleton<PlayerManager>.GetInstance.arrowTempArray [i] = null;
				// For [A,B,C,D] with B matched at i=1, the shift gives [A,C,D,D], and clearing the
				// last slot then gives [A,C,D,null].
				for (int j = i; j <Singleton<PlayerManager>.GetInstance.arrowTempArray.Length - 1; j++) {
					Singleton<PlayerManager>.GetInstance.arrowTempArray [j] = Singleton<PlayerManager>.GetInstance.arrowTempArray [j + 1];
				}
				//마지막 null 삭제를 위해 배열 값 리셋
				Singleton<PlayerManager>.GetInstance.arrowTempArray [Singleton<PlayerManager>.GetInstance.arrowTempArray.Length - 1] = null;
			}
		}
		}

		private void ForwardTempArray(){
		for (int i = 0; i < Singleton<PlayerManager>.GetInstance.forwardTempArray.Length; i++) {
			if (this.gameObject.transform.parent == Singleton<PlayerManager>.GetInstance.forwardTempArray [i]) {
				Singleton<PlayerManager>.GetInstance.forwardTempArray [i] = null;
				for (int j = i; j < Singleton<PlayerManager>.GetInstance.forwardTempArray.Length - 1; j++) {
					Singleton<PlayerManager>.GetInstance.forwardTempArray [j] = Singleton<PlayerManager>.GetInstance.forwardTempArray [j + 1];
				}
				//마지막 null 삭제를 위해 배열 값 리셋
				Singleton<PlayerManager>.GetInstance.forwardTempArray [Singleton<PlayerManager>.GetInstance.forwardTempArray.Length - 1] = null;
			}
		}
		}

		private void DirectionTempArray(){
		for (int i = 0; i < Singleton<PlayerManager>.GetInstance.dirArrowTempArray.Length; i++) {
			if (this.gameObject.transform.parent == Singleton<PlayerManager>.GetInstance.dirArrowTempArray [i]) {
				Singleton<PlayerManager>.GetInstance.dirArrowTempArray [i] = null;
				for (int j = i; j < Singleton<PlayerManager>.GetInstance.dirArrowTempArray.Length - 1; j++) {
					Singleton<PlayerManager>.GetInstance.dirArrowTempArray [j] = Singleton<PlayerManager>.GetInstance.dirArrowTempArray [j + 1];
				}
				//마지막 null 삭제를 위해 배열 값 리셋
				Singleton<PlayerManager>.GetInstance.dirArrowTempArray [Singleton<PlayerManager>.GetInstance.dirArrowTempArray.Length - 1] = null;

				Singleton<PlayerManager>.GetInstance.dirArrowAngleArray[Singleton<PlayerManager>.GetInstance.dirArrowTempArray.Length - 1] =0.0f;
			
				//방향 화살표에 붙어있는 tweenAlpha 복구
				for (int k = 0; k < taDirArrow.Length; k++) {
					taDirArrow[k].style = UITweener.Style.Once;
				}
			}
		}
		}
}
