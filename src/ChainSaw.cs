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
			StartCoroutine(Before());
		}
		return base.CloseShot(hit, isRay);
	}

	/// <summary> The start of the wield (Before) takes readyDelay; then it wields on. </summary>
	IEnumerator Before()
	{
		UIManager.GetInstance.UpdateChainSawLabel(GlobalData.ANIMATIONNAME_CHAINSAW_BEFORE);
		yield return new WaitForSeconds(readyDelay);
		if (isWield)
			UIManager.GetInstance.UpdateChainSawLabel(GlobalData.ANIMATIONNAME_CHAINSAW_WIELD);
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
