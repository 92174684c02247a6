/*
 * A hittable boss part with its own HP, which reports to BossControl through the two delegates set
 * in BossControl.Start. Outside an attack window every hit costs the boss 1 HP. Inside a window
 * the part loses HP, and every third part destroyed deals 10 damage flagged as a hit.
 */
using UnityEngine;

public enum BossPartsType
{
	Left, Right, Body, Hip, None
}

public class BossParts : MonoBehaviour {

	#region [ Boss Parts Element ]
	[Header ("[ Boss Parts Type ]")]
	public BossPartsType bossPartsType;

	[Header ("[ Boss Parts HUD ]")]
	public GameObject partsHUD;

	[Header ("[ Boss Parts Particle ]")]
	public ParticleSystem partsParticle;

	[Header ("[ Boss Parts Ability ]")]
	public float partsFullHP;
	public float currentPartsHP;
	public bool isMainPart;
	#endregion [ Boss Parts Element ]

	public DamageEventDelegate damageEventDelegate;
	public IsAttackingEventDelegate isAttackingEventDelegate;

	public delegate void DamageEventDelegate(float amount, bool hit);
	public delegate bool IsAttackingEventDelegate();

	public void SetHP()
	{
		// A fixed 30 HP, so, for example, three hits of 10 destroy a part.
		currentPartsHP = 30f;
	}

	public void Damaged(float amount)
	{
		if (isAttackingEventDelegate != null && !isAttackingEventDelegate ())
		{
			if (damageEventDelegate != null)
			{
                damageEventDelegate(1f, false);
			}
		}

		if(currentPartsHP <= 0f) return;

		// The upper bound is the current HP, so a negative amount cannot heal. For example, 30
		// minus 12 gives 18, then 6, then 0.
		currentPartsHP = Mathf.Clamp (currentPartsHP - amount, 0f, currentPartsHP);

		if(currentPartsHP <= 0f && isAttackingEventDelegate())
		{
			BossControl.partsDestCount++;

			if(BossControl.partsDestCount == 3)
			{
				BossControl.partsDestCount = 0;

                if (damageEventDelegate != null)
                {
                    damageEventDelegate(10f, true);
                }
			}
		}

		// Main parts stay visible at zero HP; other parts play their particle and hide along with
		// their HUD.
		if(currentPartsHP <= 0f && isMainPart == false && isAttackingEventDelegate())
		{
			partsParticle.Play ();

			gameObject.SetActive (false);
			NGUITools.SetActive (partsHUD, false);
		}
	}
}
