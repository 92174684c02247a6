/*
 * Builds the game scene in code through B: the managers, ground and wall, the player rig, the HUD
 * under the UI root, the selected stage's wave parts, the shared props, the stage 8 and ending
 * doors, the level manager and the voice lines. BuildGame reads the stage number once and uses it
 * to pick one of three layouts (51, 18, any other). The static cutScene carries the PlayCutScene
 * from BuildGame into Hud, so it must be set before Hud runs. Each Part call appends to one list,
 * which becomes WaveManager.waves and also feeds Scripts the start and end code of every part.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// "_3GameScene Portrait NewUI 190201": the player with the camera and the weapons, the HUD, the
/// game's managers, the place (ground, walls, boxes, a car, a window) and the chosen stage's wave
/// parts (spawners, the objects to find and the door, the bosses, the stage 8 door, the ending).
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// Set in BuildGame and read in Hud for InputControl.playCutScene; it holds null until
	/// BuildGame has made the managers.
	/// </summary>
	static PlayCutScene cutScene;

	/// <summary>
	/// Roots made here through B.Go start inactive, and B.Finish switches on those asked to be
	/// active; serialized fields left null get blanks from B's fill step, so only the values the
	/// game needs are set.
	/// </summary>
	static void BuildGame()
	{
		// Read once and used for the dialogue set count, the choice of layout and the two-digit
		// stage in every part's script codes.
		int stage = SaveLoadDataManager.SelectStageNumber;

		GameObject managers = B.Go("GameManager");
		B.Add<GameManager>(managers).slowTimeValue = 0.3f;
		B.Add<BuffMamager>(managers);
		WaveManager waves = B.Add<WaveManager>(B.Go("WaveManager"));
		ParticleManager particles = B.Add<ParticleManager>(B.Go("ParticleManager"));
		particles.bloodColor = Color.red;
		particles.bloodDecals = B.Many(2, i => B.Art<Texture2D>("BloodDecal" + i));
		ScriptManager scripts = B.Add<ScriptManager>(B.Go("ScriptManager"));
		GameObject dialogue = B.Go("DialogueManager");
		// Dialogues returns stage + 1 sets, so index stage is present; stage 18 gets 19 sets.
		B.Add<DialogueManager>(dialogue).dialogueStageSetList = Dialogues(stage);
		// True only on stage 18, the one stage whose dialogue set Dialogues fills.
		B.Add<StageDialogueManager>(dialogue).isPlayStart = stage == 18;
		B.Add<DropItemManager>(B.Go("DropItems"));
		// Must come before Hud, which copies cutScene into InputControl.
		cutScene = B.Add<PlayCutScene>(B.Go("CutScene"));

		// B.Go makes an inactive root, then the layer and tag are set on it; LayerMask.NameToLayer
		// gives -1 for a layer name the project does not define.
		GameObject ground = B.Tag(B.Layer(B.Go("Ground"), "WorldCollision"), "Dirt");
		// A 100 by 100 floor, 0.1 thick, centred on the origin where the player stands.
		B.Add<BoxCollider>(ground).size = new Vector3(100f, 0.1f, 100f);
		// The wall sits 20 units ahead at height 2, its 4-unit height reaching from the floor up.
		GameObject wall = B.Tag(B.Layer(B.At(B.Go("Wall"), 0f, 2f, 20f), "WorldCollision"), "Wood");
		B.Add<BoxCollider>(wall).size = new Vector3(40f, 4f, 0.2f);

		// movementAnim goes on to BossStage for the spider's knock-back, parentAnim to the ending.
		PlayerManager player = Player(out Animator movementAnim, out Animator parentAnim);
		GameObject ui = UiRoot();
		// Needs the player for the arrows, bleed and touch pad, and the ScriptManager for the
		// subtitle and skip button.
		UIManager hud = Hud(ui, player, scripts);

		// The stage's wave parts, then what the stage adds.
		List<WaveScript> parts = new List<WaveScript>();
		// Also handed to LevelManager.zombie below, as the same list object.
		List<SpawnRepeatMonster> spawners = new List<SpawnRepeatMonster>();
		// The first Part call, so this part gets waveNum 1.
		GameObject first = Part(parts, stage, "Wave1");
		// Placed at (-2, 0, 9) and facing the player; each spawn makes two monsters of the listed
		// types.
		spawners.Add(Spawner(first, "Spawner1", -2f, 9f, 2, MONSTERTYPE.BIG_BLACK, MONSTERTYPE.SKULL_BLUE));
		spawners.Add(Spawner(first, "Spawner2", 2f, 10f, 1, MONSTERTYPE.FAT_SHIRTS));
		// Index 1 is Spawner2, added second; only it gets head armor.
		spawners[1].armorTypes = new[] { ArmorPartsType.Head };
		// Stage 51 keeps a single part: its spawners plus an UnlimitedBox on the FindObject layer.
		if (stage == 51)
		{
			// At (-1.5, 0.5, 4), inside the first part, so it shows and hides with that part.
			TouchObj(first, "UnlimitedBox", TouchedObjectType.UnlimitedBox, "FindObject", -1.5f, 0.5f, 4f);
		}
		else if (stage == 18)
			BossStage(parts, spawners, stage, ui, movementAnim);
		else
		{
			// waveNum 2 here, so on stage 6 its codes are "W06_02_Start" and "W06_02_End".
			GameObject search = Part(parts, stage, "Wave2");
			TouchObj(search, "Door", TouchedObjectType.Door, "OpenDoor", 0f, 1.5f, 7f);
			// The key's voice line plays once it is found (the line the found-object view waits on).
			TouchObject key = Find(search, "Key", EscapeObjectType.Key, "You found the key.", -1.5f).GetComponent<TouchObject>();
			key.isPlayDialogue = true;
			key.scriptCode = "AP15BG01A";
			// Tagged on top of the FindObject setup, which leaves the tag untouched.
			B.Tag(Find(search, "FlashLight", EscapeObjectType.FlashLight, "You found a flash light.", 0f), "FlashLight");
			Find(search, "Gun", EscapeObjectType.Gun, "You found a gun.", 1.5f);
			// Unlike the key, light and gun, it keeps HiddenObject as its type and has no find
			// message.
			TouchObj(search, "Locker", TouchedObjectType.HiddenObject, "FindObject", 3f, 1f, 5f);
			if (stage == 6)
				Woman(first);
		}
		// The array order is the order the parts were made, which matches their waveNum.
		waves.waves = parts.ToArray();

		// What every place holds: a box to break, a car to blow up, a window, a gun to pick up.
		// The box and the car are shot at (WorldCollision, tagged for WeaponBase's hit switch).
		GameObject box2 = B.Tag(B.Layer(B.At(B.Go("Box"), -3f, 0.5f, 5f), "WorldCollision"), "BrokenObject");
		// The box gets a collider, an audio source and a BrokenObject that breaks on the third
		// hit.
		B.Add<BoxCollider>(box2);
		B.Add<AudioSource>(box2);
		BrokenObject broken = B.Add<BrokenObject>(box2);
		broken.maxHitCount = 3;
		for (int i = 0; i < 6; i++)
		{
			// Six hidden, kinematic pieces as children of the box.
			GameObject piece = B.Go("Piece" + i, box2);
			B.Add<Rigidbody>(piece).isKinematic = true;
			B.Add<MeshRenderer>(piece).enabled = false;
		}
		// The ammo drop starts with its collider off, on the Item layer, and is handed to the box
		// as its item.
		GameObject boxItem = B.Layer(B.Go("Ammo", box2), "Item");
		B.Add<BoxCollider>(boxItem).enabled = false;
		B.Add<DropItem>(boxItem).itemType = Items.AMMO;
		broken.item = new[] { boxItem };
		// At (3, 0.5, 8), a root with a non-kinematic rigidbody, so gravity acts on it once Finish
		// switches it on.
		GameObject car = B.Tag(B.Layer(B.At(B.Go("Car"), 3f, 0.5f, 8f), "WorldCollision"), "ExplosionObject");
		B.Add<BoxCollider>(car);
		B.Add<Rigidbody>(car);
		B.Add<AudioSource>(car);
		ExplosionObject explosion = B.Add<ExplosionObject>(car);
		// It takes three hits; the blast does 100 damage in a 4-unit radius with force 10 and an
		// upward lift of 1.
		explosion.maxHitCount = 3;
		explosion.damage = 100f;
		explosion.power = 10f;
		explosion.radius = 4f;
		explosion.upward = 1f;
		// The window stands in the way of the first spawner's monsters.
		GameObject window = B.At(B.Go("Window"), -1.8f, 1f, 8f);
		B.Add<BoxCollider>(window);
		B.Add<AudioSource>(window);
		// The glass animator starts disabled.
		B.Add<Animator>(B.Go("Glass", window)).enabled = false;
		B.Add<WindowBreak>(window).hpAmount = 0.5f;
		// An Uzi lying at (2, 0.5, 3); its WeaponBase is disabled, so it stays a pickup and does
		// not act as the held weapon.
		GameObject gun = B.Layer(B.At(B.Go("Pickup_Uzi"), 2f, 0.5f, 3f), "Weapon");
		B.Add<BoxCollider>(gun);
		B.Add<CreateHUD>(gun);
		WeaponBase pickup = B.Add<WeaponBase>(gun);
		pickup.weaponType = WeaponType.Uzi;
		pickup.enabled = false;

		// Stage 8's locked door and stage 19's ending.
		Stage8Manager stage8 = B.Add<Stage8Manager>(B.Go("Stage8Manager"));
		// EndingDoor makes the door an inactive child of the Stage8Manager root.
		stage8.doorColliderObject = EndingDoor("Stage8Door", stage8.gameObject);
		EndingManager ending = B.Add<EndingManager>(B.Go("EndingManager"));
		// Made inactive; the door animators below are its children, so they stay hidden with it.
		ending.endingBackground = B.Go("EndingBackground", ending.gameObject, false);
		// EndingDoor places it at (0, 1.5, 6); the next step moves it.
		ending.endingDoorCollider = EndingDoor("EndingDoor", ending.gameObject);
		// Before the ending spot, where the ending turns the view (113 degrees).
		B.At(ending.endingDoorCollider, 6f, 1.5f, 10.5f);
		// The ending drives the PlayerParent root through its transform and animator, the top of
		// the player rig.
		ending.playerParentPos = parentAnim.transform;
		ending.playerParentAnim = parentAnim;
		// Local to the EndingManager root, which is never moved, so (2, 0, 12) is also its world
		// position.
		ending.playerEndingPos = B.At(B.Go("EndingPos", ending.gameObject), 2f, 0f, 12f).transform;
		ending.endingDoorAnim_Left = B.Add<Animator>(B.Go("DoorLeft", ending.endingBackground));
		ending.endingDoorAnim_Right = B.Add<Animator>(B.Go("DoorRight", ending.endingBackground));

		// Monster level from the rescued survivors (one picture each, shown once rescued).
		LevelManager level = B.Add<LevelManager>(B.Go("LevelManager"));
		// The same list BuildGame filled, so LevelManager sees every spawner of the first part.
		level.zombie = spawners;
		// Built here rather than by the fill step, which would leave an empty list.
		level.RescuerCG = new List<GameObject>();
		// One child per survivor entry; its active state is taken from isHave when the scene is
		// built.
		foreach (InventoryManager.SurvivorData s in InventoryManager.GetInstance.survivorData)
			level.RescuerCG.Add(B.Go("Rescuer_" + s.survivorType, level.gameObject, s.isHave));

		// Called last, after every Part call, so the codes of all parts are known.
		Scripts(scripts, parts);
	}

	/// <summary>
	/// PlayerParent (the ending's mover) / PlayerMovement (the walks between wave parts) / Player
	/// (health, gyro) / Main Camera / the weapons, one per WeaponType index.
	/// </summary>
	static PlayerManager Player(out Animator movementAnim, out Animator parentAnim)
	{
		// The rig is PlayerParent > PlayerMovement > Player > Main Camera > Weapons, with each
		// level moved by its own animator or script.
		GameObject parent = B.Go("PlayerParent");
		parentAnim = B.Add<Animator>(parent);
		GameObject movement = B.Go("PlayerMovement", parent);
		movementAnim = B.Add<Animator>(movement);
		// Every walk ends with PlayerMovementEnd and gives the view back; the knock-back walk of
		// stage 18 holds it when it ends.
		movementAnim.AddStateBehaviour(ScriptableObject.CreateInstance<PlayerMovement>());
		movementAnim.AddStateBehaviour(ScriptableObject.CreateInstance<PlayerMovement_UnHoldRot>());
		// Only this named state gets the hold behaviour; the other two behaviours are added
		// without a state name.
		movementAnim.AddStateBehaviour(ScriptableObject.CreateInstance<PlayerMovement_HoldRot>(), "Anim_18_04");

		// The Player object gets both the "Player" layer and the "Player" tag.
		GameObject p = B.Tag(B.Layer(B.Go("Player", movement), "Player"), "Player");
		CapsuleCollider body = B.Add<CapsuleCollider>(p);
		// Centre at height 1 with height 1.8, so the capsule spans from 0.1 to 1.9 above the
		// Player object.
		body.center = new Vector3(0f, 1f, 0f);
		body.height = 1.8f;
		PlayerManager pm = B.Add<PlayerManager>(p);
		pm.maxHealth = 100f;
		pm.isLive = true;
		// A separate animator on the Player itself, apart from the movement animator above it.
		pm.playerAnim = B.Add<Animator>(p);
		pm.playerMovementAnim = movementAnim;
		pm.hitImpactSnd = new[] { B.Art<AudioClip>("hitImpactSnd") };
		pm.bloodTexture = new[] { B.Art<Sprite>("bloodTexture") };
		B.Add<GyroCamera>(p);

		// Eye height 1.6 under Player; Hud later finds this object by the path "Main Camera", so
		// the name must stay the same.
		GameObject camObj = B.Tag(B.At(B.Go("Main Camera", p), 0f, 1.6f, 0f), "MainCamera");
		B.Add<Camera>(camObj);
		GameObject weapons = B.Go("Weapons", camObj);
		WeaponManager wm = B.Add<WeaponManager>(weapons);
		wm.flashLight = B.Add<Light>(B.Go("FlashLight", camObj));
		// Slots go up to ChainSaw's value, one per WeaponType; each data.weaponType other than
		// Count must not be above ChainSaw, or the store at the end of the loop throws
		// IndexOutOfRangeException.
		wm.weapon = new GameObject[(int)WeaponType.ChainSaw + 1];
		foreach (WeaponDatas data in SaveLoadDataManager.GetInstance.weaponDataBase.weaponData)
		{
			// The Count entry stands for no weapon and gets no object.
			if (data.weaponType == WeaponType.Count)
				continue;
			// Each weapon object starts inactive under Weapons.
			GameObject w = B.Go(data.weaponName, weapons, false);
			Animator anim = B.Add<Animator>(w);
			AudioSource audio = B.Add<AudioSource>(w);
			// ChainSaw gets ChainSaw, the three shotgun types get Shotgun, every other type a
			// plain WeaponBase.
			WeaponBase wb = data.weaponType == WeaponType.ChainSaw ? B.Add<ChainSaw>(w)
				: data.weaponType == WeaponType.ShortShotgun || data.weaponType == WeaponType.LongShotgun || data.weaponType == WeaponType.Shotgun ? B.Add<Shotgun>(w)
				: B.Add<WeaponBase>(w);
			wb.anim = anim;
			wb.audioSource = audio;
			wb.weaponType = data.weaponType;
			wb.weaponRangeType = data.weaponRangeType;
			wb.readyDelay = 0.3f;
			wb.endDelay = 0.2f;
			wb.durability = 100;
			// Weapons without a bullet limit shoot from the bullets set here.
			wb.startBullet = data.isLimitressBullet ? 9999 : 0;
			// Takes the first entry of weaponDatasList, so the list must not be empty; the value
			// is cast to int.
			wb.magazineBullet = (int)data.weaponDatasList[0].magazineBullet;
			wb.muzzleRen = B.Add<MeshRenderer>(B.Go("Muzzle", w));
			// The muzzle light sits on the same Muzzle child as its renderer.
			wb.muzzleLight = B.Add<Light>(wb.muzzleRen.gameObject);
			wm.weapon[(int)data.weaponType] = w;
		}
		// A child of Player, alongside the camera.
		pm.cameraFollower = B.Go("CameraFollower", p).transform;
		return pm;
	}

	/// <summary>The HUD on "UI Root": UIManager, the aim and InputControl, the buttons and panels the scripts show.</summary>
	static UIManager Hud(GameObject ui, PlayerManager pm, ScriptManager scripts)
	{
		// UIManager goes on the UI root itself; every widget below is a child of ui or of one of
		// its panels.
		UIManager hud = B.Add<UIManager>(ui);
		// Child 0 of the UI root is expected to exist; the Blur added to it here is the one
		// InputControl reads back further down.
		B.Add<UnityStandardAssets.ImageEffects.Blur>(ui.transform.GetChild(0).gameObject).enabled = false;
		hud.hpBar = B.Sprite("HPBar", ui);
		hud.hpLabel = B.Label("lbHP", ui, "");
		hud.bulletLabel = B.Label("lbBullet", ui, "");
		// The reload and no-ammo labels start hidden; the other labels are visible with empty
		// text.
		hud.reloadLabel = B.Label("lbReload", ui, "RELOAD", false);
		hud.chainSawLabel = B.Label("lbChainSaw", ui, "");
		hud.noAmmo = B.Label("lbNoAmmo", ui, "NO AMMO", false).gameObject;
		hud.waveNumLabel = B.Label("lbWaveNum", ui, "");
		hud.remainMonLabel = B.Label("lbRemainMon", ui, "");
		hud.systemMessageLabel = B.Label("lbSystemMessage", ui, "");
		hud.objectLabel = B.Label("lbObject", ui, "");
		hud.getItemLabel = B.Label("lbGetItem", ui, "");
		// Four hidden icons named from (Items)(i + 1), so the Items values 1 to 4 are used and 0
		// is skipped.
		hud.getItemIcons = B.Many(4, i => B.Sprite("Icon_" + (Items)(i + 1), ui, false).gameObject);
		hud.unlimitBar = B.Sprite("UnlimitBar", ui);
		hud.unlimitLabel = B.Label("lbUnlimit", ui, "");
		hud.userPropertyLabel = B.Label("lbUserProperty", ui, "");
		hud.screenFade = B.Sprite("ScreenFade", ui);
		// Alpha 0, so the fade sprite starts fully clear.
		hud.screenFade.alpha = 0f;
		// Five hidden scratch sprites.
		hud.scratch = B.Many(5, i => B.Sprite("Scratch" + i, ui, false).gameObject);

		InputControl input = B.Add<InputControl>(B.Go("InputControl", ui));
		GameObject aim = B.Go("Aim", ui);
		input.aimTrans = aim.transform;
		input.aimControl = B.Add<AimControl>(aim);
		input.weaponRangeDistance = 100f;
		input.isPortrait = true;
		input.UIRootObject = ui;
		input.playCutScene = cutScene;
		// The same child 0 as above, read back through GetComponent for the Blur added there.
		input.uiBlur = ui.transform.GetChild(0).GetComponent<UnityStandardAssets.ImageEffects.Blur>();
		// Transform.Find returns null when no child of that name exists, and reading .gameObject
		// on it then throws; Player made "Main Camera" as a direct child of Player. The test
		// camera starts inactive.
		input.changeCamera = new[] { pm.transform.Find("Main Camera").gameObject, B.Go("TestCamera", ui, false) };
		// One hidden sprite per AimState name, named by casting 0 to n-1; an enum value missing
		// from that range would print as a number.
		hud.aimSprites = B.Many(Enum.GetNames(typeof(AimState)).Length, i => B.Sprite("Aim_" + (AimState)i, aim, false).gameObject);
		hud.searchShotSprite = B.Sprite("SearchShot", aim, false).gameObject;
		hud.Spr_AutoAimTutorial = B.Sprite("AutoAimTutorial", ui, false).gameObject;

		// Shot (held), reload, the weapon swap and the weapon list.
		UIButton shot = Button("ShotBtn", ui, "SHOT");
		// Assigning onPress replaces any earlier handler: a press calls Shot and a release calls
		// StopShot, so the gun fires while held.
		UIEventListener.Get(shot.gameObject).onPress = (go, pressed) => { if (pressed) input.Shot(); else input.StopShot(); };
		hud.ShotBtn = shot.gameObject;
		hud.shotButtonBox = B.Go("ShotButtonBox", ui);
		Button("ReloadBtn", ui, "RELOAD", input.Reload);
		hud.replaceBulletWindowButton = Button("ReplaceBulletBtn", ui, "BULLETS").gameObject;
		hud.replaceBulletLabel = B.Label("lbReplaceBullet", hud.replaceBulletWindowButton, "");
		hud.addBulletAmountLabel = B.Label("lbAddBullet", ui, "");
		B.Add<WeaponSwap>(Button("btnWeaponSwap", ui, "SWAP").gameObject);
		hud.WeaponList = B.Go("WeaponList", ui, false);
		WeaponSwipeChange swipe = B.Add<WeaponSwipeChange>(B.Go("btnWeaponList", ui));
		B.Add<BoxCollider>(swipe.gameObject);
		B.Label("Label", swipe.gameObject, "WEAPONS");
		List<SelectWeaponChange> choices = new List<SelectWeaponChange>();
		foreach (WeaponType type in Enum.GetValues(typeof(WeaponType)))
		{
			// Count and None get no button; every other WeaponType gets one, in enum order.
			if (type == WeaponType.Count || type == WeaponType.None)
				continue;
			SelectWeaponChange choice = B.Add<SelectWeaponChange>(Button("Select_" + type, hud.WeaponList, type.ToString()).gameObject);
			choice.weaponType = type;
			choices.Add(choice);
		}
		// The array keeps that order, which is the same order as the children of WeaponList.
		swipe.weaponlist = choices.ToArray();
		swipe.HaveGun = hud.WeaponList;
		// The TouchPad sprite gets a BoxCollider and then a TouchPadController, all on one object,
		// which becomes the player's GyroCamera touch pad.
		pm.GetComponent<GyroCamera>().touchPad = B.Add<TouchPadController>(B.Add<BoxCollider>(B.Sprite("TouchPad", ui).gameObject).gameObject);

		// A button for each item type.
		GameObject items = B.Go("Items", ui);
		// One button for each ItemType value from 0 up to None, None itself excluded.
		hud.itemButtons = B.Many((int)ItemType.None, i =>
		{
			// Declared inside the lambda, so each button's handler keeps its own item type.
			ItemType t = (ItemType)i;
			return Button("Item_" + t, items, t.ToString(), () => InventoryManager.GetInstance.UseItem(t)).gameObject;
		});

		// The voice line's subtitle and its skip button.
		scripts.scriptSource = B.Add<AudioSource>(scripts.gameObject);
		scripts.ScriptsBackGround = B.Sprite("ScriptBackGround", ui, false).gameObject;
		scripts.lbScript = B.Label("lbScript", scripts.ScriptsBackGround, "");
		scripts.ScriptsImage = new[] { B.Sprite("ScriptImage", scripts.ScriptsBackGround) };
		hud.btnScriptSkip = Button("btnScriptSkip", ui, "SKIP", scripts.StopScript).gameObject;

		// Panels: pause, continue, game over (14), not enough jewels, result.
		hud.panels = B.Many(15, i => B.Go("Panel" + i, ui, false));
		B.Label("lbGameOver", hud.panels[14], "GAME OVER");
		hud.CheckWindow = B.Go("PausePopup", ui, false);
		Button("btnAccept", hud.CheckWindow, "QUIT", input.Accept);
		Button("btnLobby", hud.CheckWindow, "MAP", input.Lobby);
		Button("btnCancel", hud.CheckWindow, "CANCEL", input.Cancel);
		Button("btnRestart", hud.CheckWindow, "RESTART", input.Restart);
		hud.continuePanel = B.Go("ContinuePanel", ui, false);
		hud.continueLabel = B.Label("lbContinue", hud.continuePanel, "");
		// The same revive call, once with false and once with true for the ad button.
		Button("btnRevival", hud.continuePanel, "CONTINUE", () => pm.RevivalPlayer(false));
		Button("btnAdsRevival", hud.continuePanel, "WATCH AD", () => pm.RevivalPlayer(true));
		Button("btnCountDown", hud.continuePanel, "SKIP", pm.ReduceContinueCount);
		hud.notEnoughWindow = B.Go("NotEnoughWindow", ui, false);
		hud.notEnoughLabel = B.Label("lbNotEnough", hud.notEnoughWindow, "");
		Button("btnOk", hud.notEnoughWindow, "OK", () => hud.notEnoughWindow.SetActive(false));
		hud.resultWindow = B.Go("ResultWindow", ui, false);
		hud.resultLabel = B.Label("lbResult", hud.resultWindow, "");
		// The coroutine runs on the UIManager's object.
		Button("btnMap", hud.resultWindow, "MAP", () => hud.StartCoroutine(hud.ShowNextScene(NextSceneType.Map)));
		Button("btnRestart", hud.resultWindow, "RESTART", () => hud.StartCoroutine(hud.ShowNextScene(NextSceneType.Restart)));
		RewardMasage reward = B.Add<RewardMasage>(hud.resultWindow);
		reward.Tap = B.Label("lbTap", hud.resultWindow, "TAP", false).gameObject;
		reward.label = new[] { B.Label("lbReward", hud.resultWindow, "REWARD").gameObject };

		// Damage arrows, forward markers and monster-direction arrows, each a tween on a child.
		pm.arrowArray = Arrows(ui, "Arrow", 4, r => r.isArrow = true);
		pm.forwardArray = Arrows(ui, "Forward", 4, r => r.isForward = true);
		pm.dirArrowArray = Arrows(ui, "DirArrow", 4, r => r.isDirection = true);
		pm.bleed = B.Add<BleedBehavior>(B.Go("Bleed", ui));
		pm.bleed.bloodScreen = B.Sprite("BloodScreen", pm.bleed.gameObject);
		pm.bleed.bloodScreen.alpha = 0f;
		return hud;
	}

	/// <summary>
	/// Builds a group named name + "s" with count children; each holds a Sprite child carrying a
	/// disabled TweenAlpha and a RemoveAtTempArray, which kind sets. Returns the arrow transforms,
	/// not the sprites.
	/// </summary>
	static Transform[] Arrows(GameObject ui, string name, int count, Action<RemoveAtTempArray> kind)
	{
		GameObject group = B.Go(name + "s", ui);
		return B.Many(count, i =>
		{
			GameObject arrow = B.Go(name + i, group);
			UISprite sprite = B.Sprite("Sprite", arrow);
			TweenAlpha tween = B.Add<TweenAlpha>(sprite.gameObject);
			tween.enabled = false;
			kind(B.Add<RemoveAtTempArray>(sprite.gameObject));
			return arrow.transform;
		});
	}

	/// <summary>A wave part: inactive until WaveManager starts it; its voice lines by stage and part.</summary>
	static GameObject Part(List<WaveScript> parts, int stage, string name)
	{
		// An inactive root, which B.Finish leaves off since it was asked for as inactive.
		WaveScript part = B.Add<WaveScript>(B.Go(name, null, false));
		// Numbers start at 1 and follow call order, so the third Part call gives 3.
		part.waveNum = parts.Count + 1;
		// The stage and part numbers are padded to two digits: stage 18, part 3 gives
		// "W18_03_Start".
		part.waveStartScript = "W" + stage.ToString("00") + "_" + part.waveNum.ToString("00") + "_Start";
		part.waveEndScript = "W" + stage.ToString("00") + "_" + part.waveNum.ToString("00") + "_End";
		parts.Add(part);
		return part.gameObject;
	}

	/// <summary>
	/// Places a spawner at (x, 0, z) inside part and returns it so callers can change it later.
	/// </summary>
	static SpawnRepeatMonster Spawner(GameObject part, string name, float x, float z, int count, params MONSTERTYPE[] types)
	{
		GameObject go = B.At(B.Go(name, part), x, 0f, z);
		// LookRotation of (0, 0, -1) turns the spawner to face negative z, back toward the player
		// at the origin.
		go.transform.rotation = Quaternion.LookRotation(new Vector3(0f, 0f, -1f));
		SpawnRepeatMonster spawner = B.Add<SpawnRepeatMonster>(go);
		spawner.monsterTypes = types;
		spawner.spawnCount = count;
		// One second between repeats.
		spawner.repeatTime = 1f;
		return spawner;
	}

	/// <summary>A tappable object (TouchObject): rigidbody, collider on its layer, HUD and animator.</summary>
	static GameObject TouchObj(GameObject parent, string name, TouchedObjectType type, string layer, float x, float y, float z)
	{
		// The collider on this object uses the given layer, which is how callers choose FindObject
		// or OpenDoor.
		GameObject go = B.Layer(B.At(B.Go(name, parent), x, y, z), layer);
		B.Add<BoxCollider>(go);
		B.Add<Rigidbody>(go);
		B.Add<AudioSource>(go);
		Animator anim = B.Add<Animator>(go);
		B.Add<CreateHUD>(go);
		TouchObject touch = B.Add<TouchObject>(go);
		// The animator is on the same object as the TouchObject.
		touch.objectAnimator = anim;
		touch.touchedObjectType = type;
		touch.messageDuration = 2f;
		return go;
	}

	/// <summary>
	/// A FindObject at (x, 1, 4) in parent; its scrolling text is the name in capitals, so "Key"
	/// shows as "KEY".
	/// </summary>
	static GameObject Find(GameObject parent, string name, EscapeObjectType escape, string message, float x)
	{
		GameObject go = TouchObj(parent, name, TouchedObjectType.FindObject, "FindObject", x, 1f, 4f);
		TouchObject touch = go.GetComponent<TouchObject>();
		touch.escapeObjType = escape;
		touch.findMessage = message;
		touch.scrollingString = name.ToUpper();
		touch.scrollingYHeight = 100;
		return go;
	}

	/// <summary>A door to use with the aim (tag EndingObject), shown by its manager when its time comes.</summary>
	static GameObject EndingDoor(string name, GameObject parent)
	{
		// Made inactive at (0, 1.5, 6) on the OpenDoor layer, with the EndingObject tag.
		GameObject door = B.Tag(B.Layer(B.At(B.Go(name, parent, false), 0f, 1.5f, 6f), "OpenDoor"), "EndingObject");
		B.Add<BoxCollider>(door);
		B.Add<CreateHUD>(door);
		return door;
	}

	/// <summary>The zombie woman of stage 6: her body takes the hits, her head passes them on (FindTargetObject).</summary>
	static void Woman(GameObject part)
	{
		// At (0, 0, 6) in the given part, on the Enemy layer with the Enemy tag.
		GameObject w = B.Tag(B.Layer(B.At(B.Go("ZombieWoman", part), 0f, 0f, 6f), "Enemy"), "Enemy");
		// The body collider is raised to 0.8 so it sits around her torso.
		B.Add<BoxCollider>(w).center = new Vector3(0f, 0.8f, 0f);
		ZombieWoman woman = B.Add<ZombieWoman>(w);
		woman.womanAnimator = B.Add<Animator>(w);
		woman.womanAnimator.AddStateBehaviour(ScriptableObject.CreateInstance<CloseWoman>());
		// She comes up close from the start of her part (her default state), in four seconds.
		woman.womanAnimator.SetEntryState("Close");
		// Quarter speed stretches every state of her animator.
		woman.womanAnimator.speed = 0.25f;
		woman.womanAnimator.AddFinalState(GlobalData.ANIMATION_PARAM_DIE);
		// The head at 1.6 has its own small collider on the Enemy layer.
		GameObject head = B.Tag(B.Layer(B.At(B.Go("Head", w), 0f, 1.6f, 0f), "Enemy"), "Enemy");
		B.Add<BoxCollider>(head).size = new Vector3(0.3f, 0.3f, 0.3f);
		// Points at the woman's root, the object that holds ZombieWoman.
		B.Add<FindTargetObject>(head).targetObject = w;
	}

	/// <summary>
	/// Stage 18: the chair boss (ZombieBoss) at his desk, whose part (the first, without monsters)
	/// ends with his death; at the end of his death the spider boss breaks in (the animation event
	/// SpiderBoss): its appearance is the second part (SpiderBoss_Action at its end), its fight
	/// (BossControl with its parts and bone colliders) the third, which ends with its death. The
	/// bosses belong to the place, not to a part, so they go on when their part ends.
	/// </summary>
	static void BossStage(List<WaveScript> parts, List<SpawnRepeatMonster> spawners, int stage, GameObject ui, Animator movementAnim)
	{
		// Both spawners of the first part stop spawning, so the chair boss fights alone there.
		foreach (SpawnRepeatMonster spawner in spawners)
			spawner.spawnCount = 0;
		// An active root at (0, 0, 6), not inside a part.
		GameObject zb = B.At(B.Go("ZombieBoss"), 0f, 0f, 6f);
		ZombieBoss boss = B.Add<ZombieBoss>(zb);
		boss.zombieBossAnim = B.Add<Animator>(zb);
		// The same action behaviour goes on each of the three hit states.
		boss.zombieBossAnim.AddStateBehaviour(ScriptableObject.CreateInstance<ZombieBoss_Action>(), "HitLeft");
		boss.zombieBossAnim.AddStateBehaviour(ScriptableObject.CreateInstance<ZombieBoss_Action>(), "HitRight");
		boss.zombieBossAnim.AddStateBehaviour(ScriptableObject.CreateInstance<ZombieBoss_Action>(), "HitCenter");
		// At 0.1 through Die the event is OffMask; at its end, SpiderBoss.
		boss.zombieBossAnim.AddStateEvent("Die", 0.1f, "OffMask");
		boss.zombieBossAnim.AddStateEvent("Die", 1f, "SpiderBoss");
		boss.zombieBossAnim.AddFinalState("Die");
		// Hand markers only, 0.4 to each side at height 1.1.
		B.At(B.Go("LeftHand", zb), -0.4f, 1.1f, 0f);
		B.At(B.Go("RightHand", zb), 0.4f, 1.1f, 0f);
		boss.audioSource = B.Add<AudioSource>(zb);
		boss.dieAnim_ThudTime = 1f;
		boss.chairAnim = B.Add<Animator>(B.Go("Chair", zb));
		boss.maskAnim = B.Add<Animator>(B.Go("Mask", zb));
		boss.sofaAnim = B.Add<Animator>(B.Go("Sofa", zb));
		boss.tableAnim = B.Add<Animator>(B.Go("Table", zb));
		// The chair, mask, sofa and table animators start disabled.
		foreach (Animator a in new[] { boss.chairAnim, boss.maskAnim, boss.sofaAnim, boss.tableAnim })
			a.enabled = false;
		// The head part carries the ZombieBoss_Head tag at 1.6 and the body the ZombieBoss tag at
		// 1.1.
		ZombieBossPart(zb, "Head", MonsterPartsType.Head, "ZombieBoss_Head", 1.6f);
		ZombieBossPart(zb, "Body", MonsterPartsType.Body, "ZombieBoss", 1.1f);

		// These parts get waveNum 2 and 3 and hold no objects, only their start and end codes.
		Part(parts, stage, "Wave2");
		Part(parts, stage, "Wave3");
		// An inactive root at (4, 0, 8) that B.Finish leaves off; ZombieBoss holds it in
		// spiderBoss.
		GameObject spider = B.At(B.Go("SpiderBoss", null, false), 4f, 0f, 8f);
		boss.spiderBoss = spider;
		// MeshLink points at the SpiderMesh child's SkinnedMeshRenderer.
		B.Add<MeshLink>(spider).meshObject = B.Add<SkinnedMeshRenderer>(B.Go("SpiderMesh", spider)).gameObject;
		Animator spiderAnim = B.Add<Animator>(spider);
		spiderAnim.SetEntryState("Appear");
		spiderAnim.AddStateBehaviour(ScriptableObject.CreateInstance<SpiderBoss_Action>(), "Appear");
		spiderAnim.AddStateEvent("Appear", 0.2f, "Appear_Mention");
		spiderAnim.AddStateEvent("Appear", 0.6f, "Player_KnockBack");
		spiderAnim.AddStateEvent("AnimPlay", 0.3f, "BossFootSnd");
		spiderAnim.AddStateEvent("AnimPlay", 0.6f, "PlayParticle_Dust");
		SpiderBoss_Appear appear = B.Add<SpiderBoss_Appear>(spider);
		GameObject mask = B.At(B.Go("Mask", spider), 0f, 2f, 0f);
		appear.mask = mask;
		appear.maskRigid = B.Add<Rigidbody>(mask);
		// The sofa and table animators are shared with ZombieBoss.
		appear.sofaAnim = boss.sofaAnim;
		appear.tableAnim = boss.tableAnim;
		appear.audioSource = B.Add<AudioSource>(spider);
		appear.smashSnd = new[] { B.Art<AudioClip>("smashSnd") };
		appear.attackSnd = new[] { B.Art<AudioClip>("attackSnd") };
		BossControl control = B.Add<BossControl>(spider);
		// Six parts, each with 30 HP, and six move times, matching activePartsCount.
		control.maxHP = 10f;
		control.damage = 40f;
		control.activePartsCount = 6;
		control.moveTime = new[] { 2f, 2f, 2f, 2f, 2f, 2f };
		control.limitAttackTime = 6f;
		// Shares the appearance's AudioSource.
		control.audioSource = appear.audioSource;
		// The player's movement animator from Player, the one that holds the knock-back walk.
		control.player_MoveAnim = movementAnim;
		control.progIndexSpr = B.Sprite("BossHP", ui);
		control.hitSnd = new[] { B.Art<AudioClip>("hitSnd") };
		control.partsDestroySnd = new[] { B.Art<AudioClip>("partsDestroySnd") };
		control.attackReadySnd = new[] { B.Art<AudioClip>("attackReadySnd") };
		control.attackSnd = new[] { B.Art<AudioClip>("attackSnd") };
		GameObject hudParts = B.Go("BossPartsHUD", ui);
		// Built before the parts, since each part picks up the HUD sprite at its own index.
		control.bossPartsHUD = B.Many(6, i => B.Sprite("PartHUD" + i, hudParts, false).gameObject);
		control.bossParts = B.Many(6, i =>
		{
			// The x offset (i - 2.5) * 0.5 gives -1.25, -0.75, -0.25, 0.25, 0.75 and 1.25 for i =
			// 0 to 5.
			GameObject part = B.Tag(B.Layer(B.At(B.Go("Part" + i, spider), (i - 2.5f) * 0.5f, 1.5f, -0.5f), "Enemy"), "BossParts");
			B.Add<BoxCollider>(part).size = new Vector3(0.4f, 0.4f, 0.4f);
			BossParts bp = B.Add<BossParts>(part);
			// i % 4 gives the types 0, 1, 2, 3, 0, 1.
			bp.bossPartsType = (BossPartsType)(i % 4);
			bp.partsFullHP = 30f;
			// Only Part2 is the main part.
			bp.isMainPart = i == 2;
			bp.partsHUD = control.bossPartsHUD[i];
			bp.partsParticle = B.Add<ParticleSystem>(B.Go("Particle", part));
			return bp;
		});
		// Three bone colliders, all at (0, 1, 0) on the spider, tagged BossBoneCollider.
		foreach (string bone in new[] { "Spine", "LeftLegBone", "RightLegBone" })
		{
			GameObject b = B.Tag(B.Layer(B.At(B.Go(bone, spider), 0f, 1f, 0f), "Enemy"), "BossBoneCollider");
			B.Add<BoxCollider>(b);
			B.Add<BoneCollider>(b);
		}
		control.inactiveAfterDead = new GameObject[0];
		control.dustParticle = B.Add<ParticleSystem>(B.Go("Dust", spider));
	}

	/// <summary>The dialogue sets of each stage by stage number; the boss stage opens with one (its code a number, as the scene holds it).</summary>
	static List<DialogueStageSet> Dialogues(int stage)
	{
		string[] lines = { "Something big is upstairs.", "Get ready." };
		// Returns stage + 1 sets so the stage can be used as an index; only index 18 gets content,
		// so below stage 18 every set is empty. For stage 6 there are seven empty sets.
		return new List<DialogueStageSet>(B.Many(stage + 1, i =>
		{
			DialogueStageSet sets = new DialogueStageSet();
			sets.dialogueSetList = new DialogueSet[0];
			if (i == 18)
			{
				DialogueSet set = new DialogueSet();
				// The code is cast straight from the number 1.
				set.dialogueCode = (DialogueCode)1;
				set.dialogueList = B.Many(lines.Length, j =>
				{
					Dialogue d = new Dialogue();
					d.delay = 0.5f;
					// The lines' clips are named Dialogue18_0 and Dialogue18_1.
					d.dialogueAudio = B.Art<AudioClip>("Dialogue18_" + j);
					d.subtitle = lines[j];
					return d;
				});
				sets.dialogueSetList = new[] { set };
			}
			return sets;
		}));
	}

	/// <summary>
	/// A piece of the chair boss at height y on the Enemy layer, with its tag and a 0.5 cube
	/// collider.
	/// </summary>
	static void ZombieBossPart(GameObject boss, string name, MonsterPartsType type, string tag, float y)
	{
		GameObject go = B.Tag(B.Layer(B.At(B.Go(name, boss), 0f, y, 0f), "Enemy"), tag);
		B.Add<BoxCollider>(go).size = new Vector3(0.5f, 0.5f, 0.5f);
		B.Add<ZombieBossParts>(go).partsType = type;
	}

	/// <summary>
	/// The voice lines the code asks for by code, and the start and end line of each wave part,
	/// each with its subtitle in every language.
	/// </summary>
	static void Scripts(ScriptManager scripts, List<WaveScript> parts)
	{
		// Ten fixed codes, then two per part, so stage 6 (two parts) gets 14 lines, stage 18
		// (three) 16, and stage 51 (one) 12.
		List<string> codes = new List<string> { "Swear_GodDamnIt", "Swear_HowWasThat", "AP15BG01A", "AP17MC06A", "APPTBS01A", "APPTBS02A", "APPTBS03A", "AP18BS01A", "AP18BS03A", "AP18BS04A" };
		foreach (WaveScript part in parts)
		{
			codes.Add(part.waveStartScript);
			codes.Add(part.waveEndScript);
		}
		scripts.scriptList = new List<Script>();
		foreach (string code in codes)
		{
			Script line = new Script();
			line.scriptCode = code;
			line.duration = 2f;
			// Only the part codes begin with "W", so only they play as one-shots; none of the
			// fixed codes do.
			line.playOneShot = code.StartsWith("W");
			line.scriptSound = B.Art<AudioClip>(code);
			line.useScriptString = true;
			// Four subtitles, each the code with a language name in brackets.
			line.scriptStrings = new[] { code + " (English)", code + " (Korean)", code + " (Japanese)", code + " (Chinese)" };
			scripts.scriptList.Add(line);
		}
		// Left as an empty list.
		scripts.accrueList = new List<Script>();
	}
}
