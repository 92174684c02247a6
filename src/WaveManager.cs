using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The stage flow. waves holds the stage's wave parts in order: each a WaveScript object, inactive
/// until its part starts, with the part's SpawnRepeatMonster spawners as children. A part with
/// wave-clear monsters ends when they are all dead; a part without them (find item mode) ends when
/// its goal is met: the escape objects found, an object read, a door opened, a boss killed. After
/// the last part the stage is clear; the endless stage runs its parts again until the player dies.
/// </summary>
public class WaveManager : Singleton<WaveManager>
{
	public WaveScript[] waves;

	// Every monster spawned in the stage (SpawnRepeatMonster adds them).
	public List<MonsterAIControl> monControl = new List<MonsterAIControl>();

	public int CurrentWavePartsIndex;
	// True between parts and after the last: no shooting then.
	public bool isWaveClear;
	// The part in hand has met its goal.
	public bool clearMonster;
	public bool IsFindItemMode;
	// A found object's text is scrolling up (TouchObject).
	public bool isScrolling;

	int remainMonsterCount;
	bool isMoving;
	List<EscapeObjectType> foundObjects = new List<EscapeObjectType>();

	IEnumerator Start()
	{
		Singleton<UIManager>.GetInstance.waveNumLabel.text = "PLACE " + SaveLoadDataManager.SelectStageNumber;
		GameManager.StartGame();
		do
		{
			for (CurrentWavePartsIndex = 0; CurrentWavePartsIndex < waves.Length; CurrentWavePartsIndex++)
			{
				yield return StartCoroutine(RunWavePart(waves[CurrentWavePartsIndex]));
			}
		} while (Wave19.IsDm);

		// Stage 8 ends at its locked door and the last stage with the escape; each reports back
		// (Stage8DoorOpen, EndEnding) before the clear.
		clearMonster = SaveLoadDataManager.SelectStageNumber != 8 && SaveLoadDataManager.SelectStageNumber != 19;
		// The door is used with the shot button, which waits while isWaveClear is set.
		isWaveClear = clearMonster;
		if (SaveLoadDataManager.SelectStageNumber == 8)
			Singleton<Stage8Manager>.GetInstance.DoorColliderObjectActive();
		else if (SaveLoadDataManager.SelectStageNumber == 19)
			StartCoroutine(Singleton<EndingManager>.GetInstance.StartEnding());
		while (!clearMonster)
			yield return null;

		yield return StartCoroutine(EndWave(true));
	}

	IEnumerator RunWavePart(WaveScript wave)
	{
		clearMonster = false;
		isWaveClear = false;
		wave.gameObject.SetActive(true);
		StartCoroutine(PlayStartScript(wave));

		int monsterCount = 0;
		remainMonsterCount = 0;
		foreach (SpawnRepeatMonster spawner in wave.GetComponentsInChildren<SpawnRepeatMonster>())
		{
			monsterCount += spawner.spawnCount;
			if (spawner.isWaveClearMonster)
				remainMonsterCount += spawner.spawnCount;
		}
		GameManager.SetTotalMonsterCount(monsterCount);
		IsFindItemMode = remainMonsterCount == 0;
		if (!IsFindItemMode)
			SoundManager.GetInstance.PlayUISnd(UISoundType.Wave);

		while (!clearMonster)
			yield return null;

		isWaveClear = true;
		// Turned off so that the endless stage's next round spawns the part again.
		wave.gameObject.SetActive(false);
		Singleton<ScriptManager>.GetInstance.PlayScript(wave.waveEndScript);

		// The player walks on to the next place; PlayerMovementEnd reports the end of the walk.
		if (wave.isPossibleMove)
		{
			isMoving = true;
			Singleton<PlayerManager>.GetInstance.PlayMovementAnimation("Anim_" + SaveLoadDataManager.SelectStageNumber.ToString("00") + "_" + wave.waveNum.ToString("00"));
			while (isMoving)
				yield return null;
		}
	}

