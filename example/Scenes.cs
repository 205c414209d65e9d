// The host's part that the Unity editor would hold: the two scenes and the prefabs that
// Resources.Load names, built from the game's own components and wired as the editor would wire
// them. Art and sound are blank placeholders that hold only their names.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Engine.SetLayerNames("Paladin", "Villager", "PlagueKnight");
		Engine.AddScene("MainMenuScene", MainMenuScene);
		Engine.AddScene("MainScene", MainScene);
		Engine.AddPrefab("Villager", () => Character("Villager", "Villager", 0, 0));
		Engine.AddPrefab("Plague Knight", PlagueKnight);
		Engine.AddPrefab("Prefab_Skeleton", () => Skeleton("Prefab_Skeleton"));
		Engine.AddPrefab("Prefab_PlagueKnightSkeleton", () => Skeleton("Prefab_PlagueKnightSkeleton"));
		Engine.AddPrefab("Wood Resource", () => Resource("Wood Resource", "Wood", 0, 0));
		Engine.AddPrefab("Grain", () => Resource("Grain", "Food", 0, 0));
		Engine.AddPrefab("Injured Villager", () => Resource("Injured Villager", "Injured Villager", 0, 0));
		Engine.AddPrefab("TutorialTextBox", TutorialTextBox);
	}

	static void MainMenuScene()
	{
		GameObject menu = Make("Main Menu");
		Add<MainMenuHandler>(menu);
		MainMenuController controller = Add<MainMenuController>(menu);
		Button("Button_Play", menu).onClick.AddListener(controller.AskForTutorialOnClick);
		Button("Button_Credits", menu).onClick.AddListener(controller.ShowCreditsOnClick);

		GameObject popup = Make("Tutorial Popup");
		Label("Text_TutorialQuestion", popup, "Play the tutorial?");
		Button("Button_WithTutorial", popup).onClick.AddListener(controller.StartGameWithTutorial);
		Button("Button_WithoutTutorial", popup).onClick.AddListener(controller.StartGameWithoutTutorial);

		GameObject credits = Make("Credit View");
		Label("Text_Credits", credits, "Credits");
		Button("Button_Back", credits).onClick.AddListener(controller.ReloadMainMenu);
	}

	static void MainScene()
	{
		GameObject world = Make("World");
		Add<WorldStatus>(world);
		GameObject village = Make("Village");
		Add<VillageStatus>(village);
		Add<UpgradePaladinSystem>(village);

		GameObject camera = Make("Main Camera", tag: "MainCamera");
		camera.transform.position = new Vector3(-6, 1, -10);
		Add<Camera>(camera);
		Add<BoundToWorld>(camera);
		Add<DragCamera>(camera);
		Add<PinchToZoom>(camera);
		Add<CameraZoom>(camera).zoomIn = false;

		// Each fog wall's box lies beyond the village by day and reaches its edge at night.
		GameObject fog = Make("Fog");
		Add<MoveFog>(fog);
		Fog("RightFog", fog, 0, 1.25f, 29.5f, 0, 20, 60);
		Fog("LeftFog", fog, -14, 1.25f, -28, 0, 20, 60);
		Fog("TopFog", fog, -6, 4, 0, 29, 60, 20);
		Fog("BottomFog", fog, -6, 5, 0, -36, 60, 20);

		foreach (var (x, y) in new[] { (-12f, 4f), (-8f, 4f), (-4f, 4f), (-12f, -2f), (-8f, -2f), (-4f, -2f) })
			Building("Villager_House", "Sprite_House", x, y);
		Building("Villager_Silo", "Sprite_Silo", -1, 1);
		Building("Villager_Woodpile", "Sprite_Woodpile", -12, 1);

		GameObject bell = Make("Bell", null, -6, 6);
		GoHomeOnBell goHome = Add<GoHomeOnBell>(bell);
		goHome.bellRinging = new AudioClip("Sound_BellRinging");
		Add<Animator>(bell);
		Add<AudioSource>(bell);
		Add<BoxCollider2D>(bell);
		Button bellButton = Button("Button_RingBell", Make("Canvas", bell, 0, 1));
		bellButton.onClick.AddListener(goHome.ReturnAllPlayerCharactersIfBellRung);
		Add<BellRingButtonHandler>(bellButton.gameObject);
		Add<Image>(Make("Image_RingBell", bellButton.gameObject));

		GameObject paladin = Character("Paladin", "Paladin", -6, 1);
		Add<PaladinInspire>(paladin).inspireDistance = 3;
		PlayerCharacterCollisionIgnore ignore = Add<PlayerCharacterCollisionIgnore>(paladin);
		ignore.ignoreLayer1 = Make("Fence", null, 1.6f, 2.5f, "Fence");
		ignore.ignoreLayer2 = Make("Fence", null, 1.6f, -0.5f, "Fence");
		Add<BoxCollider2D>(ignore.ignoreLayer1);
		Add<BoxCollider2D>(ignore.ignoreLayer2);
		Character("Villager", "Villager", -7, 0);
		Character("Villager", "Villager", -5, 0);

		GameObject enemySpawn = Make("EnemySpawnPoint", null, 12, 1, "EnemySpawn");
		Add<EnemySpawner>(enemySpawn).timeToRespawnEnemy = 20;
		Add<WaveController>(enemySpawn);
		foreach (var (x, y) in new[] { (-20f, 8f), (-22f, -6f), (6f, 10f), (8f, -8f) })
			Add<ResourceSpawner>(Make("ResourceSpawnPoint", null, x, y, "ResourceSpawn"));
		foreach (var (x, y) in new[] { (-9f, 1f), (-3f, 1f), (-6f, -3.5f) })
			Resource("Wood Resource", "Wood", x, y);
		Resource("Grain", "Food", -6, 2.8f);

		Add<SpriteRenderer>(Make("TapIcon", null, 0, 0, "TapIcon"));
		Add<ChangeDestination>(Make("Destination"));
		Add<CenterCameraOnClick>(Make("ClickMarker"));

		GameObject ui = Make("UI");
		Add<Canvas>(ui);
		GameObject clock = Label("Text_CountdownClock", ui, "");
		TimeHandler timeHandler = Add<TimeHandler>(clock);
		timeHandler.day = new AudioClip("Sound_Day");
		timeHandler.night = new AudioClip("Sound_Night");
		Add<AudioSource>(clock);

		GameObject dial = Make("Image_TimeOfDay", ui);
		Add<Image>(dial);
		TimeOfDayUIHandler timeOfDay = Add<TimeOfDayUIHandler>(dial);
		timeOfDay.countText = Label("Text_DayCount", dial, "").GetComponent<Text>();
		timeOfDay.sunAndMoonSprite = Make("Sprite_SunAndMoon", dial);
		Add<SpriteRenderer>(timeOfDay.sunAndMoonSprite);

		DayTransitionTextHandler dayText = Add<DayTransitionTextHandler>(Label("Text_DayTransition", ui, ""));
		dayText.worldStatusHolder = world;
		dayText.timeHandler = clock;
		GameObject darkness = Make("Image_DarknessOverlay", ui);
		Add<Image>(darkness).color = new Color(0, 0, 0, 0);
		Add<DarknessOverlayHandler>(darkness);
		GameObject fadeIn = Make("Image_FadeIn", ui);
		GameFadeInScript fader = Add<GameFadeInScript>(fadeIn);
		fader.blackImageFadeIn = Add<Image>(fadeIn);
		fader.blackImageFadeIn.color = new Color(0, 0, 0, 1);
		fader.timeToFadeSeconds = 2;
		foreach (string type in new[] { "Food", "Wood", "Villager" })
			Add<ResourceCountHandler>(Label("Text_" + type + "Count", ui, "")).resourceType = type;
		Add<VillagerCountHandler>(Label("Text_VillagersCollected", ui, ""));

		Tutorial tutorial = Add<Tutorial>(Make("Tutorial", ui));
		tutorial.UIParent = ui;
		tutorial.worldHolder = world;
		tutorial.timeHandlerHolder = clock;
		tutorial.villageStatusHolder = village;

		GameObject menu = Make("Menu System", ui);
		GameOverState gameOver = Add<GameOverState>(menu);
		gameOver.GameOverDelay = 3;
		gameOver.gameOver = new AudioClip("Sound_GameOver");
		Add<UtilityScript>(menu);
		PauseMenu pause = Add<PauseMenu>(menu);
		pause.quitGame = new AudioClip("Sound_QuitGame");
		Add<PauseMenuHandler>(menu);
		Add<AudioSource>(menu);
		Button("Button_Pause", menu).onClick.AddListener(pause.PauseOnClick);
		GameObject pauseScreen = Make("Screen_PauseMenu", menu);
		Button("Button_Resume", pauseScreen).onClick.AddListener(pause.ResumeGameOnClick);
		Button("Button_MainMenu", pauseScreen).onClick.AddListener(pause.ReturnToMainMenuOnClick);
		Button("Button_Restart", pauseScreen).onClick.AddListener(pause.RestartGameOnClick);
		GameObject gameOverScreen = Make("Screen_GameOver", menu);
		Label("Text_GameOver", gameOverScreen, "Game Over");
		Button restart = Button("Button_RestartGame", gameOverScreen);
		restart.onClick.AddListener(Add<RestartButton>(restart.gameObject).RestartClick);
	}

	static void Fog(string name, GameObject parent, float x, float y, float offsetX, float offsetY, float width, float height)
	{
		GameObject wall = Make(name, parent, x, y, "Fog");
		Add<PlaugeFog>(wall);
		BoxCollider2D box = Add<BoxCollider2D>(wall);
		box.isTrigger = true;
		box.offset = new Vector2(offsetX, offsetY);
		box.size = new Vector2(width, height);
	}

	static void Building(string name, string spriteName, float x, float y)
	{
		GameObject building = Make(name, null, x, y, "Building");
		BuildingStatus status = Add<BuildingStatus>(building);
		status.maxHealth = 100;
		status.destroyed = new AudioClip("Sound_BuildingHit");
		Add<AudioSource>(building);
		Add<BoxCollider2D>(building).size = new Vector2(2, 2);
		GameObject sprite = Make(spriteName, building, 0, 0, "Building");
		Add<SpriteRenderer>(sprite);
		Add<ShowBuildingDestruction>(sprite);

		GameObject canvas = Make("Canvas", building, 0, 1.5f);
		Add<Canvas>(canvas);
		Add<Image>(Make("Sprite_HeartFull", canvas));
		Add<Image>(Make("Background", canvas));
		Add<ShowBuildingHealth>(HealthBar(canvas));

		Button repair = Button("Button_Repair", canvas);
		StructureRepairHandler repairHandler = Add<StructureRepairHandler>(repair.gameObject);
		repairHandler.imageRepair = Add<Image>(Make("Image_Repair", repair.gameObject));
		repairHandler.repair = new AudioClip("Sound_Repair");
		repair.onClick.AddListener(repairHandler.RepairBuilding);
		Button upgrade = Button("Button_Upgrade", canvas);
		StructureUpgradeHandler upgradeHandler = Add<StructureUpgradeHandler>(upgrade.gameObject);
		upgradeHandler.imageUpgrade = Add<Image>(Make("Image_Upgrade", upgrade.gameObject));
		upgradeHandler.upgrade = new AudioClip("Sound_Upgrade");
		upgrade.onClick.AddListener(upgradeHandler.UpgradeBuilding);
		Button rebuild = Button("Button_Rebuild", canvas);
		rebuild.onClick.AddListener(Add<StructureRebuildHandler>(rebuild.gameObject).RebuildBuilding);
		Add<Image>(Make("Image_Rebuild", rebuild.gameObject));
		foreach (Button button in new[] { repair, upgrade, rebuild })
			Add<AudioSource>(button.gameObject);

		GameObject badges = Make("Badges", canvas);
		Add<UpgradeHandler>(badges);
		for (int i = 1; i <= 3; i++)
			Add<Image>(Make("Image_Badge" + i, badges));
	}

	static GameObject Character(string name, string layer, float x, float y)
	{
		GameObject character = Make(name, null, x, y, "PlayerCharacter");
		character.layer = LayerMask.NameToLayer(layer);
		Add<CharacterStatus>(character);
		Add<CircleCollider2D>(character).isTrigger = true;
		Add<Rigidbody2D>(character);
		Add<AudioSource>(character);
		Add<IsPointInCollider>(character);
		Add<CircleSelect>(character);
		Add<Movement>(character).select = new AudioClip("Sound_Select");
		Add<InflictDamage>(character);
		Add<ResourceCollection>(character).timeSpendCollecting = 1;
		Add<CharacterHealthHandler>(character);
		Add<SpriteRenderer>(Make("SelectionSprite", character));
		CharacterSprite(character);

		GameObject canvas = Make("Canvas", character, 0, 0.8f);
		Add<Canvas>(canvas);
		Add<FixedBadges>(canvas);
		Add<Image>(Make("Sprite_InspireIcon", canvas)).enabled = false;
		Add<ShowHealth>(HealthBar(canvas)).character = character;
		return character;
	}

	static GameObject PlagueKnight()
	{
		GameObject knight = Make("Plague Knight", null, 0, 0, "EnemyCharacter");
		knight.layer = LayerMask.NameToLayer("PlagueKnight");
		CharacterStatus status = Add<CharacterStatus>(knight);
		status.health = status.maxHealth = 50;
		status.speed = 1.5f;
		Add<CircleCollider2D>(knight);
		Add<Rigidbody2D>(knight);
		Add<PlagueKnightAI>(knight);
		Add<InflictDamage>(knight);
		CharacterSprite(knight);
		return knight;
	}

	static void CharacterSprite(GameObject character)
	{
		GameObject sprite = Make("Sprite", character, 0, 0, "Sprite");
		Add<SpriteRenderer>(sprite);
		Add<Animator>(sprite);
		Add<DestroyCharacter>(sprite);
	}

	static GameObject HealthBar(GameObject canvas)
	{
		GameObject bar = Make("HealthBar", canvas);
		Add<Slider>(bar);
		Add<Image>(bar);
		return bar;
	}

	static GameObject Skeleton(string name)
	{
		GameObject skeleton = Make(name);
		Add<SpriteRenderer>(skeleton);
		Add<SkeletonFader>(skeleton);
		return skeleton;
	}

	static GameObject Resource(string name, string tag, float x, float y)
	{
		GameObject resource = Make(name, null, x, y, tag);
		ResourceStatus status = Add<ResourceStatus>(resource);
		status.amountToYield = 1;
		status.collecting = new AudioClip("Sound_Collect" + tag);
		Add<AudioSource>(resource);
		Add<CircleCollider2D>(resource).isTrigger = true;
		if (tag == "Wood")
			Add<WoodAttributes>(resource);
		return resource;
	}

	static GameObject TutorialTextBox()
	{
		GameObject box = Make("TutorialTextBox");
		Add<Image>(box);
		Button button = Button("Button", box);
		button.onClick.AddListener(Add<TutorialButton>(button.gameObject).OnClick);
		Add<SpriteRenderer>(Make("TutorialImage", box));
		Label("BoxText", box, "");
		return box;
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.SetParent(parent?.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

	static GameObject Label(string name, GameObject parent, string text)
	{
		GameObject label = Make(name, parent);
		Add<Text>(label).text = text;
		return label;
	}

	static Button Button(string name, GameObject parent)
	{
		GameObject button = Make(name, parent);
		Add<Image>(button);
		return Add<Button>(button);
	}
}
