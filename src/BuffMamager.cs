using UnityEngine;
using System.Collections;

/// <summary>
/// Timed item buffs. While no buff runs the values are neutral: bufDamage 0 (added to damage),
/// bufROF, bufROR and bufMagazine 1 (multipliers of the fire delay, reload delay and magazine).
/// </summary>
public class BuffMamager : Singleton<BuffMamager>
{
	public bool isInvincible;

	public float bufDamage = 0f;
	public float bufROF = 1f;
	public float bufROR = 1f;
	public float bufMagazine = 1f;

	/// <summary>
	/// A new buff replaces the running one. For example decreaseFireRate 0.3 makes the fire delay
	/// 0.7 times as long, and increaseMagazine 0.5 makes the magazine 1.5 times as large.
	/// </summary>
	public void BuffStart(float duration, float increaseDamage, float decreaseFireRate, float decreaseReloadSpeed, float increaseMagazine)
	{
		StopAllCoroutines();
		StartCoroutine(Buff(duration, increaseDamage, decreaseFireRate, decreaseReloadSpeed, increaseMagazine));
	}

	IEnumerator Buff(float duration, float increaseDamage, float decreaseFireRate, float decreaseReloadSpeed, float increaseMagazine)
	{
		bufDamage = increaseDamage;
		bufROF = 1f - decreaseFireRate;
		bufROR = 1f - decreaseReloadSpeed;
		bufMagazine = 1f + increaseMagazine;

		yield return new WaitForSeconds(duration);

		bufDamage = 0f;
		bufROF = bufROR = bufMagazine = 1f;
	}
}
