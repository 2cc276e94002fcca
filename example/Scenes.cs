// The game's three scenes, built in code the way the editor lays them out: every object named as
// a player reads it, every field the scripts use wired. Art is blank named placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AdsManagerManual;
using DialogueManagerManual;
using Greyman;
using InAppManagerManual;
using Lean.Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the three scenes in code. Register hands one builder method per scene to SceneManager,
/// and each builder creates objects through the Make, Add and Label helpers at the end, assigning
/// public fields directly and private serialized fields through SetField.
/// </summary>
public static class Scenes
{
    // The store asset, shared by the menu and the gameplay scene as a ScriptableObject is.
    static StoreScriptable store;

    /// <summary>
    /// Must run before any scene loads, since it creates the shared store and registers the
    /// builders by name; Session.Main calls it before loading scene 0.
    /// </summary>
    public static void Register()
    {
        store = ScriptableObject.CreateInstance<StoreScriptable>();
        // Adds one PacksInfo for each PacksType value, seven in all from Knife to Sniper, and
        // marks only ShotGun as purchased.
        foreach (StoreScriptable.PacksType type in Enum.GetValues(typeof(StoreScriptable.PacksType)))
        {
            store.packsInfo.Add(new StoreScriptable.PacksInfo { packsType = type, isPurchased = type == StoreScriptable.PacksType.ShotGun });
        }
        // The store starts with two grenades bought; havetotalGrenadesCount is left at 0.
        store.grenadeBought = 2;
        SceneManager.AddScene("Splash", Splash);
        SceneManager.AddScene("MainMenu", MainMenu);
        SceneManager.AddScene("GamePlay", GamePlay);
    }

    #region Splash
    /// <summary>
    /// Builds the loading screen and the managers. SoundController and DialogueManager derive from
    /// Singleton, whose Awake keeps the first instance across scene loads with DontDestroyOnLoad,
    /// and neither MainMenu nor GamePlay builds them again.
    /// </summary>
    static void Splash()
    {
        var canvas = Add<Canvas>("SplashCanvas").gameObject;
        Label("Title", canvas, "Loading");
        var loader = canvas.AddComponent<InitialSceneLoading>();
        // The scene is named as a string, so it must match the name given to SceneManager.AddScene
        // in Register.
        loader.sceneName = "MainMenu";
        loader.loadingBar = Add<Image>("LoadingBar", canvas);
        // The bar starts empty; Session.PrintScreen shows any fill below 1, here as [fill 0.00].
        loader.loadingBar.fillAmount = 0;
        loader.pecentage = Label("LoadingPercent", canvas, "00 %");

        Add<AdsManager>("AdsManager");

        var sound = Add<SoundController>("SoundController");
        // Music and click each get their own AudioSource on the same object, so ChangeBgMusic
        // swaps only the music source's clip.
        sound.bgMusicSource = sound.gameObject.AddComponent<AudioSource>();
        sound.bgMusicSource.clip = Named<AudioClip>("GamePlayMusic");
        sound.buttonClickSource = sound.gameObject.AddComponent<AudioSource>();
        sound.buttonClick = Named<AudioClip>("ButtonClick");

        Add<InAppManager>("InAppManager");

        var dialogue = Add<DialogueManager>("DialogueManager");
        // The dialogue object gets its own Canvas so Session.PrintScreen, which starts from each
        // canvas, can reach the box; the box is built inactive and stays hidden until
        // ShowDialogueBox turns it on.
        dialogue.gameObject.AddComponent<Canvas>();
        dialogue.dialogueBox = Make("DialogueBox", dialogue.gameObject, false);
        // The four labels start empty; ShowDialogueBox fills them before showing the box.
        dialogue.titleText = Label("DialogueTitle", dialogue.dialogueBox, "");
        dialogue.messageText = Label("DialogueMessage", dialogue.dialogueBox, "");
        dialogue.firstButtonText = Label("DialogueFirstButton", dialogue.dialogueBox, "");
        dialogue.secondButtonText = Label("DialogueSecondButton", dialogue.dialogueBox, "");
    }
    #endregion

