using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 게임 메니저는 이제 전역적으로 쓰이는 스크립트들을 모아둔곳.<br/>
/// 여기저기에 떨어져있는 변수, 로직들을 하나로 합쳐서 관리합니다.<br/>
/// 이런 Manager는 프로그래밍에서 흔하게 쓰이는 패턴입니다. (Fa‎çade Pattern)<br/>
/// 모두 사용하는 스크립트를 가져오기 위해 Singleton패턴을 사용 합니다.<br/>
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public static bool editMode = true;
	/// <summary>
	/// Kill thresholds for the endless-mode jewel tiers, in rising order. Index 0 is the lower edge
	/// used for the progress bar.
	/// </summary>
	public static int[] unlimitKillCount = new int[11] { 0, 40, 80, 140, 220, 320, 440, 580, 740, 920, 1120 };

	// 게임 내 TimeScale은 별도로 관리
	public static float GameTimeScale = 1f;

	public delegate void MonsterKillCallback();
	public float slowTimeValue;  // 스킬 사용시 슬로모션 설정

	public bool isPlayingGame;  // 게임 플레이 상태

	public MonsterKillCallback monsterKillCallback;  // 몬스터 킬 시 호출되는 함수

	#region Kill Count

	/// <summary> 몬스터 카운트 </summary>
	private int monsterCount;

	/// <summary> 몬스터 타입별 킬 카운트 </summary>
	public Dictionary<MONSTERTYPE, int> killCountList;

	/// <summary> 부위 카운트 </summary>
	public Dictionary<MonsterPartsType, int> destroyCountList;

	/// <summary> 인 게임 내 시간 </summary>
	private TimeSpan gameTimer;

	/// <summary> 일시정지 후 시간 </summary>
	private TimeSpan pausingTimer;

	#endregion

	#region 보상 (Reward)

	/// <summary> 보상 골드 </summary>
	private int rewardGold;

	/// <summary> 보상 쥬얼 </summary>
	private int rewardJewel;

	/// <summary> 보상 경험치 </summary>
	private int rewardExp;

	/// <summary> 남은 몬스터 숫자 </summary>
	[Range(0f, float.PositiveInfinity)]
	private int totalMonsterCount;


	#endregion

	/// <summary> 죽은 횟수</summary>
	private int dieCount;


	private int shotCount;
	private int hitCount;

	#region methods

	/// <summary> 초기화 (Awake) </summary>
	private void Awake()
	{
		// Every counter is reset in Awake so a new scene begins its session at zero.
		Application.targetFrameRate = 60;

		// 게임 내 모든 요소 초기화
		InitKillCount();
		InitTimer();
		InitReward();
		InitDieCount();
		InitShotCount();
		InitTotalMonsterCount();
	}

	/// <summary> 초기화 (Start) </summary>
	void Start()
	{
		GameTimeScale = 1f;
	}

	/// <summary> 몬스터 킬 카운트 초기화 </summary>
	private void InitKillCount()
	{
		// 몬스터 카운트 초기화
		monsterCount = 0;

		// 몬스터 타입별 킬 카운트 초기화
		killCountList = new Dictionary<MONSTERTYPE, int>();

		// Adds one entry for every enum value, assuming the MONSTERTYPE values run from 0 without
		// gaps; AddKillCount throws for any key that was not added.
		for (int i = 0; i < Enum.GetNames(typeof(MONSTERTYPE)).Length; i++)
		{
			killCountList.Add((MONSTERTYPE)i, 0);
		}

		// 부위별 파괴 카운트 초기화
		destroyCountList = new Dictionary<MonsterPartsType, int>();

		for (int i = 0; i < Enum.GetNames(typeof(MonsterPartsType)).Length; i++)
		{
			destroyCountList.Add((MonsterPartsType)i, 0);
		}
	}

	void Update()
	{
		UpdateGameTimer();
	}

	#region Game Action

	/// <summary> 게임 시작 </summary>
	public static void StartGame()
	{
		GetInstance.isPlayingGame = true;
	}

	/// <summary> 게임 일시정지 </summary>
	public static void StopGame()
	{
		GetInstance.isPlayingGame = false;
	}

	/// <summary> 스테이지 Time.timeScale 조절기 </summary>
	/// <param name="inGameAction"> 인게임 조절 플래그 </param>
	/// <param name="targetScale"> 변경할 때 TimeScale </param>
	public static void TimeScaler(bool inGameAction, float targetScale)
	{
		// An in-game change stores the speed, but a speed of 0 does not touch Time.timeScale.
		// Outside the game, 0 pauses and 1 brings back the stored in-game speed rather than 1.
		if (inGameAction)
		{
			GameTimeScale = targetScale;

			if (targetScale > 0f)
				Time.timeScale = GameTimeScale;
		}
		else if (targetScale == 0f)
		{
			Time.timeScale = 0f;
		}
		else if (targetScale == 1f)
		{
			Time.timeScale = GameTimeScale;
		}
	}

	/// <summary> 슬로우 모션 시간료 </summary>
	public IEnumerator SlowMotion()
	{
		Time.timeScale = slowTimeValue;
		// WaitForSeconds runs on scaled time, so the real wait is roughly slowTimeValue * 2
		// divided by slowTimeValue, about 2 seconds.
		yield return new WaitForSeconds(slowTimeValue * 2);
		Time.timeScale = 1f;
	}

	#endregion

	#region Kill Count Methods

	/// <summary> 몬스터 카운트 반환 </summary>
	public static int MonsterCount
	{
		get
		{
			return GetInstance.monsterCount;
		}
	}

	/// <summary> 몬스터 카운트 세팅 </summary>
	/// <param name="monsters">  </param>
	public static void SetMonsterCount( int monsters )
	{
		// This adds to the count rather than replacing it, despite the name.
		GetInstance.monsterCount += monsters;
	}

	/// <summary> 몬스터 타입별 킬 카운트 추가 </summary>
	public static void AddKillCount( MONSTERTYPE monsterType )
	{
		GetInstance.killCountList[monsterType]++;
        MissionManager.Totalkill(1);

		if (GetInstance.monsterKillCallback != null)
		{
			GetInstance.monsterKillCallback();
		}
	}

	/// <summary> 총 몬스터 킬 수 </summary>
	public static int TotalKillCount
	{
		get
		{
			int total = 0;

			foreach (var currKillCount in GetInstance.killCountList)
			{
				total += currKillCount.Value;
			}

			return total;
		}
	}

	/// <summary> 부위별 파괴 카운트 반환 </summary>
	public static int PartsCount( MonsterPartsType monsterParts )
	{
		return GetInstance.destroyCountList[monsterParts];
	}

	/// <summary> 부위별 파괴 카운트 추가 </summary>
	public static void AddDestroy( MonsterPartsType monsterParts )
	{
		GetInstance.destroyCountList[monsterParts]++;

		switch (monsterParts)
		{
			case MonsterPartsType.Arm:
				MissionManager.CollectArm(1);
				break;
			case MonsterPartsType.Leg:
				MissionManager.CollectLeg(1);
				break;
			case MonsterPartsType.Head:
				MissionManager.HeadShot(1);
				break;
			default:
				break;
		}
	}

	#endregion

	#region Timer Methods

	/// <summary> 게임 내 시간 반환 </summary>
	public static TimeSpan GameTime
	{
		get { return GetInstance.gameTimer; }
	}

	/// <summary> 게임 내 시간 초기화 </summary>
	private void InitTimer()
	{
		gameTimer = TimeSpan.Zero;
		pausingTimer = TimeSpan.Zero;
	}

	/// <summary> 게임 내 시간 갱신 (Update) </summary>
	private void UpdateGameTimer()
	{
		// Scaled deltaTime is used, so the timer stops while timeScale is 0 and runs slower during
		// slow motion.
		if (isPlayingGame)
			gameTimer = gameTimer.Add(TimeSpan.FromSeconds(Time.deltaTime));
	}

	#endregion

	#region Reward Methods

	public static int RewardGold
	{
		get { return GetInstance.rewardGold; }
	}

	public static int RewardJewel
	{
		get { return GetInstance.rewardJewel; }
	}

	public static int RewardExp
	{
		get { return GetInstance.rewardExp; }
	}

	/// <summary> 보상 초기화 </summary>
	private void InitReward()
	{
		rewardGold = 0;
		rewardJewel = 0;
		rewardExp = 0;
	}

	/// <summary> 골드 추가 </summary>
	/// <param name="amount"> 추가할 골드 </param>
	public static void AddRewardGold( int amount )
	{
		GetInstance.rewardGold += amount;
	}

	/// <summary> 보석 추가 </summary>
	public static void SetRewardJewel()
	{
		// In endless mode each tier passed adds its bonus on every call, so the reward grows with
		// each call. Otherwise the reward is one jewel per 10 kills, rounded down, for example 57
		// kills gives 5.
		if (Wave19.IsDm)
		{
			int currentRemain = 1;
		
			if (TotalKillCount >= unlimitKillCount[currentRemain])
			{
				GetInstance.rewardJewel += 10;
				currentRemain++;
			}
			if (TotalKillCount >= unlimitKillCount[currentRemain])
			{
				GetInstance.rewardJewel += 20;
				currentRemain++;
			}
			if (TotalKillCount >= unlimitKillCount[currentRemain])
			{
				GetInstance.rewardJewel += 30;
				currentRemain++;
			}
			if (TotalKillCount >= unlimitKillCount[currentRemain])
			{
				GetInstance.rewardJewel += 50;
				currentRemain++;
			}
			if (TotalKillCount >= unlimitKillCount[currentRemain])
			{
				GetInstance.rewardJewel += 70;
				currentRemain++;
			}
			if (TotalKillCount >= unlimitKillCount[currentRemain])
			{
				GetInstance.rewardJewel += 100;
				currentRemain++;
			}
			if (TotalKillCount >= unlimitKillCount[currentRemain])
			{
				GetInstance.rewardJewel += 130;
				currentRemain++;
			}
			if (TotalKillCount >= unlimitKillCount[currentRemain])
			{
				GetInstance.rewardJewel += 160;
				currentRemain++;
			}
			if (TotalKillCount >= unlimitKillCount[currentRemain])
			{
				GetInstance.rewardJewel += 200;
				currentRemain++;
			}
			if (TotalKillCount >= unlimitKillCount[currentRemain])
			{
				GetInstance.rewardJewel += 250;
				currentRemain++;
			}

			// Shows progress between the last tier reached and the next one. For example, 100
			// kills gives the range 80 to 140; past the last tier the bar stays on the last range.
			currentRemain = Mathf.Min(currentRemain, unlimitKillCount.Length - 1);
			GameObject.Find("UI Root").GetComponent<UIManager>().UnlimitBarUpdate(unlimitKillCount[currentRemain - 1], unlimitKillCount[currentRemain]);
		}
		else
		{
			GetInstance.rewardJewel = TotalKillCount / 10;
		}
	}

	/// <summary> 경험치 추가 </summary>
	public static void AddRewardExp( int index )
	{
		GetInstance.rewardExp += index;
	}

	#endregion

	#region 남은 몬스터 숫자

	/// <summary> 남은 몬스터 숫자를 반환 </summary>
	public static int GetTotalMonsterCount
	{
		get
		{
			return GetInstance.totalMonsterCount;
		}
	}

	/// <summary> 남은 몬스터 숫자 갱신</summary>
	public static void SetTotalMonsterCount( int index )
	{
		GetInstance.totalMonsterCount = index;

		Singleton<UIManager>.GetInstance.UpdateRemainMonCount();
	}

	/// <summary> 남은 몬스터 숫자 갱신</summary>
	public static void UpdateTotalMonsterCount()
	{
		GetInstance.totalMonsterCount--;

		Singleton<UIManager>.GetInstance.UpdateRemainMonCount();
	}

	private void InitTotalMonsterCount()
	{
		totalMonsterCount = 0;
	}
	#endregion



	#region 죽은 횟수

	/// <summary> 적용 죽음 횟수 </summary>
	public static int DieCount
	{
		get
		{
			return GetInstance.dieCount;
		}
	}

	private void InitDieCount()
	{
		dieCount = 0;
	}

	public static void AddDieCount()
	{
		GetInstance.dieCount++;
	}

	#endregion

	#region 초기화(샷횟수, 명중횟수...)

	public static int ShotCount
	{
		get
		{
			return GetInstance.shotCount;
		}
	}

	public static int HitCount
	{
		get
		{
			return GetInstance.hitCount;
		}
	}

	private void InitShotCount()
	{
		shotCount = 0;
		hitCount = 0;
	}

	public static void AddShotCount()
	{
		GetInstance.shotCount++;
	}

	public static void AddHitCount()
	{
		GetInstance.hitCount++;
	}

	#endregion



	#region Quest Methods

	/// <summary> 퀘스트 완료했나?</summary>
	/// <param name="stageCondition">
	///  1. 타입
	///	 2. 임계값
	///	</param>
	public static bool IsQuestComplete( StageCondition stageCondition )
	{
		switch (stageCondition.condition)
		{
			case ConditionType.Accurancy:
			case ConditionType.None:
				// Accuracy is compared in whole percent. No shot counts as 0%, as QuestProgress
				// shows it, so nothing is divided by zero.
				return (ShotCount == 0 ? 0 : (int)((HitCount * 1f) / (ShotCount * 1f) * 100)) >= (int)(stageCondition.amount * 100);
			case ConditionType.AllHeadShot:
				// This needs one head hit per counted monster; extra head hits make it fail.
				return PartsCount(MonsterPartsType.Head) == MonsterCount;
			case ConditionType.CollectArms:
				return PartsCount(MonsterPartsType.Arm) >= stageCondition.amount;
			case ConditionType.CollectLegOrArms:
				return PartsCount(MonsterPartsType.Arm) + PartsCount(MonsterPartsType.Leg) >= stageCondition.amount;
			case ConditionType.CollectLegs:
				return PartsCount(MonsterPartsType.Leg) >= stageCondition.amount;
			case ConditionType.HeadShotCount:
				return PartsCount(MonsterPartsType.Head) >= stageCondition.amount;
			case ConditionType.RemindHP:
				// If both health values are integers this division truncates, so any health below
				// the maximum gives 0.
				return Singleton<PlayerManager>.GetInstance.currentHealth / Singleton<PlayerManager>.GetInstance.maxHealth >= stageCondition.amount;
			case ConditionType.DieCount:
				return DieCount <= stageCondition.amount;
			case ConditionType.Time:
				// The +1 allows for the roughly 0.05 to 0.09 seconds the timer has run past the
				// limit at clear time.
				return GameTime.TotalSeconds <= stageCondition.amount + 1; // + 1 이유 : 스테이지 클리어 시 GameTime.TotalSeconds = stageCondition.amount + 0.05 ~ 0.09 로 나옴, 오차라 생각하고 예외 처리
			case ConditionType.KillCount:
				return TotalKillCount >= stageCondition.amount;
			default:
				return false;
		}
	}

	/// <summary> 퀘스트 진행도 반환 </summary>
	/// <param name="stageCondition">
	///  1. 타입
	///	 2. 임계값
	///	</param>
	public static string QuestProgress( StageCondition stageCondition )
	{
		switch (stageCondition.condition)
		{
			case ConditionType.Accurancy:
				// ShotCount 0 is shown as 0% so nothing is divided by zero.
				string accuracy = ShotCount == 0 ? "0" : (((HitCount * 1f) / (ShotCount * 1f)) * 100).ToString("0");

				return accuracy + "%" + " / " + (stageCondition.amount * 100).ToString("0") + "%";
			case ConditionType.AllHeadShot:
				return PartsCount(MonsterPartsType.Head) + " / " + MonsterCount;
			case ConditionType.CollectArms:
				return PartsCount(MonsterPartsType.Arm) + " / " + stageCondition.amount;
			case ConditionType.CollectLegOrArms:
				return PartsCount(MonsterPartsType.Arm) + PartsCount(MonsterPartsType.Leg) + " / " + stageCondition.amount;
			case ConditionType.CollectLegs:
				return PartsCount(MonsterPartsType.Leg) + " / " + stageCondition.amount;
			case ConditionType.HeadShotCount:
				return PartsCount(MonsterPartsType.Head) + " / " + stageCondition.amount;
			case ConditionType.RemindHP:
				return (Singleton<PlayerManager>.GetInstance.currentHealth / Singleton<PlayerManager>.GetInstance.maxHealth * 100).ToString("0") + " / " + (stageCondition.amount * 100).ToString("0");
			case ConditionType.DieCount:
				return DieCount + " / " + stageCondition.amount;
			case ConditionType.Time:
				return GameTime.TotalSeconds.ToString("0") + " / " + stageCondition.amount;
			case ConditionType.KillCount:
				return TotalKillCount + " / " + stageCondition.amount;
			default:
				return string.Empty;
		}
	}

	/// <summary> 전부 클리어 했나? </summary>
	public static bool CheckQuestAllClear()
	{
		if (SaveLoadDataManager.CurrentStageInformation.clearCondition1 && SaveLoadDataManager.CurrentStageInformation.clearCondition2 && SaveLoadDataManager.CurrentStageInformation.clearCondition3)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	#endregion

	#endregion
}
