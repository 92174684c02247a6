using UnityEngine;
using System.Collections;

/// <summary>
/// Shotgun types reload shell by shell: one reload sound and delay per shell after the first,
/// before WeaponBase.Reload's own delay loads them.
/// </summary>
public class Shotgun : WeaponBase
{
	protected override IEnumerator ShotgunReload()
	{
		for (int i = 1; i < reloadBullet; i++)
		{
			yield return new WaitForSeconds(reloadDelay * BuffMamager.GetInstance.bufROR);
			DontDestroySingleton<SoundManager>.GetInstance.Play3DAudio(audioSource, reloadSnd);
		}
	}
}
