/*
 * Handles NGUI clicks on a scene object according to touchedObjectType. Hidden objects report a
 * find and animate, doors open or play a locked sound, find objects fly to the camera while a
 * label scrolls and then fly back, and unlimited boxes give a random reward before being
 * destroyed. After the switch, TouchedObject may start the dialogue script in scriptCode. The
 * shared isPlayAnimation flag keeps the two movement coroutines from overlapping.
 */
using UnityEngine;
using System.Collections;

public class TouchObject : MonoBehaviour {
	[Header ("[ TouchedObjectType ]")]
	public TouchedObjectType touchedObjectType;
	public UISoundType soundType;
	public EscapeObjectType escapeObjType;
	/// <summary>
	/// A local position under the main camera, where a find object rests while its label scrolls;
	/// targetScreenRotation is the matching local Euler rotation.
	/// </summary>
	public Vector3 targetScreenPosition;
	public Vector3 targetScreenRotation;
	Vector3 originWorldPosition;
	Vector3 originWorldRotation;
	AudioSource audioSource;
	Rigidbody rigid;
	Transform thisTrans;
	[Header ("[ Dialogue ]")]
	public bool isPlayDialogue;
	public string scriptCode;
	[Header ("[ Animation ]")]
	public float animTime;
	/// <summary>
	/// If left unset, Start takes the Animator from this object, and Start keeps it disabled so
	/// nothing plays until a touch enables it.
	/// </summary>
	public Animator objectAnimator;
	/// <summary>
	/// While this flag is true, a new PlayAnimator or PlayScreenView run exits at once.
	/// </summary>
	bool isPlayAnimation;
	public bool isNotInActiveCollider;
	[Header ("[ Message ]")]
	public string findMessage;
	public float messageDuration;
	[Header ("[ Find Object ]")]
	public float toScreenMoveDuration = 0.8f;
	[Header ("[ Scroll Text ]")]
	public string scrollingString;
	public int scrollingYHeight;
	public CreateHUD hudObj;
	
	Transform tempTrans;
	Transform tempParent;

	void Start (){
		thisTrans = transform;
		audioSource = GetComponent <AudioSource>();
		hudObj = GetComponent <CreateHUD>();
		rigid = GetComponent <Rigidbody>();
		if(objectAnimator == null)
		{
			objectAnimator = GetComponent <Animator>();
		}
		if(objectAnimator != null)
		{
			objectAnimator.enabled = false;
		}
		// Start needs a Rigidbody on this object; freezing it keeps physics from moving the object
		// between touches.
		rigid.constraints = RigidbodyConstraints.FreezeAll;

		// Stored before any reparenting; PlayScreenView later writes these back as world values
		// under the original parent.
		originWorldPosition = thisTrans.position;
		originWorldRotation = thisTrans.eulerAngles;
		// The clicked GameObject is passed but ignored; its default value lets other code call
		// TouchedObject with no argument.
		UIEventListener.Get(this.gameObject).onClick += TouchedObject;
	}
	
	/// <summary>
	/// Changes what a later touch reports to WaveManager and which message it shows; the defaults
	/// clear the message.
	/// </summary>
	public void SetEscapeObject(EscapeObjectType escapeType, string messageString = "", float messageViewDuration = 0){
		escapeObjType = escapeType;
		findMessage = messageString;
		messageDuration = messageViewDuration;
	}
	
