using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MonsterTests : IDisposable
{
	/// <summary>N shots of the pistol at the object: aim, press and release the shot button.</summary>
	internal static string Shots(string target, int n)
	{
		string one = "aim " + target + "\npress ShotBtn\nrelease ShotBtn\nwait 0.6\n";
		string all = "";
		for (int i = 0; i < n; i++)
			all += one;
		return all.TrimEnd('\n');
	}

	internal const string Stage3 = "wait 4\nclick StartBtn\nwait 3\nclick btnClose\nclick MapBtn\nwait 1\nclick Stage3\nclick StageInfoWindow/StartBtn";

	/// <summary>
	/// The game scene of a stage in this process, on a new save, as the lobby leaves the kept
	/// managers; before is run on them first. The statics a new process starts with are set back
	/// (tests before may have destroyed the kept managers), so the managers and pools are built anew.
	/// </summary>
	internal static void Game(int stage, Action before = null)
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")));
		PlayerPrefs.Reload();
		typeof(ObjectPoolManager).GetField("isCreated", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		typeof(ManagementManager).GetField("statIndex", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		ManagementManager.managerStaticIndex = 0;
		Scenes.Register();
		SceneManager.LoadScene(Scenes.Lobby);
		EngineLoop.Run(2);
		if (before != null)
			before();
		SaveLoadDataManager.SelectStageNumber = stage;
		SceneManager.LoadScene(Scenes.Game);
		EngineLoop.Run(90);
	}

	internal static MonsterAIControl Monster(MONSTERTYPE type)
	{
		return Array.Find(UnityEngine.Object.FindObjectsOfType<MonsterAIControl>(), m => m.monsterType == type && m.isLive);
	}

	public void Dispose()
	{
		HostRun.ClearScene();
	}

	[Fact]
	public void MonstersComeAttackAndDieUnderFire()
	{
		string output = new HostRun().OpenStages(3).Run(Stage3, "wait 1.5",
			Shots("Monster_BIG_BLACK(Clone)/Root/Head", 3), Shots("Monster_SKULL_BLUE(Clone)/Root/Head", 2),
			"wait 8", "show", Shots("Monster_FAT_SHIRTS(Clone)/Root/HeadArmor", 2), Shots("Monster_FAT_SHIRTS(Clone)/Root/Head", 4),
			"wait 4", "show", "quit");
		string attacked = output.Substring(output.IndexOf("scene: _3GameScene"));
		Assert.Contains("lbRemainMon: 1", attacked);
		Assert.DoesNotContain("lbHP: 100", attacked.Substring(0, attacked.IndexOf("tap:")));
		Assert.Contains("Monster_FAT_SHIRTS(Clone): dieSnd", output);
		Assert.Contains("lbRemainMon: 0", output.Substring(output.LastIndexOf("scene: ")));
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void RescuedSurvivorsRaiseTheMonstersLevelAndHealth()
	{
		Game(3, () =>
		{
			// The fourth rescued survivor makes level index 3: monsters of level 2.
			for (int i = 0; i < 4; i++)
				InventoryManager.GetInstance.survivorData[i].isHave = true;
		});
		MonsterAIControl monster = Monster(MONSTERTYPE.BIG_BLACK);
		Assert.Equal(MonsterLevel.Level_2, monster.monsterLevel);
		Assert.Equal(210f, monster.currentHealth);
		Assert.Equal(210f, monster.MaxHealth());
		// One that waits to be hurt wakes at its first hit, above the database's 150 too.
		monster.monBehaviorType = MonsterBehaviorType.TakeDamage;
		monster.isBehaviorTypeCorrect = false;
		monster.monsterParts[1].destroyParts.Damaged(10f, 0f, monster.monsterParts[1].destroyParts.transform.position);
		// Two frames hold at least one physics step (FixedUpdate checks the behaviour); one may hold none.
		EngineLoop.Run(2);
		Assert.True(monster.isBehaviorTypeCorrect);
	}

	[Fact]
	public void AMonsterSeesThePlayerPastNoWallAndWalksAndTurnsOnlyOnAPatrol()
	{
		Game(3);
		MonsterAIControl monster = Monster(MONSTERTYPE.BIG_BLACK);
		// Eight ahead of the player, facing him: seen; a wall between hides him.
		monster.transform.position = new Vector3(0f, 0f, 8f);
		monster.transform.rotation = Quaternion.LookRotation(-Vector3.forward);
		Assert.Equal(Vigilance.In, monster.monsterVigilance.CheckVigilance());
		GameObject wall = new GameObject("Wall");
		wall.layer = LayerMask.NameToLayer("WorldCollision");
		wall.transform.position = new Vector3(0f, 1f, 4f);
		wall.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 0.2f);
		Assert.Equal(Vigilance.Out, monster.monsterVigilance.CheckVigilance());

		// Behind the player, out of sight: one given no patrol stands as it is; given a patrol it
		// walks (its walk blend) and turns toward the player.
		FieldInfo walk = typeof(MonsterAIControl).GetField("amount", BindingFlags.NonPublic | BindingFlags.Instance);
		GameObject other = ObjectPoolManager.CallMonster(MONSTERTYPE.BIG_BLACK);
		other.transform.parent = null;
		other.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
		other.transform.position = new Vector3(0f, 0f, -20f);
		other.transform.rotation = Quaternion.LookRotation(-Vector3.forward);
		other.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
		EngineLoop.Run(60);
		Assert.Equal(MonsterState.PATROL, other.GetComponent<MonsterAIControl>().monsterState);
		Assert.Equal(0f, walk.GetValue(other.GetComponent<MonsterAIControl>()));
		Assert.True(other.transform.forward.z < -0.99f);
		other.GetComponent<MonsterAITranslator>().SetPatrolTargets(new[] { wall.transform });
		EngineLoop.Run(60);
		Assert.Equal(MonsterState.PATROL, other.GetComponent<MonsterAIControl>().monsterState);
		Assert.Equal(1f, walk.GetValue(other.GetComponent<MonsterAIControl>()));
		Assert.True(other.transform.forward.z > 0f);
	}

	[Fact]
	public void AHeadShotKillsWhatABodyShotOfTheSameDamageDoesNot()
	{
		Game(3);
		MonsterAIControl monster = Monster(MONSTERTYPE.BIG_BLACK);
		MonsterDestroyParts head = monster.monsterParts[0].destroyParts;
		MonsterDestroyParts body = monster.monsterParts[1].destroyParts;
		// 180 HP at level 1, the head 30 % of it (54), a head hit counts double.
		body.Damaged(30f, 0f, body.transform.position);
		Assert.True(monster.isLive);
		Assert.Equal(150f, monster.currentHealth);
		head.Damaged(30f, 0f, head.transform.position);
		Assert.False(monster.isLive);
		Assert.Equal(1, GameManager.TotalKillCount);
		Assert.Equal(1, GameManager.PartsCount(MonsterPartsType.Head));
		Assert.Equal(monster.monsterData.gold, GameManager.RewardGold);
	}

	[Fact]
	public void ADeadMonsterAndAPickedUpDropGoBackToTheirPoolsOnce()
	{
		Game(3);
		MonsterAIControl monster = Monster(MONSTERTYPE.SKULL_BLUE);
		ObjectPool<PoolableObject> pool = ObjectPoolManager.GetInstance.monsterBoxPool[MONSTERTYPE.SKULL_BLUE];
		int idle = pool.objStack.Count;
		monster.monsterParts[0].destroyParts.Damaged(1000f, 0f, Vector3.zero);
		EngineLoop.Run(200);
		Assert.False(monster.gameObject.activeSelf);
		Assert.Equal(idle + 1, pool.objStack.Count);
		Assert.Single(pool.objStack, o => o.gameObject == monster.gameObject);

		ObjectPool<PoolableObject> items = ObjectPoolManager.GetInstance.itemBoxPool[Items.DOLLAR];
		int gold = SaveLoadDataManager.userData.Gold;
		DropItem drop = items.PopObject((int)Items.DOLLAR).GetComponent<DropItem>();
		drop.AddItem();
		Assert.False(drop.gameObject.activeSelf);
		Assert.Equal(3, items.objStack.Count);
		Assert.Equal(gold + drop.amount, SaveLoadDataManager.userData.Gold);
		EngineLoop.Step();
		Assert.Equal("Get Dollar", UIManager.GetInstance.getItemLabel.text);

		// Spawned again on the camera it gets one collider of its own, which goes with its death.
		MonsterAIControl again = ObjectPoolManager.CallMonster(MONSTERTYPE.SKULL_BLUE).GetComponent<MonsterAIControl>();
		again.SpawnMonster(MonsterStartType.AttachPlayer_Camera, MonsterLevel.Level_1, new Transform[0], null);
		EngineLoop.Run(3);
		Assert.Single(again.GetComponents<CapsuleCollider>());
		again.monsterParts[0].destroyParts.Damaged(1000f, 0f, Vector3.zero);
		EngineLoop.Run(200);
		Assert.Empty(again.GetComponents<CapsuleCollider>());
	}
}