    #region MainMenu
    /// <summary>
    /// Builds the menu: a controller with cash and sprite handlers, weapon upgrade data,
    /// localization phrases, then the canvas with the top bar, language dropdown and seven screens.
    /// </summary>
    static void MainMenu()
    {
        var controller = Add<GameControllerMainMenu>("MenuController");
        controller.storeHandler = controller.gameObject.AddComponent<StoreHandler>();
        controller.uiSpriteHandler = controller.gameObject.AddComponent<UiSpriteHandler>();
        // Enum.GetNames lists SpriteName's names in order of their values; each becomes a
        // placeholder sprite named after it plus "Sprite", e.g. Play gives "PlaySprite".
        controller.uiSpriteHandler.sprites = Enum.GetNames(typeof(SpriteName)).Select(n => Named<Sprite>(n + "Sprite")).ToArray();

        var weapons = Add<WeaponsUpgradeHandler>("WeaponsUpgrade");
        // Three weapons priced 0, 500 and 900, each with the same upgrade levels from Weapon(int).
        weapons.weaponsData = new[] { Weapon(0), Weapon(500), Weapon(900) };

        var localization = Add<LeanLocalization>("Localization");
        // Welcome has text translations for three languages and TitleFont has font objects for
        // two; for a language a phrase lacks, LeanLocalizedBehaviour.UpdateLocalization hands its
        // components a null translation.
        localization.CurrentLanguage = "English";
        localization.phrases.Add(Phrase("Welcome", "English", "Welcome, {0}!", "Spanish", "Bienvenido, {0}!", "German", "Willkommen, {0}!"));
        localization.phrases.Add(Phrase("TitleFont", "English", Named<Font>("LatinFont"), "Japanese", Named<Font>("JapaneseFont")));

        var canvas = Add<Canvas>("MenuCanvas").gameObject;
        var topBar = Add<TopBarUiController>("TopBar", canvas);
        topBar.cashText = Label("Cash", topBar.gameObject, "0");

        var menu = Add<MainMenuHandler>("MainMenu", canvas);
        menu.moreGamesLink = "https://example.com/more-games";
        var dropDown = Add<Dropdown>("LanguageDropdown", menu.gameObject);
        // The listener ignores the new index and passes the dropdown itself, so DropDownValue
        // reads the value from the control.
        dropDown.onValueChanged.AddListener(value => menu.DropDownValue(dropDown));
        menu.dropDown = dropDown;

        var screens = Add<UiScreenHandler>("Screens", canvas);
        // Only MainScreen is built active; the other six start inactive, so PrintScreen shows the
        // main screen alone at first.
        screens.screens = new[] { MainScreen(screens.gameObject), ExitScreen(screens.gameObject), SettingsScreen(screens.gameObject), MissionsScreen(screens.gameObject), LevelsScreen(screens.gameObject), StoreScreen(screens.gameObject), LanguageScreen(screens.gameObject) };
    }

    static GameObject MainScreen(GameObject parent)
    {
        var screen = Make("MainScreen", parent);
        // The title starts with LatinFont and is tied to the TitleFont phrase, whose translations
        // are fonts; the welcome label keeps a {0} placeholder and gets "soldier" as its Args.
        var title = Label("TitleText", screen, "SHOOTER");
        title.font = Named<Font>("LatinFont");
        title.gameObject.AddComponent<LeanLocalizedTextFont>().PhraseName = "TitleFont";
        var welcome = Label("WelcomeText", screen, "Welcome, {0}!").gameObject.AddComponent<LeanLocalizedTextArgs>();
        welcome.PhraseName = "Welcome";
        welcome.Args = new object[] { "soldier" };
        var playButton = Add<Image>("PlayButton", screen).gameObject.AddComponent<SetButtonUi>();
        // spriteName is private, so it is set by reflection like the other SetField calls.
        SetField(playButton, "spriteName", SpriteName.Play);
        var spinner = Add<Rotate>("Spinner", screen);
        // PrintScreen reports the spinner's z rotation once it is no longer zero.
        spinner.speed = 90;
        spinner.isClockWise = true;
        // Each name becomes a label called name plus "Button" showing the name, e.g.
        // "SettingsButton", which is the object name a Session command uses.
        Labels(screen, "Settings", "Exit", "Store", "Languages", "MoreGames", "RateUs", "RemoveAds");
        return screen;
    }

    static GameObject ExitScreen(GameObject parent)
    {
        var screen = Add<ExitMenuHandler>("ExitScreen", parent, false).gameObject;
        Label("ExitQuestion", screen, "Quit the game?");
        Labels(screen, "Yes", "No");
        return screen;
    }