	public void TouchedObject(GameObject obj = null)
	{
		switch(touchedObjectType)
		{
		case TouchedObjectType.HiddenObject:
			WaveManager.GetInstance.Condition_FindObject(escapeObjType);
			if (!string.IsNullOrEmpty(findMessage))
				UIManager.GetInstance.SystemMessage(findMessage, 1f, messageDuration, (EscapeObjectType)escapeObjType);
			// Cleared so that touching the object again shows no message.
			findMessage = string.Empty;
			StartCoroutine(PlayAnimator());
			break;
		case TouchedObjectType.Door:
			// Once wave part 1 is reached, the door opens for good: its collider goes off, its
			// animator plays and isPlayDialogue is cleared, and the return skips the dialogue
			// check below.
			if (WaveManager.GetInstance.CurrentWavePartsIndex == 1)
			{
				UIManager.GetInstance.SystemMessage("The door is opended", 1f, 2f, EscapeObjectType.None);
				SoundManager.GetInstance.PlayUISnd(UISoundType.DoorUnLock);
				GetComponent <Collider>().enabled = false;
				objectAnimator.enabled = true;
				isPlayDialogue = false;
				WaveManager.GetInstance.Condition_OpenDoor();
				return;
			}
			// Otherwise, if key, flashlight and gun are all found, the touch returns with no sound
			// or script; if any is missing, the lock sound plays.
			if (WaveManager.GetInstance.Condition_FindObjectCheck((EscapeObjectType)EscapeObjectType.Key)
			    && WaveManager.GetInstance.Condition_FindObjectCheck((EscapeObjectType)EscapeObjectType.FlashLight)
			    && WaveManager.GetInstance.Condition_FindObjectCheck((EscapeObjectType)EscapeObjectType.Gun))
			{
				return;
			} else {
				SoundManager.GetInstance.PlayUISnd(UISoundType.DoorLock);
			}
			break;
		case TouchedObjectType.FindObject:
			WaveManager.GetInstance.Condition_FindObject(escapeObjType);
			if (!string.IsNullOrEmpty(findMessage))
				UIManager.GetInstance.SystemMessage(findMessage, 1f, messageDuration, (EscapeObjectType)escapeObjType);
			if(objectAnimator) {
				objectAnimator.enabled = true;
			}
			StartCoroutine(PlayScreenView());
			break;
		case TouchedObjectType.UnlimitedBox:
			// Random.Range with int bounds excludes the maximum, so each of the four GetItemType
			// values comes up with a one-in-four chance.
			switch((GetItemType)Random.Range(0,4))
			{
			case GetItemType.Bullet:
				int c = 1;
				// One bullet goes to the current weapon when AddBullet returns true, and the
				// pistol is equipped first if no weapon is held. When it returns false, 100 gold
				// is given instead.
				if(SaveLoadDataManager.AddBullet(WeaponManager.currentWeapon, c))
				{
					if(WeaponManager.currentWeapon == WeaponType.None)
					{
						WeaponManager.GetInstance.ChangeWeapon(WeaponType.Pistol);
					}
					WeaponBase weapon = WeaponManager.GetWeaponBase(WeaponManager.currentWeapon);
					weapon.AddBullet(c);
					UIManager.GetInstance.UpdateReplaceBulletWindowLabel();
					UIManager.GetInstance.UpdateAddBulletAmountLabel(WeaponManager.currentWeapon, c);
					UIManager.GetInstance.UpdateGetItemLabel("Get Ammo");
					SoundManager.GetInstance.PlayUISnd(UISoundType.GetAmmo);
				} else {
					SaveLoadDataManager.AddGold(100);
					ResetItemManager.GetInstance.AddGold(100);
					UIManager.GetInstance.UpdateGetItemLabel("Get Ammo");
					UIManager.GetInstance.UpdateGetIconIcon(Items.AMMO);
					
				}
				break;
			case GetItemType.Dollar:
				int a = Random.Range(100, 1000);
				SaveLoadDataManager.AddGold(a);
				ResetItemManager.GetInstance.AddGold(a);
				UIManager.GetInstance.UpdateGetItemLabel("Get Dollar");
				UIManager.GetInstance.UpdateGetIconIcon(Items.DOLLAR);
				break;
			case GetItemType.GoldBar:
				int b = Random.Range(100, 1000);
				// Saved as jewels, while ResetItemManager records the same amount through AddGold.
				SaveLoadDataManager.AddJewel(b);
				ResetItemManager.GetInstance.AddGold(b);
				UIManager.GetInstance.UpdateGetItemLabel("Get GoldBar");
				UIManager.GetInstance.UpdateGetIconIcon(Items.GOLD);
				break;	
			case GetItemType.Health:
				UIManager.GetInstance.UpdateGetItemLabel("Get Resurrection Box");
				SaveLoadDataManager.AddMedicine(1);
				ResetItemManager.GetInstance.AddMedical(1);
				break;
			default:break;
			}
			StartCoroutine(PlayAnimator());
			// The five-second delay leaves the animation started above time to run before the box
			// disappears.
			Destroy(this.gameObject, 5f);
			break;
		}
		

		// On stages with cantCutScript set, a script that is already playing is not replaced by
		// this object's dialogue.
		if (SaveLoadDataManager.SelectStageSetting.cantCutScript && ScriptManager.GetInstance.isScriptPlaying) return;
		
		if (isPlayDialogue) {
			ScriptManager.GetInstance.PlayScript(scriptCode);
		}
	}

	/// <summary>
	/// Turns off this component and its colliders unless isNotInActiveCollider is set, even when no
	/// animation follows. The animation then runs for animTime seconds, and an animTime of zero
	/// becomes one second. Afterwards Rebind returns the animator to its default state and
	/// disabling it stops it, so the next touch replays the animation from the start.
	/// </summary>
	IEnumerator PlayAnimator()
	{
		if(!isNotInActiveCollider)
		{
			ActivateObjects(false);
		}
		if (isPlayAnimation || objectAnimator == null) yield break;
		isPlayAnimation = true;
		objectAnimator.enabled = true;
		if (animTime == 0f) animTime = 1f;
		if(soundType != UISoundType.None)
		{
			SoundManager.GetInstance.PlayUISnd(soundType);
		}
		yield return new WaitForSeconds(animTime);
		objectAnimator.Rebind();
		objectAnimator.enabled = false;
		isPlayAnimation = false;
	}
	
