using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// The pooled prefabs (monsters, pick-ups, hit particles) and the two pool managers that are kept
/// across scenes with them. The prefabs are made once and kept inactive, so a copy starts when
/// its pool hands it out.
/// </summary>
public static class Pools
{
	static GameObject hitParticle;
	static readonly Dictionary<Items, GameObject> items = new Dictionary<Items, GameObject>();
	static readonly Dictionary<MONSTERTYPE, GameObject> monsters = new Dictionary<MONSTERTYPE, GameObject>();

	public static void Build()
	{
		MakePrefabs();

		GameObject poolObj = B.Go("ObjectPoolManager");
		ObjectPoolManager pool = B.Add<ObjectPoolManager>(poolObj);
		ParticlePool particles = new ParticlePool();
		particles.particleType = Particles.HIT;
		particles.objectCount = 5;
		particles.particlePrefab = hitParticle;
		particles.poolBase = B.Go("ParticlePool", poolObj).transform;
		pool.particlePoolList = new List<ParticlePool> { particles };
		pool.bulletPoolList = new List<BulletPool>();
		pool.decalPoolList = new List<DecalPool>();
		// Items in enum order: the item factory takes the entry at (int)type - 1.
		pool.itemPoolList = new List<ItemPool>();
		GameObject itemBase = B.Go("ItemPool", poolObj);
		foreach (Items type in Enum.GetValues(typeof(Items)))
		{
			ItemPool entry = new ItemPool();
			entry.itemTypes = type;
			entry.objectCount = 3;
			entry.itemPrefab = items[type];
			entry.poolBase = itemBase.transform;
			pool.itemPoolList.Add(entry);
		}
		pool.monsterPoolList = MonsterPools(B.Go("MonsterPool", poolObj), 3, null);

		// The second monster pool builds only the pools marked isUse.
		GameObject monsterPoolObj = B.Go("MonsterPoolManager");
		MonsterPoolManager monsterPool = B.Add<MonsterPoolManager>(monsterPoolObj);
		monsterPool.monsterPoolList = MonsterPools(B.Go("MonsterPool", monsterPoolObj), 1, MONSTERTYPE.BIG_BLACK);
	}

	/// <summary>One entry per monster type, in enum order (MonsterPoolManager indexes the list by type).</summary>
	static List<MonsterPool> MonsterPools(GameObject poolBase, int count, MONSTERTYPE? used)
	{
		List<MonsterPool> list = new List<MonsterPool>();
		foreach (MONSTERTYPE type in Enum.GetValues(typeof(MONSTERTYPE)))
		{
			MonsterPool entry = new MonsterPool();
			entry.isUse = used == null || used == type;
			entry.monsterType = type;
			entry.objectCount = count;
			entry.monsterPrefab = monsters[type];
			entry.poolBase = poolBase.transform;
			list.Add(entry);
		}
		return list;
	}

	static void MakePrefabs()
	{
		if (hitParticle != null)
			return;

		hitParticle = B.Prefab("HitParticle", false);
		B.Add<ParticleControl>(hitParticle);
		B.Add<ParticleSystem>(B.Go("Blood", hitParticle));

		foreach (Items type in Enum.GetValues(typeof(Items)))
		{
			GameObject item = B.Layer(B.Tag(B.Prefab("Item_" + type, false), "Item"), "Item");
			B.Add<BoxCollider>(item);
			B.Add<PoolableObject>(item);
			B.Add<CreateHUD>(item);
			B.Add<DropItem>(item).itemType = type;
			items[type] = item;
		}

		foreach (MONSTERTYPE type in Enum.GetValues(typeof(MONSTERTYPE)))
			monsters[type] = Monster(type);
	}

