using System.Collections;
using UnityEngine;

/// <summary>
/// The monster's attack: a cooldown between attacks and the attack data of the current one. The
/// hit reaches the player after the attack data's colliderDelay, if the monster still lives and
/// the player is still in attack distance.
/// </summary>
public class MonsterAIAttack : MonoBehaviour
{
	public bool isLive;
	public bool inAttackDistance;

	//공격 간격(초)
	public float attackDelay = 2f;

	public MonsterAttackType currentMonAttackType;
	public MonsterAttackData currentMonAttackData;

	private Monster monster;
	private float attackTimer;

	public void SetAttack(Monster _monster)
	{
		monster = _monster;
		isLive = true;
		inAttackDistance = false;
		attackTimer = 0f;
	}

	void Update()
	{
		attackTimer += Time.deltaTime;
	}

	/// <summary>
	/// Fills the cooldown, so the next attack may start at once.
	/// </summary>
	public void SetFullTime()
	{
		attackTimer = attackDelay;
	}

	public bool IsAttackTime()
	{
		return attackTimer >= attackDelay;
	}

	/// <summary>
	/// Starts an attack with the monster's normal attack data; power is the level-scaled attack
	/// power and becomes the damage the player takes.
	/// </summary>
	public void Attack(float power)
	{
		attackTimer = 0f;

		currentMonAttackType = MonsterAttackType.Normal;
		currentMonAttackData = new MonsterAttackData();
		currentMonAttackData.attackPower = power;
		currentMonAttackData.damage = power;
		currentMonAttackData.colliderDelay = monster.normalAttackData.colliderDelay;

		StartCoroutine(HitPlayer(currentMonAttackData));
	}

	IEnumerator HitPlayer(MonsterAttackData attackData)
	{
		yield return new WaitForSeconds(attackData.colliderDelay);

		if(isLive && inAttackDistance)
		{
			Singleton<PlayerManager>.GetInstance.Hitted(attackData, transform, false);
		}
	}
}
