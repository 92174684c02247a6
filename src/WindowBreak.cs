/*
 * A window that enemies wear down by pressing against it. Each physics step of contact with an
 * Enemy-layer collider takes decreaseAmount from hpAmount; with the defaults 10 and 0.01, that
 * takes about 1000 steps. Once hpAmount drops below zero, the collider becomes a trigger, the
 * break sound and animation play once, and enemies that enter the trigger are told to fall.
 */
using UnityEngine;

public class WindowBreak : MonoBehaviour {
	public bool isPlayedBrokend;

	public float hpAmount = 10;
	public float decreaseAmount = 0.01f;
	AudioSource breakingAudio;
	public AudioClip breakAudioClip;
	private BoxCollider boxCol;

	void Awake()
	{
		boxCol = GetComponent<BoxCollider> ();
		breakingAudio = GetComponent <AudioSource>();
		// A window placed with no health starts broken and can be passed through.
		if(hpAmount <= 0)
		{
			isPlayedBrokend = true;
			boxCol.isTrigger = true;
		}
	}

	void BrokenSound()
	{
		if(isPlayedBrokend) return;
		isPlayedBrokend = true;
		if (breakingAudio) {
			breakingAudio.clip = breakAudioClip;
			breakingAudio.Play ();
			Animator anim = GetComponentInChildren <Animator> ();
			anim.enabled = true;
		}
	}


	void OnCollisionStay(Collision collision)
	{
		if(collision.collider.gameObject.layer == LayerMask.NameToLayer("Enemy"))
		{
			MonsterAIControl monsterAI = collision.transform.root.GetComponent <MonsterAIControl>();
			if(monsterAI) monsterAI.OnMirror();

			hpAmount -= decreaseAmount;
			if(hpAmount < 0)
			{
				boxCol.isTrigger = true;
				BrokenSound();
			}
		}

	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.layer == LayerMask.NameToLayer("Enemy"))
		{
			MonsterAIControl monsterAI = other.transform.root.GetComponent <MonsterAIControl>();
			if(monsterAI) monsterAI.OnFalling();
		}
	}
}