	/// <summary>
	/// A monster: the AI modules on the root, the destroyable parts (head, body, arms, legs) with
	/// their colliders on the Enemy layer, a head armor plate, and the HP bar that follows the head.
	/// </summary>
	static GameObject Monster(MONSTERTYPE type)
	{
		GameObject m = B.Layer(B.Tag(B.Prefab("Monster_" + type, false), "Enemy"), "Enemy");
		B.Add<Rigidbody>(m);
		B.Add<NavMeshAgent>(m);
		Animator anim = B.Add<Animator>(m);
		// The clips' animation events: the thud of the fall in the death, the crawl's steps.
		anim.AddStateEvent(GlobalData.ANIMATION_PARAM_DIE, 0.8f, "DieAnimSnd");
		anim.AddStateEvent(GlobalData.ANIMATION_PARAM_LOST_LEG, 0f, "ZombieRunSound");
		anim.AddFinalState(GlobalData.ANIMATION_PARAM_DIE);
		B.Add<AudioSource>(m);
		B.Add<PoolableObject>(m);
		MonsterAIControl ai = B.Add<MonsterAIControl>(m);
		ai.monsterType = type;
		ai.monsterDataBase = B.Load<MonsterDataBase>();
		ai.monBehaviorType = MonsterBehaviorType.PlayerInDistance;
		ai.ordinarySnd = new[] { B.Art<AudioClip>("ordinarySnd") };
		ai.attackSnd = new[] { B.Art<AudioClip>("attackSnd") };
		ai.biteSnd = new[] { B.Art<AudioClip>("biteSnd") };
		ai.dieSnd = new[] { B.Art<AudioClip>("dieSnd") };
		B.Add<MonsterAITranslator>(m);
		B.Add<MonsterAIVigilance>(m);
		B.Add<MonsterAIAnimator>(m).monAnim = anim;
		B.Add<MonsterAIAttack>(m);

		GameObject root = B.Go("Root", m);
		ai.rootBone = root.transform;
		// The bones the animator hands out by name (GetBoneTransform).
		B.At(B.Go("Hips", root), 0f, 1f, 0f);
		B.At(B.Go("LeftUpperArm", root), -0.3f, 1.4f, 0f);
		B.At(B.Go("RightUpperArm", root), 0.3f, 1.4f, 0f);
		B.At(B.Go("LeftHand", root), -0.4f, 0.9f, 0f);
		B.At(B.Go("RightHand", root), 0.4f, 0.9f, 0f);
		ai.monsterParts = new[]
		{
			Part(root, "Head", MonsterPartsType.Head, PartsSide.Center, 0f, 1.6f, 0.3f, "MonsterHead", 30),
			Part(root, "Body", MonsterPartsType.Body, PartsSide.Center, 0f, 1.1f, 0.5f, "MonsterParts", 100),
			Part(root, "LeftArm", MonsterPartsType.Arm, PartsSide.Left, -0.35f, 1.2f, 0.2f, "MonsterParts", 30),
			Part(root, "RightArm", MonsterPartsType.Arm, PartsSide.Right, 0.35f, 1.2f, 0.2f, "MonsterParts", 30),
			Part(root, "LeftLeg", MonsterPartsType.Leg, PartsSide.Left, -0.15f, 0.45f, 0.25f, "MonsterParts", 40),
			Part(root, "RightLeg", MonsterPartsType.Leg, PartsSide.Right, 0.15f, 0.45f, 0.25f, "MonsterParts", 40),
		};

		// The plate is off until a spawner puts it on (SetArmor).
		GameObject plate = B.Layer(B.Tag(B.At(B.Go("HeadArmor", root, false), 0f, 1.75f, 0f), "MonsterArmor"), "Enemy");
		B.Add<BoxCollider>(plate).size = new Vector3(0.35f, 0.15f, 0.35f);
		B.Add<Rigidbody>(plate);
		MonsterArmor armor = B.Add<MonsterArmor>(plate);
		armor.parent = root.transform;
		armor.armorAmount = 20f;
		armor.detachObject = ArmorPieces();
		ArmorParts armorParts = new ArmorParts();
		armorParts.partsType = ArmorPartsType.Head;
		armorParts.armor = armor;
		ai.armorParts = new[] { armorParts };

		ProgressHUD hud = B.Add<ProgressHUD>(m);
		hud.pivotTrans = B.At(B.Go("HudPivot", m), 0f, 2f, 0f).transform;
		GameObject hudObj = B.Go("HUD", m);
		hud.followTarget = B.Add<HUDFollowTarget>(hudObj);
		hud.progressBar = B.Sprite("Bar", hudObj, false);
		hud.tempHudChild = hud.progressBar.gameObject;
		return m;
	}

	static GameObject armorPieces;

	/// <summary>What a lost armor plate leaves: its pieces, which fall apart by their animation.</summary>
	static GameObject ArmorPieces()
	{
		if (armorPieces == null)
		{
			armorPieces = B.Prefab("ArmorPieces");
			B.Add<Animator>(B.Go("Pieces", armorPieces)).enabled = false;
		}
		return armorPieces;
	}

	static MonsterParts Part(GameObject root, string name, MonsterPartsType type, PartsSide side, float x, float y, float size, string tag, float hpPercentage)
	{
		GameObject go = B.Layer(B.Tag(B.At(B.Go(name, root), x, y, 0f), tag), "Enemy");
		B.Add<BoxCollider>(go).size = new Vector3(size, size, size);
		MonsterDestroyParts destroyParts = B.Add<MonsterDestroyParts>(go);
		destroyParts.partsType = type;
		destroyParts.partsSide = side;
		MonsterParts part = new MonsterParts();
		part.destroyParts = destroyParts;
		part.hpPercentage = hpPercentage;
		return part;
	}
}
