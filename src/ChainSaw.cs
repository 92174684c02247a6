using UnityEngine;
using System.Collections;

/// <summary>
/// The chainsaw wields while the trigger is held (Before, then Wield) and runs After when it is
/// released; the HUD's chainsaw label follows the state.
/// </summary>
public class ChainSaw : WeaponBase
{
	bool isWield;

	public override IEnumerator CloseShot(RaycastHit hit, bool isRay)
	{
		if (!isWield && isReady && !isEnd)
		{
			isWield = true;
			anim.SetTrigger(GlobalData.WEAPONANIMATOR_STARTWIELD);
			UIManager.GetInstance.UpdateChainSawLabel(GlobalData.ANIMATIONNAME_CHAINSAW_WIELD);
		}
		return base.CloseShot(hit, isRay);
	}

	public IEnumerator After()
	{
		if (!isWield)
			yield break;

		isWield = false;
		anim.SetTrigger(GlobalData.ANIMATIONNAME_CHAINSAW_AFTER);
		UIManager.GetInstance.UpdateChainSawLabel(GlobalData.ANIMATIONNAME_CHAINSAW_AFTER);
		yield return new WaitForSeconds(endDelay);
		UIManager.GetInstance.UpdateChainSawLabel(GlobalData.ANIMATIONNAME_CHAINSAW_IDLE);
	}
}
