/*
 * Each frame this casts a ray into the scene from a screen point derived from the crosshair's UI
 * position, turns what it hits into an aim state, and updates the crosshair sprites and object
 * HUDs from that state. Space, R and the public methods turn the aim state into actions: firing
 * the current weapon, touching searchable objects, and picking up weapons and items. The static
 * isShooting flag is set on a press and cleared on release, after one shot for Semi weapons, or at
 * wave clear. The class also runs the Escape popup and its Accept, Lobby, Cancel and Restart
 * buttons, locks the screen orientation at startup and applies the saved flashlight setting.
 */
using UnityEngine;
using System.Collections;

public class InputControl : MonoBehaviour {
	
	[Header("[ Raycast ]")]
	public AimState aimState;
	public Transform aimTrans;
	/// <summary>
	/// Rebuilt every frame by UpdateAimRay; static so other classes can read it through
	/// AimScreenPos.
	/// </summary>
	private static Vector3 aimScreenPos;
	private Ray aimRay;
	/// <summary>
	/// Kept from the latest aim raycast; Shot and UpdateShot read it, so it describes what the
	/// crosshair covered in that frame's UpdateAimRay.
	/// </summary>
	private RaycastHit aimHit;
	private LayerMask aimLayerMask;
	
	private int aimTargetLayer;
	
	private TouchObject myTouchObj;
	
	public AimControl aimControl;
	public float weaponRangeDistance;
	
	/// <summary>
	/// Static so StaticStopShot can clear it without an instance; while true, UpdateShot fires the
	/// current weapon once per frame.
	/// </summary>
	public static bool isShooting;
	
	/// <summary>
	/// Last HUD the aim passed over, kept between frames so its HUD can be switched off once the
	/// aim leaves the object.
	/// </summary>
	public static CreateHUD tempCreateHUD = null;
	
	[Header("[ Test Camera ]")]
	public GameObject[] changeCamera;
	public GameObject UIRootObject;
	public bool isTestCam;
	
	[Header("[ Set Screen Ratio ]")]
	public bool isPortrait;
	
	
	private bool isOnEscape;
	
	public PlayCutScene playCutScene;
	public UnityStandardAssets.ImageEffects.Blur uiBlur;

	void Start ()
	{
		InitLayerMask ();
		
		InitScreenRatio();
		
		// The flash light follows the flash setting.
		FlashLight();
	}
	
	void Update ()
	{
		// Aim must update before the shot check so UpdateShot acts on this frame's hit.
		UpdateAimRay ();
		UpdateShot ();
		UpdateGameEscape ();
		UpdateTestMode ();
	}
	
	public static Vector3 AimScreenPos {
		get {
			return aimScreenPos;
		}	
	}
	
	void InitLayerMask()
	{
		aimLayerMask = (1 << LayerMask.NameToLayer ("Weapon")) |(1 << LayerMask.NameToLayer ("FindObject")
			|(1 << LayerMask.NameToLayer ("OpenDoor"))
			|(1 << LayerMask.NameToLayer ("WorldCollision"))
			|(1 << LayerMask.NameToLayer ("Enemy"))
			|(1 << LayerMask.NameToLayer ("Item"))
		);
	}
	
