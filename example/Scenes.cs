// The scenes, built in code as their scene files would set them up: just the objects and the fields
// that the scripts read. Sprites are blank named placeholders.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder creates one scene's objects in code and wires the component fields its scripts
/// read. Engine runs the builder when the level registered under that name starts.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// These names are the keys that Engine.Start and the level loads use. "mapa_1" and
		// "credits" must match the NextLevelName strings set on IntermissionController, GameLogic
		// and GameOverLogic below.
		Engine.RegisterLevel("MainMenu", MainMenu);
		Engine.RegisterLevel("int00", Intermission);
		Engine.RegisterLevel("mapa_1", Level);
		Engine.RegisterLevel("credits", Credits);
	}

	/// <summary>
	/// Creates a named, tagged object at (x, y, 0). It is parented to parent's transform, or left
	/// at the scene root when parent is null.
	/// </summary>
	static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// Gives an untagged object at the origin holding one new T, returned so the caller can set its
	/// fields. The tests look objects up by the name given here.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Make(name, "Untagged", parent).AddComponent<T>();
	}

	/// <summary>
	/// Returns count sprites named name_0 to name_{count-1}. Sprites("digit", 11) gives digit_0 to
	/// digit_10, and the tests check these names to see which index a script picked.
	/// </summary>
	static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = name + "_" + i };
		return sprites;
	}

	/// <summary>
	/// The as cast yields null when the resource is absent or not an AudioClip, so a missing file
	/// leaves the field null instead of throwing here.
	/// </summary>
	static AudioClip Clip(string path) { return Resources.Load(path) as AudioClip; }

	/// <summary>
	/// Every scene gets its own music object, and the AudioSource is already on it when
	/// MusicManager is added.
	/// </summary>
	static void Music() { Make("MusicManager").AddComponent<AudioSource>().gameObject.AddComponent<MusicManager>(); }

	/// <summary>
	/// The "MainCamera" tag is what Unity's Camera.main looks for. Its AudioSource is where the
	/// tests find the pickup click as lastOneShot.
	/// </summary>
	static GameObject MainCamera()
	{
		GameObject camera = Make("MainCamera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>().volume = 0.8f;
		return camera;
	}

	/// <summary>
	/// Shared by the menu, intermission and level builders. With both decays at 0.5, the tests
	/// expect about 0.1 of life and light to drain over five seconds. MenuToggle is the toggle the
	/// pause test flips.
	/// </summary>
	static GameLogic Logic()
	{
		GameLogic logic = Make("GameLogic", "GameLogic").AddComponent<GameLogic>();
		logic.MenuToggle = Add<Toggle>("MenuToggle");
		logic.LifeDecay = 0.5f;
		logic.LightDecay = 0.5f;
		return logic;
	}

	/// <summary>
	/// The light starts at intensity 3. The tests expect it to stay between 2.5 and 3.5 and to
	/// follow 3 + ln(LightAmount + 0.01), which is about 3.01 at full light.
	/// </summary>
	static void Torch()
	{
		GameObject torch = Make("Torch", "Tourch_obj");
		torch.AddComponent<Light>().intensity = 3;
		ControlLight flicker = torch.AddComponent<ControlLight>();
		flicker.Intensity_01 = 0.3f;
		flicker.Range_01 = 1;
	}

	static void MainMenu()
	{
		Music();
		MainCamera();
		GameLogic logic = Logic();
		logic.Lefthand = Add<Toggle>("LeftHand");
		logic.Righthand = Add<Toggle>("RightHand");
		logic.FreeHand = Add<Toggle>("FreeHand");
		logic.GUIMusicLevel = Add<Slider>("MusicSlider");
		logic.GUISoundLevel = Add<Slider>("SoundSlider");
		logic.GUIIsMute = Add<Toggle>("MuteToggle");
		// The GUI fields are assigned first, so the handlers are attached to the same sliders and
		// toggle that GameLogic holds.
		logic.GUIMusicLevel.onValueChanged += logic.SetMusicLevel;
		logic.GUISoundLevel.onValueChanged += logic.SetAmbientLevel;
		logic.GUIIsMute.onValueChanged += logic.SetMuteValue;
		GameObject joystick = Make("Joystick", "joysticks");
		joystick.AddComponent<Joystick>();

		GameObject guiRoot = Make("GuiRoot", "GuiRoot");
		// The panel is a child of GuiRoot and is also the options root that GuiFunctionScript is
		// given.
		GameObject panel = Make("OptionsPanel", "Untagged", guiRoot);
		panel.AddComponent<SpriteRenderer>();
		guiRoot.AddComponent<GuiFunctionScript>().GuiOptionsRootElement = panel;
		OptionsControllers options = panel.AddComponent<OptionsControllers>();
		options.Controller = joystick;
		options.GameLogicObject = logic.gameObject;
		options.ActiveTab = "Tab01";
		// Three tabs, Tab01 to Tab03, sit under the panel, and ActiveTab names the first. Both
		// fire buttons hang under Tab[1], the object named Tab02.
		options.Tab = new GameObject[3];
		for (int i = 0; i < 3; i++)
			options.Tab[i] = Add<SpriteRenderer>("Tab0" + (i + 1), panel).gameObject;
		options.GUI_buttons = new[] { Add<SpriteRenderer>("FireButton1", options.Tab[1]).gameObject, Add<SpriteRenderer>("FireButton2", options.Tab[1]).gameObject };
		options.left_toggle = 2;
		options.right_toggle = 1.6f;
		options.free_toggle = 1.3f;
		options.Mute_x_size = 8;
		options.Mute_y_size = 7;

		// Menu objects use screen-like coordinates. The logo is at y 900, and the six entries
		// start at y 700 and step down by 100, landing at 700, 600, 500, 400, 300 and 200.
		GameObject logo = Make("Logo", "Untagged", null, 960, 900);
		logo.AddComponent<SpriteRenderer>();
		logo.AddComponent<BoxCollider2D>().size = new Vector2(600, 200);

		GameObject menu = Make("Menu");
		MainMenuController table = menu.AddComponent<MainMenuController>();
		table.TableRoot = menu;
		table.GUI_RootObject = guiRoot;
		table.LogoObj = logo;
		MenuActions root = menu.AddComponent<MenuActions>();
		root.MenuOption = MenuActions.MenuOptionType.Root;
		root.MenuRootObj = menu;
		root.GUI_RootObject = guiRoot;

		// views and viewTables are parallel arrays: index i pairs a view object with its table,
		// and ViewsTable keeps that order, so both arrays must change together.
		string[] views = { "RootView", "OptionsView", "CreditsView", "GameView" };
		MainMenuController.tables[] viewTables = { MainMenuController.tables.Root, MainMenuController.tables.Options, MainMenuController.tables.Credits, MainMenuController.tables.Game };
		table.ViewsTable = new GameObject[views.Length];
		for (int i = 0; i < views.Length; i++)
		{
			MainMenuController view = Add<MainMenuController>(views[i]);
			view.ThisTableName = viewTables[i];
			view.TableRoot = menu;
			table.ViewsTable[i] = view.gameObject;
		}

		// entries, entryTables and entryOptions are also parallel. Each entry gets a collider for
		// clicks, a MainMenuController naming its table and a MenuActions naming its action, all
		// pointing back to the Menu object.
		string[] entries = { "Options", "Credits", "Game", "Back", "NewGame", "Continue" };
		MainMenuController.tables[] entryTables = { MainMenuController.tables.Options, MainMenuController.tables.Credits, MainMenuController.tables.Game, MainMenuController.tables.Root, MainMenuController.tables.NewGame, MainMenuController.tables.Continue };
		MenuActions.MenuOptionType[] entryOptions = { MenuActions.MenuOptionType.Options, MenuActions.MenuOptionType.Credits, MenuActions.MenuOptionType.Game, MenuActions.MenuOptionType.Back, MenuActions.MenuOptionType.NewGame, MenuActions.MenuOptionType.Continue };
		root.MenuList = new GameObject[entries.Length];
		for (int i = 0; i < entries.Length; i++)
		{
			GameObject entry = Make(entries[i], "MenuObject", null, 960, 700 - 100 * i);
			entry.AddComponent<SpriteRenderer>();
			entry.AddComponent<BoxCollider2D>().size = new Vector2(300, 80);
			MainMenuController controller = entry.AddComponent<MainMenuController>();
			controller.ThisTableName = entryTables[i];
			controller.TableRoot = menu;
			MenuActions button = entry.AddComponent<MenuActions>();
			button.MenuOption = entryOptions[i];
			button.MenuRootObj = menu;
			button.GUI_RootObject = guiRoot;
			root.MenuList[i] = entry;
		}
		// Index 5 is the "Continue" entry, so reordering entries changes which object GameLogic
		// treats as ContinueButton.
		logic.ContinueButton = root.MenuList[5];
	}

	static void Intermission()
	{
		Music();
		AudioSource camera = MainCamera().GetComponent<AudioSource>();
		Torch();
		// The two buttons share the click clip, the camera source and the next level "mapa_1".
		// They differ only in ContinueButton, which is true only for "Continue" at y 200;
		// "Narration" sits at y 600.
		Logic().IntermissonLevel = true;
		string[] names = { "Continue", "Narration" };
		for (int i = 0; i < names.Length; i++)
		{
			GameObject button = Make(names[i], "Untagged", null, 960, 200 + 400 * i);
			button.AddComponent<BoxCollider2D>().size = new Vector2(300, 100);
			IntermissionController intermission = button.AddComponent<IntermissionController>();
			intermission.ContinueButton = i == 0;
			intermission.NextLevelName = "mapa_1";
			intermission.CameraObject = camera;
			intermission.PlayClip = Clip("Sounds/click");
		}
	}

	/// <summary>
	/// Builds one screen under GuiRoot with one GameOverLogic per button name. Enum.Parse turns
	/// each name into the button's type, so every name must exactly match a GameOverLogic.Type
	/// member, or Enum.Parse throws and the scene build stops.
	/// </summary>
	static GameObject Screen(string name, GameObject guiRoot, params string[] buttons)
	{
		GameObject screen = Make(name, "Untagged", guiRoot);
		foreach (string button in buttons)
		{
			GameOverLogic logic = Add<GameOverLogic>(button, screen);
			logic.ButtonType = (GameOverLogic.Type)System.Enum.Parse(typeof(GameOverLogic.Type), button);
			// Only "Continue" gets a next level. The tests show a Continue button with an empty
			// name logging an error instead of loading.
			logic.NextLevelName = button == "Continue" ? "credits" : "";
		}
		return screen;
	}

	static GenericMeter Meter(string name, GameObject percent, Sprite[] counts)
	{
		GenericMeter meter = Add<GenericMeter>(name);
		meter.percent = percent;
		meter.GUI_parent = meter.gameObject;
		meter.SpriteGathere = counts;
		// One background object serves as both FoodBGObj and LightBGObj, so whichever bar the
		// meter is, that object carries its sprite. The tests read it as name + "Background".
		meter.FoodBGObj = meter.LightBGObj = Add<SpriteRenderer>(name + "Background", meter.gameObject).gameObject;
		return meter;
	}

	static void Level()
	{
		Music();
		GameObject camera = MainCamera();
		Make("Ambient", "Ambient").AddComponent<AudioSource>().volume = 0.5f;
		Torch();
		GameObject player = Make("Player", "Player");
		player.AddComponent<AudioSource>();
		player.AddComponent<gatherer>();
		player.AddComponent<footsteps>();
		GUIOnClick buttons = player.AddComponent<GUIOnClick>();
		buttons.LifeToAddByEating = 0.5f;
		buttons.LightToAddByClick = 0.5f;
		buttons.Sound = Clip("Sounds/click");

		GameObject guiRoot = Make("GuiRoot", "GuiRoot");
		GuiFunctionScript gui = guiRoot.AddComponent<GuiFunctionScript>();
		gui.GuiOptionsRootElement = Screen("PauseMenu", guiRoot, "QuitButton");
		gui.GuiDeathScreen = Screen("DeathScreen", guiRoot, "TryAgain");
		gui.GuiSummaryScreen = Screen("SummaryScreen", guiRoot, "Continue");
		gui.GuiYesNoScreen = Screen("YesNoScreen", guiRoot, "QuitYes", "QuitNo");
		// The HUD holds the "Back" button, which opens and closes the pause menu in the tests, and
		// the four Images GameLogic fills.
		GameObject hud = Screen("Hud", guiRoot, "Back");
		hud.AddComponent<AudioSource>();
		GameObject summary = gui.GuiSummaryScreen;
		gui.GoldMedal = Make("GoldMedal", "Untagged", summary);
		gui.SilverMedal = Make("SilverMedal", "Untagged", summary);
		gui.BronzeMedal = Make("BronzeMedal", "Untagged", summary);
		gui.NoMedal = Make("NoMedal", "Untagged", summary);
		// NoMedal starts hidden while the other three medal objects start active.
		gui.NoMedal.SetActive(false);
		DisplayController display = Add<DisplayController>("TimeValue", summary);
		display.SpriteObject = Sprites("digit", 11);
		// digitNames and the seven display fields must stay in this order. In the tests, 125.7
		// seconds shows digit_2 in Num02, digit_5 in Num00 and digit_7 in TimeElement, and
		// dwukropek uses digit_10, the eleventh sprite.
		Image[] digits = new Image[7];
		string[] digitNames = { "Num00", "Num01", "Num02", "Num03", "dwukropek", "TimeElement", "TimeElemKrop" };
		for (int i = 0; i < digits.Length; i++) digits[i] = Add<Image>(digitNames[i], display.gameObject);
		display.Num00 = digits[0].gameObject;
		display.Num01 = digits[1].gameObject;
		display.Num02 = digits[2].gameObject;
		display.Num03 = digits[3].gameObject;
		display.dwukropek = digits[4].gameObject;
		display.TimeElement = digits[5].gameObject;
		display.TimeElemKrop = digits[6].gameObject;
		gui.TimeValueObject = display.gameObject;

		GameLogic logic = Logic();
		logic.GUIHealth = new[] { Add<Image>("LifeImage", hud) };
		logic.GUILight = new[] { Add<Image>("LightImage", hud) };
		logic.GUIFoodAmount = new[] { Add<Image>("FoodImage", hud) };
		logic.GUITourchAmonut = new[] { Add<Image>("TourchImage", hud) };
		// Max + 1 sprites give one per count from 0 to the cap, so FoodAmount 1 shows food_1 and a
		// count at the cap still has a sprite.
		logic.FoodSprites = Sprites("food", GameLogic.MaxFoodAmount + 1);
		logic.TourchSprites = Sprites("tourch", GameLogic.MaxTourchAmount + 1);
		logic.DeathScreen = gui.GuiDeathScreen;
		logic.GuiSummaryScreen = summary;
		logic.MedalItem = Add<Image>("MedalItem", summary).gameObject;
		logic.MedalSprites = new[] { new Sprite { name = "Gold" }, new Sprite { name = "Silver" }, new Sprite { name = "Bronze" }, new Sprite { name = "NoMedal" } };
		logic.TimeValueObject = display.gameObject;
		logic.NextLevelName = "credits";
		// The thresholds are in seconds; a finish after about two seconds yields Gold in the
		// tests. MedalSprites is ordered Gold, Silver, Bronze, NoMedal.
		logic.GoldMedalTime = 30;
		logic.SilverMedalTime = 60;
		logic.BronzeMedalTime = 90;
		alpha_controller scenery = logic.gameObject.AddComponent<alpha_controller>();
		scenery.CaveScenery = Make("Cave");
		scenery.OutsideScenery = Make("Outside");
		// The level starts in the cave. Outside stays inactive until an "outside" zone is entered,
		// and "intocave" switches back.
		scenery.OutsideScenery.SetActive(false);

		// Prefabs is inactive, so the percent template under it is inactive in the hierarchy. Each
		// meter's segments are built from it, and the tests expect 180 per meter.
		GameObject prefabs = Make("Prefabs");
		prefabs.SetActive(false);
		GameObject percent = Add<SpriteRenderer>("percent", prefabs).gameObject;
		Meter("LifeMeter", percent, logic.FoodSprites).HP_Bar = true;
		Meter("LightMeter", percent, logic.TourchSprites).LIGHT_Bar = true;

		// Entering a pickup adds its FoodPices or TourchNumber, plays the shared click and removes
		// the pickup; at the cap it refills instead. Tourch spins at speed 9, which the tests see
		// as about 90 degrees per second, while Food does not spin.
		ObjectComponent food = Make("Food", "Food").AddComponent<ObjectComponent>();
		food.gameObject.AddComponent<Collider>();
		food.FoodPices = 1;
		food.Sound = Clip("Sounds/click");
		ObjectComponent tourch = Make("Tourch", "Tourch").AddComponent<ObjectComponent>();
		tourch.gameObject.AddComponent<Collider>();
		tourch.TourchNumber = 1;
		tourch.Sound = food.Sound;
		tourch.IsRotating = true;
		tourch.RotationSpeed = 9;
		// Each bag click uses one item and adds 0.3, clamped at 1. The player's own GUIOnClick
		// adds 0.5 per fire button press.
		GUIOnClick eat = Add<GUIOnClick>("FoodBag");
		eat.isFood = true;
		eat.LifeToAddByEating = 0.3f;
		GUIOnClick burn = Add<GUIOnClick>("TourchBag");
		burn.isLight = true;
		burn.LightToAddByClick = 0.3f;

		// Each zone's tag equals its name. The surface zones pick the footstep clip of the same
		// name, as the tests check with skala and woda.
		string[] zones = { "Light", "DeadZone", "Finish", "skala", "trawa", "snieg", "woda", "FootStepsToggle", "EXTRA", "intocave", "outside" };
		foreach (string zone in zones) Make(zone, zone).AddComponent<Collider>();
		// Trap and TrapZone share the "trap" tag. The trap starts inactive, TrapActivator
		// activates it when TrapZone is entered, and hitting it then costs life once.
		GameObject trap = Make("Trap", "trap");
		trap.SetActive(false);
		GameObject trapZone = Make("TrapZone", "trap");
		trapZone.AddComponent<Collider>();
		trapZone.AddComponent<TrapActivator>().Trap = trap;

		// The enemy's agent is aimed at the player. Fire at x 10 is turned toward the camera at
		// the origin, which the tests read as a yaw of 270.
		Make("Enemy").AddComponent<NavMeshAgent>().gameObject.AddComponent<navmeshcontroller>().Target = player;
		Make("Fire", "Untagged", null, 10, 0).AddComponent<Fire_lookat>().ObjecCamera = camera;
		Make("FPS").AddComponent<FPSDisplay>();
	}

	static void Credits()
	{
		Music();
		// This scene has no camera object: only the music object and the text, which starts at y
		// -100.
		GameObject text = Make("CreditsText", "Untagged", null, 960, -100);
		CreditsAnimation credits = text.AddComponent<CreditsAnimation>();
		credits.Object = text;
		credits.speed = 300;
	}
}
