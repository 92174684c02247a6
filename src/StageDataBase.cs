using UnityEngine;

public class StageDataBase : ScriptableObject {
	
	public StageDatas[] stageData;
	
	public StageDatas Get(int index)
	{
		return stageData[index];
	}
	
	/// <summary>
	/// Returns the first entry, or a new one when the array is empty.
	/// </summary>
	public StageDatas GetByItemType() 
	{
		for(int i = 0; i < stageData.Length; i++)
		{
			return stageData[i];
		}
		return new StageDatas();
	}
}

/// <summary>
/// One stage's settings. stageCondition holds the three quests of the stage, matching
/// StageInformation.clearCondition1 to 3.
/// </summary>
[System.Serializable]
public class StageDatas
{
	public int stageNum;
	public string stageName;
	public string stageExplanation;
	public int completeRewardJewelAmount;
	public int completeRewardGoldAmount;
	public System.Collections.Generic.List<StageCondition> stageCondition = new System.Collections.Generic.List<StageCondition>();
	public bool isFirstStage;
	public bool cantCutScript;
}

/// <summary>
/// amount is a count, a fraction (Accurancy, RemindHP) or seconds (Time), as GameManager reads it.
/// </summary>
[System.Serializable]
public class StageCondition
{
	public ConditionType condition;
	public float amount;
}

public enum ConditionType
{
	None = 0,
	Accurancy,
	AllHeadShot,
	CollectArms,
	CollectLegOrArms,
	CollectLegs,
	HeadShotCount,
	RemindHP,
	DieCount,
	Time,
	KillCount,
}