	void UpdateAimRay()
	{
		if(!aimControl.isAutoTargetting)
		{
			// Manual aim: x is half the screen width plus the scaled crosshair offset; y averages
			// the unscaled and scaled heights, then adds 15 pixels. With a screen 720 high, offset
			// y 100 and ratio 1: (360+100+360+100)/2+15 = 475.
			aimScreenPos = new Vector3(NGUITools.screenSize.x/2+aimTrans.localPosition.x * AimControl.fixRatio2.x,
			                           (NGUITools.screenSize.y/2+aimTrans.localPosition.y + NGUITools.screenSize.y/2+aimTrans.localPosition.y * AimControl.fixRatio2.y)/2 + 15f,
		                           	0);
		}else{
			// Auto targeting uses the plain scaled offset from the screen centre, giving 360+100 =
			// 460 in the same case.
			aimScreenPos = new Vector3(NGUITools.screenSize.x/2+aimTrans.localPosition.x * AimControl.fixRatio2.x,
			                           NGUITools.screenSize.y/2+aimTrans.localPosition.y * AimControl.fixRatio2.y,
		                           	0);
		}
		
		aimRay = Camera.main.ScreenPointToRay (aimScreenPos);
		
		#region Aim HIT!!
		
		if(Physics.Raycast(aimRay,out aimHit,Mathf.Infinity,aimLayerMask))
		{
			
			Debug.DrawRay(aimRay.origin, aimRay.direction * 1000, new Color(1, 0.922f, 0.016f, 1));
			
			aimTargetLayer = aimHit.collider.gameObject.layer;
			
			// Enemies and world geometry count as targets only while a weapon is held.
			if(aimTargetLayer == LayerMask.NameToLayer("Enemy") || aimTargetLayer == LayerMask.NameToLayer("WorldCollision"))
			{
				if(WeaponManager.GetCurrentWeaponType() == WeaponType.None)
				{
					aimState = AimState.NoWeaponNoSearch;
				}else{
					aimState = AimState.Targetting;
				}
			}else if(aimTargetLayer == LayerMask.NameToLayer("FindObject") || aimTargetLayer == LayerMask.NameToLayer("OpenDoor"))
			{
				aimState = AimState.Search;
			}else if(aimTargetLayer == LayerMask.NameToLayer("Weapon")){
				aimState = AimState.FindWeapon;
			}else if(aimTargetLayer == LayerMask.NameToLayer("Item")){
				aimState = AimState.FindItem;
			}
				
		}else{
			// Nothing hit: without a weapon the crosshair shows the no-weapon state, otherwise
			// None, which Shot still treats as fireable.
			if(WeaponManager.GetCurrentWeaponType() == WeaponType.None)
			{
				aimState = AimState.NoWeaponNoSearch;
			}else{
				aimState = AimState.None;
			}
		}
		#endregion
		
		Singleton<UIManager>.GetInstance.UpdateAimSprite(aimState);
		
		// Interactable objects start their HUD check coroutine on every frame they stay under the
		// aim, and the shot sprite is shown.
		if(aimState == AimState.Search || aimState == AimState.FindWeapon || aimState == AimState.FindItem)
		{
			tempCreateHUD = aimHit.collider.gameObject.GetComponent<CreateHUD>();
			if(tempCreateHUD)
				StartCoroutine(tempCreateHUD.CheckHitThisObject());
			
			Singleton<UIManager>.GetInstance.SetShotSprite(true);
		}else{
			// In find-item mode the shot sprite stays visible even when nothing interactable is
			// aimed at.
			if(!Singleton<WaveManager>.GetInstance.IsFindItemMode){
				Singleton<UIManager>.GetInstance.SetShotSprite(false);
			}
			
			if(tempCreateHUD != null && tempCreateHUD.gameObject.activeSelf)
			{
				
				tempCreateHUD.hit = false;
				tempCreateHUD.UpdateHUD(false);
			}
		}
	}
	
	void UpdateShot()
	{
		if(Input.GetKeyDown(KeyCode.Space))
		{
			Shot ();
		}
		else if(Input.GetKeyUp(KeyCode.Space))
		{
			StopShot ();
		}
		else if(Input.GetKeyDown(KeyCode.R))
		{
			Reload ();
		}
		
		if(isShooting && WeaponManager.currentWeaponBase)
		{
			// Far weapons fire directly; all others run CloseShot as a coroutine. The bool tells
			// the weapon whether this frame's raycast hit a collider.
			if((int)SaveLoadDataManager.WeaponSetting(WeaponManager.currentWeapon).weaponRangeType == (int)WeaponRangeType.Far){
				WeaponManager.currentWeaponBase.Shot(aimHit, aimHit.collider != null);
			}else{
				StartCoroutine(WeaponManager.currentWeaponBase.CloseShot(aimHit, aimHit.collider != null));
			}
			
			
			// Semi weapons stop after one shot per press, and at wave clear every weapon stops;
			// Auto weapons otherwise keep firing until StopShot.
			if(SaveLoadDataManager.WeaponSetting(WeaponManager.currentWeapon).shotType == ShotType.Semi
				||
				Singleton<WaveManager>.GetInstance.isWaveClear
				||
				(SaveLoadDataManager.WeaponSetting(WeaponManager.currentWeapon).shotType == ShotType.Auto && Singleton<WaveManager>.GetInstance.isWaveClear)
			)
			{
				isShooting = false;	
			}
			
			
		}
		
		if(Input.GetKeyDown(KeyCode.F9))
		{
			StartCoroutine(DebugWallShot());
		}
	}

