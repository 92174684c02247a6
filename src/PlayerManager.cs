/*
 * Runs the player's health, death and revival flow, plus the on-screen hit and direction
 * indicators. Start builds maxHealth from taken inventory items and survivors. Monster hits come
 * in through Hitted or OnDamaged, which update health, the UI, sound, bleed effects and the damage
 * arrows. A death starts the Continue countdown, which RevivalPlayer ends by setting isLive back
 * to true. The arrow visuals come from fixed pools. Each arrow's TweenAlpha enabled flag counts as
 * "in use", and the matching temp arrays keep the order in which arrows were taken, so the oldest
 * one can be reused.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class PlayerManager : Singleton<PlayerManager>
{
	[Header ("PlayerData")]
	public float maxHealth;
	public float currentHealth;

	[Header ("PlayerCondition")]
	public bool isLive;
	public bool isOver;

	[Header ("[ Damaged UI ]")]
	public Transform[]	arrowArray;
	public TweenAlpha[]	arrowAlphaArray;
	/// <summary>
	/// Holds pooled arrows in the order they were taken. Slot 0 is the oldest and is the one reused
	/// when every arrow is busy.
	/// </summary>
	public Transform[]	arrowTempArray;
	public Transform	tempArrow;
	private TweenAlpha[]	tempArrowAlpha;

	public Transform[]	forwardArray;
	public TweenAlpha[]	forwardAlphaArray;
	public Transform[]	forwardTempArray;
	public Transform tempForward;
	private TweenAlpha[]	tempForwardAlpha;

	[Header ("[ Direction UI ]")]
	public Transform[]	dirArrowArray;
	public TweenAlpha[]	dirArrowAlphaArray;
	public Transform[]	dirArrowTempArray;
	public Transform	tempDirArrow;
	public TweenAlpha[]	tempDirArrowAlpha;

	public  Sprite[] bloodTexture;

	public Transform cameraFollower;

	private UI2DSprite tempSprite;
	public	BleedBehavior	bleed;

	[Header ("Component")]
	public Animator	playerAnim;
	public Animator playerMovementAnim;

	[Header("Audio Setting")]
	public	AudioClip			hitSnd;
	public	AudioClip[]			hitImpactSnd;

	[Header("[ Initialize ]")]
	Vector3	initPosition;

	/// <summary>
	/// Seconds left on the continue countdown, kept between 0 and 9.
	/// </summary>
	int		continueCount;

	/// <summary>
	/// Counts how many of the 90%, 50% and 30% health thresholds have been crossed since the last
	/// revival.
	/// </summary>
	public int		healthCount;

	/// <summary>
	/// These four arrays run parallel to dirArrowArray, one entry per direction arrow, and are
	/// sized in InitDamagedArrow.
	/// </summary>
	public float[]   dirArrowAngleArray;
	public float[]   dirArrowLRControlAngle;
	public Transform[] dirArrowMonTrans;
	public bool[]	 dirArrowIsLeft;

	/// <summary>
	/// Item bonuses add flat HP first; survivor bonuses are then summed and applied as a fraction
	/// of that total.
	/// </summary>
	void Start ()
	{
		foreach(InventoryManager.Foo<ItemType> _item in Singleton<InventoryManager>.GetInstance.inventoryData.item)
		{
			if(_item.isTake == true)
			{
				maxHealth += Singleton<InventoryManager>.GetInstance.GetItemByType(_item.Type).increaseHP;
			}

		}
		float survivorIncreaseHP = 0f;

		foreach(InventoryManager.Foo<SurvivorType> _survivor in Singleton<InventoryManager>.GetInstance.inventoryData.survivor)
		{
			if(_survivor.isTake == true)
			{
				survivorIncreaseHP += Singleton<InventoryManager>.GetInstance.GetSurvivorDataBySurvivorType(_survivor.Type).increaseHP;
			}
		}

		// For example, a base of 100 plus a +20 item gives 120; survivors adding 0.1 and 0.05 then
		// give 120 + 120 × 0.15 = 138.
		maxHealth += maxHealth * survivorIncreaseHP;



		currentHealth = maxHealth;
		Singleton<UIManager>.GetInstance.HPProgressUpdate (currentHealth);

		InitDamagedArrow ();
		InitContinue ();
	}

	void Update ()
	{
		CameraFollower ();
		UpdateDirArrow ();
		UpdateContinue ();
	}

	/// <summary>
	/// Turns the follower about the vertical axis so it eases toward the camera's facing, at a rate
	/// of four times deltaTime per frame.
	/// </summary>
	void CameraFollower()
	{
		if (cameraFollower == null)
			return;

		var 	dir = (cameraFollower.position - Camera.main.transform.forward * 100f).normalized;
		var 	desiredRotation = Quaternion.LookRotation (dir);
		// Zeroing x and z leaves only the y and w components, so the tilt is dropped and only the
		// yaw is kept.
		desiredRotation.x = 0;
		desiredRotation.z = 0;

		cameraFollower.rotation = Quaternion.Slerp (cameraFollower.rotation, desiredRotation, Time.deltaTime * 4);
	}

	/// <summary>
	/// OnDamaged adds its value to health, so the attack damage is negated here: damage 15 takes
	/// health from 100 to 85.
	/// </summary>
	public void Hitted(MonsterAttackData monsterAttackData, Transform monTrans, bool isDown)
	{
		OnDamaged(-monsterAttackData.damage, monTrans, isDown);
	}

	/// <summary>
	/// Expects a negative amount for damage. Once health is at 0, any further hits are ignored
	/// until a revival.
	/// </summary>
	public void OnDamaged(float _damage, Transform monTrans, bool isDown)
	{
		if (Singleton<BuffMamager>.GetInstance.isInvincible)
		{
			_damage = 0;
		}

		if (currentHealth <= 0)
			return;

		// Set condition - HP
		if (SaveLoadDataManager.IsRemindArmor) {
			// While the armor flag is set, the hit goes to the armor total, and health and isLive
			// are unchanged.
			SaveLoadDataManager.AddArmor (_damage);
		} else {
			currentHealth = Mathf.Clamp (currentHealth + _damage, 0, maxHealth);
		}

		isLive = currentHealth > 0;

		// Because of the else-if chain, one hit moves healthCount up by one step at most. With
		// maxHealth 200, one hit from 200 down to 40 only moves it from 0 to 1, and later hits
		// move it the rest of the way.
		if (currentHealth < maxHealth / 100 * 90 && healthCount == 0)
		{
			healthCount++;
		}
		else if (currentHealth < maxHealth / 100 * 50 && healthCount == 1)
		{
			healthCount++;
		}
		else if (currentHealth < maxHealth / 100 * 30 && healthCount == 2)
		{
			healthCount++;
		}

		// Update HP
		Singleton<UIManager>.GetInstance.HPProgressUpdate (currentHealth);

		int		randomSnd = Random.Range (0, hitImpactSnd.Length);
		DontDestroySingleton<SoundManager>.GetInstance.PlayerAudio (hitImpactSnd[randomSnd]);

		ShowDamagedArrow (monTrans, isDown);
		// Play Bleed
		bleed.Damaged ();

		// Check if dead
		if (!isLive)
		{
			// Stage index 51 goes straight to the result window; every other stage starts the paid
			// continue countdown.
			Singleton<UIManager>.GetInstance.UpdateItemButtons ();
			// wave19추가.
			if (SaveLoadDataManager.SelectStageIndex == 51)
				StartCoroutine(Singleton<UIManager>.GetInstance.ResultWindow(true, false));
			else
				StartCoroutine (Continue ());

			StartCoroutine (bleed.PlayerDead ());
		}
	}

	void InitContinue()
	{
		continueCount = 9;
	}

	/// <summary>
	/// Space triggers a revival once the game is over or while seconds remain. After a successful
	/// first call isLive is true, so the second check fails in the same frame.
	/// </summary>
	void UpdateContinue()
	{
		if (!isLive && isOver && Input.GetKeyDown(KeyCode.Space))
		{
			RevivalPlayer (false);
		}
		if (!isLive && continueCount > 0 && Input.GetKeyDown(KeyCode.Space))
		{
			RevivalPlayer (false);
		}
	}

	// 플레이어가 죽었을때. // 노말 모드. // 컨디뉴.
	public	IEnumerator Continue()
	{
		// Runs the countdown until isLive turns true. Each loop shows the number, waits while the
		// Medical flag is set, then waits one second.
		GameManager.AddDieCount ();
		yield return new WaitForSeconds(1f);
		// 컨티뉴 보여지고.
		continueCount = 9;
		Singleton<UIManager>.GetInstance.ContinueSet(true);
		playerAnim.SetTrigger ("Dead");

		while(!isLive)
		{
			// 컨티뉴 숫자 감소.
			Singleton<UIManager>.GetInstance.continueLabel.text = continueCount.ToString();

			// The countdown is frozen here while UIManager.Medical stays true, which RevivalPlayer
			// sets on the ad path.
			while(Singleton<UIManager>.GetInstance.Medical)
				yield return null;

			yield return new WaitForSeconds(1f);
			// Starting at 9, nine one-second decrements reach 0. One more wait with no revival
			// sets isOver, shows panel 14 and ends the wave, with the EndWave argument taken from
			// Wave19.IsDm.
			if(continueCount == 0)
			{
				if (isLive == true)
				{
					break;
				}
				else
				{
					isOver = true;
					Singleton<UIManager>.GetInstance.ActivePanel (14, true);

					if (Wave19.IsDm == false)
						StartCoroutine (Singleton<WaveManager>.GetInstance.EndWave (false));
					else
						StartCoroutine (Singleton<WaveManager>.GetInstance.EndWave (true));

					yield break;
				}
			}

			continueCount--;
			continueCount = Mathf.Clamp (continueCount, 0,9);
			yield return null;
		}
	}

	/// <summary>
	/// Lowers the countdown from outside by one and refreshes its label; the value never drops
	/// below 0.
	/// </summary>
	public void ReduceContinueCount()
	{
		continueCount--;
		continueCount = Mathf.Clamp (continueCount, 0,9);
			
		Singleton<UIManager>.GetInstance.continueLabel.text = continueCount.ToString();
	}

	/// <summary>
	/// With isAds the cost is skipped and the Medical flag is set instead. Otherwise the player
	/// pays 2^(DieCount−1) jewels, for example 4 when DieCount is 3. If they can't pay, the
	/// not-enough window opens and nothing is restored.
	/// </summary>
	public void RevivalPlayer(bool isAds)
	{
		if (isAds == true) {
			Singleton<UIManager>.GetInstance.Medical = true;
		} else {
			if (SaveLoadDataManager.HaveEnoughJewel ((int)Mathf.Pow (2, GameManager.DieCount - 1))) {
				SaveLoadDataManager.UseJewel ((int)Mathf.Pow (2, GameManager.DieCount - 1));
			} else {
				Singleton<UIManager>.GetInstance.notEnoughWindow.SetActive (true);
				Singleton<UIManager>.GetInstance.notEnoughLabel.text = "Not Enough Jewel !";
				return;
			}
		}
		Singleton<SaveLoadDataManager>.GetInstance.SaveGameData ();

		playerAnim.SetTrigger("Idle");

		currentHealth = maxHealth;

		Singleton<WeaponManager>.GetInstance.FillBullet_Revival ();
		Singleton<ScriptManager>.GetInstance.PlayScript ("Swear_HowWasThat");
		healthCount = 0;

		isOver = false;
		isLive = true;
		bleed.PlayerLive ();
		// Setting isLive to true above lets the Continue loop exit, and the knockback pushes away
		// monsters standing next to the revived player.
		Revival_KnockBack ();
		StartCoroutine (RevivalAdvantage ());
		Singleton<UIManager>.GetInstance.ContinueSet (false);
		Singleton<UIManager>.GetInstance.HPProgressUpdate (currentHealth);
		Singleton<UIManager>.GetInstance.UserPropertyDisplay ();

		DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.Medical);
	}

	public void Revival_KnockBack()
	{
		// Only live monsters whose vigilance distance is under 3 units are knocked back.
		for (int i = 0; i < Singleton<WaveManager>.GetInstance.monControl.Count; i++) {
			if (Singleton<WaveManager>.GetInstance.monControl [i] != null &&
			   Singleton<WaveManager>.GetInstance.monControl [i].gameObject != null &&
			   Singleton<WaveManager>.GetInstance.monControl [i].isLive == true &&
			   Singleton<WaveManager>.GetInstance.monControl [i].monsterVigilance.distance < 3f) {
				Singleton<WaveManager>.GetInstance.monControl [i].KnockBack (Vector3.zero);
			}
		}
	}

	/// <summary>
	/// Slows time to 0.3 for 8 seconds, or until the player dies again, then restores a scale of 1.
	/// </summary>
	IEnumerator RevivalAdvantage()
	{
		GameManager.TimeScaler (true, 0.3f);

		float timer = 0;
		while (timer < 8f) {
			if (!isLive)
				break;

			// The timer uses unscaled time, so the 8 seconds are real seconds even while time is
			// slowed to 0.3.
			timer += Time.unscaledDeltaTime;

			yield return null;
		}

		GameManager.TimeScaler (true, 1f);
	}

	/// <summary>
	/// Sizes every helper array to its source pool and caches each arrow's child TweenAlpha. The
	/// pool methods read these cached tweens' enabled flags, so this has to run before the first
	/// hit.
	/// </summary>
	void InitDamagedArrow()
	{
		arrowAlphaArray = new TweenAlpha[arrowArray.Length];
		arrowTempArray	= new Transform[arrowArray.Length];

		forwardAlphaArray = new TweenAlpha[forwardArray.Length];
		forwardTempArray	= new Transform[forwardArray.Length];

		dirArrowAlphaArray = new TweenAlpha[dirArrowArray.Length];
		dirArrowTempArray    = new Transform[dirArrowArray.Length];
		dirArrowAngleArray	 = new float[dirArrowArray.Length];
		dirArrowLRControlAngle = new float[dirArrowArray.Length];
		dirArrowMonTrans	 = new Transform[dirArrowArray.Length];
		dirArrowIsLeft		 = new bool[dirArrowArray.Length];

		if (arrowArray.Length > 0)
		{
			for(int i = 0; i < arrowAlphaArray.Length; i++)
			{
				arrowAlphaArray[i] =  arrowArray[i].GetComponentInChildren<TweenAlpha>();
			}
		}

		if (forwardArray.Length > 0)
		{
			for(int i = 0; i < forwardAlphaArray.Length; i++)
			{
				forwardAlphaArray[i] =  forwardArray[i].GetComponentInChildren<TweenAlpha>();
			}
		}

		if(dirArrowArray.Length > 0)
		{
			for(int i = 0; i < dirArrowAlphaArray.Length; i++)
			{
				dirArrowAlphaArray[i] = dirArrowArray[i].GetComponentInChildren<TweenAlpha>();
			}
		}
	}

	/*
	Calculate angle - monster and player
				monster
				 /
				/b
	- a - Angle /____ - Forward
			   p

	*/
	void ShowDamagedArrow(Transform monsterTrans, bool isDown)
	{
		// Uses the angle between the follower's forward and the monster's forward, and the angle
		// between the follower's right and the line to the monster. An angle over 90° from the
		// right vector means the monster is on the left.
		float yAngle_monster_forward = Vector3.Angle(cameraFollower.forward, monsterTrans.forward);
		bool  isLeft;
		float xAngle_monster_right = Vector3.Angle(cameraFollower.right, monsterTrans.position - cameraFollower.position);
		float xAngle_forward = Vector3.Angle(cameraFollower.forward, monsterTrans.forward);

		// Is monster location left ?
		if (xAngle_monster_right > 90)
		{
			isLeft = true;
		}
		else
		{
			isLeft = false;
		}

		//if look left
		if (isLeft)
		{
			// Above 60° the rotated side arrow is used; otherwise the forward texture is shifted
			// sideways by twice the angle. For a monster on the left at 40°, the shift is +80; on
			// the right it is −80.
			if (xAngle_forward > 60)
			{
				DecisionArrow ();
				tempArrow.localRotation = Quaternion.Euler(0, 0, -yAngle_monster_forward);
				DamageArrowAlpha (-yAngle_monster_forward, isDown, false);
			}
			else
			{
				DecisionForward ();
				DamageArrowAlpha (2 * xAngle_forward, isDown, true);
			}
		}
		else if (xAngle_forward > 60)
		{
			DecisionArrow ();
			tempArrow.localRotation = Quaternion.Euler(0, 0, yAngle_monster_forward);
			DamageArrowAlpha (yAngle_monster_forward, isDown, false);
		}
		else
		{
			DecisionForward ();
			DamageArrowAlpha (-2 * xAngle_forward, isDown, true);
		}
	}

	/// <summary>
	/// Takes the first arrow whose tween is disabled and records it in the first empty order slot.
	/// If every arrow is busy, it reuses slot 0 and moves it to the end: [A,B,C] becomes [B,C,A].
	/// </summary>
	void DecisionArrow()
	{
		tempArrow = null;

		for (int i = 0; i < arrowArray.Length; i++)
		{
			if (arrowAlphaArray [i].enabled == false)
			{
				tempArrow	= arrowArray [i];

				for (int j = 0; j < arrowTempArray.Length; j++)
				{
					if (arrowTempArray [j] == null)
					{
						arrowTempArray [j] = tempArrow;
						break;
					}
				}
				break;
			}
		}

		// Reached only when no arrow was free. It assumes slot 0 of the order array holds an
		// arrow.
		if (tempArrow == null)
		{
			tempArrow = arrowTempArray [0];
			for (int k = 0; k < arrowTempArray.Length - 1; k++)
			{
				arrowTempArray [k] = arrowTempArray [k + 1];
			}

			arrowTempArray [arrowTempArray.Length - 1] = tempArrow;
		}
	}

	/// <summary>
	/// Uses the same pool and rotation scheme as DecisionArrow, applied to the forward textures.
	/// </summary>
	void DecisionForward()
	{
		tempForward = null;

		for (int i = 0; i < forwardArray.Length; i++)
		{
			if (forwardAlphaArray [i].enabled == false)
			{
				tempForward	= forwardArray [i];

				for (int j = 0; j < forwardTempArray.Length; j++)
				{
					if (forwardTempArray [j] == null)
					{
						forwardTempArray [j] = tempForward;
						break;
					}
				}
				break;
			}
		}

		if (tempForward == null)
		{
			tempForward = forwardTempArray [0];
			for (int k = 0; k < forwardTempArray.Length - 1; k++)
			{
				forwardTempArray [k] = forwardTempArray [k + 1];
			}

			forwardTempArray [forwardTempArray.Length - 1] = tempForward;
		}
	}

	/// <summary>
	/// Same pool scheme, and it also records which monster each arrow tracks, in the reused arrow's
	/// own slot of dirArrowMonTrans.
	/// </summary>
	public void DecisionDirectionArrow(Transform monTrans)
	{
		tempDirArrow = null;

		for(int i = 0; i < dirArrowArray.Length; i++)
		{
			if(dirArrowAlphaArray[i].enabled == false)
			{
				tempDirArrow = dirArrowArray[i];
				dirArrowMonTrans[i] = monTrans;

				for(int j =0; j< dirArrowTempArray.Length; j++)
				{
					if(dirArrowTempArray[j] == null)
					{
						dirArrowTempArray[j] = tempDirArrow;
						break;
					}
				}
				break;
			}
		}

		if(tempDirArrow == null)
		{
			tempDirArrow = dirArrowTempArray[0];
			// IndexOf maps the reused arrow back to its pool index, so the new monster is stored
			// in the slot that UpdateDirArrow reads for that arrow.
			dirArrowMonTrans[System.Array.IndexOf(dirArrowArray, tempDirArrow)] = monTrans;

			for(int k = 0; k < dirArrowTempArray.Length - 1; k++)
			{
				dirArrowTempArray[k] = dirArrowTempArray[k+1];
			}
			dirArrowTempArray[dirArrowTempArray.Length - 1] = tempDirArrow;
		}

		DirectionArrowAlpha();
	}

	/// <summary>
	/// Resets and plays a 3-second fade from 1 to 0 on the chosen indicator. When isDown is set,
	/// the forward texture is used and its first tween's transform is moved to x = angle.
	/// </summary>
	void DamageArrowAlpha(float angle, bool isDown, bool isForward)
	{
		// Forward texture
		if(isForward)
		{
			// In the forward case, nothing is shown unless isDown is true.
			if (isDown) {
				tempForwardAlpha = tempForward.GetComponentsInChildren<TweenAlpha> (true);
				tempForwardAlpha [0].transform.localPosition = new Vector3 (angle, tempForwardAlpha [0].transform.localPosition.y, 0);

				for (int i = 0; i < tempForwardAlpha.Length; i++) {
					tempForwardAlpha [i].ResetToBeginning ();
					tempForwardAlpha [i].from = 1f;
					tempForwardAlpha [i].to = 0f;
					tempForwardAlpha [i].duration = 3f;
					tempForwardAlpha [i].PlayForward ();
				}

				tempForward.GetComponentInChildren<RemoveAtTempArray> ().RemoveAtTempArrayMethod ();
			}
		}
		else	// Indicator texture
		{
			tempArrowAlpha = tempArrow.GetComponentsInChildren<TweenAlpha>(true);

			// When isDown is set, the side-indicator path also plays tempForward, which is
			// whatever DecisionForward last chose.
			if (isDown) {
				tempForwardAlpha = tempForward.GetComponentsInChildren<TweenAlpha> (true);
				tempForwardAlpha [0].transform.localPosition = new Vector3 (angle, tempForwardAlpha [0].transform.localPosition.y, 0);

				for (int i = 0; i < tempForwardAlpha.Length; i++) {
					tempForwardAlpha [i].ResetToBeginning ();
					tempForwardAlpha [i].from = 1f;
					tempForwardAlpha [i].to = 0f;
					tempForwardAlpha [i].duration = 3f;
					tempForwardAlpha [i].PlayForward ();
				}

				tempForward.GetComponentInChildren<RemoveAtTempArray> ().RemoveAtTempArrayMethod ();

			} else {
				for (int i = 0; i < tempArrowAlpha.Length; i++) {
					tempArrowAlpha [i].ResetToBeginning ();
					tempArrowAlpha [i].from = 1f;
					tempArrowAlpha [i].to = 0f;
					tempArrowAlpha [i].duration = 3f;
					tempArrowAlpha [i].PlayForward ();
				}
			}

			// The side arrow's RemoveAtTempArray is called whether or not its own fade was played.
			tempArrow.GetComponentInChildren<RemoveAtTempArray>().RemoveAtTempArrayMethod();
		}
	}

	/// <summary>
	/// Unlike the damage arrows, direction arrows pulse in a 1-second loop. The tween array is
	/// handed to RemoveAtTempArrayMethod.
	/// </summary>
	void DirectionArrowAlpha()
	{
		tempDirArrowAlpha = tempDirArrow.GetComponentsInChildren<TweenAlpha>(true);

		for(int i = 0; i < tempDirArrowAlpha.Length; i ++)
		{
			tempDirArrowAlpha[i].ResetToBeginning();
			tempDirArrowAlpha[i].from = 1f;
			tempDirArrowAlpha[i].to = 0f;
			tempDirArrowAlpha[i].duration = 1f;
			tempDirArrowAlpha[i].style =  UITweener.Style.Loop;
			tempDirArrowAlpha[i].PlayForward();
		}

		tempDirArrow.GetComponentInChildren<RemoveAtTempArray>().RemoveAtTempArrayMethod(tempDirArrowAlpha);
	}

	/// <summary>
	/// Each frame, re-aims every active direction arrow that has a tracked monster, using the same
	/// angle and left/right rule as ShowDamagedArrow.
	/// </summary>
	void UpdateDirArrow()
	{
		if (dirArrowAngleArray != null)
		{
			for(int i = 0; i < dirArrowAngleArray.Length ; i++)
			{
				if (dirArrowAlphaArray [i].enabled && dirArrowMonTrans[i] != null)
				{
					dirArrowAngleArray[i] = Vector3.Angle(cameraFollower.forward, dirArrowMonTrans[i].forward);
					dirArrowLRControlAngle [i] = Vector3.Angle (cameraFollower.right, dirArrowMonTrans [i].position - cameraFollower.position);

					if (dirArrowLRControlAngle [i] > 90) {
						dirArrowIsLeft [i] = true;
					} else {
						dirArrowIsLeft [i] = false;
					}

					if (dirArrowIsLeft [i]) {
						dirArrowArray [i].localRotation = Quaternion.Euler (0, 0, -dirArrowAngleArray [i]);	
					} else {
						dirArrowArray [i].localRotation = Quaternion.Euler (0, 0, dirArrowAngleArray [i]);	
					}
				}
			}
		}
	}

	/// <summary>
	/// Re-enables the movement animator if it was switched off, then fires the trigger.
	/// </summary>
	public void PlayMovementAnimation(string triggerName)
	{
		if (!playerMovementAnim.enabled)
		{
			playerMovementAnim.enabled = true;
		}

		playerMovementAnim.SetTrigger (triggerName);
	}

	// wave 19에서 이용.
	public void KillZombieInRange(float range)
	{
		RaycastHit[] hits;
		// Sweeps a sphere of the given radius a distance of 0.1 backward, hitting only the Enemy
		// layer. Only hits tagged MonsterHead, Enemy or MonsterParts are damaged.
		hits = Physics.SphereCastAll (transform.position, range, -transform.forward, 0.1f, 1 << LayerMask.NameToLayer("Enemy"));
		for (int i = 0; i < hits.Length; i++) {
 			switch (hits [i].collider.tag) {
			
			case "MonsterHead":
			case "Enemy":
			case "MonsterParts":

				MonsterDestroyParts parts = hits [i].collider.GetComponent<MonsterDestroyParts> ();

				// Colliders without MonsterDestroyParts are damaged through ZombieWoman, either on
				// the collider itself or on its FindTargetObject target.
				if (parts == null) {
                    
					if (hits[i].collider.GetComponent<ZombieWoman>() != null)
						hits[i].collider.GetComponent<ZombieWoman>().Damaged(987654321);
					else
					hits[i].collider.GetComponent<FindTargetObject>().targetObject.GetComponent<ZombieWoman>().Damaged(987654321);

				}
				else {
					// After the hit, a part with HP left plays the hit particle, and a destroyed
					// part plays the destroy particle.
					parts.Damaged (987654321, Singleton<WeaponManager>.GetInstance.bulletPower, hits [i].point);

					if (parts.partsHP > 0)
					{
						Singleton<ParticleManager>.GetInstance.PlayBloodHitParticle (hits [i].point, transform.rotation);
					}
					else
					{
						Singleton<ParticleManager>.GetInstance.PlayBloodDestroyParticle (hits [i].point, Quaternion.identity);
					}
				}

				break;

			default:
				break;
			}
		}
	}
}
