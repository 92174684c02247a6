/*
 * Tests weapons, both end to end through the host and in this process on a stage built by
 * MonsterTests.Game: reload arithmetic, the empty-magazine case, the weapon list's timer, the
 * chainsaw's start and reach, head and buff damage and the shotgun's pellets. Ray supplies the hit
 * a real shot would get, and Dispose clears the scene so each test builds its stage anew.
 */
using System;
using UnityEngine;
using Xunit;

public class ShootingTests : IDisposable
{
	/// <summary>
	/// Casts from the main camera toward the point and returns the first hit, or a default hit if
	/// nothing is struck.
	/// </summary>
	static RaycastHit Ray(Vector3 at)
	{
		Vector3 eye = Camera.main.transform.position;
		RaycastHit hit;
		Physics.Raycast(new Ray(eye, at - eye), out hit);
		return hit;
	}

	public void Dispose()
	{
		HostRun.ClearScene();
	}

	[Fact]
	public void TheStageAimsShootsReloadsAndSwitchesWeapons()
	{
		// The run fires and reloads at the monster, picks up the uzi, then switches back to the
		// pistol through the weapon list, with a show after each step.
		string output = new HostRun().OpenStages(3).Run(MonsterTests.Stage3, "wait 2",
			"aim Monster_BIG_BLACK(Clone)/Root/Body", "key Space", "wait 0.5", "key R", "wait 1.5", "show",
			"aim Pickup_Uzi", "key Space", "wait 1", "show",
			"click btnWeaponList", "click Select_Pistol", "wait 1", "show", "quit");
		// Three shows give four parts, the first being the text before them.
		string[] shows = output.Split("scene: _3GameScene");
		Assert.Equal(4, shows.Length);
		// After the shot and the reload the pistol prints a full 12 with 9986 in reserve.
		Assert.Contains("lbBullet: 12 / 9986", shows[1]);
		Assert.Contains("lbBullet: 30 / 0", shows[2]);
		Assert.Contains("lbGetItem: Get Uzi", shows[2]);
		// Switching back to the pistol shows its counts as they were left.
		Assert.Contains("lbBullet: 12 / 9986", shows[3]);
		Assert.DoesNotContain("Exception", output);

		// With the gyro off in the settings, a drag on the touch pad turns the view onto the monsters on the left.
		output = new HostRun().OpenStages(3).Run(MonsterTests.Stage3.Replace("click MapBtn", "click SettingBtn\nclick GyroToggle\nclick SettingWindow/btnClose\nclick MapBtn"),
			"wait 2", "drag TouchPad -227 0", string.Concat(System.Linq.Enumerable.Repeat("key Space\nwait 0.5\n", 5)), "quit");
		Assert.Contains("Monster_BIG_BLACK(Clone): dieSnd", output);
	}

	[Fact]
	public void AReloadMovesWhatFitsFromTheReserveIntoTheMagazine()
	{
		MonsterTests.Game(3);
		WeaponBase pistol = WeaponManager.currentWeaponBase;
		// 4 in the magazine and 5 in reserve: all 5 fit, so the magazine ends at 9 and the reserve
		// at 0.
		pistol.currentMagazineBullet = 4;
		pistol.remainMagazineBullet = 5;
		pistol.currentTotalBullet = 9;
		pistol.StartCoroutine(pistol.Reload());
		EngineLoop.Run(30);
		// The fire and reload delays of upgrade step 0; not loaded before the reload time (1 s).
		Assert.Equal(SaveLoadDataManager.WeaponStat(WeaponType.Pistol, 0).rateofFire, pistol.shotDelay);
		// Thirty frames in, the magazine still holds 4; forty more and the reload has finished.
		Assert.Equal(4, pistol.currentMagazineBullet);
		EngineLoop.Run(40);
		Assert.Equal(9, pistol.currentMagazineBullet);
		Assert.Equal(0, pistol.remainMagazineBullet);
		Assert.Equal("9 / 0", UIManager.GetInstance.bulletLabel.text);
	}

	[Fact]
	public void NoBulletsNoShotAndAnEmptyMagazineReloadsInstead()
	{
		MonsterTests.Game(3);
		WeaponBase pistol = WeaponManager.currentWeaponBase;
		// With every count at 0 the shot is not fired and the no-ammo sign shows.
		pistol.currentMagazineBullet = 0;
		pistol.remainMagazineBullet = 0;
		pistol.currentTotalBullet = 0;
		pistol.Shot(default(RaycastHit), false);
		Assert.Equal(0, GameManager.ShotCount);
		Assert.True(UIManager.GetInstance.noAmmo.activeSelf);

		// With 20 in reserve but an empty magazine, the shot starts a reload instead, and the shot
		// count stays 0.
		pistol.remainMagazineBullet = pistol.currentTotalBullet = 20;
		pistol.Shot(default(RaycastHit), false);
		Assert.Equal(0, GameManager.ShotCount);
		Assert.True(pistol.isReload);
	}