    static GameObject SettingsScreen(GameObject parent)
    {
        var screen = Add<Constants>("SettingsScreen", parent, false).gameObject;
        Labels(screen, "Music", "Sound");
        return screen;
    }

    static GameObject MissionsScreen(GameObject parent)
    {
        var missions = Add<MissionHandler>("MissionsScreen", parent, false);
        // For i from 1 to 4 this makes a label "Missioni" reading "Mission i" with an active child
        // "MissioniLock"; missionLocks holds only the lock objects, index 0 for mission 1.
        missions.missionLocks = Enumerable.Range(1, 4).Select(i => Make("Mission" + i + "Lock", Label("Mission" + i, missions.gameObject, "Mission " + i).gameObject)).ToArray();
        return missions.gameObject;
    }

    static GameObject LevelsScreen(GameObject parent)
    {
        var levels = Add<LevelHandler>("LevelsScreen", parent, false);
        // ToList creates the three labels once, so the lock and circle queries below reuse the
        // same objects instead of re-running the Select and creating new labels each time.
        var buttons = Enumerable.Range(1, 3).Select(i => Label("Level" + i, levels.gameObject, "Level " + i).gameObject).ToList();
        // Each level label gets an active Lock child and an inactive Circle child, e.g. Level1Lock
        // and Level1Circle, in the same order as the labels.
        levels.levelLocks = buttons.Select(b => Make(b.name + "Lock", b)).ToArray();
        levels.levelUnlockCircles = buttons.Select(b => Make(b.name + "Circle", b, false)).ToArray();
        var levelPanel = Make("LevelPanel", levels.gameObject, false);
        // The names must match the private fields exactly; GetField returns null for a wrong name
        // and SetField then throws a NullReferenceException.
        SetField(levels, "LevelPanel", levelPanel);
        SetField(levels, "levelNumber", Label("LevelNumber", levelPanel, ""));
        // The loading label starts inactive and only its GameObject is stored.
        levels.loadingPanel = Label("LoadingPanel", levels.gameObject, "Loading...", false).gameObject;
        return levels.gameObject;
    }

    static GameObject StoreScreen(GameObject parent)
    {
        var screen = Add<StoreUiController>("StoreScreen", parent, false).gameObject;
        // The no-cash panel is an inactive label carrying the NoCashPanel component.
        Label("NoCashPanel", screen, "Not enough cash. Get 100 for free?", false).gameObject.AddComponent<NoCashPanel>();
        var details = Add<StoreDetails>("StoreDetails", screen);
        details.infoPanel = Make("PackInfo", details.gameObject, false);
        details.packNameText = Label("PackName", details.infoPanel, "");
        var guns = Add<MainMenuStoreGunsHandler>("GunsList", screen).gameObject;
        // One label per PacksType, e.g. "ShotGunPack" reading "ShotGun pack", each with a
        // PickUpGunInfoHandler given its pack type.
        foreach (StoreScriptable.PacksType type in Enum.GetValues(typeof(StoreScriptable.PacksType)))
        {
            Label(type + "Pack", guns, type + " pack").gameObject.AddComponent<PickUpGunInfoHandler>().packType = type;
        }
        return screen;
    }

    static GameObject LanguageScreen(GameObject parent)
    {
        var screen = Make("LanguageScreen", parent, false);
        // French has no translation in either phrase built in MainMenu, and Japanese has only a
        // font.
        Labels(screen, "English", "Spanish", "German", "Japanese", "French");
        return screen;
    }

    static WeaponsUpgradeHandler.WeaponsData Weapon(int price)
    {
        // Every weapon gets three upgrade levels per stat, level i costing 100i, 150i or 120i with
        // slider 0.3i; e.g. level 2 gives damage 20 for 200, critical 10 for 300 and accuracy 4
        // for 240, slider 0.6.
        return new WeaponsUpgradeHandler.WeaponsData
        {
            carData = new WeaponsUpgradeHandler.CarData { carPrice = price },
            damageData = Enumerable.Range(1, 3).Select(i => new WeaponsUpgradeHandler.DamageData { amount = 10 * i, purchasePrice = 100 * i, sliderValue = 0.3f * i }).ToArray(),
            criticalData = Enumerable.Range(1, 3).Select(i => new WeaponsUpgradeHandler.CriticalData { amount = 5 * i, purchasePrice = 150 * i, sliderValue = 0.3f * i }).ToArray(),
            accurateData = Enumerable.Range(1, 3).Select(i => new WeaponsUpgradeHandler.AccurateData { amount = 2 * i, purchasePrice = 120 * i, sliderValue = 0.3f * i }).ToArray(),
        };
    }