	/// <summary>
	/// Disables every collider first so the object cannot be clicked in flight, then reparents it
	/// to the main camera. Setting Transform.parent keeps the world pose, so the move starts where
	/// the object sits.
	/// </summary>
	IEnumerator PlayScreenView ()
	{
		if (isPlayAnimation) yield break;

		tempTrans = thisTrans;
		tempParent = thisTrans.parent;

		isPlayAnimation = true;
		#region Important
		Collider[] colliders = GetComponents<Collider>();
		for(int i=0; i<colliders.Length; i++)
		{
			colliders[i].enabled = false;
		}
		#endregion
		if(soundType != UISoundType.None)
		{
			SoundManager.GetInstance.PlayUISnd(soundType);
		}
		thisTrans.parent = Camera.main.transform;
			
		float startTime = Time.time; 
		while (Time.time - startTime < toScreenMoveDuration) {
			// Each frame lerps from the current pose with t rising from 0 to 1, so the motion
			// eases out: with a duration of 0.8 s, at 0.4 s the object covers half of the
			// remaining distance. After the loop, the pose snaps to the exact target.
			thisTrans.localPosition = Vector3.Lerp(thisTrans.localPosition, targetScreenPosition, (Time.time - startTime) / toScreenMoveDuration);
			thisTrans.localRotation = Quaternion.Lerp(thisTrans.localRotation, Quaternion.Euler(targetScreenRotation), (Time.time - startTime) / toScreenMoveDuration);
			yield return null;
		}
		thisTrans.localPosition = targetScreenPosition;
		thisTrans.localRotation = Quaternion.Euler(targetScreenRotation);
		isPlayAnimation = false;

		StartCoroutine(LabelScroll());

		// While the label and script play, shooting stops, the shot button is hidden and the skip
		// button is shown.
		InputControl.StaticStopShot();
		UIManager.GetInstance.shotButtonBox.SetActive(false);
		UIManager.GetInstance.btnScriptSkip.SetActive(true);
		while (WaveManager.GetInstance.isScrolling || ScriptManager.GetInstance.isScriptPlaying)
		{
			// A scene whose list has no script with this code waits for the scroll and the script.
			if(ScriptManager.GetInstance.scriptList.Exists(x => x.scriptCode == "AP15BG01A" && x.isEnd)) {
				break;
			}
			yield return null;
		}

		isPlayAnimation = true;
		// Back under its first parent, the object is lerped in world space to the pose stored at
		// Start, easing out the same way, and then snapped into place.
		thisTrans.parent = tempParent;
		startTime = Time.time; 
		while (Time.time - startTime < toScreenMoveDuration) {
			tempTrans.position = Vector3.Lerp(tempTrans.position, originWorldPosition, (Time.time - startTime) / toScreenMoveDuration);
			tempTrans.rotation = Quaternion.Lerp(tempTrans.rotation, Quaternion.Euler(originWorldRotation), (Time.time - startTime) / toScreenMoveDuration);
			yield return null;
		}
		thisTrans.position = originWorldPosition;
		thisTrans.rotation = Quaternion.Euler(originWorldRotation);
		isPlayAnimation = false;
	}

	/// <summary>
	/// Turns literal backslash-n pairs into line breaks, then moves the shared label up until its
	/// local y passes scrollingYHeight. WaveManager.isScrolling stays true during the scroll, which
	/// PlayScreenView waits on, and clearMonster is set once it ends.
	/// </summary>
	IEnumerator LabelScroll()
	{
		float yPos = 0;
		scrollingString = scrollingString.Replace("\\n", "\n");
		UIManager.GetInstance.objectLabel.text = scrollingString;
		int yHeight = scrollingYHeight;
		bool isLabelScrolling = true;
		WaveManager.GetInstance.isScrolling = true;
		while(isLabelScrolling)
		{
			// Moves 30 units per second regardless of frame rate; at 60 frames per second that is
			// 0.5 units per frame.
			yPos = 30 * Time.deltaTime;
			UIManager.GetInstance.objectLabel.gameObject.transform.localPosition = new Vector3(0, UIManager.GetInstance.objectLabel.gameObject.transform.localPosition.y + yPos, 0);
			if(UIManager.GetInstance.objectLabel.gameObject.transform.localPosition.y > yHeight)
			{
				isLabelScrolling = false;
				WaveManager.GetInstance.isScrolling = false;
			}
			yield return null;
		}
		WaveManager.GetInstance.clearMonster = true;
	}
	
	/// <summary>
	/// Switches this component and every Collider on this GameObject, but not the colliders on its
	/// children.
	/// </summary>
	public void ActivateObjects(bool isActivated)
	{
		enabled = isActivated;
		Collider[] colliders = GetComponents<Collider>();
		for(int i=0; i<colliders.Length; i++)
		{
			colliders[i].enabled = isActivated;
		}
	}
}

public enum TouchedObjectType
{
	HiddenObject = 0,
	Door,
	FindObject,
	UnlimitedBox,
}

/// <summary>
/// The rewards of an unlimited box, exactly 0 to 3: TouchObject draws (GetItemType)Random.Range(0,4).
/// </summary>
public enum GetItemType
{
	Bullet = 0,
	Dollar,
	GoldBar,
	Health,
}
