using UnityEngine;

/// <summary>
/// A collider on a boss bone. A hit on the body is passed to the boss as damage without a stagger,
/// through the delegate BossControl sets.
/// </summary>
public class BoneCollider : MonoBehaviour
{
	public delegate void DamageEventDelegate(float amount, bool hit);

	public DamageEventDelegate damageEventDelegate;

	public void Damaged(int amount)
	{
		if(damageEventDelegate != null)
		{
			damageEventDelegate(amount, false);
		}
	}
}