    // Language and translation pairs: a string is a text, anything else the translation's object.
    static LeanPhrase Phrase(string name, params object[] translations)
    {
        // Translations alternate language and value. A string value fills Text and leaves Object
        // null; a UnityEngine.Object fills Object and leaves Text null, since each as-cast yields
        // null on a mismatch. An odd count throws IndexOutOfRangeException and a non-string
        // language an InvalidCastException.
        var phrase = new LeanPhrase { Name = name };
        for (int i = 0; i < translations.Length; i += 2)
        {
            var translation = phrase.AddTranslation((string)translations[i]);
            translation.Text = translations[i + 1] as string;
            translation.Object = translations[i + 1] as UnityEngine.Object;
        }
        return phrase;
    }
    #endregion

    #region GamePlay
    /// <summary>
    /// Builds the gameplay canvas with UiController and LevelUiHandler on one object, the player
    /// with fifteen weapons, and the GameController that links player, UI, shared store and the
    /// three levels.
    /// </summary>
    static void GamePlay()
    {
        var canvas = Add<Canvas>("GameCanvas").gameObject;
        var ui = canvas.AddComponent<UiController>();
        var levelUi = canvas.AddComponent<LevelUiHandler>();

        levelUi.initialPanel = Add<InitialPanelUiHandler>("LevelDescription", canvas);
        levelUi.initialPanel.levelDescription = Label("Description", levelUi.initialPanel.gameObject, "");
        // The close button starts inactive while its description panel is active.
        levelUi.initialPanel.closeBtn = Label("CloseButton", levelUi.initialPanel.gameObject, "Close", false).gameObject;

        // The gameplay panel starts inactive, so PrintScreen skips it and every goal counter below
        // until it is turned on.
        ui.gamePlayPanel = Make("GamePlayPanel", canvas, false);
        levelUi.conditionsPanel = Make("ConditionsPanel", ui.gamePlayPanel);
        // Each Goal call fills two out fields and returns the counter text, e.g. "Enemies" gives
        // EnemiesPanel with a disabled UiAnimationHandler and its child EnemiesCount.
        levelUi.totalEnemiesCountText = Goal("Enemies", levelUi.conditionsPanel, out levelUi.totalEnemiesPanel, out levelUi.totalEnemiesUiAnimation);
        levelUi.headShotCountText = Goal("HeadShots", levelUi.conditionsPanel, out levelUi.headShotPanel, out levelUi.headShotUiAnimation);
        levelUi.specificGunKillCountText = Goal("GunKills", levelUi.conditionsPanel, out levelUi.specificGunPanel, out levelUi.specificGunUiAnimation);
        // The gun name label goes inside the panel the GunKills goal returned through its out
        // parameter, so it must come after that call.
        levelUi.specifinGunNameText = Label("GunName", levelUi.specificGunPanel, "Gun");
        levelUi.grenadeKillCountText = Goal("GrenadeKills", levelUi.conditionsPanel, out levelUi.grenadePanel, out levelUi.grenadeUiAnimation);
        // The task panel reuses Animated, so its animation component also starts disabled.
        levelUi.taskByTaskPanelAnimation = Animated("TaskPanel", ui.gamePlayPanel);
        levelUi.taskByTaskPanel = levelUi.taskByTaskPanelAnimation.gameObject;
        ui.taskText = Label("TaskText", levelUi.taskByTaskPanel, "");
        ui.healthText = Label("Health", ui.gamePlayPanel, "100");
        ui.weaponImage = Add<Image>("WeaponImage", ui.gamePlayPanel);
        ui.ammoText = Label("Ammo", ui.gamePlayPanel, "");

        ui.headShotEffect = Label("HeadShotEffect", canvas, "HEAD SHOT!", false).gameObject;
        // Each Panel call builds an inactive panel of the given component type with a title and an
        // inactive loading label.
        ui.pausePanel = Panel<PausePanelUihandler>("PausePanel", canvas, "Paused").gameObject;
        ui.levelFailPanel = Panel<GamePlayPanelsHandler>("FailPanel", canvas, "Level failed").gameObject;
        ui.levelCompletePanel = Panel<LevelCompleteUiHandler>("LevelCompletePanel", canvas, "Level complete");
        ui.levelCompletePanel.taskBonusText = Label("TaskBonus", ui.levelCompletePanel.gameObject, "");
        ui.levelCompletePanel.levelBonusText = Label("LevelBonus", ui.levelCompletePanel.gameObject, "");
        ui.levelCompletePanel.totalBonusText = Label("TotalBonus", ui.levelCompletePanel.gameObject, "");
        // Four rewards each, with 0 as the first.
        ui.levelCompletePanel.taskBonusReward = new[] { 0, 100, 150, 200 };
        ui.levelCompletePanel.levelBonusReward = new[] { 0, 50, 75, 100 };

        var player = Add<FPSPlayer>("Player");
        player.gameObject.AddComponent<InputControl>();
        var weapons = player.gameObject.AddComponent<PlayerWeapons>();
        // Fifteen weapons, Weapon0 to Weapon14, under the player in slot order; Weapon(string,
        // GameObject, int) decides which are owned.
        weapons.weaponOrder = Enumerable.Range(0, 15).Select(i => Weapon("Weapon" + i, player.gameObject, i)).ToArray();

        var controller = Add<GameController>("GameController");
        controller.playerWeapons = weapons;
        controller.fpsPlayer = player;
        controller.uiController = ui;
        // The store made once in Register, so every load of this scene gets the same instance.
        controller.storeScriptable = store;
        // A fresh clip object with the same name as the Splash music clip, not that same object.
        SetField(controller, "gamePlayBg", Named<AudioClip>("GamePlayMusic"));
        SetField(controller, "offScreenIndicator", Add<OffScreenIndicator>("OffScreenIndicator"));
        // All three levels start inactive under the controller, in the order Level1, Level2,
        // Level3.
        controller.levels = new[] { ConditionsLevel(controller.gameObject), TaskLevel(controller.gameObject), PointToPointLevel(controller.gameObject) };
    }

