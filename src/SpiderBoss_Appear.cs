/*
 * Handles the spider boss entrance. Three seconds after Start the mask is detached, dropped under
 * gravity with a small forward push, and the BGM switches. The public methods are hooks that
 * forward to WaveManager, ScriptManager and PlayerManager. SpiderBoss_Action calls
 * SpiderBossAnimEnd when its animation state nears its end.
 */
using UnityEngine;
using System.Collections;

public enum SoundType
{
	Shout, Smash, Attack
}

public class SpiderBoss_Appear : MonoBehaviour {

	public GameObject mask;
	public Rigidbody maskRigid;
	SoundType soundType;

	public Animator sofaAnim;
	public Animator tableAnim;

	public AudioSource audioSource;
	public AudioClip shoutSnd;
	public AudioClip[] smashSnd;
	public AudioClip[] attackSnd;
	int rnd;

	// Use this for initialization
	void Start () {
		StartCoroutine (ActivateMask ());
	}

	IEnumerator ActivateMask()
	{
		yield return new WaitForSeconds (3f);

		// Unparenting first lets the rigidbody fall freely in world space instead of following its
		// parent.
		mask.transform.parent = null;
		maskRigid.useGravity = true;
		maskRigid.AddForce (Vector3.forward * 1f, ForceMode.Impulse);

		DontDestroySingleton<SoundManager>.GetInstance.PlayBGM (BGMType.LineTheme);
	}

    public void SpiderBossAnimEnd()
    {
        Singleton<WaveManager>.GetInstance.SpiderBossAttack_In_2Floor();
    }

    public void Appear_Mention()
    {
        Singleton<ScriptManager>.GetInstance.PlayScript("APPTBS01A");
    }

	public void Player_KnockBack()
	{
        Singleton<PlayerManager>.GetInstance.playerMovementAnim.SetTrigger("Anim_18_04");

        Singleton<ScriptManager>.GetInstance.PlayScript("AP17MC06A");
    }

	/// <summary>
	/// Shout plays one fixed clip, while Smash and Attack pick a random one, so those arrays must
	/// not be empty.
	/// </summary>
	void PlaySnd(SoundType soundType)
	{
		switch (soundType)
		{
			case SoundType.Shout:
				audioSource.PlayOneShot (shoutSnd);
				break;
			case SoundType.Smash:
				rnd = Random.Range(0, smashSnd.Length);
				audioSource.PlayOneShot (smashSnd[rnd]);
				break;
			case SoundType.Attack:
				rnd = Random.Range(0, attackSnd.Length);
				audioSource.PlayOneShot (attackSnd[rnd]);
				break;
		}
	}
}
