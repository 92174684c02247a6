using System;
using UnityEngine;

/// <summary>
/// A destroyable part of a monster (head, arm, leg, body) on its collider. It holds the part's
/// share of health; hits lower it and pass the damage on to the monster through the delegates
/// MonsterAIControl hands over in SetHP. A part at zero is lost: it is counted, its lost delegates
/// run, and a lost head kills the monster.
/// </summary>
public class MonsterDestroyParts : MonoBehaviour
{
	public MonsterPartsType partsType;
	public PartsSide partsSide;

	public bool isDestroyed;
	public float partsHP;

	//이 파츠에 붙은 피 데칼 수 (WeaponBase에서 최대 2개)
	public int decalCount;

	private Func<float, Vector3, MonsterPartsType, PartsSide, bool> loseHealth;
	private Func<float> maxHealth;
	private Func<bool> fakeDead;
	private Func<bool> isLive;

	private Action<Vector3> knockbackDelegate;
	private Action lostDelegate;
	private Action<Vector3, float, float, float> explosionDelegate;

	/// <summary>
	/// Called on every spawn: the part gets its health and is whole again. loseHealth returns true
	/// when the monster dies of the damage.
	/// </summary>
	public void SetHP(float hp, Func<float, Vector3, MonsterPartsType, PartsSide, bool> _loseHealth, Func<float> _maxHealth, Func<bool> _fakeDead, Func<bool> _isLive)
	{
		partsHP = hp;
		isDestroyed = false;
		decalCount = 0;

		loseHealth = _loseHealth;
		maxHealth = _maxHealth;
		fakeDead = _fakeDead;
		isLive = _isLive;
	}

	// The Add calls run again on every spawn, so a delegate already there is taken out first and
	// is never added twice.
	public void AddKnockbackDelegate(Action<Vector3> knockback)
	{
		knockbackDelegate -= knockback;
		knockbackDelegate += knockback;
	}

	public void AddLostDelegate(Action lost)
	{
		lostDelegate -= lost;
		lostDelegate += lost;
	}

	public void AddExplosionDelegate(Action<Vector3, float, float, float> explosion)
	{
		explosionDelegate -= explosion;
		explosionDelegate += explosion;
	}

	/// <summary>
	/// A bullet hit: the head takes GlobalData.HEAD_DAMAGE_INCREASE times the damage. A sleeping
	/// (fake dead) monster is only woken. A hit that does not kill pushes the monster back when the
	/// bullet has power.
	/// </summary>
	public void Damaged(float damage, float power, Vector3 point)
	{
		if(isDestroyed || !isLive())
		{
			return;
		}

		if(fakeDead())
		{
			loseHealth(damage, point, partsType, partsSide);
			return;
		}

		if(partsType == MonsterPartsType.Head)
		{
			damage *= GlobalData.HEAD_DAMAGE_INCREASE;
		}

		partsHP = Mathf.Max(partsHP - damage, 0f);

		if(partsHP <= 0f)
		{
			isDestroyed = true;
			GameManager.AddDestroy(partsType);

			if(lostDelegate != null)
			{
				lostDelegate();
			}

			//머리를 잃으면 즉사
			if(partsType == MonsterPartsType.Head)
			{
				damage = maxHealth();
			}
		}

		if(loseHealth(damage, point, partsType, partsSide))
		{
			return;
		}

		if(power > 0f && knockbackDelegate != null)
		{
			knockbackDelegate(point);
		}
	}

	/// <summary>
	/// An explosion in range: the damage goes to the monster's health, then the blast is handed to
	/// the explosion delegate (only body parts have one).
	/// </summary>
	public void ExplosionHit(Vector3 pos, float damage, float power, float radius, float upward)
	{
		if(!isLive())
		{
			return;
		}

		loseHealth(damage, pos, partsType, partsSide);

		if(explosionDelegate != null)
		{
			explosionDelegate(pos, power, radius, upward);
		}
	}

	/// <summary>
	/// The monster goes back to its pool: the part takes no more hits and lets go of its
	/// delegates until the next SetHP.
	/// </summary>
	public void SetDead()
	{
		isDestroyed = true;

		knockbackDelegate = null;
		lostDelegate = null;
		explosionDelegate = null;
	}
}