    static LevelMeta ConditionsLevel(GameObject parent)
    {
        // Its goal counts, one head shot, one M1911 kill and one grenade kill, add up to the three
        // enemies created below.
        var level = Add<LevelMeta>("Level1", parent, false);
        level.levelDescription = "Kill 3 enemies: one with a head shot, one with the M1911 and one with a grenade.";
        level.totalGuns = LevelMeta.TotalGuns.M1911;
        level.startingPosition = Make("Level1Start", level.gameObject);
        level.startingPosition.transform.position = new Vector3(10, 0, 20);
        level.totalEnemies = 3;
        level.isHeadShotKill = true;
        level.headShotEnemiesCount = 1;
        level.isSpecificGunKill = true;
        level.specificGunName = LevelMeta.SpecificGunName.M1911;
        level.specificGunKillCount = 1;
        level.isGrenadeKill = true;
        level.grenadeKillCount = 1;
        Enemies(level.gameObject, 3);
        return level;
    }

    static LevelMeta TaskLevel(GameObject parent)
    {
        var level = Add<LevelMeta>("Level2", parent, false);
        level.levelDescription = "Find three knives, then get a pistol.";
        // Only this level sets levelType; the other two keep the enum's default.
        level.levelType = LevelMeta.LevelType.LevelTaskByTask;
        // Knives and pistols are inactive containers; each task entry names the same container to
        // enable and to disable.
        var knives = Make("Knives", level.gameObject, false);
        foreach (var i in Enumerable.Range(1, 3))
        {
            Add<TaskHandler>("Knife" + i, knives).taskType = LevelMeta.TypeOfTask.FindAKnife;
        }
        var pistols = Make("Pistols", level.gameObject, false);
        Add<TaskHandler>("Pistol", pistols).taskType = LevelMeta.TypeOfTask.GetAPistol;
        // The knife task is incremental with an amount of 3, matching the three Knife objects; the
        // pistol task keeps the default isIncremental and taskAmount.
        level.levelTaskByTask = new List<LevelMeta.LevelTaskByTask>
        {
            new LevelMeta.LevelTaskByTask { objectsToEnable = knives, taskType = LevelMeta.TypeOfTask.FindAKnife, isIncremental = true, taskAmount = 3, objectsToDisable = knives },
            new LevelMeta.LevelTaskByTask { objectsToEnable = pistols, taskType = LevelMeta.TypeOfTask.GetAPistol, objectsToDisable = pistols },
        };
        return level;
    }

