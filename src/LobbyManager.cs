/*
 * Runs the title lobby. On start it keeps the screen awake, fades in three title elements in turn
 * and loads the extra lobby scene additively. Each frame it forces portrait or landscape according
 * to isPortrait, which the Portrait button toggles. Button handlers continue to the select or
 * intro scene, reset saved data, or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LobbyManager : MonoBehaviour
{
	public bool isPortrait;
	public bool isStory;

	public TweenAlpha[] taArray;

	public UILabel screenRotLabel;

	public GameObject tapLabel;

	public GameObject loadingImage;

	public GameObject[] seqeunceTitle;

	private bool LoginSuccess;

	private TweenAlpha taStory;

	private TweenAlpha taTap;
	public string lobbyAddedName = "LobbyAdded";

	void Start()
	{
		// 화면 고정
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Singleton<SaveLoadDataManager>.GetInstance.isFirstTitle = true;

		// The name "return" skips the title fade and the additive load.
		if (lobbyAddedName == "return")
		{
			return;
		}
		StartCoroutine(Title());

		SceneManager.LoadScene(lobbyAddedName, LoadSceneMode.Additive);
	}

	void Update()
	{
		// 포트레이트면 세로 모드 강제
		if (isPortrait)
		{
			Screen.orientation = ScreenOrientation.Portrait;
		}
		// 아니면 가로모드로 강제
		else
		{
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
		}
	}

	/// <summary>
	/// Enables the three tweens 1.5, 2.5 and 3.5 seconds after start.
	/// </summary>
	private System.Collections.IEnumerator Title()
	{
		yield return new WaitForSeconds(1.5f);

		taArray[0].enabled = true;

		yield return new WaitForSeconds(1f);

		taArray[1].enabled = true;

		yield return new WaitForSeconds(1f);

		taArray[2].enabled = true;
	}

	#region Button Feedback Methods
	/// <summary> 이어 하기 버튼 </summary>
	public void StartGame()
	{
		DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);


		// Once stage 2 is open, the select scene loads directly. Otherwise the intro loads only
		// when the current orientation already matches isPortrait, and the tap does nothing else.
		if (SaveLoadDataManager.GetStageInformation(2).isOpend == true )
		{
			SceneManager.LoadScene("_2SelectScene NewUI 181226");
		}
		else
		{
			if (isPortrait)
			{
				if (Screen.orientation == ScreenOrientation.Portrait)
				{
					SceneManager.LoadScene("_0IntroScene");
				}
			}
			else
			{
				if (Screen.orientation == ScreenOrientation.LandscapeLeft)
				{
					SceneManager.LoadScene("_0IntroScene");
				}
			}
		}
	}

	/// <summary> 데이터베이스 초기화 </summary>
	public void DataBaseInit()
	{
		DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);

		// Reset, save, then load, so the data held in memory is reread from what was just saved.
		Singleton<SaveLoadDataManager>.GetInstance.ResetGameData();
		Singleton<SaveLoadDataManager>.GetInstance.SaveGameData();
		Singleton<SaveLoadDataManager>.GetInstance.LoadGameData();
	}

	/// <summary> 퀴트 버튼 </summary>
	public void QuitGame()
	{
		Application.Quit();
	}

	public void Portrait()
	{
		isPortrait = !isPortrait;
		Screen.autorotateToLandscapeLeft = !Screen.autorotateToLandscapeLeft;
		Screen.autorotateToPortrait = !Screen.autorotateToPortrait;
		// Update forces the new orientation from isPortrait again on the next frame.
		Screen.orientation = ScreenOrientation.AutoRotation;
	}

	#endregion

}