	[Fact]
	public void TheWeaponListClosesThreeSecondsAfterItLastOpensAndTheChainSawStartsBeforeItWieldsAndCutsWithinThreeMetres()
	{
		MonsterTests.Game(3, () =>
		{
			SaveLoadDataManager.GetWeaponData(WeaponType.ChainSaw).IsHave = true;
			DontDestroySingleton<ResetItemManager>.GetInstance.SaveBaseData();
		});
		GameObject list = UIManager.GetInstance.WeaponList, button = GameObject.Find("btnWeaponList");
		// Clicks after 0, 60 and 150 frames; the list must still be open 60 frames after the last
		// click and closed 125 frames after that.
		UICamera.Click(button);
		EngineLoop.Run(60);
		UICamera.Click(button);
		EngineLoop.Run(90);
		UICamera.Click(button);
		EngineLoop.Run(60);
		Assert.True(list.activeSelf);
		EngineLoop.Run(125);
		Assert.False(list.activeSelf);

		UIManager.GetInstance.SelectWeapon(WeaponType.ChainSaw);
		EngineLoop.Run(60);
		// A shot through InputControl starts the saw: one frame later it shows Before, thirty
		// later Wield.
		UnityEngine.Object.FindObjectOfType<InputControl>().Shot();
		EngineLoop.Step();
		Assert.Equal("Before", UIManager.GetInstance.chainSawLabel.text);
		EngineLoop.Run(30);
		Assert.Equal("Wield", UIManager.GetInstance.chainSawLabel.text);

		// A swing reaches 3 m: a monster beyond is not hit, one within dies; each swing wears the saw.
		InputControl.StaticStopShot();
		// The shot input is stopped first, so the swings below come only from the CloseShot calls.
		WeaponBase saw = WeaponManager.currentWeaponBase;
		int durability = saw.durability;
		MonsterAIControl monster = MonsterTests.Monster(MONSTERTYPE.BIG_BLACK);
		Transform head = monster.monsterParts[0].destroyParts.transform;
		Vector3 eye = Camera.main.transform.position;
		// The monster is placed 3.5 m and then 2 m in front of the camera; only the second swing
		// kills it, and the two swings wear the saw by 2.
		foreach (float reach in new[] { 3.5f, 2f })
		{
			EngineLoop.Run(10);
			monster.transform.position = new Vector3(eye.x, 0f, eye.z + reach);
			saw.StartCoroutine(saw.CloseShot(Ray(head.position), true));
			Assert.Equal(reach < 3f, !monster.isLive);
		}
		Assert.Equal(durability - 2, saw.durability);
	}

	[Fact]
	public void TheBulletsUsedAreSavedWhenTheStageIsLost()
	{
		MonsterTests.Game(3);
		WeaponManager.currentWeaponBase.Shot(default(RaycastHit), false);
		PlayerManager.GetInstance.OnDamaged(-1000f, PlayerManager.GetInstance.transform, false);
		EngineLoop.Run(700);
		Assert.True(UIManager.GetInstance.resultWindow.activeSelf);
		Singleton<SaveLoadDataManager>.GetInstance.LoadGameData();
		// One pistol shot before the loss, and the reloaded save must hold 9998 pistol bullets.
		Assert.Equal(9998, SaveLoadDataManager.GetWeaponData(WeaponType.Pistol).Bullets);
	}

	[Fact]
	public void AShotHurtsTheHeadTwiceAsMuchAndAddsTheDamageBuff()
	{
		MonsterTests.Game(6, () =>
		{
			SaveLoadDataManager.GetWeaponData(WeaponType.Shotgun).IsHave = true;
			DontDestroySingleton<ResetItemManager>.GetInstance.SaveBaseData();
		});
		MonsterAIControl monster = MonsterTests.Monster(MONSTERTYPE.BIG_BLACK);
		MonsterDestroyParts head = monster.monsterParts[0].destroyParts;
		MonsterDestroyParts body = monster.monsterParts[1].destroyParts;
		// Part health is read before the shots, so the head must lose twice the bullet damage and
		// the body once.
		float headHP = head.partsHP, bodyHP = body.partsHP;
		WeaponBase pistol = WeaponManager.currentWeaponBase;
		float damage = WeaponManager.GetInstance.bulletDamage;
		pistol.Shot(Ray(head.transform.position), true);
		EngineLoop.Run(30);
		pistol.Shot(Ray(body.transform.position), true);
		Assert.Equal(headHP - 2 * damage, head.partsHP, 3);
		Assert.Equal(bodyHP - damage, body.partsHP, 3);

		// The stage 6 woman takes the bullet damage plus the buff's.
		ZombieWoman woman = UnityEngine.Object.FindObjectOfType<ZombieWoman>();
		BuffMamager.GetInstance.bufDamage = 5f;
		EngineLoop.Run(30);
		pistol.Shot(Ray(woman.transform.position + new Vector3(0f, 0.8f, 0f)), true);
		// The woman starts at 100 and loses the bullet damage plus the 5 set as the buff.
		Assert.Equal(100f - damage - 5f, woman.hp, 3);
		Assert.Equal(3, GameManager.HitCount);

		// Each of the Shotgun's six pellets hits what the ray hit (the head of the monster in front).
		UIManager.GetInstance.SelectWeapon(WeaponType.Shotgun);
		EngineLoop.Run(60);
		WeaponBase shotgun = WeaponManager.currentWeaponBase;
		// One shell in the magazine and in total, so a single shot is fired.
		shotgun.currentTotalBullet = shotgun.currentMagazineBullet = 1;
		RaycastHit hit = Ray(head.transform.position);
		shotgun.Shot(hit, true);
		// The hit count rises from 3 to 9, one for each of the six pellets, and the monster dies.
		Assert.Equal(9, GameManager.HitCount);
		Assert.False(hit.collider.GetComponentInParent<MonsterAIControl>().isLive);
	}
}