    static LevelMeta PointToPointLevel(GameObject parent)
    {
        var level = Add<LevelMeta>("Level3", parent, false);
        level.levelDescription = "Move from point to point and kill 2 enemies.";
        level.totalGuns = LevelMeta.TotalGuns.AK47;
        level.totalEnemies = 2;
        level.isPointToPointMove = true;
        // Two active point objects, placed below at z 30 and z 60.
        level.points = Enumerable.Range(1, 2).Select(i => Make("Point" + i, level.gameObject)).ToArray();
        level.points[0].transform.position = new Vector3(0, 0, 30);
        level.points[1].transform.position = new Vector3(0, 0, 60);
        level.moveAfterKillOnPoints = new[] { 1, 2 };
        Enemies(level.gameObject, 2);
        return level;
    }

    /// <summary>
    /// Creates count empty active objects named after the level, e.g. Level1Enemy1 to Level1Enemy3.
    /// </summary>
    static void Enemies(GameObject level, int count)
    {
        foreach (var i in Enumerable.Range(1, count))
        {
            Make(level.name + "Enemy" + i, level);
        }
    }

    static GameObject Weapon(string name, GameObject player, int slot)
    {
        var weapon = Add<WeaponBehavior>(name, player);
        // Slot 0 is the only weapon owned at start and slot 10 the only one with 0 ammo; the rest
        // get 30. The sprite is named name plus "Image", e.g. "Weapon3Image".
        weapon.haveWeapon = slot == 0;
        weapon.ammo = slot == 10 ? 0 : 30;
        weapon.weaponImage = Named<Sprite>(name + "Image");
        return weapon.gameObject;
    }

    // A goal panel that animates when reached, with its counter text.
    static Text Goal(string name, GameObject parent, out GameObject panel, out UiAnimationHandler animation)
    {
        animation = Animated(name + "Panel", parent);
        panel = animation.gameObject;
        return Label(name + "Count", panel, "");
    }

    static UiAnimationHandler Animated(string name, GameObject parent)
    {
        var animation = Add<UiAnimationHandler>(name, parent);
        // Disabled right after creation, so the component's per-frame callbacks don't run until
        // something enables it.
        animation.enabled = false;
        return animation;
    }

    static T Panel<T>(string name, GameObject parent, string title) where T : BaseUi, new()
    {
        // The BaseUi constraint gives access to loadingPanel; the panel starts inactive.
        var panel = Add<T>(name, parent, false);
        Label(name + "Title", panel.gameObject, title);
        panel.loadingPanel = Label(name + "Loading", panel.gameObject, "Loading...", false).gameObject;
        return panel;
    }
    #endregion

    #region Helpers
    /// <summary>
    /// A null parent leaves the object at the root. Parenting comes before SetActive, and an object
    /// built inactive hides its whole subtree even though the children made under it are active
    /// themselves.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var gameObject = new GameObject(name);
        if (parent != null)
        {
            gameObject.transform.SetParent(parent.transform);
        }
        gameObject.SetActive(active);
        return gameObject;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        // Every call makes a new GameObject, so each component gets its own object.
        return Make(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent, string text, bool active = true)
    {
        var label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    static void Labels(GameObject parent, params string[] names)
    {
        foreach (var name in names)
        {
            Label(name + "Button", parent, name);
        }
    }

    /// <summary>
    /// Placeholder assets carry only a name, which PrintScreen shows as [font ...] or [sprite ...];
    /// each call makes a new object even for a repeated name.
    /// </summary>
    static T Named<T>(string name) where T : UnityEngine.Object, new()
    {
        return new T { name = name };
    }

    // Sets a private [SerializeField] field, as the Inspector does.
    static void SetField(object target, string field, object value)
    {
        // Searches only the runtime type with these flags, so a private field declared on a base
        // class is not found, and a null FieldInfo makes SetValue throw a NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
    #endregion
}
