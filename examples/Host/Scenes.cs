using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The scenes of the build, by name and build index (the numbered scenes first; _4StageReward
/// and the shop scene, 5, are not reached by the code), and the small ones: the title lobby, the
/// 3D lobby that both the title and the select scene add, and the intro.
/// </summary>
public static partial class Scenes
{
	public const string Intro = "_0IntroScene";
	public const string Lobby = "_1LobbyScene";
	public const string Select = "_2SelectScene NewUI 181226";
	public const string Game = "_3GameScene Portrait NewUI 190201";
	public const string LobbyAdded = "LobbyAdded";

	public static void Register()
	{
		SceneManager.RegisterScene(Intro, 0, () => { BuildIntro(); B.Finish(); });
		SceneManager.RegisterScene(Lobby, 1, () => { BuildLobby(); B.Finish(); });
		SceneManager.RegisterScene(Select, 2, () => { BuildSelect(); B.Finish(); });
		SceneManager.RegisterScene(Game, 3, () => { BuildGame(); B.Finish(); });
		SceneManager.RegisterScene(LobbyAdded, 6, () => { BuildLobbyAdded(); B.Finish(); });
	}

	/// <summary>An NGUI root with its UI camera.</summary>
	static GameObject UiRoot()
	{
		GameObject root = B.Go("UI Root");
		GameObject cam = B.Go("Camera", root);
		B.Add<Camera>(cam);
		B.Add<UICamera>(cam);
		return root;
	}

	/// <summary>A button with its caption label.</summary>
	static UIButton Button(string name, GameObject parent, string caption, params EventDelegate.Callback[] onClick)
	{
		UIButton button = B.Button(name, parent, onClick);
		B.Label("Label", button.gameObject, caption);
		return button;
	}

	/// <summary>
	/// The managers kept across scenes. They sit in the first scene; when it loads again,
	/// ManagementManager (save, inventory, missions) and DontDestroySingleton (the others) keep
	/// the first copies.
	/// </summary>
	static void Managers()
	{
		GameObject save = B.Go("SaveLoadDataManager");
		SaveLoadDataManager saveData = B.Add<SaveLoadDataManager>(save);

		GameObject inventoryObj = B.Go("InventoryManager");
		InventoryManager inventory = B.Add<InventoryManager>(inventoryObj);
		inventory.poroeffect = B.Prefab("PoroEffect");

		GameObject missionObj = B.Go("MissionManager");
		MissionManager mission = B.Add<MissionManager>(missionObj);
		mission.inventoryManager = inventory;
		mission.SaveLoadDataManager = saveData;
		mission.maxDailyMission = 3;
		mission.reward = 10;
		B.Add<MiManager>(missionObj);

		foreach (GameObject kept in new[] { save, inventoryObj, missionObj })
			B.Add<ManagementManager>(kept).managerIndex = 3;

		GameObject sound = B.Go("SoundManager");
		B.Add<SoundManager>(sound);
		B.Add<DontDestoryOnLoadThidGameObject>(sound);
		B.Add<ResetItemManager>(B.Go("ResetItemManager"));
		B.Add<LeaderboardManager>(B.Go("LeaderboardManager"));
		Pools.Build();
	}

	static void BuildLobby()
	{
		Managers();

		GameObject ui = UiRoot();
		LobbyManager lobby = B.Add<LobbyManager>(ui);
		lobby.isPortrait = true;
		GameObject title = B.Go("Title", ui);
		lobby.taArray = B.Many(3, i =>
		{
			TweenAlpha ta = B.Add<TweenAlpha>(B.Sprite("Title" + (i + 1), title).gameObject);
			ta.from = 0f;
			ta.to = 1f;
			ta.enabled = false;
			return ta;
		});
		lobby.seqeunceTitle = new[] { lobby.taArray[0].gameObject, lobby.taArray[1].gameObject, lobby.taArray[2].gameObject };
		lobby.tapLabel = B.Label("lbTap", ui, "TOUCH TO START").gameObject;
		lobby.screenRotLabel = B.Label("lbScreenRot", ui, "PORTRAIT");
		lobby.loadingImage = B.Sprite("LoadingImage", ui, false).gameObject;

		Button("StartBtn", ui, "START", lobby.StartGame);
		Button("PortraitBtn", ui, "ROTATE", lobby.Portrait);
		Button("ResetBtn", ui, "RESET", lobby.DataBaseInit);
		Button("QuitBtn", ui, "QUIT", lobby.QuitGame);
		B.Add<LeaderboardOpen>(Button("LeaderboardOpen", ui, "LEADERBOARD").gameObject);
		B.Add<LeaderboardTest>(Button("LeaderboardTest", ui, "SCORE TEST").gameObject);
	}

	/// <summary>
	/// The 3D lobby: its camera, the tappable 3D buttons with their labels, the lobby zombies and
	/// their sounds.
	/// </summary>
	static void BuildLobbyAdded()
	{
		GameObject camObj = B.Tag(B.At(B.Go("Main Camera"), 0f, 1f, -6f), "MainCamera");
		Camera cam = B.Add<Camera>(camObj);

		GameObject touchObj = B.Go("LobbyTouchManager");
		LobbyTouchManager touch = B.Add<LobbyTouchManager>(touchObj);
		touch.cam = cam;

		string[] names = { "MapBtn", "UnlimitedBtn", "CollectionBtn", "SurvivorBtn", "StoreBtn", "MissionBtn", "LeaderBoardBtn" };
		string[] captions = { "MAP", "UNLIMITED", "COLLECTION", "SURVIVOR", "STORE", "MISSION", "LEADERBOARD", "" };
		GameObject buttons = B.Go("Buttons");
		touch.boxCollider = B.Many(names.Length, i =>
			B.Add<BoxCollider>(B.At(B.Go(names[i], buttons), (i - 3) * 1.5f, 1f, 0f)));
		GameObject labels = B.Go("Labels");
		touch.label = B.Many(captions.Length, i =>
			B.Label("lb" + (i < names.Length ? names[i] : "None"), labels, captions[i], false).gameObject);

		GameObject zombies = B.Go("LobbyZombies");
		LobbySoundManager sounds = B.Add<LobbySoundManager>(zombies);
		sounds.lobbyZombie = B.Many(3, i =>
		{
			AudioSource source = B.Add<AudioSource>(B.At(B.Go("Zombie" + (i + 1), zombies), i * 2f - 2f, 0f, 4f));
			source.clip = B.Art<AudioClip>("zombieIdle" + (i + 1));
			source.loop = true;
			return source;
		});
	}

	/// <summary>
	/// The intro a new save lands on: its art, a touch button over the screen, and the developer
	/// tools a developer would drop into a scene to look at it, with the objects of the scene
	/// under them.
	/// </summary>
	static void BuildIntro()
	{
		GameObject ui = UiRoot();
		IntroManager intro = B.Add<IntroManager>(ui);
		B.Add<UITexture>("IntroImage", ui).mainTexture = B.Art<Texture2D>("IntroImage");
		B.Label("lbIntro", ui, "INTRO");
		Button("TouchBtn", ui, "TOUCH", intro.TouchScreen);
		GameObject tools = B.Go("DevTools");
		B.Add<ResorceFinder>(tools);
		B.Add<CopyComponents>(tools);
		B.Go("Rain", tools);
		B.Go("Light", tools);
	}
}
