using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The intro a new save lands on: plays the intro music and the ment, and a touch on the screen
/// goes on to the stage select.
/// </summary>
public class IntroManager : MonoBehaviour
{
	void Start()
	{
		DontDestroySingleton<SoundManager>.GetInstance.PlayBGM(BGMType.Intro);
		DontDestroySingleton<SoundManager>.GetInstance.PlaySecond(SecondBGMType.Ment);
	}

	/// <summary> 화면 터치 </summary>
	public void TouchScreen()
	{
		SceneManager.LoadScene(GlobalData.SCENENAME_SELECTSCENE);
	}
}
