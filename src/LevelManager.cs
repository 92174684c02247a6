/*
 * Sets the spawn level of the listed zombie spawners from whichever rescuer object is active. The
 * last active index in RescuerCG picks a level, which is written into each spawner's first
 * monsterLevels entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public List<GameObject> RescuerCG;
	public List<SpawnRepeatMonster> zombie;
	public int level;

	void Start()
	{
		Debug.Log(RescuerCG.Count);
		for(int i =0; i<RescuerCG.Count; i++)
		{
			if(RescuerCG[i].activeSelf)
			{
				level = i;
			}
		}

		// Indices 0 to 2 give 1, and any index not listed gives 2.
		switch (level)
		{
			case 0:
				LevelSet(1);
				break;
			case 1:
				LevelSet(1);
				break;
			case 2:
				LevelSet(1);
				break;
			case 3:
				LevelSet(2);
				break;
			case 4:
				LevelSet(4);
				break;
			case 5:
				LevelSet(6);
				break;
			case 6:
				LevelSet(8);
				break;
			case 7:
				LevelSet(10);
				break;
			default:
				LevelSet(2);
				break;
		}
	}

	void LevelSet(int inlev)
	{
		foreach (SpawnRepeatMonster cr in zombie)
		{
			cr.monsterLevels[0] = (MonsterLevel)inlev;
		}
	}
}
