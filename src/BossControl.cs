/*
 * Runs the boss fight as a coroutine of five move-then-attack rounds that repeats until the boss
 * dies. Each round opens an attack window in which randomly chosen BossParts can be hit. Update
 * closes the window in one of two ways: on a timeout, which lets the boss strike the player, or
 * when HP drops below the value saved at the window's start, which makes the boss flinch instead.
 * BossParts and BoneCollider report damage through delegates into LoseHeath, which updates HP, the
 * NGUI bar, script lines and hit sounds. On death the parts are hidden, a script line plays, and
 * WaveManager is told once it finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public enum BossSoundType
{
	StartEnvironment, StartUp, MiddleShout, AttackReady, Attack, Hit, Die,
	Foot, Big_Foot
}

public class BossControl : MonoBehaviour {

	#region [ Boss Ability ]
	[Header ("[ Boss Ability ]")]
	public float maxHP;
	public float currentHP;

	public float damage;
	#endregion [ Boss Ability ]   

	#region [ Control Element ]
	[Header ("[ Control Element ]")]
	public static int partsDestCount = 0;

	[Header ("[ HP_ProgressBar ]")]
	public UISprite progIndexSpr;

	[Header ("[ Boss Condition ]")]
	public int activePartsCount;

	float behaviorIndex;

	bool isDead;
	bool isHit;
	bool isAttacking;

	/// <summary>
	/// Indexed by behaviorIndex from 0 to 5: five waits for the rounds plus one after the fifth
	/// round, so at least six entries are needed.
	/// </summary>
	public float[] moveTime;
	public float limitAttackTime;
	public float attackTimer;

	public float tempHP;
	/// <summary>
	/// HP saved by PassHP when a window opens; Update treats any drop below it as the boss being
	/// hit.
	/// </summary>
	public float passHP;
	#endregion [ Control Element ]

	#region [ Boss Parts ]
	[Header ("[ Boss Parts Setting ]")]
	public BossParts[] bossParts;
	public GameObject[] bossPartsHUD;

	public GameObject[] inactiveAfterDead;

	BoneCollider[] boneCollider;
	#endregion [ Boss Parts ]

	#region [ Boss(Effect & Animation) ]
	[Header ("[ Particle ]")]
	public ParticleSystem dustParticle;

	[Header ("[ Boss Component ]")]
	Animator anim;
	#endregion [ Boss(Effect & Animation) ]

	#region [ Player(Animation) ]
	[Header ("[ Player Anim ]")]
	public Animator player_MoveAnim;
	#endregion [ Player(Animation) ]

	#region [ Sound ]
	[Header ("[ Sound ]")]
	public AudioSource audioSource;

	public AudioClip startEnvironment;
	public AudioClip startShoutSnd;
	public AudioClip middleShoutSnd;

	public AudioClip[] hitSnd;
	public AudioClip[] partsDestroySnd;

	public AudioClip[] attackReadySnd;
	public AudioClip[] attackSnd;

	public AudioClip dieSnd;

	public AudioClip footSnd;
	public AudioClip bigFootSnd;
	#endregion [ Sound ]

	/// <summary>
	/// Rebuilt by ColliderProcess for each window; entry i of the HUD list always belongs to entry
	/// i of the parts list.
	/// </summary>
	public List<BossParts> tempBossParts = new List<BossParts>();
	public List<GameObject> tempBossPartsHUD = new List<GameObject>();

	void Start()
	{
		anim = GetComponent<Animator> ();
		boneCollider = GetComponentsInChildren<BoneCollider> ();

		currentHP = maxHP;
		ProgressSetting ();

		// BossAction runs synchronously up to its first yield, so it uses anim and plays a sound
		// right here; this is why anim and currentHP are set first.
		StartCoroutine (BossAction ());

		for (int i = 0; i < bossParts.Length; i++)
		{
			bossParts[i].damageEventDelegate = new BossParts.DamageEventDelegate (LoseHeath);
			bossParts[i].isAttackingEventDelegate = new BossParts.IsAttackingEventDelegate (IsAttacking);

			bossParts[i].SetHP ();
		}

		for (int i = 0; i < boneCollider.Length; i++) 
		{
			boneCollider[i].damageEventDelegate = new BoneCollider.DamageEventDelegate (LoseHeath);
		}

		// Part HUDs stay hidden until ColliderProcess shows them in an attack window.
		for(int i = 0; i < bossPartsHUD.Length; i++) NGUITools.SetActive(bossPartsHUD[i], false);

		PlaySnd (BossSoundType.StartEnvironment);
	}

	void Update()
	{
		// Both checks run every frame of an open window. If the timeout and an HP drop happen in
		// the same frame, the second block wins and the boss counts as hit.
		if(isAttacking)
		{
			attackTimer += Time.deltaTime;

			if(attackTimer > limitAttackTime)
			{
				isAttacking = false;
				isHit = false;
				attackTimer = 0f;
			}

			if(currentHP < passHP)
			{
				isHit = true;
				isAttacking = false;
				attackTimer = 0f;
			}
		}
	}

    #region [ Boss Abliti ]
    public void ProgressSetting()
    {
        progIndexSpr.fillAmount = 1f;
    }

    public void UpdateProgress()
    {
        // For example, 250 of 1000 HP gives 0.25; LoseHeath keeps currentHP within 0 to maxHP, so
        // the fill stays in range.
        float tempValue = currentHP / maxHP;

        progIndexSpr.fillAmount = tempValue;
    }

    public void PassHP (float currentHP)
	{
		passHP = currentHP;

		Mathf.Clamp (currentHP, 0f, currentHP);
	}

	public void LoseHeath(float amount, bool hit)
	{
		// Bone colliders are on again after death; their hits change nothing and play no line.
		if (isDead) return;

		// With 12 HP left, a 30-point hit leaves 0 rather than a negative value.
		currentHP = Mathf.Clamp (currentHP - amount, 0f, maxHP);

		isHit = hit;

		#region [ 보스 메인 대사 ]
		// At most one line plays per call, with the lowest threshold checked first, and isStart
		// keeps each line from repeating. With maxHP 100: a hit down to 75 plays the 80% line, a
		// hit down to 35 plays the 40% line, and a later hit down to 30 plays the 60% line, which
		// has not played yet.
		if(currentHP < maxHP * 0.4f && Singleton<ScriptManager>.GetInstance.scriptList.Find(x => x.scriptCode == "AP18BS03A").isStart == false)
		{
			Singleton<ScriptManager>.GetInstance.PlayScript("AP18BS03A");
		}
		else if(currentHP < maxHP * 0.6f && Singleton<ScriptManager>.GetInstance.scriptList.Find(x => x.scriptCode == "AP18BS01A").isStart == false)
		{
			Singleton<ScriptManager>.GetInstance.PlayScript("AP18BS01A");
		}
		else if(currentHP < maxHP * 0.8f && Singleton<ScriptManager>.GetInstance.scriptList.Find(x => x.scriptCode == "APPTBS03A").isStart == false)
		{
			Singleton<ScriptManager>.GetInstance.PlayScript("APPTBS03A");
		}
		#endregion

		UpdateProgress ();
		PlaySnd (BossSoundType.Hit);
	}

	public bool IsAttacking()
	{
		return isAttacking;
	}

	#endregion [ Boss Abliti ]  

	#region [ Boss Pattern ]
    /// <summary>
    /// After a 4.5 second intro, each round moves, opens an attack window, waits for Update to
    /// close it, then either strikes or flinches. Death is checked both when the window opens and
    /// after a hit.
    /// </summary>
    IEnumerator BossAction()
    {
        anim.enabled    = true;
        player_MoveAnim.enabled = true;

        Singleton<PlayerManager>.GetInstance.playerMovementAnim.transform.localPosition = new Vector3(0f, 0f, 0f);

        PlaySnd (BossSoundType.StartUp);

        yield return new WaitForSeconds(4.5f);

        Singleton<ScriptManager>.GetInstance.PlayScript("APPTBS02A");

        while(isDead == false)
        {
            behaviorIndex = 0;

            while(behaviorIndex < 5)
            {
                // Rounds pause while the player is dead and resume at the same behaviorIndex.
                while(!Singleton<PlayerManager>.GetInstance.isLive)
                {
                    yield return null;
                }

                BossAnimationControl(0, behaviorIndex);
                PlayerAnimationControl(0, behaviorIndex);

                yield return new WaitForSeconds(moveTime[(int)behaviorIndex]);

                // Opens the window: Update starts counting attackTimer, and PassHP fixes the HP
                // that Update compares against.
                isAttacking = true;
                PassHP(currentHP);

                if(currentHP <= 0f)
                {
                    Die();

                    yield break;
                }

                BossAnimationControl(2, behaviorIndex);

                PlaySnd (BossSoundType.AttackReady);

                // Each window starts with a fresh destroyed-part count and every part back at 30
                // HP, so three breaks must happen within this one window.
                partsDestCount = 0;

                for(int j = 0; j < bossParts.Length; j++)
                {
                    bossParts[j].SetHP();
                }

                while(isAttacking)
                {
                    yield return null;
                }

                // isHit false means the window timed out. The attack animation plays, and 0.5
                // seconds later the player takes 40 damage and the UI scratch for this round.
                if(!isHit)
                {
                    BossAnimationControl(1, behaviorIndex);

                    PlaySnd (BossSoundType.Attack);

                    yield return new WaitForSeconds(0.5f);
                    Singleton<PlayerManager>.GetInstance.OnDamaged(-40f, transform, false);
                    Singleton<UIManager>.GetInstance.Scratch((int)behaviorIndex);
                }
                else
                {
                    // HP may have reached zero from the hit that closed the window, hence this
                    // second death check.
                    if(currentHP <= 0f)
                    {
                        Die();

                        yield break;
                    }

                    BossAnimationControl(3, behaviorIndex);

                    yield return new WaitForSeconds(1.1f);
                }

                // Cleared so the next round's outcome depends only on its own window.
                isHit = false;

                behaviorIndex++;

                yield return null;
            }

            // After the fifth round behaviorIndex is 5. ColliderProcess returns before choosing
            // parts, and moveTime[5] sets the pause before the rounds restart.
            BossAnimationControl(0, behaviorIndex);
            PlayerAnimationControl(0, behaviorIndex);

            yield return new WaitForSeconds(moveTime[(int)behaviorIndex]);

            yield return null;
        }
        
        yield return null;
    }
    #endregion [ Boss Pattern ]

    #region [ Boss Die ]
    /// <summary>
    /// Animation type 4 runs ColliderProcess(false), which hides every part and turns the bone
    /// colliders back on. Setting isDead then makes LoseHeath and hit sounds ignore any further
    /// hits.
    /// </summary>
    public void Die()
    {
        BossAnimationControl(4, behaviorIndex);

        isDead = true;

        audioSource.PlayOneShot (dieSnd);

        Singleton<ScriptManager>.GetInstance.PlayScript("AP18BS04A");
        DontDestroySingleton<SoundManager>.GetInstance.PlayBGM(BGMType.Outsider);

        StartCoroutine (WaitDie ());

        for (int i = 0; i < inactiveAfterDead.Length; i++)
        {
            inactiveAfterDead[i].SetActive (false);
        }
    }

    /// <summary>
    /// Waits while a script is playing and not yet ended, so BossDie follows the death line.
    /// </summary>
    IEnumerator WaitDie()
    {
        while(Singleton<ScriptManager>.GetInstance.isScriptPlaying && 
              Singleton<ScriptManager>.GetInstance.currentScript.isEnd == false)
        {
            yield return null;
        }

        Singleton<WaveManager>.GetInstance.BossDie();
    }
    #endregion [ Boss Die ]

    /// <summary>
    /// Only type 2 switches to part colliders; every other type returns to bone colliders.
    /// </summary>
    void BossAnimationControl(float behaviorType, float behaviorIndex)
    {
        anim.SetFloat ("BehaviorType", behaviorType);
        anim.SetFloat ("BehaviorIndex", behaviorIndex);
        anim.SetTrigger ("AnimPlay");

        if (behaviorType == 2) ColliderProcess (true);
        else ColliderProcess (false);
    }

    void PlayerAnimationControl(float behaviorType, float behaviorIndex)
    {
        player_MoveAnim.SetFloat ("BehaviorType", behaviorType);
        player_MoveAnim.SetFloat ("BehaviorIndex", behaviorIndex);
        player_MoveAnim.SetTrigger ("AnimPlay");
    }

    /// <summary>
    /// Parts and bone colliders are exclusive: when partsOn is false every part and its HUD is
    /// hidden and the bone colliders are enabled; when it is true the bone colliders are disabled.
    /// </summary>
    void ColliderProcess(bool partsOn)
    {
        if (partsOn == false)
        {
            for (int i = 0; i < bossParts.Length; i++)
            {
                bossParts[i].gameObject.SetActive (partsOn);
                NGUITools.SetActive (bossPartsHUD[i], partsOn);
            }
        }

        for (int i = 0; i < boneCollider.Length; i++) 
        {
            boneCollider[i].gameObject.SetActive (!partsOn);
        }

        // Reads the field behaviorIndex, not a parameter; only indexes 0 to 4 go on to the table
        // lookup.
        if (behaviorIndex > 4) return;

        tempBossParts.Clear ();
        tempBossPartsHUD.Clear ();

        for(int i = 0; i < bossParts.Length; i++)
        {
            // Row behaviorIndex of the table gives one part index per column, and it needs at
            // least as many columns as bossParts; bossPartsHUD must line up with bossParts.
            tempBossParts.Add (bossParts[GlobalData.BOSSPARTS_SETTING[(int)behaviorIndex, i]]);
            tempBossPartsHUD.Add (bossPartsHUD[GlobalData.BOSSPARTS_SETTING[(int)behaviorIndex, i]]);
        }

        // Removes repeats and keeps the first occurrence; j-- rechecks the slot that shifted down.
        // For example, row {0,2,2,1} becomes parts 0, 2, 1.
        for(int i = 0; i < tempBossParts.Count; i++)
        {
            for(int j = i + 1; j < tempBossParts.Count; j++)
            {
                if(tempBossParts[i] == tempBossParts[j])
                {
                    tempBossParts.RemoveAt(j);
                    tempBossPartsHUD.RemoveAt(j);
                    j--;
                }
            }
        }

        // With 3 candidates and a limit of 2, one random part and its HUD are removed together,
        // which keeps the two lists aligned.
        if(tempBossParts.Count > activePartsCount)
        {
            while(tempBossParts.Count > activePartsCount)
            {
                int r = Random.Range (0, tempBossParts.Count);

                tempBossParts.RemoveAt(r);
                tempBossPartsHUD.RemoveAt(r);
            }

            for(int i = 0; i < tempBossParts.Count; i++)
            {
                tempBossParts[i].gameObject.SetActive (partsOn);
                NGUITools.SetActive (tempBossPartsHUD[i], partsOn);
            }
        }
        else
        {
            for(int i = 0; i < tempBossParts.Count; i++)
            {
                tempBossParts[i].gameObject.SetActive (partsOn);
                NGUITools.SetActive (tempBossPartsHUD[i], partsOn);
            }
        }
    }

    #region [ Boss Sound ]
    /// <summary>
    /// Attack-ready, attack and hit sounds each pick a random clip, so those arrays must not be
    /// empty.
    /// </summary>
    void PlaySnd(BossSoundType bossSoundType)
    {
        int index = 0;

        switch (bossSoundType)
        {
            case BossSoundType.StartEnvironment:
                audioSource.PlayOneShot (startEnvironment);
                break;
            case BossSoundType.StartUp:
                audioSource.PlayOneShot (startShoutSnd);
                break;
            case BossSoundType.MiddleShout:
                audioSource.PlayOneShot (middleShoutSnd);
                break;
            case BossSoundType.AttackReady:
                index = Random.Range (0, attackReadySnd.Length);

                audioSource.PlayOneShot (attackReadySnd[index]);
                break;
            case BossSoundType.Attack:
                index = Random.Range (0, attackSnd.Length);

                audioSource.PlayOneShot (attackSnd[index]);
                break;
            case BossSoundType.Hit:
                // Skipped while any clip is still playing, so rapid hits don't stack sounds, and
                // also skipped after death.
                if(audioSource.isPlaying == false && isDead == false)
                {
                    index = Random.Range (0, hitSnd.Length);

                    audioSource.PlayOneShot (hitSnd[index]);
                }
                break;
            case BossSoundType.Foot:
                audioSource.PlayOneShot (footSnd);
                break;
            case BossSoundType.Big_Foot:
                audioSource.PlayOneShot (bigFootSnd);
                break;
            case BossSoundType.Die:
                audioSource.PlayOneShot (dieSnd);
                break;
        }
    }
    #endregion [ Boss Sound ]

    #region [ Boss Animation Event Function ]
    /// <summary>
    /// Animation event functions; each forwards to one sound or to the dust particle.
    /// </summary>
    public void BossFootSnd()
    {
        PlaySnd (BossSoundType.Foot);
    }

    public void PlayParticle_Dust()
    {
        dustParticle.Play ();
    }
    #endregion [ Boss Animation Event Function ]
}
