using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// The in-game HUD on "UI Root": HP, bullets, aim, pick-ups, messages, panels, the result window
/// and the scene changes.
/// </summary>
public class UIManager : Singleton<UIManager>
{
	[Header("[ HP ]")]
	public UISprite hpBar;
	public UILabel hpLabel;

	[Header("[ Bullet ]")]
	public UILabel bulletLabel;
	public UILabel reloadLabel;
	public UILabel chainSawLabel;
	public GameObject noAmmo;
	public GameObject replaceBulletWindowButton;
	public UILabel replaceBulletLabel;
	public UILabel addBulletAmountLabel;
	public GameObject ShotBtn;
	public GameObject shotButtonBox;

	[Header("[ Aim ]")]
	// One per AimState, in the enum's order; the one of the current state is shown.
	public GameObject[] aimSprites;
	// Shown on the shot button while the aim is on something to search or pick up.
	public GameObject searchShotSprite;
	public GameObject Spr_AutoAimTutorial;

	[Header("[ Get Item ]")]
	public UILabel getItemLabel;
	// One per Items value, from AMMO on.
	public GameObject[] getItemIcons;

	[Header("[ Weapon ]")]
	public GameObject WeaponList;

	[Header("[ Item ]")]
	// One per ItemType, in the enum's order; each uses its item (InventoryManager.UseItem).
	public GameObject[] itemButtons;

	[Header("[ Message ]")]
	public UILabel systemMessageLabel;
	public UILabel objectLabel;
	public GameObject btnScriptSkip;

	[Header("[ Panel ]")]
	// The HUD's panels by index; 14 is the game-over panel.
	public GameObject[] panels;
	public GameObject CheckWindow;
	public GameObject notEnoughWindow;
	public UILabel notEnoughLabel;
	public GameObject continuePanel;
	public UILabel continueLabel;
	// Set during an ad revival; the continue countdown waits while it is set.
	public bool Medical;
	public GameObject[] scratch;

	[Header("[ Result ]")]
	public GameObject resultWindow;
	public UILabel resultLabel;

	[Header("[ Counter ]")]
	public UILabel remainMonLabel;
	public UILabel waveNumLabel;
	public UISprite unlimitBar;
	public UILabel unlimitLabel;
	public UILabel userPropertyLabel;
	public UIWidget screenFade;

	void Start()
	{
		// The buttons are shown anew after each use, which may use the item up.
		foreach (GameObject button in itemButtons)
			EventDelegate.Add(button.GetComponent<UIButton>().onClick, UpdateItemButtons);
		UpdateItemButtons();
	}

	#region HP / Bullet

	public void HPProgressUpdate(float currentHealth)
	{
		hpBar.fillAmount = currentHealth / Singleton<PlayerManager>.GetInstance.maxHealth;
		hpLabel.text = currentHealth.ToString("0");
	}

	/// <summary>
	/// Far weapons (guns) show "magazine / reserve", the others their durability.
	/// </summary>
	public void BulletLabelUpdate(int magazineOrDurability, int reserve, WeaponRangeType weaponRangeType)
	{
		if (weaponRangeType == WeaponRangeType.Far)
			bulletLabel.text = magazineOrDurability + " / " + reserve;
		else
			bulletLabel.text = magazineOrDurability.ToString();
	}

	public void UpdateChainSawLabel(string state)
	{
		chainSawLabel.text = state;
	}

	public void ShowNoAmmo(bool isShow)
	{
		NGUITools.SetActive(noAmmo, isShow);
	}

	/// <summary> The bullets the weapon in hand has in all. </summary>
	public void UpdateReplaceBulletWindowLabel()
	{
		if (WeaponManager.currentWeaponBase)
			replaceBulletLabel.text = WeaponManager.currentWeaponBase.currentTotalBullet.ToString();
	}

	/// <summary> magazineCount magazines were added, e.g. 1 magazine of 30 shows "+30". </summary>
	public void UpdateAddBulletAmountLabel(WeaponType weaponType, int magazineCount)
	{
		addBulletAmountLabel.text = weaponType + " +" + (SaveLoadDataManager.MagazineBullet(weaponType) * magazineCount);
	}

	#endregion

	#region Aim / Weapon / Item

	public void UpdateAimSprite(AimState aimState)
	{
		for (int i = 0; i < aimSprites.Length; i++)
			NGUITools.SetActive(aimSprites[i], i == (int)aimState);
	}

	public void SetShotSprite(bool isSearch)
	{
		NGUITools.SetActive(searchShotSprite, isSearch);
	}

	public void SelectWeapon(WeaponType weaponType)
	{
		Singleton<WeaponManager>.GetInstance.ChangeWeapon(weaponType);
	}

	public void UpdateGetItemLabel(string text)
	{
		StartCoroutine(ShowText(getItemLabel, text, 0f, 2f));
	}

	/// <summary>
	/// An item's button shows while the item is taken and the player is alive.
	/// </summary>
	public void UpdateItemButtons()
	{
		for (int i = 0; i < itemButtons.Length; i++)
			NGUITools.SetActive(itemButtons[i], InventoryManager.GetInstance.IsChoice((ItemType)i) && Singleton<PlayerManager>.GetInstance.isLive);
	}

	public void UpdateGetIconIcon(Items item)
	{
		for (int i = 0; i < getItemIcons.Length; i++)
			NGUITools.SetActive(getItemIcons[i], i == (int)item - (int)Items.AMMO);
	}

	#endregion

	#region Message

	/// <summary>
	/// Shows the message after delay for duration seconds. A later message replaces it.
	/// </summary>
	public void SystemMessage(string message, float delay = 0f, float duration = 3f, EscapeObjectType escapeObjectType = EscapeObjectType.None)
	{
		StartCoroutine(ShowText(systemMessageLabel, message, delay, duration));
	}

