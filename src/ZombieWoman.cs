using UnityEngine;

/// <summary>
/// The zombie woman of the event scene. Shots on her (or on a collider whose FindTargetObject
/// points at her) lower her hp until she dies. TriggerOnFunc is called by CloseWoman when her
/// close-up animation ends: she bites the player.
/// </summary>
public class ZombieWoman : MonoBehaviour
{
	public float hp = 100f;
	public float attackDamage = 10f;
	public bool isDead;

	public Animator womanAnimator;

	public void TriggerOnFunc()
	{
		if(isDead)
		{
			return;
		}

		Singleton<PlayerManager>.GetInstance.OnDamaged(-attackDamage, transform, false);
	}

	public void Damaged(float damage)
	{
		if(isDead)
		{
			return;
		}

		hp -= damage;

		if(hp <= 0f)
		{
			isDead = true;
			womanAnimator.SetTrigger(GlobalData.ANIMATION_PARAM_DIE);
		}
	}
}
