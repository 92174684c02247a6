using UnityEngine;
using System.Collections;

/// <summary>
/// Shotgun types reload shell by shell: one reload sound and delay per shell after the first,
/// before WeaponBase.Reload's own delay loads them.
/// </summary>
public class Shotgun : WeaponBase
{
	/// <summary>
	/// A Shotgun shot fires firedBullet pellets, each hitting what the aim ray hit; the short and
	/// long shotguns keep WeaponBase's single ray.
	/// </summary>
	public override void Shot(RaycastHit hit, bool isRay)
	{
		bool wasShot = isShot;
		base.Shot(hit, isRay);
		if (wasShot || !isShot || !isRay || WeaponManager.GetCurrentWeaponType() != WeaponType.Shotgun)
			return;
		for (int i = 0; i < SaveLoadDataManager.WeaponSetting(weaponType).firedBullet; i++)
			SelectTarget(hit);
	}

	protected override IEnumerator ShotgunReload()
	{
		for (int i = 1; i < reloadBullet; i++)
		{
			yield return new WaitForSeconds(reloadDelay * BuffMamager.GetInstance.bufROR);
			DontDestroySingleton<SoundManager>.GetInstance.Play3DAudio(audioSource, reloadSnd);
		}
	}
}