	public void ShowSystemMessage(string message, float duration)
	{
		SystemMessage(message, 0f, duration);
	}

	IEnumerator ShowText(UILabel label, string text, float delay, float duration)
	{
		yield return new WaitForSeconds(delay);
		label.text = text;
		yield return new WaitForSeconds(duration);
		if (label.text == text)
			label.text = string.Empty;
	}

	#endregion

	#region Panel

	public void ActivePanel(int index, bool isActive)
	{
		NGUITools.SetActive(panels[index], isActive);
	}

	/// <summary>
	/// The pause popup; time stops while it is open.
	/// </summary>
	public void ShowEscapePopup(bool isShow)
	{
		NGUITools.SetActive(CheckWindow, isShow);
		GameManager.TimeScaler(false, isShow ? 0f : 1f);
		waveNumLabel.text = isShow ? "PAUSE" : "PLACE " + SaveLoadDataManager.SelectStageNumber;
	}

	/// <summary>
	/// Shows or hides the continue countdown; either way an ad revival in progress is over.
	/// </summary>
	public void ContinueSet(bool isShow)
	{
		Medical = false;
		NGUITools.SetActive(continuePanel, isShow);
		UpdateItemButtons();
	}

	public void UserPropertyDisplay()
	{
		userPropertyLabel.text = "Gold " + SaveLoadDataManager.userData.Gold + "  Jewel " + SaveLoadDataManager.userData.Jewel;
	}

	/// <summary> The boss's claw marks of attack step stepIndex (0..4), for a second. </summary>
	public void Scratch(int stepIndex)
	{
		StartCoroutine(ShowScratch(scratch[stepIndex]));
	}

	IEnumerator ShowScratch(GameObject scratchObject)
	{
		NGUITools.SetActive(scratchObject, true);
		yield return new WaitForSeconds(1f);
		NGUITools.SetActive(scratchObject, false);
	}

	/// <summary>
	/// In stage 2 the auto-aim tip shows once, for 3 seconds; shooting waits while it shows.
	/// </summary>
	public IEnumerator Stage2Tutorial()
	{
		if (SaveLoadDataManager.userData.isAutoAimTutorial > 0)
			yield break;

		SaveLoadDataManager.userData.isAutoAimTutorial = 1;
		NGUITools.SetActive(Spr_AutoAimTutorial, true);
		yield return new WaitForSeconds(3f);
		NGUITools.SetActive(Spr_AutoAimTutorial, false);
	}

	#endregion

	#region Counter

	public void UpdateRemainMonCount()
	{
		remainMonLabel.text = GameManager.GetTotalMonsterCount.ToString();
	}

	/// <summary>
	/// The endless stage's bar between the jewel tier reached (lower) and the next (upper).
	/// </summary>
	public void UnlimitBarUpdate(int lower, int upper)
	{
		unlimitBar.fillAmount = (GameManager.TotalKillCount - lower) / (float)(upper - lower);
		unlimitLabel.text = GameManager.TotalKillCount + " / " + upper;
	}

	#endregion

	#region Result / Scene

	/// <summary>
	/// The result: kills, time, the gold, jewels and exp earned and each quest of the stage.
	/// isReward pays the rewards into the save; isClear tells a clear from a game over.
	/// </summary>
	public IEnumerator ResultWindow(bool isReward, bool isClear)
	{
		GameManager.SetRewardJewel();
		if (isReward)
		{
			SaveLoadDataManager.AddGold(GameManager.RewardGold);
			SaveLoadDataManager.AddJewel(GameManager.RewardJewel);
			SaveLoadDataManager.AddExp(GameManager.RewardExp);
		}
		// Either way the stage is over: the bullets and durability used are saved.
		Singleton<SaveLoadDataManager>.GetInstance.SaveGameData();

		string result = (isClear ? "CLEAR" : "GAME OVER")
			+ "\nKill " + GameManager.TotalKillCount
			+ "\nTime " + GameManager.GameTime.TotalSeconds.ToString("0")
			+ "\nGold " + GameManager.RewardGold
			+ "\nJewel " + GameManager.RewardJewel
			+ "\nExp " + GameManager.RewardExp;
		foreach (StageCondition condition in SaveLoadDataManager.SelectStageSetting.stageCondition)
		{
			result += "\n" + SaveLoadDataManager.QuestContent(condition) + " " + GameManager.QuestProgress(condition)
				+ (GameManager.IsQuestComplete(condition) ? " O" : " X");
		}
		resultLabel.text = result;
		NGUITools.SetActive(resultWindow, true);
		SoundManager.GetInstance.PlayUISnd(UISoundType.Result);
		yield break;
	}

	public IEnumerator ShowNextScene(NextSceneType nextSceneType)
	{
		// A paused game would keep the fade and the next scene still.
		Time.timeScale = 1f;
		yield return StartCoroutine(ScreenFadeOut());
		SceneManager.LoadScene(nextSceneType == NextSceneType.Map ? GlobalData.SCENENAME_SELECTSCENE : GlobalData.SCENENAME_GAMESCENEPORTRAIT);
	}

	public IEnumerator ScreenFadeOut()
	{
		yield return StartCoroutine(Fade(0f, 1f));
	}

	public IEnumerator ScreenFadeIn()
	{
		yield return StartCoroutine(Fade(1f, 0f));
	}

	/// <summary> Half a second of real time, so it also runs while the game is paused. </summary>
	IEnumerator Fade(float from, float to)
	{
		for (float t = 0f; t < 0.5f; t += Time.unscaledDeltaTime)
		{
			screenFade.alpha = Mathf.Lerp(from, to, t / 0.5f);
			yield return null;
		}
		screenFade.alpha = to;
	}

	#endregion
}