	/// <summary>
	/// An empty object placed at the camera turns 0.3 degrees around its up axis each frame and
	/// casts along it with the aim mask, for about 1200 frames or one full turn, then is destroyed.
	/// </summary>
	IEnumerator DebugWallShot()
	{
		GameObject wallDebugger = new GameObject();
		wallDebugger.transform.position = Camera.main.transform.position;
		wallDebugger.transform.rotation = Quaternion.identity;
		Transform wallTrans = wallDebugger.transform;
		
		Ray wallTestRay = new Ray(wallTrans.position,wallTrans.forward - wallTrans.position);
		
		float xAmount = 0.3f;
		int counter = (int)(360/xAmount);
		int counting = 0;
		while(counting < counter )
		{
			wallTrans.Rotate(wallTrans.up, xAmount);
			wallTestRay.direction = wallTrans.forward;
			RaycastHit wallHit;
			if(Physics.Raycast(wallTestRay,out wallHit,Mathf.Infinity,aimLayerMask))
			{
				
			}
			counting++;
			yield return new WaitForEndOfFrame();
		}
		
		Destroy(wallDebugger);
	}
	
	public void Shot()
	{
		
		// Nothing happens while the player is dead, the wave is clear or the auto-aim tutorial
		// sprite is showing.
		if(!Singleton<PlayerManager>.GetInstance.isLive || Singleton<WaveManager>.GetInstance.isWaveClear)
		{
			return;
		}
		else if(Singleton<UIManager>.GetInstance.Spr_AutoAimTutorial.activeSelf){
			return;
		}
		
		// Targetting and None only set the flag; the actual firing happens in UpdateShot.
		if(aimState == AimState.Targetting || aimState == AimState.None)
			isShooting = true;
		else if(aimState == AimState.Search)
		{
			if(aimHit.collider.gameObject.CompareTag("FlashLight"))
			{
				GetFlashLight();
				aimHit.collider.GetComponent<TouchObject>().TouchedObject(null);
				Destroy (aimHit.collider.gameObject);
				
			}else if(aimHit.collider.gameObject.CompareTag("EndingObject")){
				
				// Ending objects set a stage-specific flag only on stages 8 and 19, then hide
				// their HUD and deactivate.
				if(SaveLoadDataManager.SelectStageNumber == 8)
				{
					Singleton<Stage8Manager>.GetInstance.useDoor = true;
				}else if(SaveLoadDataManager.SelectStageNumber == 19){
					Singleton<EndingManager>.GetInstance.isOpenDoor = true;
				}
				
				CreateHUD createHUDCol = aimHit.collider.gameObject.GetComponent<CreateHUD>();
				createHUDCol.hit = false;
				createHUDCol.UpdateHUD(false);
				aimHit.collider.gameObject.SetActive(false);
			}else{
				// Any exception here, such as one from a collider without a TouchObject, is
				// swallowed, so the press does nothing.
				try{
					aimHit.collider.gameObject.GetComponent<TouchObject>().TouchedObject(null);
				}catch(System.Exception){
					
				}
				
			}
		}else if(aimState == AimState.FindWeapon)
		{
			WeaponBase weaponBaseCol = aimHit.collider.GetComponent<WeaponBase>();
			// The pickup is destroyed only when it carries a WeaponBase; otherwise the press is
			// ignored.
			if(weaponBaseCol)
			{
				WeaponType weaType = weaponBaseCol.weaponType;
				GetWeapon(weaType);
				Singleton<UIManager>.GetInstance.SelectWeapon(weaType);
				Destroy(aimHit.collider.gameObject);
			}
		}else if(aimState == AimState.FindItem)
		{
			DropItem dropItemCol = aimHit.collider.GetComponent<DropItem>();
			if(dropItemCol)
			{
				dropItemCol.AddItem();
			}
		}
	}
	
	public static void StaticStopShot()
	{
		// Same steps as StopShot but callable without an instance; with no weapon held it returns
		// early and leaves isShooting unchanged.
		if(Singleton<WeaponManager>.GetInstance.weaponType == WeaponType.None)
			return;
		
		isShooting = false;
		WeaponManager.currentWeaponBase.AfterStopShot();
	}
	
	public void StopShot()
	{
		if(Singleton<WeaponManager>.GetInstance.weaponType == WeaponType.None)
			return;
		
		isShooting = false;	
		WeaponManager.currentWeaponBase.AfterStopShot();
	}
	
	public void Reload()
	{
		
		// Indexes the WeaponManager weapon array by the current weapon's enum value and runs that
		// weapon's Reload coroutine on this component.
		StartCoroutine(Singleton<WeaponManager>.GetInstance.weapon[(int)WeaponManager.currentWeapon].GetComponent<WeaponBase>().Reload());
	}
	
