/*
 * Checks the objects in a stage that respond to being shot or tapped: breakable objects, the
 * exploding car, found objects and the endless-stage box. The first test is a scripted HostRun
 * built from MonsterTests' step helpers and checks the sounds and labels it prints. The others set
 * up a game in process with MonsterTests.Game, call the object methods directly and step the
 * engine loop. Dispose clears the scene after each test.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StageObjectTests : IDisposable
{
	public void Dispose()
	{
		HostRun.ClearScene();
	}

	[Fact]
	public void ShotObjectsBreakAndFoundObjectsShow()
	{
		string output = new HostRun().OpenStages(3).Run(MonsterTests.Stage3, "wait 1.5",
			MonsterTests.Shots("Car", 4), MonsterTests.Shots("Monster_BIG_BLACK(Clone)/Root/Head", 3),
			MonsterTests.Shots("Monster_SKULL_BLUE(Clone)/Root/Head", 2), MonsterTests.Shots("Box", 3),
			MonsterTests.Shots("Ammo", 1), "show", "aim Ammo", "wait 3", "tap Locker", "tap Key", "wait 2", "show", "quit");
		// The monsters wear the window down; the car's blast kills the one beside it.
		Assert.Contains("sound Window: breakAudioClip", output);
		// The car is shot four times but must explode only once.
		Assert.Single(Regex.Matches(output, "sound Car: explosionSnd"));
		Assert.Contains("sound Monster_FAT_SHIRTS(Clone): dieSnd", output);
		Assert.Contains("sound Box: brokenSnd", output);
		Assert.Contains("lbGetItem: Get Ammo", output);
		// Once the ammo has been picked up it is no longer active, so the later "aim Ammo" step
		// fails with this host message.
		Assert.Contains("host: no active object named Ammo", output);
		Assert.Contains("lbObject: KEY", output);
		Assert.Contains("lbSystemMessage: You found the key.", output);
		Assert.Contains("sound ScriptManager: AP15BG01A", output);
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void AFoundObjectGoesBackToItsPlaceOnATurnedShelf()
	{
		MonsterTests.Game(3);
		Transform shelf = new GameObject("Shelf").transform;
		shelf.position = new Vector3(1f, 0.5f, 2f);
		shelf.rotation = Quaternion.Euler(0f, 90f, 0f);
		TouchObject gun = WaveManager.GetInstance.waves[1].transform.Find("Gun").GetComponent<TouchObject>();
		gun.transform.parent = shelf;
		// Unity keeps the world position when an object's parent changes, so this records the
		// gun's place after it is moved under the turned shelf.
		Vector3 place = gun.transform.position;
		// A stage without the line that the found-object view looks for.
		ScriptManager.GetInstance.scriptList.RemoveAll(x => x.scriptCode == "AP15BG01A");
		EngineLoop.Step();
		gun.TouchedObject(null);
		// 600 frames give the found-object view time to finish and to put the gun back in its
		// place on the shelf.
		EngineLoop.Run(600);
		Assert.Same(shelf, gun.transform.parent);
		Assert.True(Vector3.Distance(place, gun.transform.position) < 0.01f, "at " + gun.transform.position + ", not " + place);
	}

	[Fact]
	public void TheBlastHurtsTheMonstersInItsRadiusOnceAndEndsTheCar()
	{
		MonsterTests.Game(3);
		ExplosionObject car = UnityEngine.Object.FindObjectOfType<ExplosionObject>();
		MonsterAIControl near = MonsterTests.Monster(MONSTERTYPE.FAT_SHIRTS);
		MonsterAIControl far = MonsterTests.Monster(MONSTERTYPE.BIG_BLACK);
		// Reaching maxHitCount hits sets off the blast.
		for (int i = 0; i < car.maxHitCount; i++)
			car.HitExplosionObject();
		Assert.False(near.isLive);
		Assert.True(far.isLive);
		// Only the monster within the radius dies, so the kill count is exactly 1.
		Assert.Equal(1, GameManager.TotalKillCount);
		// Later shots pass the burnt car by.
		Vector3 eye = Camera.main.transform.position;
		RaycastHit hit;
		// The ray goes from the camera straight at the car. The car is expected not to be the
		// collider that is hit.
		Physics.Raycast(eye, car.transform.position - eye, out hit);
		Assert.NotEqual(car.gameObject, hit.collider == null ? null : hit.collider.gameObject);
	}

	[Fact]
	public void TheUnlimitedBoxGivesOneOfItsFourRewardsAndGoes()
	{
		MonsterTests.Game(51);
		TouchObject box = UnityEngine.Object.FindObjectOfType<TouchObject>();
		Assert.Equal(TouchedObjectType.UnlimitedBox, box.touchedObjectType);
		// The values are taken before the touch so that the gains can be worked out afterwards.
		int gold = SaveLoadDataManager.userData.Gold, jewel = SaveLoadDataManager.userData.Jewel, medical = SaveLoadDataManager.userData.Medical;
		box.TouchedObject(null);
		EngineLoop.Step();
		int gainedGold = SaveLoadDataManager.userData.Gold - gold, gainedJewel = SaveLoadDataManager.userData.Jewel - jewel;
		// The label shown tells which of the four rewards was given, and each case checks its own
		// gain.
		switch (UIManager.GetInstance.getItemLabel.text)
		{
			case "Get Ammo":
				// The pistol has no bullet limit, so the box pays 100 gold instead.
				Assert.Equal(100, gainedGold);
				break;
			case "Get Dollar":
				Assert.InRange(gainedGold, 100, 999);
				break;
			case "Get GoldBar":
				Assert.InRange(gainedJewel, 100, 999);
				break;
			case "Get Resurrection Box":
				Assert.Equal(medical + 1, SaveLoadDataManager.userData.Medical);
				break;
			default:
				Assert.Fail("no reward label: " + UIManager.GetInstance.getItemLabel.text);
				break;
		}
		// Unity's overloaded == reports a destroyed object as null, so this checks that the box is
		// gone after 301 frames.
		EngineLoop.Run(301);
		Assert.True(box == null);
	}
}
