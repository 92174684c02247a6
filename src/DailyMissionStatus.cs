/*
 * Keeps six quests, one per QuestList value, built at Start, plus a daily list of at most three
 * entries that SelectQuest fills and QuestClear empties.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DailyMissionStatus : Singleton<DailyMissionStatus> {

	public enum QuestList{
		HeadShot,
		CollectArms,
		CollectLegs,
		WeaponPiece,
		HumanPiece,
		GetItem,
	}
	public struct Quest
	{
		public QuestList QuestListType;
		public int amount;
		public int result;
	}
	public bool isClear;
	
	List<Quest> QList = new List<Quest>();

	List<Quest> DailyQuest = new List<Quest>();

	void Start () {
		for(int i =0; i < 6; i++)
		{
			Quest Q;
			Q.QuestListType = (QuestList)i;
			// HumanPiece and GetItem (values 4 and 5) get a result of 50, and the other four
			// quests get 25.
			if(i == 4 || i ==5) Q.result = 50;
			else Q.result = 25;
			Q.amount = 0;
			QList.Add(Q);
		}

	}
	
	void Update () {
	
	}
	
	void SelectQuest(){
		if(DailyQuest.Count >= 3)return;
		int temp = 0;
		DailyQuest.Add(QList[temp]);
	}

	void Cleared(){
		StartCoroutine(QuestClear());
	}

	public IEnumerator QuestClear(){
		if(DailyQuest.Count > 0 )DailyQuest.Clear();
		yield return null;
	}

	void reward()
	{

	}
}
