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