	/// <summary>
	/// A part's start line waits until the line in play (the last part's end line) has played; a
	/// part over by then is not announced.
	/// </summary>
	IEnumerator PlayStartScript(WaveScript wave)
	{
		ScriptManager scripts = Singleton<ScriptManager>.GetInstance;
		while (scripts.isScriptPlaying && scripts.currentScript.isEnd == false)
			yield return null;
		if (wave.gameObject.activeSelf)
			scripts.PlayScript(wave.waveStartScript);
	}

	/// <summary>
	/// A wave-clear monster died.
	/// </summary>
	public static void ReduceMonsterCount()
	{
		GetInstance.remainMonsterCount--;
		if (GetInstance.remainMonsterCount <= 0)
			GetInstance.clearMonster = true;
	}

	/// <summary>
	/// Ends the stage once: the game stops, a clear saves the stage's quests and opens the next
	/// stage, and the result shows (paying the rewards on a clear).
	/// </summary>
	public IEnumerator EndWave(bool isClear)
	{
		if (!GameManager.GetInstance.isPlayingGame)
			yield break;

		isWaveClear = true;
		GameManager.StopGame();

		if (isClear)
		{
			StageInformation info = SaveLoadDataManager.CurrentStageInformation;
			List<StageCondition> conditions = SaveLoadDataManager.SelectStageSetting.stageCondition;
			bool wasCompletedClear = info.isCompletedClear;

			// A quest met once stays met.
			info.clearCondition1 |= GameManager.IsQuestComplete(conditions[0]);
			info.clearCondition2 |= GameManager.IsQuestComplete(conditions[1]);
			info.clearCondition3 |= GameManager.IsQuestComplete(conditions[2]);
			info.isCompletedClear = GameManager.CheckQuestAllClear();

			// The complete-clear reward is paid the first time all three quests are met.
			if (info.isCompletedClear && !wasCompletedClear)
			{
				SaveLoadDataManager.AddGold(SaveLoadDataManager.SelectStageSetting.completeRewardGoldAmount);
				SaveLoadDataManager.AddJewel(SaveLoadDataManager.SelectStageSetting.completeRewardJewelAmount);
			}

			// A rescue stage (52 + the survivor's type) rescues its survivor.
			if (SaveLoadDataManager.SelectStageNumber >= 52)
			{
				InventoryManager.GetInstance.GetSurvivorDataBySurvivorType((SurvivorType)(SaveLoadDataManager.SelectStageNumber - 52)).isHave = true;
				InventoryManager.GetInstance.SaveSurvivorData();
			}

			StageInformation next = SaveLoadDataManager.GetStageInformation(SaveLoadDataManager.SelectStageNumber + 1);
			if (next != null)
				next.isOpend = true;
		}

		yield return StartCoroutine(Singleton<UIManager>.GetInstance.ResultWindow(isClear, isClear));
	}

	#region Conditions

	public void Condition_FindObject(EscapeObjectType escapeObjectType)
	{
		foundObjects.Add(escapeObjectType);

		// The escape part is done once the key, the flash light and the gun are found.
		if (Condition_FindObjectCheck(EscapeObjectType.Key) && Condition_FindObjectCheck(EscapeObjectType.FlashLight) && Condition_FindObjectCheck(EscapeObjectType.Gun))
			clearMonster = true;
	}

	public bool Condition_FindObjectCheck(EscapeObjectType escapeObjectType)
	{
		return foundObjects.Contains(escapeObjectType);
	}

	// Each of these events meets the goal of the part in hand.
	public void Condition_OpenDoor() { clearMonster = true; }
	public void Condition_ClearChairBoss() { clearMonster = true; }
	public void BossDie() { clearMonster = true; }
	public void Stage8DoorOpen() { clearMonster = true; }
	public void SpiderBossAttack_In_2Floor() { clearMonster = true; }
	public void EndEnding() { clearMonster = true; }

	#endregion

	#region Player Movement

	public void PlayerMovementEnd()
	{
		isMoving = false;
	}

	// The gyro does not turn the view while the player's movement holds it.
	public void HoldRot()
	{
		Singleton<PlayerManager>.GetInstance.GetComponent<GyroCamera>().enabled = false;
	}

	public void UnHoldRot()
	{
		Singleton<PlayerManager>.GetInstance.GetComponent<GyroCamera>().enabled = true;
	}

	#endregion
}
