// The game's scenes, prefabs and tags, as the Unity editor holds them: which objects each scene and
// prefab has and which components they carry. A script's public object fields that nothing here
// sets are filled with child objects carrying the field's type, the way a designer wires a screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class GameSetup
{
	static bool registered;
	static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	// Array fields that need more than one element.
	static readonly Dictionary<string, int> arraySizes = new Dictionary<string, int>
	{
		{ "SuddenDeathTournamentScript.flags", 8 },
		{ "SuddenDeathTournamentScript.locked", 8 },
		{ "SuddenDeathTournamentScript.playerNames", 8 },
		{ "playerCustomizationSelectionmenu.Players", 10 },
		{ "SetupMyPlayerScript.Players", 10 },
		{ "SetupMyPlayerScript.PlayersAvatar", 10 },
		{ "editPlayerMenuListener.itemPrices", 6 },
		{ "editPlayerMenuListener.skinPrices", 6 },
		{ "MatchEndMenuManager.playerPointsLabel", 12 },
		{ "MatchEndMenuManager.AIPointsLabel", 12 },
		{ "MatchEndMenuManager.Hidelables", 2 },
		{ "wcGroupStageMenu.teamNameLabels", 4 },
		{ "wcGroupStageMenu.pointsLabels", 4 },
		{ "wcGroupStageMenu.winLabels", 4 },
		{ "wcGroupStageMenu.drawLabels", 4 },
		{ "wcGroupStageMenu.loseLabels", 4 },
		{ "HUDMenu.ComboStamina", 0 },
		{ "CameraScript.pickUps", 0 },
		{ "CameraScript.PlayersCameraPosition", 0 },
		{ "CameraScript.targetsTest", 0 },
		{ "EnemyInstantiationScript.PlayersAvatar", 0 },
		{ "EntranceEnemyInstantiate.PlayersAvatar", 0 },
	};

	// Components a field's object carries besides the field's own type.
	static readonly Dictionary<string, Action<GameObject>> fieldParts = new Dictionary<string, Action<GameObject>>
	{
		{ "HUDMenu.RoundTime", go => go.AddComponent<TweenScale>() },
		{ "HUDMenu.playerHeart", go => go.AddComponent<TweenScale>() },
		{ "HUDMenu.energyGainBtn", go => go.AddComponent<TweenColor>() },
		{ "HUDMenu.staminaGainBtn", go => go.AddComponent<TweenColor>() },
		{ "HeaderMenuListener.homeButton", go => { go.AddComponent<BoxCollider>(); go.AddComponent<UIButton>(); } },
		{ "HeaderMenuListener.settingButon", go => { go.AddComponent<BoxCollider>(); go.AddComponent<TweenRotation>(); go.AddComponent<UIButton>(); } },
		{ "SettingsMenuListener.soundButton", go => { go.AddComponent<UISprite>(); go.AddComponent<UIButton>(); } },
		{ "TutorialMenuManager.instructionLabel", go => go.AddComponent<TypewriterEffect>() },
		{ "QuickMatchEndMenuManager.coinLabel", go => go.AddComponent<NGUICountingLabelScript>() },
		{ "TournamentPostMatchSummary.coinLabel", go => go.AddComponent<NGUICountingLabelScript>() },
		{ "koFinalDialogueListener.coinLabel", go => go.AddComponent<NGUICountingLabelScript>() },
		{ "wcEndMatchSummary.coinsEarn", go => go.AddComponent<NGUICountingLabelScript>() },
		{ "wcFinalDialogue.coinLabel", go => go.AddComponent<NGUICountingLabelScript>() },
		{ "SuddenDeathTournamentScript.flags", go => Add("Highlight", go, null, typeof(UISprite)) },
		{ "TournamentMatchEndMenuManager.nextMatchButton", go => Add("Arrow", go) },
	};

	public static void Register()
	{
		// Only the first call registers anything, so later calls to Start don't add the same
		// scenes and resources again.
		if (registered) return;
		registered = true;

		EngineLoop.AddScene("Loader", LoaderScene);
		EngineLoop.AddScene("MainMenuScene", MainMenuScene);
		EngineLoop.AddScene("Wrestling_Match", MatchScene);
		EngineLoop.AddScene("Victory Scene", () => Menu("Victory", typeof(PlayerCelebrationMenuListener)));
		EngineLoop.AddScene("MovesPreview", PreviewScene);
		EngineLoop.AddScene("LevelsMap", () => Menu("LevelsMap", typeof(MapMenuListner)));

		// Each resource path is the name that Prefab, through Resources.Load, asks for later. The
		// builder runs only when the engine wants that resource.
		Resource("AdController", AdController);
		Resource("Menus/MainMenu", MainMenu);
		Resource("Menus/CareerMenu", () => Menu("CareerMenu", typeof(CareerMenuListener)));
		Resource("Menus/CountrySelectionMenu", CountrySelectionMenu);
		Resource("Menus/MapSelectionMenu", () => Menu("MapSelectionMenu"));
		Resource("Menus/PlayerCustomizationMenu", () => Menu("PlayerCustomizationMenu", typeof(playerCustomizationSelectionmenu)));
		Resource("Menus/PlayerProfileMenu", () => Menu("PlayerProfileMenu", typeof(UserProfileData)));
		Resource("Menus/PostCustomizationMenu", PostCustomizationMenu);
		Resource("Menus/SuddenDeathTournament", () => Menu("SuddenDeathTournament", typeof(SuddenDeathTournamentScript)));
		Resource("Menus/TeamSelectMenu", () => Menu("TeamSelectMenu", typeof(CustomizePlayerMenuListener)));
		Resource("Menus/TorunamentLevelsMenu", TournamentLevelsMenu);
		Resource("Menus/VersusMenu", () => Menu("VersusMenu", typeof(VersusMenuListener), typeof(AudioSource)));
		Resource("Menus/wcGroupStage", () => Menu("wcGroupStage", typeof(wcGroupStageMenu)));
		Resource("SubMenus/AlertDialog", AlertDialog);
		Resource("SubMenus/EntryFeeDialog", () => Menu("EntryFeeDialog", typeof(MatchFeeDialogListener)));
		Resource("SubMenus/InsufficientAmoutDialog", () => Menu("InsufficientAmoutDialog", typeof(InsufficientAmountDialogListener)));
		Resource("SubMenus/KOMatchEndMenuManager", () => WithGymDialog(Menu("KOMatchEndMenuManager", typeof(TournamentPostMatchSummary))));
		Resource("SubMenus/WCMatchEndMenuManager", () => WithGymDialog(Menu("WCMatchEndMenuManager", typeof(wcEndMatchSummary))));
		Resource("SubMenus/LoadingMenu", () => Menu("LoadingMenu", typeof(DestroySelf)));
		Resource("SubMenus/MatchSummary", () => Menu("MatchSummary", typeof(MatchEndMenuManager)));
		Resource("SubMenus/QuickMatchEndMenuManager", () => Menu("QuickMatchEndMenuManager", typeof(QuickMatchEndMenuManager)));
		// An alias: loading this path loads the QuickMatchEndMenuManager resource.
		Resource("SubMenus/MatchEndMenu_Quick", () => Prefab("SubMenus/QuickMatchEndMenuManager"));
		Resource("SubMenus/MatchEndMenu_Tournament", () => Menu("MatchEndMenu_Tournament", typeof(TournamentMatchEndMenuManager)));
		Resource("SubMenus/VersusMenu3d", VersusMenu3d);
		Resource("SubMenus/wcFinalDialog", () => Menu("wcFinalDialog", typeof(wcFinalDialogue)));
		foreach (string pack in new[] { "GlovePack", "BeardPack", "HairsPack", "ShirtPack", "ShortsPack", "SkinColorPack", "TattooPack", "ShoesPack" })
		{
			// A per-iteration copy for the closure, so each pack builds under its own name.
			string name = pack;
			Resource("SubMenus/" + name, () => ItemPack(name));
		}
		Resource("Prefabs/Player_Menu", PlayerMenu);
		// A fighter for each of the ten selectable boxers, an opponent and an entrance for each team.
		for (int i = 1; i <= ControllerScript.getArrayOfTeams().Length; i++)
		{
			// The copy is needed because a for loop shares i across iterations. Without it, every
			// lambda would see the value i holds after the loop, which is the team count plus one.
			int n = i;
			// Opponents and entrance wrestlers exist for every team. Hair and selectable wrestlers
			// exist only for n up to 10, which matches the ten-element Wrestlers array that
			// WirePrefabs fills.
			Resource("Prefabs/Opponents/Opponent_" + n, () => Add("Opponent_" + n, null, null, typeof(Animator)));
			// Every entrance resource builds an object named "EntranceWrestler", whatever n is.
			Resource("EntranceWrestler_" + n, () => Add("EntranceWrestler", null, null, typeof(Animator)));
			if (n > 10) continue;
			Resource("Prefabs/Hair/Hair_" + n, () => Add("Hair_" + n, null, "Hair"));
			Resource("Wrestler_" + n, Wrestler);
		}
		// Eight hit effects, HitEffect0 through HitEffect7.
		for (int i = 0; i < 8; i++)
			Resource("Effects/HitEffect" + i, () => Add("HitEffect", null, null, typeof(DestroyPartical)));
		Resource("EntranceController", () => new RuntimeAnimatorController { name = "EntranceController" });
		Resource("MenuAnimationController", () => new RuntimeAnimatorController { name = "MenuAnimationController" });

		Resource("PrefabsContainer/VictoryEffect", () => Menu("VictoryEffect"));
		Resource("PrefabsContainer/KoMatchSummary", () => Menu("KoMatchSummary", typeof(KOMatchEndMenuListener)));
		Resource("PrefabsContainer/RoundUpScoringMenu", () => Menu("RoundUpScoringMenu", typeof(RoundUpMenuListener)));
		Resource("PrefabsContainer/PauseMenu", () => Menu("PauseMenu", typeof(PauseMenuListener)));
		Resource("PrefabsContainer/MoreGamesEndMenu", MoreGamesEndMenu);
		Resource("PrefabsContainer/PlayerGymMenu", () => Menu("PlayerGymMenu", typeof(PlayerGymMenuScript)));
		Resource("PrefabsContainer/PlayerAchievementsMenu", () => Menu("PlayerAchievementsMenu", typeof(PlayerAchievementsMenu), typeof(AudioSource)));
		Resource("PrefabsContainer/LanguageSettings", LanguageSettings);
		Resource("PrefabsContainer/RateUsDialogue", () => Menu("RateUsDialogue"));
		Resource("PrefabsContainer/MoreGamesMenu", () => Menu("MoreGamesMenu", typeof(MoreGamesSlidingMenuManager)));
		Resource("PrefabsContainer/SettingsMenu", SettingsMenu);
		Resource("PrefabsContainer/StoreMenu", () => Add("StoreMenu", null, "StoreMenu"));
		Resource("PrefabsContainer/TutorialMenu", () => Menu("TutorialMenu", typeof(TutorialMenuManager), typeof(ActionSwipeListener)));
		Resource("PrefabsContainer/WarmUpPlayersMenu", () => Menu("WarmUpPlayersMenu", typeof(WarmUpPlayersMenuManager), typeof(AudioSource)));
		Resource("PrefabsContainer/KoFinalDialogue", () => Menu("KoFinalDialogue", typeof(koFinalDialogueListener)));
		Resource("PrefabsContainer/ParentBoxer", () => Add("ParentBoxer", null, null, typeof(Animator)));
	}

	// Runs the game from its first scene.
	public static void Start()
	{
		// Register adds builders only on the first Start. Every Start then resets the loop and
		// boots scene index 0.
		Register();
		EngineLoop.Reset();
		EngineLoop.Boot(0);
	}

	static void Resource(string path, Func<Object> build)
	{
		// The builder is wrapped, not called, so nothing is built until the resource is requested.
		EngineLoop.AddResource(path, () => EngineLoop.BuildAsset(build));
	}

	/// <summary>
	/// Returns whatever Resources.Load gives for the path, cast to GameObject, so the path must
	/// name a GameObject builder registered above.
	/// </summary>
	static GameObject Prefab(string path) { return (GameObject)Resources.Load(path); }

	// ---- building blocks ----

	static GameObject Add(string name, GameObject parent = null, string tag = null, params Type[] components)
	{
		// Components are added in the order given, after the tag and parent are set.
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		// Passing false keeps the local transform, so a new child sits at its parent's origin.
		if (parent != null) go.transform.SetParent(parent.transform, false);
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	// A screen: its scripts on the root, with every field the scripts leave unset wired up.
	static GameObject Menu(string name, params Type[] components)
	{
		// Fill runs after every component is on the root, so all of its scripts are wired.
		return Fill(Add(name, null, null, components));
	}

	static GameObject WithGymDialog(GameObject menu)
	{
		// The gym dialog is a child of the menu, tagged "PlayerGymDialog", and is filled with
		// itself as root, so its widgets sit under the dialog.
		Fill(Add("PlayerGym", menu, "PlayerGymDialog", typeof(PlayerEfficiencyMenuListener)));
		return menu;
	}

	static GameObject Fill(GameObject root)
	{
		// A snapshot taken before filling, inactive children included. Widgets created during the
		// pass aren't in the list, so their own fields are never filled.
		List<Component> all = new List<Component>();
		foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
			all.AddRange(t.gameObject.GetComponents<Component>());
		foreach (Component c in all)
			FillFields(root, c);
		return root;
	}

	static void FillFields(GameObject root, Component c)
	{
		// Transforms are never filled.
		if (c is Transform) return;
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Only null fields are filled. A builder that sets a field before calling Fill keeps
			// its own value, as AlertDialog does with coinWidget.
			if (f.GetValue(c) != null) continue;
			// A key such as "HUDMenu.RoundTime" looks up arraySizes and fieldParts. It uses the
			// runtime class name, so a subclass needs entries of its own.
			string key = c.GetType().Name + "." + f.Name;
			Type type = f.FieldType;
			// Serialized text and lists start empty rather than null.
			if (type == typeof(string)) f.SetValue(c, string.Empty);
			else if (type.IsArray && !typeof(Object).IsAssignableFrom(type.GetElementType())) f.SetValue(c, Array.CreateInstance(type.GetElementType(), 0));
			else if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
			{
				int size;
				// Object arrays get one element by default. An arraySizes entry overrides that,
				// and zero gives an empty array, as for CameraScript.pickUps.
				if (!arraySizes.TryGetValue(key, out size)) size = 1;
				Array items = Array.CreateInstance(type.GetElementType(), size);
				// Each element gets its own widget, named after the field plus its index ("flags0"
				// to "flags7"). Every element shares the field's key, so fieldParts applies to
				// each one: all eight flags get a Highlight child.
				for (int i = 0; i < size; i++) items.SetValue(Make(root, type.GetElementType(), f.Name + i, key), i);
				f.SetValue(c, items);
			}
			else if (typeof(Object).IsAssignableFrom(type))
			{
				// Reference fields of any type that isn't an Object stay null.
				f.SetValue(c, Make(root, type, f.Name, key));
			}
		}
	}

	// A field's object sits in a widget of its own, so a screen can remove the widget alone.
	static Object Make(GameObject root, Type type, string name, string key)
	{
		// Objects that are neither GameObjects nor components are made as assets, outside the
		// scene. A Texture field gets a Texture2D.
		if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
		{
			Object asset = (Object)Activator.CreateInstance(type == typeof(Texture) ? typeof(Texture2D) : type);
			asset.name = name;
			return asset;
		}
		// Two levels under the root: RoundTime sits inside "RoundTime widget", which sits under
		// the screen's root.
		GameObject go = Add(name, Add(name + " widget", root));
		Action<GameObject> parts;
		// Extra parts come before the field's own component, and they apply to GameObject and
		// Transform fields too.
		if (fieldParts.TryGetValue(key, out parts)) parts(go);
		// GameObject and Transform fields get the object itself or its existing transform, not a
		// new component.
		if (type == typeof(GameObject)) return go;
		if (type == typeof(Transform)) return go.transform;
		Component made = go.AddComponent(type);
		// Every label made here also gets a UILocalize.
		if (made is UILabel) go.AddComponent<UILocalize>();
		return made;
	}

	// ---- scenes ----

	static void LoaderScene()
	{
		AdloadPlistData loader = Add("AdLoader", null, null, typeof(AdloadPlistData)).GetComponent<AdloadPlistData>();
		// Reads AdData.xml from a Resources folder under the app's base directory, and ReadAllText
		// throws if the file is missing. The Android and iOS fields share the same data.
		loader.androidXmlDataFile = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "AdData.xml")));
		loader.iosXmlDataFile = loader.androidXmlDataFile;
		// The link comes from the AD_CONFIG_URL environment variable, or an empty string when that
		// is unset, and both platforms use it.
		loader.androidLinkXML = Environment.GetEnvironmentVariable("AD_CONFIG_URL") ?? string.Empty;
		loader.iosLinkXML = loader.androidLinkXML;
	}

	static void MainMenuScene()
	{
		PrefabsContainer container = Add("PrefabsContainer", null, null, typeof(PrefabsContainer)).GetComponent<PrefabsContainer>();
		// Wiring the container loads every prefab path through Resources, which runs those
		// builders now, before the rest of the scene is added.
		WirePrefabs(container);
		Add("PlayerValues", null, null, typeof(SetupMyPlayerValues));
		Add("BackgroundMusic", null, "BGMController", typeof(BackgroundMusicController), typeof(AudioSource));
		Fill(Add("Header", null, "Header", typeof(HeaderMenuListener)));
		// The same builders that serve as resources are called directly here, so the menu and menu
		// player also stand in the scene.
		MainMenu();
		PlayerMenu();
		Fill(Add("Main Camera", null, "MainCamera", typeof(Camera), typeof(CameraAdjustments)));
		Fill(Add("EnvironmentCamera", null, null, typeof(Camera), typeof(EnvironmentCamera)));
	}

	static void WirePrefabs(PrefabsContainer c)
	{
		// Ten wrestlers, plus one entrance wrestler per team. The resource names are 1-based, so
		// index 0 loads "Wrestler_1".
		c.Wrestlers = new GameObject[10];
		c.EntranceWrestlers = new GameObject[ControllerScript.getArrayOfTeams().Length];
		for (int i = 0; i < c.Wrestlers.Length; i++)
			c.Wrestlers[i] = Prefab("Wrestler_" + (i + 1));
		for (int i = 0; i < c.EntranceWrestlers.Length; i++)
			c.EntranceWrestlers[i] = Prefab("EntranceWrestler_" + (i + 1));
		c.MainMenuPrefab = Prefab("Menus/MainMenu");
		c.VersusMenuPrefab = Prefab("SubMenus/VersusMenu3d");
		c.PlayerSelectionMenuPrefab = Prefab("Menus/PlayerCustomizationMenu");
		c.TutorialMenuPrefab = Prefab("PrefabsContainer/TutorialMenu");
		c.WarmUpPlayersMenuPrefab = Prefab("PrefabsContainer/WarmUpPlayersMenu");
		c.VictoryEffect = Prefab("PrefabsContainer/VictoryEffect");
		c.KoMatchSummary = Prefab("PrefabsContainer/KoMatchSummary");
		c.RoundUpScoringMenu = Prefab("PrefabsContainer/RoundUpScoringMenu");
		c.PauseMenu = Prefab("PrefabsContainer/PauseMenu");
		c.QuickMatchEndMenuManager = Prefab("SubMenus/QuickMatchEndMenuManager");
		c.MoreGamesEndMenu = Prefab("PrefabsContainer/MoreGamesEndMenu");
		c.PlayerGymMenu = Prefab("PrefabsContainer/PlayerGymMenu");
		c.PlayerAchievementsMenu = Prefab("PrefabsContainer/PlayerAchievementsMenu");
		c.LanguageSettings = Prefab("PrefabsContainer/LanguageSettings");
		c.AlertDialogue = Prefab("SubMenus/AlertDialog");
		c.RateUsDialogue = Prefab("PrefabsContainer/RateUsDialogue");
		c.Player_MenuPrefab = Prefab("Prefabs/Player_Menu");
		c.LoadingMenu = Prefab("SubMenus/LoadingMenu");
		c.MoreGamesMenu = Prefab("PrefabsContainer/MoreGamesMenu");
		c.AdController = Prefab("AdController");
		c.SettingsMenu = Prefab("PrefabsContainer/SettingsMenu");
		c.StoreMenu = Prefab("PrefabsContainer/StoreMenu");
		c.PlayerProfileMenu = Prefab("Menus/PlayerProfileMenu");
		c.InsufficientAmountDialogue = Prefab("SubMenus/InsufficientAmoutDialog");
		c.KoFinalDialogue = Prefab("PrefabsContainer/KoFinalDialogue");
		c.ParentBoxerPrefab = Prefab("PrefabsContainer/ParentBoxer");
	}

	static void MatchScene()
	{
		Add("LevelManager", null, "LevelManager", typeof(LevelManager));
		GameObject mainPlayers = Add("MainPlayers", null, "MainPlayer");
		GameObject player = Add("Player", mainPlayers, "MyPlayer", typeof(PlayerInstantiationScript), typeof(playerAnimation), typeof(playerMovement),
			typeof(playerStatus), typeof(CharacterController), typeof(AudioSource), typeof(Animation));
		// playerScale is a value the fill pass never sets, so the builder gives it here.
		player.GetComponent<PlayerInstantiationScript>().playerScale = Vector3.one;
		GameObject opponent = Add("Opponent", mainPlayers, "OponentTeam", typeof(Animator), typeof(AiAnimation), typeof(AiScript),
			typeof(EnemyInstantiationScript), typeof(CharacterController), typeof(AudioSource));
		// The opponent stands 2 units ahead, turned 180 degrees to face the player.
		opponent.transform.localPosition = new Vector3(0, 0, 2);
		opponent.transform.localEulerAngles = new Vector3(0, 180, 0);
		FighterStates(opponent.GetComponent<Animator>());
		Add("EnemyCameraFocus", opponent, "EnemyCameraFocus");

		GameObject entrance = Add("EntrancePlayers", null, "EntrancePlayers");
		GameObject entrancePlayer = Add("EntrancePlayer", entrance, "EntrancePlayer", typeof(PlayerInstantiationScript));
		entrancePlayer.GetComponent<PlayerInstantiationScript>().playerScale = Vector3.one;
		Add("EntrancePlayerFocus", entrancePlayer, "EntrancePlayerFocus");
		GameObject entranceEnemy = Add("EntranceEnemy", entrance, "EntranceEnemy", typeof(EntranceEnemyInstantiate));
		Add("EntranceEnemyFocus", entranceEnemy, "EntranceEnemyFocus");
		// Filled after all children exist, because Fill reaches every descendant's scripts and
		// puts their widgets under this root.
		Fill(entrance);
		Fill(mainPlayers);

		// Added after the entrance was filled and filled on its own, so its widgets sit under the
		// mover itself.
		Fill(Add("EntranceMover", entrance, null, typeof(EntranceMover)));
		Add("EntranceCamera", entrance, null, typeof(Camera), typeof(EntranceCamera));
		Fill(Add("Main Camera", null, "MainCamera", typeof(Camera), typeof(CameraScript)));
		Add("CameraObject", null, "CameraObject");
		// The HUD's children are added before Fill(hud), so their HudScript fields are wired too,
		// with widgets under the HUD.
		GameObject hud = Add("HUD", null, "HUD", typeof(HUDMenu), typeof(ActionSwipeListener));
		Add("Team1Name", hud, null, typeof(UILabel), typeof(HudScript));
		Add("Team2Name", hud, null, typeof(UILabel), typeof(HudScript));
		Add("PauseButton", hud, null, typeof(UISprite), typeof(HudScript));
		Fill(hud);
		Add("Joystick", null, "Joystick");
		Fill(Add("SoundEffectManager", null, "SoundEffectManager", typeof(SoundEffectManager), typeof(AudioSource)));
		Fill(Add("InGameEffects", null, null, typeof(InGameEffectsMenuManager)));
		Fill(Add("Chair", null, null, typeof(ChairController), typeof(Rigidbody), typeof(BoxCollider), typeof(PickItemManager)));
		Add("RingCenter", null, "RingCenter");
		GameObject audience = Add("Audience", null, null, typeof(AudienceContrler));
		for (int i = 0; i < 3; i++) Add("Spectator" + i, audience, null, typeof(Animation));
		Fill(Add("Lights", null, null, typeof(FakeLightsManager)));
		Add("MovementFocus", null, null, typeof(MovementCameraFocus));
	}

	// The fighters' animator: the punch state applies the damage, getting up ends a knockdown.
	static void FighterStates(Animator animator)
	{
		animator.AddState("attack", 1f, new MySMB());
		animator.AddState("GetUp", 1f, new GetUpSMB());
		animator.AddState("entry", 1f, new EntranceSMB());
		// Impact and dodge carry no state behaviour.
		animator.AddState("impact", 0.5f);
		animator.AddState("dodge", 0.5f);
	}

	static GameObject Wrestler()
	{
		GameObject wrestler = Add("Wrestler", null, null, typeof(Animator));
		FighterStates(wrestler.GetComponent<Animator>());
		// The camera focus child is tagged "PlayerCamerFocus", spelled exactly so.
		Add("CameraFocus", wrestler, "PlayerCamerFocus");
		return wrestler;
	}

	static void PreviewScene()
	{
		GameObject preview = Add("MovesPreview", null, null, typeof(ScrollViewButtons));
		ScrollViewButtons buttons = preview.GetComponent<ScrollViewButtons>();
		// The preview's move names, one button each, sized 200 by 30.
		buttons.buttons = new[] { "Clinch", "Punch 1", "Punch 2", "Punch 3", "Punch 4", "Kick 1", "Kick 2", "Kick 3", "Kick 4", "Kick 5", "Kick 6",
			"Submission", "Stunt", "Celebrate", "Die 1", "Die 2", "Die 3", "Dodge 1", "Dodge 2", "Dodge 3", "Block 1", "Block 2", "Block 3",
			"Idle 1", "Idle 2", "Walk Forward", "Walk Backward", "Walk Right", "Walk Left", "Get Hit 1", "Get Hit 2", "Get Hit 3", "Get Hit Clinch", "Get Hit Submission" };
		buttons.size = new Vector2(200, 30);
		buttons.animationObject = Add("Fighter", preview, null, typeof(Animation));
		buttons.animationObject2 = Add("Sparring Partner", preview, null, typeof(Animation));
		buttons.CameraRotate = Add("CameraRotate", preview, null, typeof(Animation));
		// Filled after the three animation objects are assigned, so the fill pass keeps them.
		Fill(preview);
		Fill(Add("MixedFighter", null, null, typeof(Animation), typeof(AnimationMixer)));
		Fill(Add("ControlledFighter", null, null, typeof(Animator), typeof(CapsuleCollider), typeof(Rigidbody), typeof(PlayerControlScript)));
		Fill(Add("ControlledFighter1", null, null, typeof(Animator), typeof(CapsuleCollider), typeof(Rigidbody), typeof(PlayerControlScript1)));
		Add("Turntable", null, null, typeof(RotateObject));
		GameObject tinted = Add("TintedItem", null, null, typeof(MeshRenderer), typeof(ObjectColor));
		GameObject sparks = Add("Sparks", null, null, typeof(ParticleSystem), typeof(Renderer), typeof(PSColor));
		GameObject picker = Add("ColorPicker", null, null, typeof(ColorPicker));
		// Each picker drives its own receiver and has its own HueStrip child.
		picker.GetComponent<ColorPicker>().receiver = tinted;
		Add("HueStrip", picker, null, typeof(ColorHuePicker));
		GameObject sparksPicker = Add("SparksColorPicker", null, null, typeof(ColorPicker));
		sparksPicker.GetComponent<ColorPicker>().receiver = sparks;
		Add("HueStrip", sparksPicker, null, typeof(ColorHuePicker));
		Add("Backdrop", null, null, typeof(SpriteRenderer), typeof(AutoStretchSprite));
		UIViewport viewport = Add("ViewportCamera", null, null, typeof(Camera), typeof(UIViewport)).GetComponent<UIViewport>();
		viewport.topLeft = Add("TopLeft", viewport.gameObject).transform;
		// The corners lie at (-2, 1, 5) and (2, -1, 5), a box 4 wide and 2 tall at depth 5.
		viewport.topLeft.position = new Vector3(-2, 1, 5);
		viewport.bottomRight = Add("BottomRight", viewport.gameObject).transform;
		viewport.bottomRight.position = new Vector3(2, -1, 5);
		Add("Main Camera", null, "MainCamera", typeof(Camera), typeof(ChaseCamera));
		Add("Spark", null, null, typeof(DestroySelf));
	}

	// ---- prefabs ----

	static GameObject AdController()
	{
		return Fill(Add("AdController", null, "UI", typeof(AdManager), typeof(AdController), typeof(AdmobAdListener), typeof(ChartboostAdListener),
			typeof(FacebookAdListener), typeof(AdcolonyAdListener), typeof(UnityAdListener), typeof(VungleAdListener), typeof(ApplovinAdListener)));
	}

	static GameObject MainMenu()
	{
		GameObject menu = Add("MainMenu", null, null, typeof(MainMenuListener));
		Add("PlayerProgress", menu, null, typeof(PlayerProgressSubmenuManager));
		Add("MoreGamesButton", menu, null, typeof(MoreGamesButtonManager));
		return Fill(menu);
	}

	static GameObject PlayerMenu()
	{
		GameObject menuPlayer = Add("Player_Menu", null, "MenuPlayer", typeof(PlayerInstantiationScript), typeof(SetupMyPlayerScript));
		menuPlayer.GetComponent<PlayerInstantiationScript>().playerScale = Vector3.one;
		Add("Boxer", menuPlayer, "MyPlayer", typeof(Animator));
		Add("Head", menuPlayer, "PlayerHead");
		return Fill(menuPlayer);
	}

	static GameObject VersusMenu3d()
	{
		GameObject menu = Add("VersusMenu3d", null, null, typeof(VersusMenuListener), typeof(AudioSource));
		GameObject opponent = Add("Opponent", menu, "OponentTeam", typeof(Animator), typeof(SelectEnemyPlayerScript));
		Add("ParentBox", opponent);
		return Fill(menu);
	}

	static GameObject MoreGamesEndMenu()
	{
		GameObject menu = Add("MoreGamesEndMenu", null, null, typeof(MoreGamesButtonManager));
		Add("PromotedGame", menu, null, typeof(OpenUrlOnButtonClick)).GetComponent<OpenUrlOnButtonClick>().androidURL = "com.example.promotedgame";
		return Fill(menu);
	}

	static GameObject LanguageSettings()
	{
		GameObject menu = Add("LanguageSettings", null, null, typeof(LanguageMenuListeners));
		Add("Title", menu, null, typeof(TextMesh), typeof(LocalizedTextMesh)).GetComponent<LocalizedTextMesh>().keyValue = "Language";
		return Fill(menu);
	}

	static GameObject AlertDialog()
	{
		GameObject dialog = Add("AlertDialog", null, null, typeof(AlertDialogManager));
		AlertDialogManager manager = dialog.GetComponent<AlertDialogManager>();
		// Both fields are set before Fill so the fill pass keeps them. The label carries a
		// UILocalize, as the labels Make creates do.
		manager.coinWidget = Add("CoinWidget", dialog);
		manager.coinLabel = Add("Coins", manager.coinWidget, null, typeof(UILabel), typeof(UILocalize)).GetComponent<UILabel>();
		return Fill(dialog);
	}

	static GameObject CountrySelectionMenu()
	{
		GameObject menu = Add("CountrySelectionMenu", null, null, typeof(CountrySelectionMenuListener));
		GameObject buttons = Add("CountryButtons", menu);
		// Six country buttons, each with sprite, button and listener, under one parent that is
		// handed to the menu listener.
		for (int i = 0; i < 6; i++) Add("Country" + i, buttons, null, typeof(UISprite), typeof(UIButton), typeof(CountrySelectionButtonListener));
		menu.GetComponent<CountrySelectionMenuListener>().countryButtonsParent = buttons;
		return Fill(menu);
	}

	static GameObject TournamentLevelsMenu()
	{
		GameObject menu = Add("TorunamentLevelsMenu", null, null, typeof(TorunamentLevelsMenuManager));
		GameObject cards = Add("Cards", menu);
		// One card per tournament depth. Children are added in order, so Caption comes before
		// Value and Value stays child 1 of each row.
		for (int i = 0; i < TorunametManagerScript.depthOfTournament; i++)
		{
			GameObject card = Add("Card" + i, cards);
			Add("Flag", card, null, typeof(UISprite));
			Add("Title", card, null, typeof(UILabel));
			// The team and skill rows: a caption, then the value the script writes (child 1).
			foreach (string row in new[] { "Team", "Skill" })
			{
				GameObject line = Add(row, card);
				Add("Caption", line, null, typeof(UILabel));
				Add("Value", line, null, typeof(UILabel));
			}
			Add("Lock", card);
		}
		menu.GetComponent<TorunamentLevelsMenuManager>().tournamentTeamContainer = cards;
		return Fill(menu);
	}

	static GameObject PostCustomizationMenu()
	{
		GameObject menu = Add("PostCustomizationMenu", null, null, typeof(editPlayerMenuListener));
		PlayerColorChanger palette = Add("ColorPalette", menu, null, typeof(PlayerColorChanger)).GetComponent<PlayerColorChanger>();
		palette.uiTexture = Add("Palette", menu, null, typeof(UITexture)).GetComponent<UITexture>();
		palette.uiTexture.mainTexture = new Texture2D { name = "Palette" };
		GameObject equipment = Add("Equipment", menu, null, typeof(InvDatabase), typeof(InvEquipment), typeof(EquipItems));
		InvDatabase items = equipment.GetComponent<InvDatabase>();
		// Three items with ids 1 to 3 in the Weapon, Body and Boots slots. EquipItems lists only
		// ids 1 and 2.
		items.items.Add(new InvBaseItem { id16 = 1, name = "Gloves", slot = InvBaseItem.Slot.Weapon });
		items.items.Add(new InvBaseItem { id16 = 2, name = "Shorts", slot = InvBaseItem.Slot.Body });
		items.items.Add(new InvBaseItem { id16 = 3, name = "Shoes", slot = InvBaseItem.Slot.Boots });
		equipment.GetComponent<EquipItems>().itemIDs = new[] { 1, 2 };
		GameObject slot = Add("GlovesSlot", menu, null, typeof(UIEquipmentSlot), typeof(EquipRandomItem));
		slot.GetComponent<UIEquipmentSlot>().equipment = equipment.GetComponent<InvEquipment>();
		// The Gloves slot is bound to Weapon, and both slot components share the one InvEquipment.
		slot.GetComponent<UIEquipmentSlot>().slot = InvBaseItem.Slot.Weapon;
		slot.GetComponent<EquipRandomItem>().equipment = equipment.GetComponent<InvEquipment>();
		return Fill(menu);
	}

	// A pack of item buttons, named by item number as the shop reads them.
	static GameObject ItemPack(string name)
	{
		GameObject pack = Add(name);
		// The children are named "1" to "6".
		for (int i = 1; i <= 6; i++) Add("" + i, pack, null, typeof(UISprite));
		return pack;
	}

	static GameObject SettingsMenu()
	{
		GameObject menu = Add("SettingsMenu", null, null, typeof(SettingsMenuListener));
		foreach (string button in new[] { "FacebookButton", "RateUsButton", "MusicButton", "FacebookShareButton", "RemoveAds" })
			Add(button, menu, null, typeof(UISprite), typeof(SettingsMenuListener));
		// transform.Find looks up a direct child by name, and both found buttons start with the
		// "Btn_ON" sprite.
		menu.transform.Find("MusicButton").GetComponent<UISprite>().spriteName = "Btn_ON";
		menu.transform.Find("FacebookShareButton").GetComponent<UISprite>().spriteName = "Btn_ON";
		return Fill(menu);
	}
}
