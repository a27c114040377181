/*
 * The game's scenes, built in code as the scene files would hold them: the objects with the game's
 * scripts, their fields wired, the tags, layers, names and parents the scripts look up, prefabs
 * kept out of the scene, and the buttons and toggles wired to the handlers. Art and sound are blank
 * placeholders: clips with a name and a length.
 */
using System;
using CompleteProject;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets._2D;

/// <summary>
/// Builds each scene in code. Register gives SceneManager one builder per scene name. Each builder
/// creates objects through the small helpers, fills in the scripts' fields, and wires buttons and
/// toggles to handler names and their arguments. Make parents a child and resets its local pose, Ui
/// puts a RectTransform first, and Prefab passes a built root to Host.Prefab. LevelScene makes a
/// fresh Enemies for each load; its constructor builds the prefabs in order because later ones,
/// such as shells and soldiers, refer to earlier ones, such as effects, blasts and ragdolls. The
/// layer constants set both the layers objects are placed on and the masks the scripts collide and
/// raycast with.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The first map's scene name. LevelScene reads the loaded scene's name instead, so every map
	/// shares one builder.
	/// </summary>
	public const string level = "Level";
	/// <summary>The maps: each loads the level, which keeps its record under the map's name.</summary>
	public static readonly string[] levels = { level, "Level2" };
	/// <summary>
	/// Objects are placed on these layers and the masks below are built from the same numbers, so
	/// changing one here changes both an object's layer and what can hit it.
	/// </summary>
	const int groundLayer = 8, playerLayer = 9, enemyLayer = 10, soldierLayer = 14;
	/// <summary>
	/// enemies is ground, enemy and soldier: 256 | 1024 | 16384 = 17664; the player's shots,
	/// flames, bombs and aim use it. player is ground and player: 256 | 512 = 768; enemy shells,
	/// soldier bullets and grenades use it.
	/// </summary>
	const int enemies = 1 << groundLayer | 1 << enemyLayer | 1 << soldierLayer, player = 1 << groundLayer | 1 << playerLayer;
	/// <summary>
	/// clear is white at zero alpha, used as a fade target. shade is 60% black, the normal colour
	/// of the hangar's fades. blood is half-transparent dark red, and LevelScene zeroes its alpha
	/// for the starting image.
	/// </summary>
	static readonly Color white = Color.white, clear = new Color(1, 1, 1, 0), shade = new Color(0, 0, 0, 0.6f), blood = new Color(0.6f, 0, 0, 0.5f);

	public static void Register() {
		SceneManager.Register("Logo", LogoScene);
		SceneManager.Register("Menu", MenuScene);
		// Every name in levels registers the same LevelScene builder, so adding a name to the
		// array adds a map.
		foreach (string map in levels) SceneManager.Register(map, LevelScene);
		SceneManager.Register("Prototype", PrototypeScene);
	}

	// Helpers: objects, UI objects, prefabs, buttons, texts, clips and colliders.
	static GameObject Make(string name, GameObject parent, params Type[] types) {
		GameObject go = new GameObject(name, types);
		// A child's local pose is reset to the parent's origin, unrotated and unscaled, so callers
		// then place it in the parent's space with At. A root keeps the pose the constructor gives
		// it.
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
		}
		return go;
	}

	static T Make<T>(string name, GameObject parent, params Type[] more) where T : Component {
		// The requested type goes first in the component list, and GetComponent then returns that
		// component.
		return Make(name, parent, Prepend(typeof(T), more)).GetComponent<T>();
	}

	static GameObject Ui(string name, GameObject parent, params Type[] more) { return Make(name, parent, Prepend(typeof(RectTransform), more)); }

	static Type[] Prepend(Type first, Type[] more) {
		Type[] types = new Type[more.Length + 1];
		types[0] = first;
		// Copying starts at index 1, after the prepended type; an empty more gives a one-element
		// array.
		more.CopyTo(types, 1);
		return types;
	}

	static GameObject At(GameObject go, float x, float y, float angle = 0) {
		// The current z is kept, and rotation is around z only. Example: At(go, 20, 25) on a child
		// of the camera places it 20 to the right of the camera and 25 above it.
		go.transform.localPosition = new Vector3(x, y, go.transform.localPosition.z);
		go.transform.localRotation = Quaternion.Euler(0, 0, angle);
		return go;
	}

	/// <summary>
	/// Used only on objects made by Ui, which list RectTransform among their components; any other
	/// transform would fail this cast.
	/// </summary>
	static RectTransform Rect(GameObject go) { return (RectTransform)go.transform; }

	/// <summary>
	/// The root is built without a parent and passed to Host.Prefab, and whatever Host.Prefab
	/// returns is used as the prefab.
	/// </summary>
	static GameObject Prefab(string name, params Type[] types) { return Host.Prefab(Make(name, null, types)); }

	static Button Btn(string name, GameObject parent, UnityEngine.Object target, string method, params object[] args) {
		Button button = Ui(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
		// A null target leaves the button without a listener, for callers that add their own
		// later. args are stored with the handler name and passed when the button is clicked.
		if (target != null) button.onClick.AddListener(target, method, args);
		return button;
	}

	static Toggle Tgl(string name, GameObject parent, UnityEngine.Object target, string method) {
		Toggle toggle = Ui(name, parent, typeof(Toggle)).GetComponent<Toggle>();
		toggle.onValueChanged.AddListener(target, method);
		return toggle;
	}

	static Text Txt(string name, GameObject parent, string text = "") {
		Text label = Ui(name, parent, typeof(Text)).GetComponent<Text>();
		label.text = text;
		return label;
	}

	static AnimationClip Clip(GameObject go, string name, float length) {
		// Reuses an existing Animation, so several clips on one object share a single component.
		Animation animation = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		AnimationClip clip = new AnimationClip(name, length);
		// The same clip is registered under its name on the Animation and also returned, so a
		// script field and the Animation refer to one clip.
		animation.AddClip(clip, name);
		return clip;
	}

	static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = false) {
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>A particle effect: a one-shot one, with a lifetime, goes once played; lasting smoke and fire stay.</summary>
	static GameObject Effect(string name, float lifetime = 1) {
		GameObject effect = Prefab(name, typeof(ParticleSystem));
		effect.GetComponent<ParticleSystem>().lifetime = lifetime;
		return effect;
	}

	static GameObject Sound(string name, float length) {
		GameObject go = Prefab(name, typeof(AudioSource));
		// The sound prefab's AudioSource gets a clip with the same name as the prefab.
		go.GetComponent<AudioSource>().clip = new AudioClip(name, length);
		return go;
	}

	static Animator Animator(string name, GameObject parent) { return Make<Animator>(name, parent); }

	/// <summary>The loader that shows the loading screen and its progress while a scene loads.</summary>
	static MenuCtrl Loader(GameObject canvas) {
		MenuCtrl loader = Ui("Loader", canvas, typeof(MenuCtrl)).GetComponent<MenuCtrl>();
		// The progress scrollbar is a child of the loading screen, so hiding the screen also hides
		// the bar.
		loader.loadingScreen = Ui("LoadingScreen", canvas, typeof(Image));
		loader.slider = Ui("LoadingProgress", loader.loadingScreen, typeof(Scrollbar)).GetComponent<Scrollbar>();
		// Starts empty; MenuScene later replaces it with the main buttons.
		loader.settingsOff = new GameObject[0];
		loader.loadingScreen.SetActive(false);
		return loader;
	}

	public static void LogoScene() {
		// The logo screen is a root, and the loader is built inside it because this scene has no
		// other canvas.
		Logo logo = Ui("LogoScreen", null, typeof(Logo)).GetComponent<Logo>();
		logo.logoName = "logo.mp4";
		logo.logoTime = 3;
		// The Logo script is given the next scene's name and the loader to reach it.
		logo.sceneName = "Menu";
		logo.loader = Loader(logo.gameObject);
	}

	public static void MenuScene() {
		GameObject canvas = Ui("MenuCanvas", null);
		MenuCtrl loader = Loader(canvas);
		// The menu's GameStart wakes before the hangar's, as it starts the first run.
		GameStart gameStart = Ui("GameStart", canvas, typeof(GameStart)).GetComponent<GameStart>();
		// settingsOff lists the main buttons, and both SettingsButton and SettingsBack call the
		// same Settings handler on the loader.
		GameObject buttons = Ui("MainButtons", canvas);
		loader.settings = Ui("Settings", canvas);
		loader.settingsOff = new[] { buttons };
		Button settingsButton = Btn("SettingsButton", buttons, loader, "Settings");
		Btn("SettingsBack", loader.settings, loader, "Settings");
		Btn("QuitButton", buttons, loader, "Quit");
		// The prototype button loads the Prototype scene through its own Change script, not
		// through the loader.
		Button prototypeButton = Btn("PrototypeButton", buttons, Ui("SceneChanger", canvas, typeof(Change)).GetComponent<Change>(), "LoadScene", "Prototype");
		Btn("RateButton", buttons, Ui("Links", canvas, typeof(GameOpenURL)).GetComponent<GameOpenURL>(), "OpenURL", "https://example.com/rate");
		// The panel's controls are built while it is active, and then the panel is hidden.
		Settings(canvas, loader.settings);
		loader.settings.SetActive(false);

		MenuImageChanger changer = Ui("MenuImages", canvas, typeof(MenuImageChanger)).GetComponent<MenuImageChanger>();
		// Three full-screen images are given to the changer, along with a fade image that starts
		// at its fadeColor, transparent black.
		changer.images = new[] { Rect(Ui("MenuImage1", canvas, typeof(Image))), Rect(Ui("MenuImage2", canvas, typeof(Image))), Rect(Ui("MenuImage3", canvas, typeof(Image))) };
		changer.fade = Ui("MenuFade", canvas, typeof(Image)).GetComponent<Image>();
		changer.fade.color = changer.fadeColor = new Color(0, 0, 0, 0);
		changer.normalColor = Color.black;
		changer.fadeTime = 4;
		changer.unfadeTime = 1;
		changer.startScale = Vector3.one;
		changer.newScale = new Vector3(1.1f, 1.1f, 1);
		changer.smoothScale = 0.05f;
		changer.fadeSmooth = 3;
		LoaderText hints = Ui("Hints", canvas, typeof(LoaderText)).GetComponent<LoaderText>();
		// Each hint is a Text under Hints, handed over as a GameObject.
		hints.text = new[] { Txt("Hint1", hints.gameObject, "Hint: ram the guns to crush them").gameObject, Txt("Hint2", hints.gameObject, "Hint: crates bring ammo and health").gameObject, Txt("Hint3", hints.gameObject, "Hint: call the airplane when enemies gather").gameObject };

		// The hangar is built first because HangarButton targets the hangar's ButtonEnabled.
		GameObject hangar = Hangar(canvas, loader);
		Button shopButton = Shop(canvas);
		Button hangarButton = Btn("HangarButton", buttons, hangar.GetComponent<ButtonEnabled>(), "Draw");
		gameStart.trainingSplash = Ui("TrainingSplash", canvas, typeof(Image));
		Txt("TrainingText", gameStart.trainingSplash, "Training: upgrade your tank in the hangar, then finish the training");
		Btn("TrainingOkButton", gameStart.trainingSplash, gameStart, "InteractiveTime");
		// Runs after the splash's text and OK button exist, so every Graphic under the splash, the
		// splash itself included, gets a UIColor.
		foreach (Graphic graphic in gameStart.trainingSplash.GetComponentsInChildren<Graphic>()) graphic.gameObject.AddComponent<UIColor>();
		gameStart.shadow = Ui("Shadow", canvas, typeof(Image)).GetComponent<Image>();
		// Settings, prototype and shop buttons go in the uninteractive list and the hangar button
		// in the interactive one; the third list, UninteractiveButtons with a capital U, is left
		// empty here, while the hangar's GameStart fills it.
		gameStart.uninteractiveButtons = new[] { settingsButton, prototypeButton, shopButton };
		gameStart.interactiveButtons = new[] { hangarButton };
		gameStart.UninteractiveButtons = new Button[0];
	}

	static void Settings(GameObject canvas, GameObject settings) {
		Scrollbar music = Ui("MusicScrollbar", settings, typeof(Scrollbar)).GetComponent<Scrollbar>();
		Scrollbar sound = Ui("SoundScrollbar", settings, typeof(Scrollbar)).GetComponent<Scrollbar>();
		Ui("MusicLevel", settings, typeof(Scrollbar), typeof(SizeScrollbar)).GetComponent<SizeScrollbar>().valueScrollbar = music;
		SaveSettings save = Ui("SettingsSaver", settings, typeof(SaveSettings)).GetComponent<SaveSettings>();
		save.musicSlider = save.soundSlider = false;
		// The music script sits under the canvas, outside the settings panel, so it stays active
		// while the panel is hidden; it is given both scrollbars.
		MainMenuMusic menuMusic = Ui("MenuMusic", canvas, typeof(AudioSource), typeof(MainMenuMusic)).GetComponent<MainMenuMusic>();
		menuMusic.GetComponent<AudioSource>().clip = new AudioClip("menu-theme", 120);
		menuMusic.musicScrollbar = music;
		menuMusic.soundScrollbar = sound;
		AntialiasingDropdown antialiasing = Ui("AntialiasingDropdown", settings, typeof(Dropdown), typeof(AntialiasingDropdown), typeof(UIWarning)).GetComponent<AntialiasingDropdown>();
		antialiasing.warningMessage = Txt("AntialiasingWarning", settings, "Antialiasing slows older phones down").gameObject;
		UIFade fade = antialiasing.warningMessage.AddComponent<UIFade>();
		// The warning starts at the fade's clear colour, white at zero alpha, with opaque white as
		// its normal colour.
		antialiasing.warningMessage.GetComponent<Text>().color = fade.fadeColor = clear;
		fade.normalColor = white;
		antialiasing.GetComponent<UIWarning>().warning = new[] { fade };
		// Changing the dropdown calls Warning on the UIWarning that sits on the same object.
		antialiasing.GetComponent<Dropdown>().onValueChanged.AddListener(antialiasing.GetComponent<UIWarning>(), "Warning");
		DetailEnable detail = Ui("Detail", settings, typeof(DetailEnable)).GetComponent<DetailEnable>();
		detail.detailToggle = Tgl("DetailToggle", settings, detail, "DetailEnabled");
		detail.weartherToggle = Tgl("WeatherToggle", settings, detail, "WeatherEnabled");
		// Quality and TimeScale sit on the canvas rather than the panel, so they stay active while
		// the settings are hidden.
		Ui("Quality", canvas, typeof(AntialiasingChange));
		Ui("TimeScale", canvas, typeof(TimeScale));
	}

	static GameObject Hangar(GameObject canvas, MenuCtrl loader) {
		GameObject hangar = Ui("Hangar", canvas, typeof(ButtonEnabled));
		hangar.GetComponent<ButtonEnabled>().startScale = Vector3.one;
		// A second GameStart, flagged hangarTraining, holds the hangar's part of the training,
		// with its own shadow and fade colours.
		GameStart hangarStart = Ui("HangarStart", hangar, typeof(GameStart)).GetComponent<GameStart>();
		hangarStart.hangarTraining = true;
		hangarStart.hangarShadow = Ui("HangarShadow", hangar, typeof(Image)).GetComponent<Image>();
		hangarStart.normalColor = shade;
		hangarStart.fadeColor = new Color(0, 0, 0, 0);
		Ui("Coins", hangar, typeof(Text), typeof(CollectedCoins));
		UnlockAchivement achievements = Ui("Achievements", canvas, typeof(UnlockAchivement)).GetComponent<UnlockAchivement>();
		achievements.achivements = new[] { T34Resources.achievement_skilled_tank_commander, T34Resources.achievement_tactics, T34Resources.achievement_first_tank, T34Resources.achievement_tank_commander, T34Resources.achievement_burn_them };

		// One upgrade dialog serves all three stats of both tanks; Stat gives it to each
		// TankStats.
		TankUpdateDialog dialog = Ui("UpgradeDialog", hangar, typeof(TankUpdateDialog)).GetComponent<TankUpdateDialog>();
		dialog.text = Txt("UpgradeText", dialog.gameObject);
		dialog.costText = Txt("UpgradeCost", dialog.gameObject);
		dialog.levelText = Txt("UpgradeLevel", dialog.gameObject);
		dialog.textLevel = "Levels: ";
		dialog.upButton = Btn("UpgradeUp", dialog.gameObject, dialog, "UpLevel");
		dialog.downButton = Btn("UpgradeDown", dialog.gameObject, dialog, "DownLevel");
		Btn("UpgradeBuy", dialog.gameObject, dialog, "Updating");
		Btn("UpgradeClose", dialog.gameObject, dialog, "CloseDialog");
		TankSecondUpdateDialog flameDialog = Ui("FlamethrowerDialog", hangar, typeof(TankSecondUpdateDialog)).GetComponent<TankSecondUpdateDialog>();
		flameDialog.text = Txt("FlamethrowerDialogText", flameDialog.gameObject);
		flameDialog.costText = Txt("FlamethrowerDialogCost", flameDialog.gameObject);
		// The same click on FlamethrowerBuy also calls Achivement with 4.
		Btn("FlamethrowerBuy", flameDialog.gameObject, flameDialog, "Updating").onClick.AddListener(achievements, "Achivement", 4);
		Btn("FlamethrowerClose", flameDialog.gameObject, flameDialog, "CloseDialog");

		TankSelect select = Ui("TankSelect", hangar, typeof(TankSelect)).GetComponent<TankSelect>();
		HangarTankSelect hangarSelect = Ui("HangarTankSelect", hangar, typeof(HangarTankSelect)).GetComponent<HangarTankSelect>();
		select.fadeImage = Ui("TankFade", hangar, typeof(Image)).GetComponent<Image>();
		hangarSelect.fadeImage = Ui("HangarFade", hangar, typeof(Image)).GetComponent<Image>();
		select.normalColor = hangarSelect.normalColor = shade;
		select.fadeColor = hangarSelect.fadeColor = new Color(0, 0, 0, 0);
		// Both selectors get two slots that the loop fills; select gets no images.
		select.tanks = new RectTransform[2];
		hangarSelect.tanks = new RectTransform[2];
		select.images = new RectTransform[0];
		select.loader = loader;
		// left, right and back also drive the tank entries: the loop adds each entry's
		// LeftTransform, RightTransform and StartTransform to them. TankBack has no handler of its
		// own.
		Button left = select.leftButton = Btn("TankLeft", hangar, select, "MinusIndex");
		Button right = select.rightButton = Btn("TankRight", hangar, select, "PlusIndex");
		Button back = Btn("TankBack", hangar, null, null);
		hangarSelect.leftButton = Btn("HangarLeft", hangar, hangarSelect, "MinusIndex");
		hangarSelect.rightButton = Btn("HangarRight", hangar, hangarSelect, "PlusIndex");
		for (int tank = 0; tank < 2; tank++) {
			string tankName = tank == 0 ? "Medium" : "Heavy";
			// The hangar panel starts first: it marks the default tank owned, which the menu entry reads.
			TankSelectButton panel = Ui("HangarTank" + tank, hangar, typeof(TankSelectButton)).GetComponent<TankSelectButton>();
			// Tank 0 is the Medium tank and the default; tank 1 is the Heavy tank.
			panel.tankName = tankName;
			panel.defaultTank = tank == 0;
			// 1000 coins for tank 0 and 2000 for tank 1.
			panel.tankCost = 1000 + 1000 * tank;
			panel.buyButton = Btn("BuyTank" + tank, panel.gameObject, panel, "BuyTank").gameObject;
			panel.buyButton.GetComponent<Button>().onClick.AddListener(achievements, "Achivement", 2);
			panel.updateObject = Ui("Upgrades" + tank, panel.gameObject);
			hangarSelect.tanks[tank] = Rect(panel.gameObject);
			TankSelectButton entry = Ui("TankEntry" + tank, hangar, typeof(Image), typeof(TankSelectButton)).GetComponent<TankSelectButton>();
			Txt("TankName" + tank, entry.gameObject, tankName + " tank");
			entry.tankName = tankName;
			entry.menuButton = true;
			entry.lockedColor = entry.textLockedColor = new Color(0.4f, 0.4f, 0.4f, 1);
			// The left and right spots sit 300 units to each side of the hangar's origin.
			entry.leftTransform = Rect(At(Ui("TankLeftSpot" + tank, hangar), -300, 0));
			entry.rightTransform = Rect(At(Ui("TankRightSpot" + tank, hangar), 300, 0));
			entry.smoothTime = 10;
			left.onClick.AddListener(entry, "LeftTransform");
			right.onClick.AddListener(entry, "RightTransform");
			back.onClick.AddListener(entry, "StartTransform");
			select.tanks[tank] = Rect(entry.gameObject);

			// 1 for the medium tank and 2 for the heavy, passed as each stat's costMultiplier.
			float costs = tank + 1;
			// Speed starts at 500 for tank 0 and 450 for tank 1, with levels 600, 700 and 800 for
			// both. Damage starts at 20 or 30, and each level is 10 above the previous one. Armour
			// starts at 3 or 4 t. The stat names Speed, Damage and Mass match the updateName set
			// on ControlForward, on the shells and on t_34 in PlayerTank.
			Stat(panel.updateObject, dialog, tank, "Speed", "Speed ", " km/h", 500 - 50 * tank, new float[] { 600, 700, 800 }, new float[] { 300, 500, 800 }, costs);
			Stat(panel.updateObject, dialog, tank, "Damage", "Damage ", "", 20 + 10 * tank, new float[] { 30 + 10 * tank, 40 + 10 * tank, 50 + 10 * tank }, new float[] { 400, 600, 900 }, costs);
			Stat(panel.updateObject, dialog, tank, "Mass", "Armour ", " t", 3 + tank, new float[] { 4 + tank, 5 + tank, 6 + tank }, new float[] { 200, 300, 400 }, costs);
			// The name Firethrower matches the firethrowerUpdateName that PlayerTank sets on t_34.
			TankSecondUpdate flamethrower = Ui("FlamethrowerUpgrade" + tank, panel.updateObject, typeof(Image), typeof(Button), typeof(TankSecondUpdate)).GetComponent<TankSecondUpdate>();
			flamethrower.tankNumber = tank;
			flamethrower.updateName = "Firethrower";
			flamethrower.costString = " coins";
			flamethrower.setupString = "Installed";
			flamethrower.updateCost = 1000;
			flamethrower.text = Txt("FlamethrowerText" + tank, flamethrower.gameObject, "Flamethrower");
			flamethrower.costText = Txt("FlamethrowerCost" + tank, flamethrower.gameObject, flamethrower.setupString);
			// The upgrade's button opens the shared flamethrower dialog and passes this upgrade as
			// the argument.
			flamethrower.GetComponent<Button>().onClick.AddListener(flameDialog, "Dialog", flamethrower);
		}
		// The map selector uses this start button too.
		select.startButton = Btn("StartButton", hangar, loader, "LoadCurrentScene");
		// Ending training is wired to three handlers in this order: EndTraining, Achivement with
		// 1, and loading Menu.
		Button endTraining = Btn("EndTrainingButton", hangar, hangarStart, "EndTraining");
		endTraining.onClick.AddListener(achievements, "Achivement", 1);
		endTraining.onClick.AddListener(loader, "LoadScene", "Menu");

		SupportBuy supports = Ui("SupportDialog", hangar, typeof(SupportBuy)).GetComponent<SupportBuy>();
		supports.countText = Txt("SupportCount", supports.gameObject);
		supports.costText = Txt("SupportCost", supports.gameObject);
		supports.countString = "Amount: ";
		supports.costString = "Cost: ";
		supports.upButton = Btn("SupportUp", supports.gameObject, supports, "UpLevel");
		supports.downButton = Btn("SupportDown", supports.gameObject, supports, "DownLevel");
		Btn("SupportConfirm", supports.gameObject, supports, "Updating");
		Btn("SupportClose", supports.gameObject, supports, "CloseDialog");
		// Each support button is first wired to set the dialog's cost, 250 for the airplane or 400
		// for a continue, and then to open the dialog under its saved-value name.
		Button airplane = Btn("AirplaneBuy", hangar, supports, "ChangeCost", 250f);
		airplane.onClick.AddListener(supports, "Dialog", "AirplaneAmount");
		Button continues = Btn("ContinueBuy", hangar, supports, "ChangeCost", 400f);
		continues.onClick.AddListener(supports, "Dialog", "ContinueAmount");
		GameObject amounts = Ui("SupportAmounts", hangar, typeof(Image));
		// AirplaneAmount and ContinueAmount are the same names that the level's ButtonHide is
		// given.
		Ui("AirplaneAmountText", amounts, typeof(Text), typeof(HangarSupportAmount)).GetComponent<HangarSupportAmount>().supportName = "AirplaneAmount";
		Ui("ContinueAmountText", amounts, typeof(Text), typeof(HangarSupportAmount)).GetComponent<HangarSupportAmount>().supportName = "ContinueAmount";

		// A second TankSelect picks maps, with one slot, image and score text for each name in
		// levels.
		TankSelect maps = Ui("MapSelect", hangar, typeof(TankSelect)).GetComponent<TankSelect>();
		maps.prefsName = "CurrentMap";
		maps.mapSelect = true;
		maps.tanks = new RectTransform[levels.Length];
		maps.images = new RectTransform[levels.Length];
		maps.mapText = new MapSelectScoreText[levels.Length];
		for (int map = 0; map < levels.Length; map++) {
			maps.tanks[map] = Rect(Ui("Map" + map, maps.gameObject, typeof(Image)));
			maps.images[map] = Rect(Ui("MapImage" + map, maps.gameObject, typeof(Image)));
			MapSelectScoreText score = maps.mapText[map] = Ui("MapScore" + map, maps.tanks[map].gameObject, typeof(Text), typeof(MapSelectScoreText)).GetComponent<MapSelectScoreText>();
			// The map name matches what the level's DistanceScore is given, the name of the loaded
			// scene.
			score.mapName = levels[map];
			score.noRecordText = "No record yet";
			score.text = "Record: ";
			score.secondText = " m";
		}
		maps.loader = loader;
		maps.startButton = select.startButton;
		maps.fadeImage = Ui("MapFade", maps.gameObject, typeof(Image)).GetComponent<Image>();
		maps.leftButton = Btn("MapLeft", maps.gameObject, maps, "MinusIndex");
		maps.rightButton = Btn("MapRight", maps.gameObject, maps, "PlusIndex");

		// GameObject.Find works here because the hangar and its children are active while the menu
		// is built. "SpeedUpgrade0" is the medium tank's speed stat, as Stat names it from
		// "Speed", "Upgrade" and 0.
		hangarStart.interactiveButtons = new[] { GameObject.Find("SpeedUpgrade0").GetComponent<Button>(), GameObject.Find("UpgradeBuy").GetComponent<Button>(), endTraining };
		// BuyTank1 is the heavy tank's buy button.
		hangarStart.uninteractiveButtons = new[] { GameObject.Find("BuyTank1").GetComponent<Button>() };
		hangarStart.UninteractiveButtons = new[] { maps.leftButton, maps.rightButton, airplane, continues };
		return hangar;
	}

	/// <summary>One upgradable stat of a tank, saved as tank number, name and "Update".</summary>
	static void Stat(GameObject parent, TankUpdateDialog dialog, int tank, string name, string label, string unit, float start, float[] values, float[] costs, float costMultiplier) {
		// Names join the stat name, a role and the tank number, so Speed for tank 0 gives
		// SpeedUpgrade0, SpeedLevel0, SpeedText0 and SpeedCost0; the slider and texts are siblings
		// of the button, not its children.
		TankStats stats = Ui(name + "Upgrade" + tank, parent, typeof(Image), typeof(Button), typeof(TankStats)).GetComponent<TankStats>();
		stats.updateDialog = dialog;
		stats.button = stats.GetComponent<Button>();
		stats.button.onClick.AddListener(stats, "OpenDialog");
		stats.slider = Ui(name + "Level" + tank, parent, typeof(Slider)).GetComponent<Slider>();
		stats.text = Txt(name + "Text" + tank, parent);
		stats.costText = Txt(name + "Cost" + tank, parent);
		stats.costMultiplier = costMultiplier;
		stats.tankNumber = tank;
		stats.updateName = name;
		stats.updateText = label;
		stats.secondUpdateText = unit;
		stats.maxUpdateText = "Top level";
		stats.CostText = "Cost: ";
		// One level per value, so the three-value arrays from Hangar give 3.
		stats.updateCount = values.Length;
		// The value and its text share the same start and levels.
		stats.startUpdate = stats.startTextUpdate = start;
		stats.updateValue = stats.textUpdateValue = values;
		stats.updateCost = costs;
	}

	static Button Shop(GameObject canvas) {
		DonateButton shopButton = Ui("ShopButton", canvas, typeof(Image), typeof(Button), typeof(DonateButton)).GetComponent<DonateButton>();
		shopButton.GetComponent<Button>().onClick.AddListener(shopButton, "DotateSplash");
		shopButton.dotaneSplash = Rect(Ui("ShopSplash", canvas, typeof(Image)));
		// The splash starts with a y scale of 0, so it and ShopContent inside it count as off
		// screen for Program's checks.
		shopButton.dotaneSplash.localScale = new Vector3(1, 0, 1);
		SizeEnable visibility = Ui("ShopVisibility", canvas, typeof(SizeEnable)).GetComponent<SizeEnable>();
		// SizeEnable is given the splash to watch and ShopContent as its enableTarget.
		visibility.target = shopButton.dotaneSplash;
		GameObject shop = visibility.enableTarget = Ui("ShopContent", shopButton.dotaneSplash.gameObject);

		Purchaser store = Ui("Store", canvas, typeof(Purchaser)).GetComponent<Purchaser>();
		store.donateDialog = Ui("CoinsDialog", shop, typeof(Dialog)).GetComponent<Dialog>();
		store.successDialog = Ui("PurchaseSuccess", shop, typeof(Dialog)).GetComponent<Dialog>();
		store.errorDialog = Ui("PurchaseError", shop, typeof(Dialog)).GetComponent<Dialog>();
		Txt("PurchaseSuccessText", store.successDialog.gameObject, "Thank you: the coins are yours");
		Txt("PurchaseErrorText", store.errorDialog.gameObject, "The purchase failed");
		Btn("CoinsButton", shop, store.donateDialog, "OpenDialog");
		Btn("CoinsClose", store.donateDialog.gameObject, store.donateDialog, "CloseDialog");
		// Four buttons, BuyCoins1 to BuyCoins4, each name the handler of the same name.
		for (int i = 1; i <= 4; i++) Btn("BuyCoins" + i, store.donateDialog.gameObject, store, "BuyCoins" + i);
		Btn("RestorePurchases", shop, store, "RestorePurchases");
		Btn("SuccessClose", store.successDialog.gameObject, store.successDialog, "CloseDialog");
		Btn("ErrorClose", store.errorDialog.gameObject, store.errorDialog, "CloseDialog");

		UnityAds ads = Ui("Ads", shop, typeof(UnityAds)).GetComponent<UnityAds>();
		ads.failedAds = Ui("AdFailed", shop, typeof(Dialog)).GetComponent<Dialog>();
		ads.noReadyAds = Ui("AdNotReady", shop, typeof(Dialog)).GetComponent<Dialog>();
		Txt("AdFailedText", ads.failedAds.gameObject, "The ad failed to play");
		Txt("AdNotReadyText", ads.noReadyAds.gameObject, "No ad is ready yet");
		Btn("WatchAd", shop, ads, "ShowAd");
		Ui("PlayGames", canvas, typeof(GooglePlayAuthenticate));

		// A copy of the hangar's support dialog, with Shop-prefixed names, so a lookup by name
		// finds one or the other but never both.
		DonateDialog supports = Ui("ShopSupportDialog", shop, typeof(DonateDialog)).GetComponent<DonateDialog>();
		supports.countText = Txt("ShopSupportCount", supports.gameObject);
		supports.costText = Txt("ShopSupportCost", supports.gameObject);
		supports.countString = "Amount: ";
		supports.costString = "Cost: ";
		supports.upButton = Btn("ShopSupportUp", supports.gameObject, supports, "UpLevel");
		supports.downButton = Btn("ShopSupportDown", supports.gameObject, supports, "DownLevel");
		Btn("ShopSupportConfirm", supports.gameObject, supports, "Updating");
		Btn("ShopSupportClose", supports.gameObject, supports, "CloseDialog");
		Btn("ShopAirplane", shop, supports, "ChangeCost", 250f).onClick.AddListener(supports, "Dialog", "AirplaneAmount");
		Btn("ShopContinue", shop, supports, "ChangeCost", 400f).onClick.AddListener(supports, "Dialog", "ContinueAmount");
		// The Button is returned for the menu GameStart's uninteractive list.
		return shopButton.GetComponent<Button>();
	}

	public static void LevelScene() {
		// The map name comes from the scene being loaded, so Level and Level2 build the same
		// objects but restart and record under their own names.
		string map = SceneManager.loadedScene;
		GameObject hud = Ui("HUD", null);
		MenuCtrl loader = Loader(hud);
		GameManager manager = Make<GameManager>("GameManager", null);
		manager.tag = "GameManager";
		manager.gameOverScreen = Ui("GameOver", hud);
		// The game-over screen starts at scale (0, 0, 1), which hides it, and its three buttons
		// start non-interactable.
		manager.gameOverScreen.transform.localScale = new Vector3(0, 0, 1);
		Btn("RestartLevel", manager.gameOverScreen, loader, "LoadScene", map).interactable = false;
		Btn("ToMenu", manager.gameOverScreen, loader, "LoadScene", "Menu").interactable = false;
		manager.pauseButton = Ui("PauseButton", hud, typeof(Image));
		manager.restartButton = Btn("RestartButton", hud, loader, "LoadScene", map).gameObject;
		manager.healthSlider = Ui("HealthBar", hud, typeof(Slider));
		manager.healthImage = Ui("HealthFill", manager.healthSlider, typeof(RawImage)).GetComponent<RawImage>();
		manager.coinText = Txt("Coins", hud).gameObject;
		manager.bloodImage = Ui("Blood", hud, typeof(Image)).GetComponent<Image>();
		// The blood image starts at zero alpha, and bloodColor keeps the visible colour.
		manager.bloodImage.color = new Color(blood.r, blood.g, blood.b, 0);
		manager.bloodColor = blood;
		manager.ammoText = Txt("Ammo", hud);
		manager.scoreText = Txt("Distance", hud);
		manager.coinScoreText = Txt("CoinScore", hud);
		manager.fireButton = Ui("FireButton", hud, typeof(Image));
		manager.gunButton = Ui("GunButton", hud, typeof(Image));
		manager.terrainPrefabs = new TerrainPrefab[0];
		Ui("GunFill", hud, typeof(Image)).tag = "GunFill";
		// The Continue button's click calls Enable on its own ContinueGame, which shares the blood
		// image and fades to the blood colour at zero alpha.
		ContinueGame continueGame = Btn("Continue", manager.gameOverScreen, null, null).gameObject.AddComponent<ContinueGame>();
		continueGame.GetComponent<Button>().onClick.AddListener(continueGame, "Enable");
		continueGame.GetComponent<Button>().interactable = false;
		continueGame.image = manager.bloodImage;
		continueGame.fadeColor = new Color(blood.r, blood.g, blood.b, 0);
		continueGame.parent = manager.gameOverScreen;

		Pause pause = Make<Pause>("Pause", hud);
		pause.pauseImage = Ui("PauseImage", hud, typeof(Image)).GetComponent<Image>();
		pause.pauseImage.color = pause.unpauseColor = new Color(0, 0, 0, 0);
		pause.pauseColor = new Color(0, 0, 0, 0.5f);
		// One panel serves as both the loader's settings and the pause settings.
		loader.settings = pause.settings = Ui("PauseSettings", hud);
		manager.detailToggle = Tgl("DetailToggle", pause.settings, manager, "DetailEnabled");
		manager.weartherToggle = Tgl("WeatherToggle", pause.settings, manager, "WeatherEnabled");
		pause.antialiasingDropdown = Ui("PauseAntialiasing", pause.settings, typeof(Dropdown)).GetComponent<Dropdown>();
		pause.warningMessage = Txt("PauseWarning", pause.settings, "Antialiasing slows older phones down").gameObject;
		pause.buttons = new[] { Btn("PauseMenu", hud, loader, "LoadScene", "Menu").gameObject, Btn("PauseSettingsButton", hud, loader, "Settings").gameObject };
		Make("TimeScale", null, typeof(TimeScale));
		Make("Quality", null, typeof(AntialiasingChange));

		// At leaves z at 0, so the next line sets the camera's z to -10 explicitly.
		GameObject camera = At(Make("MainCamera", null, typeof(Camera2DFollow), typeof(FollowRotation)), 0, 5);
		camera.tag = "MainCamera";
		camera.transform.localPosition = new Vector3(0, 5, -10);
		GameObject cameraTarget = At(Make("CameraTarget", null, typeof(FollowObject)), 0, 5);
		cameraTarget.tag = "CameraTarget";
		FollowObject follow = cameraTarget.GetComponent<FollowObject>();
		follow.tagName = "Player";
		follow.x = follow.y = true;
		// The target follows the Player-tagged object on x and y, offset 10 ahead and 3 up.
		follow.offset = new Vector3(10, 3, 0);
		camera.GetComponent<Camera2DFollow>().target = camera.GetComponent<FollowRotation>().target = cameraTarget.transform;
		// The airplane and support points are children of the camera, so they move with the view.
		At(Make("AirplaneTransform", camera), 20, 25).tag = "AirplaneTransform";
		GameObject supportTransform = At(Make("SupportTransform", camera), -60, 20);
		supportTransform.tag = "SupportTransform";
		WeatherEffect weather = Make<WeatherEffect>("Weather", null);
		weather.particle = Make("Rain", camera, typeof(ParticleSystem));
		GrassParent grass = Make<GrassParent>("Grass", null);
		grass.grass = Make("GrassField", null);
		// Three tufts at x 6, 16 and 26, at a height of 0.5.
		for (int i = 0; i < 3; i++) At(Make("GrassTuft" + i, grass.grass, typeof(GrassObject)), 6 + 10 * i, 0.5f);
		DistanceScore distance = At(Make("StartZone", null, typeof(DistanceScore)), 0, 3).GetComponent<DistanceScore>();
		// A 30-by-4 trigger centred at (0, 3).
		Box(distance.gameObject, 30, 4, true);
		distance.gameManager = manager;
		distance.mapName = map;
		distance.scoreText = Txt("DistanceRecord", hud);

		// Built on each level load, so each level scene gets its own set of prefabs.
		Enemies prefabs = new Enemies();
		WorldGeneration world = Make<WorldGeneration>("World", null);
		world.camera = camera;
		world.skybox = Prefab("Sky", typeof(SpriteRenderer));
		world.terrain = new GameObject[4];
		// Four ground pieces, each from Terrain with its own house position.
		for (int i = 0; i < 4; i++) world.terrain[i] = Terrain(i, prefabs);
		// The soldier appears twice among the five prefabs.
		world.enemySpawner = Spawner("EnemySpawner", false, false, 0.5f, 0.5f, prefabs.tank, prefabs.pak, prefabs.marder, prefabs.soldier, prefabs.soldier);
		// The start and regular spawners are the same prefab; ammo and health spawn one time each,
		// with an offset of 1.
		world.startAmmoSpawner = world.ammoSpawner = Spawner("AmmoSpawner", true, false, 0, 1, prefabs.ammo);
		world.startHealthSpawner = world.healthSpawner = Spawner("HealthSpawner", true, false, 0, 1, prefabs.health);
		world.treeSpawner = Spawner("TreeSpawner", false, true, 0.25f, 0, prefabs.tree);
		// The block is a solid 1-by-40 box, placed 40 units behind the camera.
		world.blockPosition = At(Make("BlockPosition", camera), -40, 0);
		world.block = Make("Block", null);
		Box(world.block, 1, 40);
		// The destroyer's spawn point is a child 600 units behind the camera; the destroyer itself
		// starts as a root at x -600 with a 2-by-100 trigger.
		world.terrainDestroyerSpawner = At(Make("DestroyerSpawn", camera), -600, 0);
		world.terrainDestroyer = At(Make("TerrainDestroyer", null, typeof(TerrainDestroyer)), -600, 0);
		Box(world.terrainDestroyer, 2, 100, true);

		// Placed 50 units up with a ground-only mask and an offset of 1.5; the prefab index
		// matches the tank numbers used in the hangar.
		PlayerSpawn spawn = At(Make("PlayerSpawn", null, typeof(PlayerSpawn)), 0, 50).GetComponent<PlayerSpawn>();
		spawn.raycastMask = 1 << groundLayer;
		spawn.offset = 1.5f;
		spawn.prefabs = new[] { prefabs.PlayerTank(0), prefabs.PlayerTank(1) };

		// The controls are built as a prefab and given to SceneActive below instead of being in
		// the scene.
		GameObject controls = Host.Prefab(Ui("Controls", null));
		ButtonCooldown bullet = Btn("BulletButton", controls, null, null).gameObject.AddComponent<ButtonCooldown>();
		bullet.bulletButton = true;
		bullet.keyButton = "Jump";
		bullet.currentButton = bullet.GetComponent<Button>();
		bullet.currentButton.onClick.AddListener(bullet, "Cooldown");
		// The on-screen button and the key share the name Jump.
		bullet.gameObject.AddComponent<CnControls.SimpleButton>().ButtonName = "Jump";
		GameObject supports = Ui("SupportButtons", controls, typeof(Image), typeof(ButtonHide));
		// These are the saved-value names that the hangar's support buttons buy into.
		supports.GetComponent<ButtonHide>().firstSupportName = "AirplaneAmount";
		supports.GetComponent<ButtonHide>().secondSupportName = "ContinueAmount";
		ButtonCooldown support = Btn("AirplaneButton", supports, null, null).gameObject.AddComponent<ButtonCooldown>();
		// The airplane button uses the Airplane key, a 10-second cooldown and the support point
		// behind the camera.
		support.keyButton = "Airplane";
		support.airplane = prefabs.airplane;
		support.supportTransform = supportTransform.transform;
		support.amountText = Txt("AirplaneCount", support.gameObject);
		support.cooldownTime = 10;
		support.currentButton = support.GetComponent<Button>();
		support.currentButton.onClick.AddListener(support, "Cooldown");
		ColorEnable blur = Ui("Blur", controls, typeof(ColorEnable)).GetComponent<ColorEnable>();
		// The blur is driven by the blood image, and BlurPanel calls its Blur handler.
		blur.gameOverBlur = blur.blurChanger = true;
		blur.target = manager.bloodImage;
		blur.enableTarget = Btn("BlurPanel", controls, blur, "Blur").gameObject;
		GameObject background = Host.Prefab(At(Make("BackgroundCamera", null, typeof(camera2D)), 0, 5));
		SceneActive sceneActive = Make<SceneActive>("SceneActive", null);
		sceneActive.activeTime = 0.1f;
		// The clouds, controls and background camera are prefabs, handed to SceneActive with an
		// activeTime of 0.1.
		sceneActive.sceneObjects = new[] { Prefab("Clouds", typeof(SpriteRenderer)), controls, background };
	}

	/// <summary>A ground piece of 500 units on layer 8 with a house, and the pivots where the next piece joins.</summary>
	static GameObject Terrain(int index, Enemies prefabs) {
		// Made with Make<T> for the typed component and then passed to Host.Prefab by hand.
		TerrainPrefab terrain = Make<TerrainPrefab>("Terrain" + index, null);
		Host.Prefab(terrain.gameObject);
		terrain.activeTerrain = true;
		GameObject ground = Make("Ground", terrain.gameObject);
		ground.layer = groundLayer;
		// The box is 500 by 20 with offset (250, -10), so it spans x 0 to 500 with its top at y 0,
		// the piece's origin.
		Box(ground, 500, 20).offset = new Vector2(250, -10);
		terrain.terrainPivotsRight = new GameObject[4];
		// All four pivots sit at (500, 0), the right end of the ground.
		for (int i = 0; i < 4; i++) terrain.terrainPivotsRight[i] = At(Make("Pivot" + i, terrain.gameObject), 500, 0);
		// The house's x is 120 + 60 × index: 120, 180, 240 and 300 for the four pieces.
		HouseDebris house = At(Make("House", terrain.gameObject, typeof(HouseDebris), typeof(AudioSource)), 120 + 60 * index, 3).GetComponent<HouseDebris>();
		// On the enemy layer, which is in the enemies mask, so the player's shots can hit the
		// house.
		house.gameObject.layer = enemyLayer;
		Box(house.gameObject, 8, 6, true);
		house.debris = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			// The wall at height 0 and the roof at height 2 start kinematic.
			house.debris[i] = At(Make(i == 0 ? "Wall" : "Roof", house.gameObject, typeof(Rigidbody2D), typeof(MeshRenderer)), 0, 2 * i);
			house.debris[i].GetComponent<Rigidbody2D>().isKinematic = true;
			Box(house.debris[i], 6, 2);
		}
		house.debrisParticle = prefabs.dust;
		house.GetComponent<AudioSource>().clip = new AudioClip("house-collapse", 2);
		return terrain.gameObject;
	}

	/// <summary>A spawner prefab: EnemySpawner sits on a child, so that its random local position stays near the root.</summary>
	static GameObject Spawner(string name, bool oneTime, bool parentIsHit, float rate, float offset, params GameObject[] spawned) {
		GameObject root = Prefab(name);
		EnemySpawner spawner = Make<EnemySpawner>("Spawner", root);
		// Distance 300 and the ground-only raycast mask are shared by all spawners; one-time, hit,
		// rate and offset vary per call.
		spawner.distance = 300;
		spawner.spawnOneTime = oneTime;
		spawner.parentIsHit = parentIsHit;
		spawner.spawnRate = rate;
		spawner.raycastMask = 1 << groundLayer;
		spawner.randomPosition = new Vector2(200, 0);
		spawner.offset = offset;
		spawner.prefabs = spawned;
		return root;
	}

	/// <summary>The prefabs of the level's enemies, pickups and effects.</summary>
	class Enemies {
		/// <summary>
		/// Field initializers run before the constructor, so dust, smoke, fire, dirt, flash and
		/// bloodSplash exist before Shell and Soldier use them. smoke, fire and bigSmoke last; the
		/// others have a lifetime of 1.
		/// </summary>
		public GameObject dust = Effect("Dust"), smoke = Effect("Smoke", 0), fire = Effect("Fire", 0), bigSmoke = Effect("BigSmoke", 0), dirt = Effect("Dirt"), flash = Effect("MuzzleFlash"), bloodSplash = Effect("Blood");
		public GameObject explosion, shellBlast, coin, ammo, health, tree, enemyShell, bullet, soldierBullet, flame, grenade, ragdoll, burningRagdoll, soldier, tank, pak, marder, airplane;

		public Enemies() {
			// Explosion: radius 6, damage 10, force 300, sparing the player and hitting the enemy
			// and soldier layers. ShellBlast: radius 3, damage 2, no force, hitting the player
			// layer only.
			explosion = Blast("Explosion", 6, 10, 300, false, enemyLayer, soldierLayer);
			shellBlast = Blast("ShellBlast", 3, 2, 0, true, playerLayer);
			coin = Prefab("Coin", typeof(Coin), typeof(Rigidbody2D));
			Coin coinScript = coin.GetComponent<Coin>();
			// The coin script's parent is the coin prefab itself.
			coinScript.parent = coin;
			coinScript.rigidbody = coin.GetComponent<Rigidbody2D>();
			coinScript.forceX = new Vector2(-50, 50);
			coinScript.forceY = 100;
			coinScript.coinSpawnClip = Clip(coin, "coin-spawn", 0.5f);
			coinScript.coinPickupClip = Clip(coin, "coin-pickup", 0.3f);
			Box(coin, 1.5f, 1.5f, true);
			ammo = Prefab("AmmoCrate", typeof(Ammo));
			ammo.GetComponent<Ammo>().parent = ammo;
			ammo.GetComponent<Ammo>().ammoPickupClip = Clip(ammo, "ammo-pickup", 0.3f);
			Box(ammo, 2, 2, true);
			health = Prefab("HealthCrate", typeof(Health));
			health.GetComponent<Health>().parent = health;
			health.GetComponent<Health>().healthPickupClip = Clip(health, "health-pickup", 0.3f);
			Box(health, 2, 2, true);
			tree = Prefab("Tree", typeof(Tree), typeof(SpriteRenderer));
			tree.GetComponent<Tree>().randomInverse = true;
			tree.GetComponent<Tree>().randomScale = new Vector2(0.8f, 1.4f);
			tree.GetComponent<Tree>().zRandom = new Vector2(1, 5);

			// The enemy shell flies on its Rigidbody2D with a force of 400 along x, uses the
			// player mask and bursts into ShellBlast.
			enemyShell = Shell("EnemyShell", false, 10, player, shellBlast, 0);
			enemyShell.GetComponent<BulletPhysics>().force = new Vector2(400, 0);
			// The machine-gun bullet flies straight at speed 40 against the enemies mask and shows
			// the muzzle flash on a hit.
			bullet = Shell("MachineGunBullet", true, 10, enemies, flash, 40);
			bullet.GetComponent<BulletPhysics>().gunBullet = true;
			bullet.GetComponent<BulletPhysics>().randomDirection = new Vector2(-12, -6);
			soldierBullet = Shell("SoldierBullet", false, 2, player, flash, 40);
			// The flame uses a new Fire effect with a lifetime of 1, separate from the lasting
			// fire field.
			flame = Shell("Flame", true, 15, enemies, Effect("Fire"), 15);
			flame.GetComponent<BulletPhysics>().fireThrowerBullet = true;
			// The grenade's blast hurts the player, enemies and soldiers.
			grenade = Shell("Grenade", false, 5, player, Blast("GrenadeBlast", 4, 10, 0, true, playerLayer, enemyLayer, soldierLayer), 0);
			grenade.GetComponent<BulletPhysics>().force = new Vector2(100, 0);
			ragdoll = Ragdoll("Ragdoll");
			burningRagdoll = Ragdoll("BurningRagdoll");
			// With no parent, this soldier becomes its own prefab.
			soldier = Soldier(null);
			tank = EnemyTank("EnemyTank", false);
			pak = EnemyTank("Pak", true);
			marder = EnemyTank("Marder", false);
			// The Marder's crew goes on its body, found through GetComponentInChildren, since the
			// root has no TankEnemy.
			HumanEnemyMarder crew = Make<HumanEnemyMarder>("Crew", marder.GetComponentInChildren<TankEnemy>().gameObject);
			crew.marder = marder.GetComponentInChildren<TankEnemy>();
			crew.humanSpawner = soldier;
			crew.shot = Clip(crew.gameObject, "marder-shot", 0.5f);
			crew.idle = Clip(crew.gameObject, "marder-idle", 1);
			crew.exit = Clip(crew.gameObject, "marder-exit", 1);
			airplane = Airplane();
		}

		static GameObject Blast(string name, float radius, float damage, float force, bool damagePlayer, params int[] layers) {
			// A particle system with a lifetime of 1 goes with each blast.
			ExplosionForce2D blast = Prefab(name, typeof(ExplosionForce2D), typeof(ParticleSystem)).GetComponent<ExplosionForce2D>();
			blast.GetComponent<ParticleSystem>().lifetime = 1;
			blast.radius = radius;
			blast.explosionDamage = damage;
			blast.force = force;
			blast.damagePlayer = damagePlayer;
			blast.explosionOnStart = blast.destroyDebris = true;
			// Each layer number sets its bit, so enemyLayer and soldierLayer add 1024 | 16384.
			foreach (int layer in layers) blast.layerMask.value |= 1 << layer;
			return blast.gameObject;
		}

		/// <summary>A shell that flies by its Rigidbody2D, or, given a speed, a bullet that flies straight.</summary>
		GameObject Shell(string name, bool playerBullet, float damage, int mask, GameObject hitEffect, float speed) {
			BulletPhysics shell = Prefab(name, typeof(BulletPhysics)).GetComponent<BulletPhysics>();
			// A speed of 0 gives a Rigidbody2D of mass 0.2 and a raycast radius of 1. Any speed
			// gives no rigidbody, sets noRigidbodyBullet and uses a radius of 0.5, as for
			// MachineGunBullet at 40.
			if (speed == 0) shell.gameObject.AddComponent<Rigidbody2D>().mass = 0.2f;
			shell.noRigidbodyBullet = speed > 0;
			shell.translateSpeed = speed;
			shell.raycastRadius = speed > 0 ? 0.5f : 1;
			shell.playerBullet = playerBullet;
			// Every shell carries the Damage name that the hangar stats use.
			shell.updateName = "Damage";
			shell.damage = damage;
			shell.collisionMask = mask;
			shell.explosion = hitEffect;
			shell.dirtExplosion = dirt;
			shell.bloodSplash = bloodSplash;
			return shell.gameObject;
		}

		GameObject Ragdoll(string name) {
			GameObject body = Prefab(name, typeof(RagdollDestroyer));
			// Two pieces, torso and legs, each on the soldier layer with a 0.8-by-1 box.
			foreach (string part in new[] { "Torso", "Legs" }) {
				GameObject piece = Make(part, body, typeof(Rigidbody2D), typeof(MeshRenderer));
				piece.layer = soldierLayer;
				Box(piece, 0.8f, 1);
			}
			return body;
		}

		/// <summary>A soldier who shoots left at the player, throws grenades and bleeds when run over.</summary>
		public GameObject Soldier(GameObject parent) {
			HumanEnemy human = Make<HumanEnemy>("Soldier", parent);
			// Only a soldier without a parent becomes a prefab; one built under a pak root goes
			// along with that prefab.
			if (parent == null) Host.Prefab(human.gameObject);
			GameObject go = human.gameObject;
			go.layer = soldierLayer;
			// The 1-by-2 trigger, offset up by 1, covers the soldier from y 0 to 2.
			Box(go, 1, 2, true).offset = new Vector2(0, 1);
			Make("Body", go, typeof(MeshRenderer));
			human.ragdoll = ragdoll;
			human.burningRagdoll = burningRagdoll;
			human.burningColor = new Color(0.2f, 0.1f, 0.1f, 1);
			human.raycastDistance = 25;
			// The soldier looks only for the player layer, up to 25 units away, from an eye turned
			// -90 degrees around y.
			human.AIRaycastMask = 1 << playerLayer;
			human.raycastTransform = At(Make("Eye", go), 0, 1.5f).transform;
			human.raycastTransform.localRotation = Quaternion.Euler(0, -90, 0);
			human.idle = Clip(go, "soldier-idle", 1);
			human.shot = Clip(go, "soldier-shot", 0.2f);
			human.throwGrenade = Clip(go, "soldier-grenade", 1.3f);
			human.burningDead = Clip(go, "soldier-burning", 1.4f);
			human.bullet = soldierBullet;
			human.fireRate = 1.5f;
			human.grenade = grenade;
			human.shotParticle = flash;
			human.deadSounds = new[] { Sound("DeathCry", 1) };
			human.coin = coin;
			// The muzzle is turned 183 degrees and the hand 127 degrees.
			human.bulletTransform = At(Make("Muzzle", go), -0.6f, 1.4f, 183).transform;
			human.grenadeTransform = At(Make("Hand", go), -0.5f, 1.8f, 127).transform;
			human.burningParticle = fire;
			BloodTrigger splash = Make<BloodTrigger>("BloodTrigger", go);
			// A BloodSplash effect of its own, separate from the shared Blood effect that shells
			// use.
			splash.bloodParticle = Effect("BloodSplash");
			Box(splash.gameObject, 1.5f, 2, true);
			LookAtPlayer arm = Make<LookAtPlayer>("Arm", go);
			arm.humanEnemy = human;
			arm.rotationClamp = new Vector2(-0.2f, 0.2f);
			arm.smooth = 2;
			return go;
		}

		/// <summary>An enemy tank, pak gun or Marder: TankEnemy on a body under a root, which its death destroys.</summary>
		GameObject EnemyTank(string name, bool isPak) {
			GameObject root = Prefab(name);
			// The body sits 1 unit above the root.
			TankEnemy enemy = At(Make<TankEnemy>(name + "Body", root).gameObject, 0, 1).GetComponent<TankEnemy>();
			GameObject body = enemy.gameObject;
			body.layer = enemyLayer;
			// A pak is a 3-wide trigger; tanks and Marders are 6 wide and solid.
			Box(body, isPak ? 3 : 6, 2, isPak);
			enemy.pak = isPak;
			if (isPak) {
				// Pak health thresholds are 30, 20 and 10; other tanks keep the script's values.
				enemy.health = 30;
				enemy.middleHealth = 20;
				enemy.lowHealth = 10;
				HumanEnemyPak crew = At(Make<HumanEnemyPak>("Crew", body).gameObject, 2, 0).GetComponent<HumanEnemyPak>();
				crew.pak = enemy;
				crew.ragdoll = ragdoll;
				crew.shot = Clip(crew.gameObject, "pak-shot", 0.5f);
				crew.idle = Clip(crew.gameObject, "pak-idle", 1);
				enemy.humanPak = crew;
				// A soldier child 3 units along x under the pak's root.
				enemy.humanEnemyPak = At(Soldier(root), 3, 0).GetComponent<HumanEnemy>();
				enemy.pakObject = Prefab("PakWreck", typeof(SpriteRenderer));
			}
			enemy.coin = coin;
			enemy.playerBlock = Make("PlayerBlock", body);
			Box(enemy.playerBlock, 1, 3);
			enemy.explosionDelay = 0.5f;
			enemy.fullHealthSprites = new[] { Make("Full", body, typeof(MeshRenderer)) };
			enemy.middleHealthSprites = new[] { Make("Damaged", body, typeof(MeshRenderer)) };
			enemy.lowHealthSprites = new[] { Make("Wrecked", body, typeof(MeshRenderer)) };
			// Only the full-health renderer starts enabled.
			enemy.middleHealthSprites[0].GetComponent<MeshRenderer>().enabled = enemy.lowHealthSprites[0].GetComponent<MeshRenderer>().enabled = false;
			enemy.smokeParticle = smoke;
			enemy.fireParticle = fire;
			enemy.explosionParticle = explosion;
			enemy.bigSmokeParticle = bigSmoke;
			enemy.smokePosition = At(Make("SmokePosition", body), 0, 1).transform;
			enemy.firePosition = At(Make("FirePosition", body), 1, 1).transform;
			enemy.AIRaycastMask = 1 << playerLayer;
			enemy.raycastTransform = Make("Eye", body).transform;
			enemy.raycastTransform.localRotation = Quaternion.Euler(0, -90, 0);
			enemy.bullet = enemyShell;
			enemy.shotParticle = flash;
			// The barrel sits 3.5 units left of the body and is turned 172 degrees.
			enemy.bulletTransform = At(Make("Barrel", body), -3.5f, 0.5f, 172).transform;
			enemy.fireRate = 3;
			LookAtPlayer turret = Make<LookAtPlayer>("Turret", body);
			turret.tankEnemy = enemy;
			turret.rotationClamp = new Vector2(-0.1f, 0.1f);
			turret.smooth = 2;
			return root;
		}

		/// <summary>The support airplane: it bombs along its way, drops a supply crate and lends the camera its view.</summary>
		GameObject Airplane() {
			Airplane plane = Make<Airplane>("Airplane", null);
			Host.Prefab(plane.gameObject);
			plane.cameraTarget = Make("PlaneView", plane.gameObject).transform;
			plane.bombTransform = At(Make("BombBay", plane.gameObject), 0, -1).transform;
			plane.flyStart = 0.5f;
			plane.flyTime = 4;
			plane.speed = 0.8f;
			plane.bombInterval = 0.4f;
			// The bomb has damage 40, the enemies mask, the Explosion blast and no starting force.
			plane.bomb = Shell("Bomb", false, 40, enemies, explosion, 0);
			plane.bomb.GetComponent<BulletPhysics>().airplaneBullet = true;
			plane.bomb.GetComponent<BulletPhysics>().force = Vector2.zero;
			SupportDrop drop = Make<SupportDrop>("SupplyCrate", null, typeof(Rigidbody2D));
			Host.Prefab(drop.gameObject);
			// The crate falls at 0.3 of normal gravity and releases the ammo prefab.
			drop.GetComponent<Rigidbody2D>().gravityScale = 0.3f;
			Box(drop.gameObject, 1, 1);
			drop.animObject = Make("Crate", drop.gameObject).transform;
			drop.spawnObject = ammo;
			drop.crateDestroy = Clip(drop.gameObject, "crate-open", 1);
			drop.rotationClamp = new Vector2(-20, 20);
			plane.bombSpawner = drop.gameObject;
			return plane.gameObject;
		}

		/// <summary>The player's tank: a root holding the t_34 object named "tank", tagged Player.</summary>
		public GameObject PlayerTank(int number) {
			GameObject root = Prefab("Tank" + number);
			t_34 tank = Make<t_34>("tank", root, typeof(Rigidbody2D), typeof(ControlForward), typeof(WheelJoint2D), typeof(WheelJoint2D), typeof(IgnoreCollision2D));
			GameObject go = tank.gameObject;
			go.tag = "Player";
			go.layer = playerLayer;
			// Gravity is 0 on the tank's own body.
			go.GetComponent<Rigidbody2D>().gravityScale = 0;
			// ControlForward and t_34 share the tank number, which matches the hangar's stat
			// numbers.
			go.GetComponent<ControlForward>().tankNumber = tank.tankNumber = number;
			go.GetComponent<ControlForward>().updateName = "Speed";
			tank.updateName = "Mass";
			tank.firethrowerUpdateName = "Firethrower";
			tank.gunUpdateName = "MachineGun";
			// A 6-by-2 box raised 0.75, plus a 3.5-by-3 hull tagged PlayerCollider below it.
			Box(go, 6, 2).offset = new Vector2(0, 0.75f);
			GameObject hull = Make("Hull", go);
			hull.tag = "PlayerCollider";
			hull.layer = playerLayer;
			Box(hull, 3.5f, 3).offset = new Vector2(0, 0.25f);
			tank.moveAudio = new AudioClip("engine", 2);
			tank.shotSound = Sound("ShotSound", 1);
			tank.fullHealthColor = new Color(0, 1, 0, 1);
			tank.lowHealthColor = new Color(1, 0, 0, 1);
			tank.fullHealthSprite = Make("Full", go, typeof(MeshRenderer));
			tank.middleHealthSprite = Make("Damaged", go, typeof(MeshRenderer));
			tank.lowHealthSprite = Make("Wrecked", go, typeof(MeshRenderer));
			tank.middleHealthSprite.GetComponent<MeshRenderer>().enabled = tank.lowHealthSprite.GetComponent<MeshRenderer>().enabled = false;
			tank.smokeParticle = smoke;
			tank.fireParticle = fire;
			tank.explosionParticle = explosion;
			tank.bigSmokeParticle = bigSmoke;
			tank.dirtParticle = dirt;
			tank.smokePosition = At(Make("SmokePosition", go), -1, 1.5f).transform;
			tank.firePosition = At(Make("FirePosition", go), 0, 1.5f).transform;
			tank.dirtPosition = new[] { At(Make("RearDirt", go), -3, -1).transform, At(Make("FrontDirt", go), 3, -1).transform };
			// The player's shell is given damage 0 and the tank number, with the Damage name that
			// every shell carries.
			tank.bullet = Shell("PlayerShell", true, 0, enemies, explosion, 0);
			tank.bullet.GetComponent<BulletPhysics>().tankNumber = number;
			tank.shotParticle = flash;
			TankParticles damageSmoke = Make<TankParticles>("DamageSmoke", go, typeof(ParticleSystem));
			damageSmoke.particleHealth = 20;

			tank.wheels = new Rigidbody2D[2];
			Transform[] points = new Transform[2];
			LineRenderer bottom = Make<LineRenderer>("TrackBottom", go);
			for (int i = 0; i < 2; i++) {
				// The wheels sit at x -2 and 2, and the track points 0.7 lower at y -1.5.
				tank.wheels[i] = At(Make("Wheel" + i, go, typeof(Rigidbody2D)), 4 * i - 2, -0.8f).GetComponent<Rigidbody2D>();
				tank.wheels[i].isKinematic = true;
				points[i] = At(Make("TrackPoint" + i, go), 4 * i - 2, -1.5f).transform;
				// Each probe hangs on its wheel and targets the matching track point, 3 units
				// away.
				CatepillarRaycast probe = Make<CatepillarRaycast>("TrackProbe" + i, tank.wheels[i].gameObject);
				probe.target = points[i];
				probe.distance = 3;
				// Both LineRenderCatepillar scripts sit on the one TrackBottom object and are told
				// apart by index 0 and 1.
				LineRenderCatepillar line = bottom.gameObject.AddComponent<LineRenderCatepillar>();
				line.index = i;
				line.target = points[i];
				line.startPositon = new Vector3(4 * i - 2, 0, 0);
			}
			Catepillar track = Make<Catepillar>("Track", go, typeof(LineRenderer));
			track.position = new[] { tank.wheels[0].transform, tank.wheels[1].transform };
			tank.catepillar = track.GetComponent<LineRenderer>();
			// The material is copied, so changes to it affect this tank's track only.
			tank.catepillar.sharedMaterial = new Material(tank.catepillar.sharedMaterial);
			ShadowRaycast shadow = Make<ShadowRaycast>("Shadow", go, typeof(LineRenderer));
			shadow.layerMask = 1 << groundLayer;
			shadow.raycastPositions = new Transform[5];
			// Five shadow points at x -3, -1.5, 0, 1.5 and 3.
			for (int i = 0; i < 5; i++) shadow.raycastPositions[i] = At(Make("ShadowPoint" + i, shadow.gameObject), 1.5f * i - 3, 0).transform;

			TankGunMove gun = At(Make<TankGunMove>("Gun", go, typeof(TankGunAim)).gameObject, 1, 0.5f).GetComponent<TankGunMove>();
			// The gun turns between -10 and 30 degrees, and its aim tests the enemies mask.
			gun.clamp = new Vector2(-10, 30);
			gun.smoothTime = 5;
			gun.speed = 20;
			TankGunAim aim = gun.GetComponent<TankGunAim>();
			aim.layerMask = enemies;
			aim.target = Make<SpriteRenderer>("AimMark", go);
			aim.normalColor = white;
			aim.fadeColor = clear;
			// The muzzle is a child of the gun, so it turns with it.
			tank.bulletTransform = At(Make("Muzzle", gun.gameObject), 3, 0).transform;

			GameObject mount = At(Make("GunMount", go), 0, 1);
			MachineGun machineGun = Make<MachineGun>("MachineGun", mount);
			machineGun.tank = tank;
			machineGun.bulletTransform = At(Make("GunMuzzle", machineGun.gameObject), 2, 0).transform;
			machineGun.bullet = bullet;
			machineGun.muzzleFlash = flash;
			// The machine gun sits on a mount 1 unit up and fires every 0.1 seconds.
			machineGun.fireRate = 0.1f;
			FireThrower flameThrower = At(Make<FireThrower>("FireThrower", go).gameObject, 3, 0.5f).GetComponent<FireThrower>();
			flameThrower.tank = tank;
			flameThrower.fireObject = flame;
			// The nozzle is turned -15 degrees.
			flameThrower.fireTransform = At(Make("Nozzle", flameThrower.gameObject), 0.5f, 0, -15).transform;
			flameThrower.firethrower = new[] { Make<ParticleSystem>("Flames", flameThrower.gameObject), Make<ParticleSystem>("Sparks", flameThrower.gameObject) };
			flameThrower.fireThrower = new AudioClip("flamethrower", 3);
			flameThrower.fireThrowerStart = Effect("FlameStart");
			return root;
		}
	}

	public static void PrototypeScene() {
		GameObject canvas = Ui("PrototypeCanvas", null);
		// The back button loads Menu through NewBehaviourScript.
		Btn("BackButton", canvas, Ui("SceneLoader", canvas, typeof(NewBehaviourScript)).GetComponent<NewBehaviourScript>(), "LoadScene", "Menu");
		// One shell prefab serves every gun in this scene.
		Transform shell = Prefab("Shell", typeof(Bullet_of_enemy)).transform;
		shell.GetComponent<Bullet_of_enemy>().BSpeed = 10;
		shell.GetComponent<Bullet_of_enemy>().Damage = 10;

		// Named "tank" and tagged Player, as in the level.
		GameObject tank = At(Make("tank", null, typeof(Rigidbody2D), typeof(WheelJoint2D), typeof(WheelJoint2D), typeof(TankControl)), 0, 1.5f);
		tank.tag = "Player";
		tank.GetComponent<Rigidbody2D>().gravityScale = 0;
		tank.GetComponent<TankControl>().speed = 600;
		GameObject gun = At(Make("Gun", tank, typeof(Animator), typeof(GunOfTank), typeof(Gun_2OfTank)), 1, 1);
		// Both gun scripts share the shell and the gun's Animator.
		gun.GetComponent<GunOfTank>().Bullet = gun.GetComponent<Gun_2OfTank>().Bullet = shell;
		gun.GetComponent<GunOfTank>().fire_Anim = gun.GetComponent<Gun_2OfTank>().fire_Anim = gun.GetComponent<Animator>();
		gun.GetComponent<GunOfTank>().shootingRate = 1;

		WoodHouse house = At(Make("WoodHouse", null, typeof(Enemies_hp), typeof(Animator), typeof(WoodHouse)), 30, 3).GetComponent<WoodHouse>();
		house.m_Anim = house.GetComponent<Animator>();
		house.smoke_Anim = Animator("HouseSmoke", house.gameObject);
		mak bunker = At(Make("Mak", null, typeof(Enemies_hp), typeof(mak)), 50, 1).GetComponent<mak>();
		bunker.m_Anim = Animator("MakBody", bunker.gameObject);
		bunker.soldier_1 = Animator("MakSoldier1", bunker.gameObject);
		bunker.soldier_2 = Animator("MakSoldier2", bunker.gameObject);
		bunker.shelter = Animator("MakShelter", bunker.gameObject);
		bunker.explosion = Animator("MakExplosion", bunker.gameObject);
		GunOfMak makGun = Make<GunOfMak>("MakGun", bunker.gameObject);
		makGun.Bullet = shell;
		makGun.fire_Anim = bunker.m_Anim;
		makGun.soldier1 = bunker.soldier_1;
		makGun.soldier2 = bunker.soldier_2;
		makGun.shootingRate = 2;
		marder_2 marder = At(Make("Marder2", null, typeof(Enemies_hp), typeof(marder_2)), 70, 1.5f).GetComponent<marder_2>();
		marder.blood = Animator("MarderBlood", marder.gameObject);
		marder.tank = Animator("MarderTank", marder.gameObject);
		marder.soldier = Animator("MarderSoldier", marder.gameObject);
		marder.smoke = Animator("MarderSmoke", marder.gameObject);
		marder.fire = Animator("MarderFire1", marder.gameObject);
		marder.fire_1 = Animator("MarderFire2", marder.gameObject);
		marder.trunk = Animator("MarderTrunk", marder.gameObject);
		gunOfMarder_2 marderGun = Make<gunOfMarder_2>("MarderGun", marder.gameObject);
		marderGun.Bullet = shell;
		marderGun.shooting = marder.tank;
		marderGun.soldier = marder.soldier;
		marderGun.shootingRate = 2;
		pz4 panzer = At(Make("Pz4", null, typeof(Enemies_hp), typeof(pz4)), 90, 1.5f).GetComponent<pz4>();
		panzer.status = Animator("Pz4Status", panzer.gameObject);
		panzer.fire = Animator("Pz4Fire1", panzer.gameObject);
		panzer.fire1 = Animator("Pz4Fire2", panzer.gameObject);
		panzer.smoke = Animator("Pz4Smoke", panzer.gameObject);
		panzer.Explosion = Animator("Pz4Explosion", panzer.gameObject);
		gunOfEnemy panzerGun = Make<gunOfEnemy>("Pz4Gun", panzer.gameObject);
		panzerGun.Bullet = shell;
		panzerGun.shooting = panzer.status;
		panzerGun.shootingRate = 2;
		// Each fire button calls Attack on its gun directly.
		Btn("MakFire", canvas, makGun, "Attack");
		Btn("MarderFire", canvas, marderGun, "Attack");
		Btn("Pz4Fire", canvas, panzerGun, "Attack");
		// Each target gets 100 HP and a button named Hit plus the object's name, such as
		// HitWoodHouse, that passes 25; four clicks total 100.
		foreach (Component target in new Component[] { house, bunker, marder, panzer }) {
			target.GetComponent<Enemies_hp>().HP = 100;
			Btn("Hit" + target.name, canvas, target.GetComponent<Enemies_hp>(), "Hit", 25f);
		}
		Make("BlurPlane", null, typeof(MeshRenderer), typeof(BlurControl));
	}
}