	public void GetWeapon(WeaponType weaponType)
	{
		// changeWeaponCount rises only the first time a weapon type is owned; picking up an owned
		// type again only adds ammo.
		if(!SaveLoadDataManager.GetWeaponData (weaponType).IsHave)
		{
			Singleton<WeaponManager>.GetInstance.changeWeaponCount++;
		}
		SaveLoadDataManager.GetWeaponData(weaponType).IsHave = true;
		Singleton<SaveLoadDataManager>.GetInstance.ApplyWeaponData();
		
		
		Singleton<UIManager>.GetInstance.UpdateGetItemLabel ("Get "+weaponType);
		// One bullet goes to both the saved data and the live weapon, and the game is saved after
		// the UI updates.
		SaveLoadDataManager.AddBullet(weaponType, 1);
		WeaponManager.GetWeaponBase (weaponType).AddBullet(1);
		Singleton<UIManager>.GetInstance.UpdateReplaceBulletWindowLabel ();
		Singleton<UIManager>.GetInstance.UpdateAddBulletAmountLabel (weaponType, 1);
		Singleton<UIManager>.GetInstance.UpdateGetIconIcon(Items.GUN);
		Singleton<SaveLoadDataManager>.GetInstance.SaveGameData();
	}
	
	public void ChangeCamera()
	{
		if(!isTestCam)
		{
			changeCamera[1].SetActive(true);
			isTestCam = true;
		}else{
			changeCamera[1].SetActive(false);
			isTestCam = false;
		}
	}
	
	public void UIOff()
	{
		NGUITools.SetActive (UIRootObject,false);
	}
	
	void UpdateTestMode()
	{
	}
	
	
	
	public void FlashLight()
	{
		Light lightTemp = Singleton<WeaponManager>.GetInstance.flashLight;
		lightTemp.enabled = SaveLoadDataManager.GetUseFlash();
	}
	
	public void FlashOn(bool isOn)
	{
	}
	
	public void GetFlashLight()
	{
	}
	
	void InitScreenRatio()
	{
		if(isPortrait)
		{
			// AutoRotation with a single allowed orientation locks the screen to upright portrait
			// or to landscape left.
			Screen.orientation = ScreenOrientation.AutoRotation;
			Screen.autorotateToPortrait = true;
			Screen.autorotateToPortraitUpsideDown = false;
			Screen.autorotateToLandscapeLeft = false;
			Screen.autorotateToLandscapeRight = false;
		}else{
			Screen.orientation = ScreenOrientation.AutoRotation;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = false;
		}	
	}

	void UpdateGameEscape()
	{
		// Escape is ignored while a movie plays or during the tutorial; otherwise each press
		// toggles the popup.
		if(Input.GetKeyDown (KeyCode.Escape) && !playCutScene.isPlayMovie)
		{
			if(SaveLoadDataManager.GetisTutoring()){
				return;
			}
			
			isOnEscape = !isOnEscape;
			
			
			
			if(isOnEscape)
			{
				Singleton<UIManager>.GetInstance.ShowEscapePopup(true);
				DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalWindow);
			}else{
				
				Singleton<UIManager>.GetInstance.ShowEscapePopup(false);
			}
			
			
		}
	}
	
	public void Accept()
	{
		// Data is saved before ReturnItem and Quit, so progress is written before the application
		// exits.
		Singleton<SaveLoadDataManager>.GetInstance.SaveGameData();
		DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);
		DontDestroySingleton<ResetItemManager>.GetInstance.ReturnItem();
		Application.Quit();
	}
	
	public void Lobby()
	{
		// Lobby and Cancel both call TimeScaler with false and 1 before anything else.
		GameManager.TimeScaler(false, 1f);
		Singleton<SaveLoadDataManager>.GetInstance.SaveGameData();
		DontDestroySingleton<ResetItemManager>.GetInstance.ReturnItem();
		StartCoroutine(Singleton<UIManager>.GetInstance.ShowNextScene(NextSceneType.Map));
	}
	
	public void Cancel()
	{
		GameManager.TimeScaler(false, 1f);
		// Restores the stage text to the wave label; for example, stage 5 gives "PLACE 5".
		Singleton<UIManager>.GetInstance.waveNumLabel.text = "PLACE "+SaveLoadDataManager.SelectStageNumber;
		NGUITools.SetActive (Singleton<UIManager>.GetInstance.CheckWindow, false);
		DontDestroySingleton<SoundManager>.GetInstance.PlayUISnd(UISoundType.NormalButton);
		uiBlur.enabled = false;
		// Closed, so the next Escape opens it again.
		isOnEscape = false;
	}
	
	public void Restart()
	{
		// Data is saved before the restart scene transition starts.
		Singleton<SaveLoadDataManager>.GetInstance.SaveGameData();
		StartCoroutine(Singleton<UIManager>.GetInstance.ShowNextScene(NextSceneType.Restart));
	}
}
