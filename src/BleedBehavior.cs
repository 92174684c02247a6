using UnityEngine;
using System.Collections;

/// <summary>
/// The blood screen: a hit shows it at full alpha and it fades out over a second; while the player
/// is dead it stays.
/// </summary>
public class BleedBehavior : MonoBehaviour
{
	public UIWidget bloodScreen;

	bool isDead;

	void Update()
	{
		if (!isDead)
			bloodScreen.alpha -= Time.deltaTime;
	}

	public void Damaged()
	{
		bloodScreen.alpha = 1f;
	}

	public IEnumerator PlayerDead()
	{
		isDead = true;
		bloodScreen.alpha = 1f;
		yield break;
	}

	public void PlayerLive()
	{
		isDead = false;
		bloodScreen.alpha = 0f;
	}
}
