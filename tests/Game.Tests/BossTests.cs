using System;
using UnityEngine;
using Xunit;

public class BossTests : IDisposable
{
	internal const string Stage18 = "wait 4\nclick StartBtn\nwait 3\nclick btnClose\nclick MapBtn\nwait 1\nclick Stage18\nclick StageInfoWindow/StartBtn";

	public void Dispose()
	{
		HostRun.ClearScene();
	}

	[Fact]
	public void TheBossesFightAndDieIntoTheStagesNextSteps()
	{
		// A body shot on the dead chair boss leaves his death to play out into the spider's coming.
		// The spider boss opens its six parts; three broken in the window make it stagger.
		string parts = "";
		for (int p = 0; p < 9; p++)
			parts += "aim SpiderBoss/Part" + p / 3 + "\npress ShotBtn\nwait 0.3\nrelease ShotBtn\n";
		string output = new HostRun().OpenStages(18).Run(Stage18, "wait 3", MonsterTests.Shots("ZombieBoss/Head", 1),
			MonsterTests.Shots("ZombieBoss/Body", 1),
			"click ReloadBtn", "wait 4.5", "show", "wait 3", parts, "wait 5", "show", "quit");
		Assert.Contains("lbSystemMessage: Find the door key on his desk", output);
		Assert.Contains("sound ScriptManager: APPTBS01A", output);
		Assert.Contains("sound SpiderBoss: footSnd", output);
		Assert.Contains("sound BGMAudio: mainBGM_Outsider", output);
		Assert.Contains("lbResult: CLEAR", output);
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void ABossLosesHealthOnlyAsItsPartsAllow()
	{
		MonsterTests.Game(18);
		UnityEngine.Object.FindObjectOfType<ZombieBoss>().SpiderBoss();
		EngineLoop.Step();
		BossControl boss = UnityEngine.Object.FindObjectOfType<BossControl>();
		boss.maxHP = boss.currentHP = 100f;
		boss.activePartsCount = 3;
		// Outside an attack window a part or a bone hit costs 1, whatever the damage.
		boss.bossParts[0].Damaged(30f);
		UnityEngine.Object.FindObjectOfType<BoneCollider>().Damaged(1);
		Assert.Equal(98f, boss.currentHP);
		for (int i = 0; i < 600 && !boss.IsAttacking(); i++)
			EngineLoop.Step();
		BossParts[] open = Array.FindAll(boss.bossParts, p => p.gameObject.activeSelf);
		Assert.Equal(3, open.Length);
		open[0].Damaged(30f);
		open[1].Damaged(30f);
		Assert.Equal(98f, boss.currentHP);
		// The third part broken in the window costs 10 and staggers the boss.
		open[2].Damaged(30f);
		Assert.Equal(88f, boss.currentHP);
		EngineLoop.Step();
		Assert.False(boss.IsAttacking());
	}

	[Fact]
	public void TheChairBossDiesOnTheFifthBodyHit()
	{
		MonsterTests.Game(18);
		ZombieBoss boss = UnityEngine.Object.FindObjectOfType<ZombieBoss>();
		ZombieBossParts body = Array.Find(boss.GetComponentsInChildren<ZombieBossParts>(), p => p.partsType == MonsterPartsType.Body);
		for (int i = 0; i < 4; i++)
		{
			body.Damaged(body.transform.position);
			EngineLoop.Step();
			Assert.True(boss.zombieBossAnim.GetCurrentAnimatorStateInfo(0).IsName("HitCenter"));
			EngineLoop.Run(70);
		}
		Assert.False(Singleton<WaveManager>.GetInstance.clearMonster);
		body.Damaged(body.transform.position);
		Assert.True(Singleton<WaveManager>.GetInstance.clearMonster);
		EngineLoop.Run(300);
		Assert.Equal("Find the door key on his desk", Singleton<UIManager>.GetInstance.systemMessageLabel.text);
	}
}
