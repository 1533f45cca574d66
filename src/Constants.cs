/*
 * Gathers the game's fixed values in one place. Constants holds string keys, resource paths,
 * gameplay numbers, colors and arrays of localization keys, and Enums nests the enum types that
 * other code names as Enums.X. Nothing here runs logic. The shared contract is that parallel lists
 * stay aligned: the per-episode constants run Hillbilly through NorvaVel, Episode and Boss values
 * line up by name, and the episode folder strings each repeat one base path. The static Color and
 * string array fields are the only values that code can reassign at run time.
 */
using UnityEngine;

/// <summary>
/// Callers reach members as Constants.NAME. A const value is copied into each caller when it is
/// compiled, while the static fields near the end are read when the code runs.
/// </summary>
public class Constants
{
    #region Serialization

    /// <summary>
    /// The version is held as text, so any comparison against it is by characters: "1.0" and "1.00"
    /// do not match.
    /// </summary>
    public const string SERIALIZATION_VERSION = "1.0";
    public const string SERIALIZATION_STRING = "SERIALIZATION";
    public const string ENCRYPTED = "ENCRYPTED";
    public const string SALAISUUS_1_0_0 = "SECRET_PLACEHOLDER";

    #endregion Serialization

    #region Scenes

    /// <summary>
    /// The order of these strings is not the order of Enums.Scene, so an enum value cannot serve as
    /// a position in this list. For example, Enums.Scene.Init is 2, but INIT_SCENE is the seventh
    /// string here.
    /// </summary>
    public const string CUTSCENE = "CutScene";
    public const string PRELOADER_SCENE = "PreloaderScene";
    public const string SPLASH_SCENE = "SplashScene";
    public const string MENU_SCENE = "MenuScene";
    public const string GAME_SCENE = "GameScene";
    public const string DAILY_SCENE = "DailyScene";
    public const string INIT_SCENE = "InitScene";

    #endregion Scenes

    #region Preferences

    public const string PROLOGUE_SHOWN = "PROLOGUE_SHOWN";
    /// <summary>
    /// This is a .NET custom date pattern: yyyy is the four-digit year, MM the two-digit month
    /// (lowercase mm would mean minutes), and dd the two-digit day, so any date formats to eight
    /// digits that sort in date order.
    /// </summary>
    public const string BELLARIA_DATE = "yyyyMMdd";
    public const string CREDITS = "CREDITS";
    public const string PREMIUM_CREDITS = "PREMIUM_CREDITS";
    /// <summary>
    /// Text forms of a boolean. A flag stored as text matches only these exact uppercase spellings,
    /// so "True" is not equal to TRUE.
    /// </summary>
    public const string TRUE = "TRUE";
    public const string FALSE = "FALSE";
    public const string SFX_ENABLED = "SFX_ENABLED";
    public const string MUSIC_ENABLED = "MUSIC_ENABLED";
    public const string VEHICLES = "VEHICLES";
    public const string PROGRESS_EPISODE = "PROGRESS_EPISODE";
    public const string PROGRESS_CHECKPOINT = "PROGRESS_CHECKPOINT";
    public const string PROGRESS_EPISODE_CHECKPOINT = "PROGRESS_EPISODE_CHECKPOINT";
    /// <summary>
    /// Both values begin with a hyphen and pair with Enums.GraphicsQuality HD and SD. Appending one
    /// to a name yields forms such as "name-HD".
    /// </summary>
    public const string HD_PREFIX = "-HD";
    public const string SD_PREFIX = "-SD";
    public const string IOS_PLATFORM_PREFIX = "IOS";
    public const string ANDROID_PLATFORM_PREFIX = "ANDROID";
    public const string CURRENT_LANGUAGE = "CURRENT_LANGUAGE";

    #endregion Preferences

    #region Gameplay

    /// <summary>
    /// This matches the standard downward gravitational acceleration of 9.81 m/s², negative because
    /// Unity's y axis points up.
    /// </summary>
    public const float NORMAL_GRAVITY = -9.81f;
    public const float DISTANCE_DIVIDER = 10f;
    /// <summary>
    /// This counts six episodes, while Enums.Episode has seven members. The per-episode fuel,
    /// checkpoint, reward and boss-star groups below each list the same six, Hillbilly to NorvaVel,
    /// with no Prologue entry.
    /// </summary>
    public const int EPISODE_MAX_COUNT = 6;
    /// <summary>
    /// Ten equals the member count of Enums.Vehicle (tutriol plus First through Ninth) and the
    /// number of *_VEHICLE_PATH strings below.
    /// </summary>
    public const int VEHICLE_MAX_COUNT = 10;
    /// <summary>
    /// Together with VEHICLE_MIN_UPGRADE this gives the inclusive range 0 to 6, which is seven
    /// upgrade levels in all.
    /// </summary>
    public const int VEHICLE_TOP_UPGRADE = 6;
    public const int VEHICLE_MIN_UPGRADE = 0;

    /// <summary>
    /// Hillbilly and Ghetto cost 1 fuel; the other four episodes cost 2.
    /// </summary>
    public const int HILLBILLY_FUEL_COST = 1;
    public const int GHETTO_FUEL_COST = 1;
    public const int SCIFI_FUEL_COST = 2;
    public const int COMMUNISM_FUEL_COST = 2;
    public const int ESCOBAR_FUEL_COST = 2;
    public const int NORVAVEL_FUEL_COST = 2;

    /// <summary>
    /// The counts rise from 6 to 10 through Escobar, then NorvaVel drops to 5. Across all six
    /// episodes they sum to 6+7+8+9+10+5 = 45.
    /// </summary>
    public const int HILLBILLY_CHECKPOINT_COUNT = 6;
    public const int GHETTO_CHECKPOINT_COUNT = 7;
    public const int SCIFI_CHECKPOINT_COUNT = 8;
    public const int COMMUNISM_CHECKPOINT_COUNT = 9;
    public const int ESCOBAR_CHECKPOINT_COUNT = 10;
    public const int NORVAVEL_CHECKPOINT_COUNT = 5;

    /// <summary>
    /// Premium rewards grow faster than credit rewards. Hillbilly pays 10000 credits and 10 premium
    /// credits, while NorvaVel pays five times the credits (50000) and 12.5 times the premium
    /// credits (125).
    /// </summary>
    public const int HILLBILLY_CREDITS_REWARD = 10000;
    public const int HILLBILLY_PREMIUM_CREDITS_REWARD = 10;
    public const int GHETTO_CREDITS_REWARD = 15000;
    public const int GHETTO_PREMIUM_CREDITS_REWARD = 25;
    public const int SCIFI_CREDITS_REWARD = 20000;
    public const int SCIFI_PREMIUM_CREDITS_REWARD = 50;
    public const int COMMUNISM_CREDITS_REWARD = 30000;
    public const int COMMUNISM_PREMIUM_CREDITS_REWARD = 75;
    public const int ESCOBAR_CREDITS_REWARD = 40000;
    public const int ESCOBAR_PREMIUM_CREDITS_REWARD = 100;
    public const int NORVAVEL_CREDITS_REWARD = 50000;
    public const int NORVAVEL_PREMIUM_CREDITS_REWARD = 125;

    /// <summary>
    /// The requirements rise with every episode (9, 15, 16, 21, 24, 28), so each boss needs more
    /// stars than the one before.
    /// </summary>
    public const int HILLBILLY_BOSS_STAR_REQUIREMENTS = 9;
    public const int GHETTO_BOSS_STAR_REQUIREMENTS = 15;
    public const int SCIFI_BOSS_STAR_REQUIREMENTS = 16;
    public const int COMMUNISM_BOSS_STAR_REQUIREMENTS = 21;
    public const int ESCOBAR_BOSS_STAR_REQUIREMENTS = 24;
    public const int NORVAVEL_BOSS_STAR_REQUIREMENTS = 28;

    public const float LEVEL_START_OFFSET = 45f;
    public const int FUEL_REFILL_TIME = 20;
    public const int VIDEO_AD_INTERVAL = 6;
    public const int ADS_UNTIL_FORCED = 3;

    #endregion Gameplay

    #region Vehicles

    /// <summary>
    /// Each path is written without a file extension and is relative to a resources root, which is
    /// the form Unity's Resources.Load takes. There are six engine sounds against nine vehicle name
    /// keys.
    /// </summary>
    public const string FIRST_CAR_SOUND = "Sounds/Engine Sounds/hillbilly";
    public const string SECOND_CAR_SOUND = "Sounds/Engine Sounds/lowrider";
    public const string THIRD_CAR_SOUND = "Sounds/Engine Sounds/hovercar";
    public const string FOURTH_CAR_SOUND = "Sounds/Engine Sounds/communism";
    public const string FIFTH_CAR_SOUND = "Sounds/Engine Sounds/sugar_engine";
    public const string SIXTH_CAR_SOUND = "Sounds/Engine Sounds/313";

    /// <summary>
    /// There are keys only for First through Ninth. Enums.Vehicle.tutriol, value 0, has no name,
    /// description or ability key.
    /// </summary>
    public const string VEHICLE_FIRST_LANGUAGE_KEY = "Vehicle.First";
    public const string VEHICLE_SECOND_LANGUAGE_KEY = "Vehicle.Second";
    public const string VEHICLE_THIRD_LANGUAGE_KEY = "Vehicle.Third";
    public const string VEHICLE_FOURTH_LANGUAGE_KEY = "Vehicle.Fourth";
    public const string VEHICLE_FIFTH_LANGUAGE_KEY = "Vehicle.Fifth";
    public const string VEHICLE_SIXTH_LANGUAGE_KEY = "Vehicle.Sixth";
    public const string VEHICLE_SEVENTH_LANGUAGE_KEY = "Vehicle.Seventh";
    public const string VEHICLE_EIGHTH_LANGUAGE_KEY = "Vehicle.Eighth";
    public const string VEHICLE_NINTH_LANGUAGE_KEY = "Vehicle.Ninth";

    public const string VEHICLE_FIRST_DESCRIPTION_KEY = "Vehicle.FirstDescription";
    public const string VEHICLE_SECOND_DESCRIPTION_KEY = "Vehicle.SecondDescription";
    public const string VEHICLE_THIRD_DESCRIPTION_KEY = "Vehicle.ThirdDescription";
    public const string VEHICLE_FOURTH_DESCRIPTION_KEY = "Vehicle.FourthDescription";
    public const string VEHICLE_FIFTH_DESCRIPTION_KEY = "Vehicle.FifthDescription";
    public const string VEHICLE_SIXTH_DESCRIPTION_KEY = "Vehicle.SixthDescription";
    public const string VEHICLE_SEVENTH_DESCRIPTION_KEY = "Vehicle.SeventhDescription";
    public const string VEHICLE_EIGHTH_DESCRIPTION_KEY = "Vehicle.EighthDescription";
    public const string VEHICLE_NINTH_DESCRIPTION_KEY = "Vehicle.NinthDescription";

    public const string VEHICLE_FIRST_ABILITY_KEY = "Vehicle.FirstAbility";
    public const string VEHICLE_SECOND_ABILITY_KEY = "Vehicle.SecondAbility";
    public const string VEHICLE_THIRD_ABILITY_KEY = "Vehicle.ThirdAbility";
    public const string VEHICLE_FOURTH_ABILITY_KEY = "Vehicle.FourthAbility";
    public const string VEHICLE_FIFTH_ABILITY_KEY = "Vehicle.FifthAbility";
    public const string VEHICLE_SIXTH_ABILITY_KEY = "Vehicle.SixthAbility";
    public const string VEHICLE_SEVENTH_ABILITY_KEY = "Vehicle.SeventhAbility";
    public const string VEHICLE_EIGHTH_ABILITY_KEY = "Vehicle.EighthAbility";
    public const string VEHICLE_NINTH_ABILITY_KEY = "Vehicle.NinthAbility";

    public const string UPGRADE_TOPSPEED_LANGUAGE_KEY = "Upgrade.TopSpeed";
    public const string UPGRADE_SPIN_LANGUAGE_KEY = "Upgrade.Spin";
    public const string UPGRADE_TIRES_LANGUAGE_KEY = "Upgrade.Tires";
    public const string UPGRADE_SUSPENSION_LANGUAGE_KEY = "Upgrade.Suspension";

    #endregion Vehicles

    #region Sounds

    /// <summary>
    /// Like the engine sounds, these paths have no extension. Renaming an audio asset means editing
    /// every constant that points at it, since several share a file.
    /// </summary>
    public const string PROLOGUE_AMBIENT = "Sounds/Ambience/Circus_audience_excitement";
    public const string HILLBILLY_AMBIENT = "Sounds/Ambience/hillbilly_audience_excitement";
    public const string GHETTO_AMBIENT = "Sounds/Ambience/ghetto_jump_excitement";
    public const string SCIFI_AMBIENT = "Sounds/Ambience/scifi_air";
    public const string COMMUNISM_AMBIENT = "Sounds/Ambience/dictator_alarm";
    /// <summary>
    /// This points to the same audio file as GHETTO_AMBIENT. In the same way, NORVAVEL_AMBIENT
    /// shares its file with PROLOGUE_AMBIENT.
    /// </summary>
    public const string ESCOBAR_AMBIENT = "Sounds/Ambience/ghetto_jump_excitement";
    public const string NORVAVEL_AMBIENT = "Sounds/Ambience/Circus_audience_excitement";

    public const string PROLOGUE_MUSIC = "Sounds/GameplayMusic/Circus_jazz";
    public const string HILLBILLY_MUSIC = "Sounds/GameplayMusic/Hillbilly";
    public const string HILLBILLY_BOSS_MUSIC = "Sounds/GameplayMusic/Hillbilly_boss";
    public const string GHETTO_MUSIC = "Sounds/GameplayMusic/ghetto";
    public const string GHETTO_BOSS_MUSIC = "Sounds/GameplayMusic/ghetto_boss";
    public const string SCIFI_MUSIC = "Sounds/GameplayMusic/scifi2_demo";
    public const string SCIFI_BOSS_MUSIC = "Sounds/GameplayMusic/scifi_boss";
    public const string COMMUNISM_MUSIC = "Sounds/GameplayMusic/dictator";
    public const string COMMUNISM_BOSS_MUSIC = "Sounds/GameplayMusic/dictator_boss";
    public const string ESCOBAR_MUSIC = "Sounds/GameplayMusic/Colombiano";
    public const string ESCOBAR_BOSS_MUSIC = "Sounds/GameplayMusic/Colombiano_boss";

    public const string GRAVEL_EFFECT = "Sounds/FX/suti_gravel";
    public const string ASPHALT_EFFECT = "Sounds/FX/tyres_screeching";
    public const string GRAVEL_BRAKE_EFFECT = "Sounds/FX/jarrutus_gravel";
    public const string ASPHALT_BRAKE_EFFECT = "Sounds/FX/jarrutus_asfaltti";

    /// <summary>
    /// All four destructible sounds point at the same FX_haystack file, so a per-episode sound
    /// needs only its own constant changed.
    /// </summary>
    public const string PROLOGUE_DESTRUCTABLE = "Sounds/FX/FX_haystack";
    public const string HILLBILLY_DESTRUCTABLE = "Sounds/FX/FX_haystack";
    public const string GHETTO_DESTRUCTABLE = "Sounds/FX/FX_haystack";
    public const string SCIFI_DESTRUCTABLE = "Sounds/FX/FX_haystack";

    #endregion Sounds

    #region Folders

    /// <summary>
    /// Each *_LEVELS_FOLDER, *_ART_FOLDER, *_OBJECTS_FOLDER and *_MATERIAL_FOLDER string below
    /// repeats its episode folder literally. For example, "Episodes/Ghetto" plus "/Levels" gives
    /// GHETTO_LEVELS_FOLDER. Renaming an episode folder means editing all five strings for that
    /// episode.
    /// </summary>
    public const string PROLOGUE_FOLDER = "Episodes/Prologue";
    public const string HILLBILLY_FOLDER = "Episodes/Hillbilly";
    public const string GHETTO_FOLDER = "Episodes/Ghetto";
    public const string SCIFI_FOLDER = "Episodes/Scifi";
    public const string COMMUNISM_FOLDER = "Episodes/Communism";
    public const string ESCOBAR_FOLDER = "Episodes/Escobar";
    public const string NORVAVEL_FOLDER = "Episodes/NorvaVel";

    public const string PROLOGUE_LEVELS_FOLDER = "Episodes/Prologue/Levels";
    public const string HILLBILLY_LEVELS_FOLDER = "Episodes/Hillbilly/Levels";
    public const string GHETTO_LEVELS_FOLDER = "Episodes/Ghetto/Levels";
    public const string SCIFI_LEVELS_FOLDER = "Episodes/Scifi/Levels";
    public const string COMMUNISM_LEVELS_FOLDER = "Episodes/Communism/Levels";
    public const string ESCOBAR_LEVELS_FOLDER = "Episodes/Escobar/Levels";
    public const string NORVAVEL_LEVELS_FOLDER = "Episodes/NorvaVel/Levels";

    public const string GAME_TITLE = "大头赛车";
    public const string LAST_REFUEL = "LAST_REFUEL";

    public const string PROLOGUE_ART_FOLDER = "Episodes/Prologue/Art";
    public const string HILLBILLY_ART_FOLDER = "Episodes/Hillbilly/Art";
    public const string GHETTO_ART_FOLDER = "Episodes/Ghetto/Art";
    public const string SCIFI_ART_FOLDER = "Episodes/Scifi/Art";
    public const string COMMUNISM_ART_FOLDER = "Episodes/Communism/Art";
    public const string ESCOBAR_ART_FOLDER = "Episodes/Escobar/Art";
    public const string NORVAVEL_ART_FOLDER = "Episodes/NorvaVel/Art";

    public const string PROLOGUE_OBJECTS_FOLDER = "Episodes/Prologue/Objects";
    public const string HILLBILLY_OBJECTS_FOLDER = "Episodes/Hillbilly/Objects";
    public const string GHETTO_OBJECTS_FOLDER = "Episodes/Ghetto/Objects";
    public const string SCIFI_OBJECTS_FOLDER = "Episodes/Scifi/Objects";
    public const string COMMUNISM_OBJECTS_FOLDER = "Episodes/Communism/Objects";
    public const string ESCOBAR_OBJECTS_FOLDER = "Episodes/Escobar/Objects";
    public const string NORVAVEL_OBJECTS_FOLDER = "Episodes/NorvaVel/Objects";

    /// <summary>
    /// There are ten vehicle paths, matching VEHICLE_MAX_COUNT. The first five follow the episode
    /// order; the last five have no episode names.
    /// </summary>
    public const string HILLBILLY_VEHICLE_PATH = "Vehicles/Hillbilly";
    public const string GHETTO_VEHICLE_PATH = "Vehicles/LowRider";
    public const string SCIFI_VEHICLE_PATH = "Vehicles/ScifiCar";
    public const string COMMUNISM_VEHICLE_PATH = "Vehicles/Tank";
    public const string ESCOBAR_VEHICLE_PATH = "Vehicles/Escobar";
    public const string DOLAN_VEHICLE_PATH = "Vehicles/Dolan";
    public const string DIGGER_VEHICLE_PATH = "Vehicles/Digger";
    public const string BATMANCAR_VEHICLE_PATH = "Vehicles/BatmanCar";
    public const string F1_VEHICLE_PATH = "Vehicles/F1Car";
    public const string PANDACAR_VEHICLE_PATH = "Vehicles/PandaCar";

    public const string PROLOGUE_MATERIAL_FOLDER = "Episodes/Prologue/Materials";
    public const string HILLBILLY_MATERIAL_FOLDER = "Episodes/Hillbilly/Materials";
    public const string GHETTO_MATERIAL_FOLDER = "Episodes/Ghetto/Materials";
    public const string SCIFI_MATERIAL_FOLDER = "Episodes/Scifi/Materials";
    public const string COMMUNISM_MATERIAL_FOLDER = "Episodes/Communism/Materials";
    public const string ESCOBAR_MATERIAL_FOLDER = "Episodes/Escobar/Materials";
    public const string NORVAVEL_MATERIAL_FOLDER = "Episodes/NorvaVel/Materials";

    /// <summary>
    /// The file names start with a slash, so they join directly onto a directory path without a
    /// separator: dir + PLAYER_DATA_FILE gives dir/playerdata.dat. GHOST_CAR_PATH also ends in a
    /// slash, so a file name can be appended directly.
    /// </summary>
    public const string PLAYER_DATA_FILE = "/playerdata.dat";
    public const string PLAYER_TEST_DATA_FILE = "/playertestdata.dat";
    public const string GAME_DATA_FILE = "/gamedata.dat";
    public const string GHOST_CAR_PATH = "/GhostCars/";

    #endregion Folders

    #region Achievements

    /// <summary>
    /// These ids differ from the Enums.Achievement names in places. For example, this id is "Death"
    /// while the enum member is Deaths, so one cannot be derived from the other by ToString.
    /// </summary>
    public const string ACHIEVEMENT_FRONT_FLIP_ID = "FrontFlip";
    public const string ACHIEVEMENT_BACK_FLIP_ID = "BackFlip";
    public const string ACHIEVEMENT_DEATH_ID = "Death";
    public const string ACHIEVEMENT_AIR_TIME_ID = "AirTime";
    public const string ACHIEVEMENT_METERS_TRAVELLED_ID = "MetersTravelled";
    /// <summary>
    /// The prefix ends with a dot, so concatenating an id such as ACHIEVEMENT_FRONT_FLIP_ID gives a
    /// dotted identifier with no extra separator.
    /// </summary>
    public const string ACHIEVEMENT_ID_START = "com.talvino.ach.";

    #endregion Achievements

    #region Shop

    public const int CreditUpgradeRate = 4;
    public const int PremiumCreditUpgradeCost = 100;

    /// <summary>
    /// The ids differ in case ("GEM" is uppercase, the rest lowercase), and IAP_1FULLFUEL differs
    /// from IAP_FULLFUEL only by its leading "1", so comparisons must match them exactly.
    /// </summary>
    public const string IAP_GEM = "GEM";
    public const string IAP_FULLFUEL = "fullfuel";
    public const string IAP_1FULLFUEL = "1fullfuel";
    public const string IAP_GIFTPACK = "giftpack";

    public const int OUT_OF_COIN = 4;
    public const int OUT_OF_GEM = 1;

    /// <summary>
    /// The six package numbers run from 0 to 5 without gaps or repeats. A new package needs the
    /// next free number to keep them distinct.
    /// </summary>
    public const int PACKAGE_COINS = 0;
    public const int PACKAGE_B_batmancar = 1;
    public const int PACKAGE_B_F1 = 2;
    public const int PACKAGE_A_panda = 3;
    public const int PACKAGE_wontDie = 4;
    public const int PACKAGE_A_batmancar = 5;

    #endregion Shop

    #region Events

    /// <summary>
    /// These two strings follow the same order as Enums.Event: LevelComplete with "event_level",
    /// then LevelThreeStar with "event_3star".
    /// </summary>
    public const string EVENT_Level = "event_level";
    public const string EVENT_ThreeStar = "event_3star";

    #endregion Events

    #region Colors

    /// <summary>
    /// These are static fields rather than const because C# const allows only primitive types and
    /// strings, and Unity's Color is a struct. Channels run from 0 to 1, and the three-argument
    /// constructor used for DENIED, GRANTED and TEXT_WHITE sets alpha to 1.
    /// </summary>
    public static Color FADE_COLOR = new Color(0.50f, 0.50f, 0.50f, 1f);
    public static Color DENIED_COLOR = new Color(1f, 0f, 0f);
    public static Color GRANTED_COLOR = new Color(0f, 1f, 0f);
    /// <summary>
    /// On a 0–255 scale this is about (230, 66, 23): 0.9×255 ≈ 229.5, 0.26×255 ≈ 66.3 and 0.09×255
    /// ≈ 23.0.
    /// </summary>
    public static Color TEXT_RED = new Color(0.9f, 0.26f, 0.09f, 1f);
    public static Color TEXT_WHITE = new Color(1f, 1f, 1f);

    #endregion Colors

    #region Localization

    /// <summary>
    /// The entries are localization keys with a "Tip." prefix, not display text. Each key needs a
    /// matching entry in the language data to show text.
    /// </summary>
    public static string[] Tips =
	{
		"Tip.Boost",
		"Tip.ChangeCar",
		"Tip.Default",
		"Tip.Headphone",
        "Tip.Helmet",
		"Tip.NutsFlight",
		"Tip.SlowSpeedAccidents",
		"Tip.Speed",
		"Tip.Upgrade",
		"Tip.UpgradeEvenly",
		"Tip.WatchHead"
	};

    public static string[] RandomMessages =
    {
        "Message.Chuck",
        "Message.WatchHead",
        "Message.CircusThisWay"
    };

    /// <summary>
    /// Each entry is a "Map."-prefixed localization key. With seven entries, valid positions run
    /// from 0 to 6.
    /// </summary>
    public static string[] Maps =
    {
        "Map.Prologue",
        "Map.Hillbilly",
        "Map.Ghetto",
        "Map.Scifi",
        "Map.Communism",
        "Map.Escobar",
        "Map.NorvaVel"
    };

    /// <summary>
    /// These are culture-style codes; "zh-CHS" is the .NET name for simplified Chinese. The list
    /// holds six codes, and its order does not follow Enums.Language, where Auto is 0 and English
    /// is 1.
    /// </summary>
    public static string[] AvailableLanguages =
    {
        "en",
        "fi",
        "es",
        "ru",
        "de",
        "zh-CHS"
    };

    #endregion Localization
}

/// <summary>
/// The enums are nested, so callers write Enums.Episode and so on. An enum member without an
/// explicit value takes the previous value plus one, starting at 0, so inserting a member shifts
/// every later value and changes what any stored number means.
/// </summary>
public class Enums
{
    /// <summary>
    /// Byte-backed enums can hold values from 0 to 255 only. This enum uses 0 to 5.
    /// </summary>
    public enum Scene : byte
    {
        Splash,
        Menu,
        Init,
        Preloader,
        Game,
        CutScene
    }

    public enum Episode : byte
    {
        /// <summary>
        /// The declaration order here matches the order of Constants.Maps, where Prologue sits at
        /// index 0 and NorvaVel at index 6. Reordering either one without the other mismatches
        /// map names.
        /// </summary>
        Prologue,
        Hillbilly,
        Ghetto,
        Scifi,
        Communism,
        Escobar,
        NorvaVel,
    }

    /// <summary>
    /// Because None takes 0, each boss shares its number with the same-named Enums.Episode member,
    /// from Hillbilly = 1 to NorvaVel = 6. A cast between the two types therefore keeps the name.
    /// </summary>
    public enum Boss : byte
    {
        None,
        Hillbilly,
        Ghetto,
        Scifi,
        Communism,
        Escobar,
        NorvaVel
    }

    public enum Direction
    {
        Left,
        Right,
        Up,
        Down
    }

    public enum BlockLength : byte
    {
        Short,
        Medium,
        Long
    }

    /// <summary>
    /// Each length doubles the previous one: 32768 (2^15), 65536 (2^16), 131072 (2^17). The default
    /// int backing is required, because 65536 and 131072 exceed both byte and ushort (maximum
    /// 65535).
    /// </summary>
    public enum TerrainLength
    {
        Short = 32768,
        Medium = 65536,
        Long = 131072
    }
    public enum UISounds : byte
    {
        Default,
        Tab,
        Curtain,
        CashRegister,
        CheckpointChing,
        UpgradeSound,
        Gasoline,
        Splitter,
        Jingle,
        CheckpointJingle
    }

    public enum BlockType : byte
    {
        Noise,
        Generated,
        Drawn
    }

    /// <summary>
    /// This enum has 39 members with values 0 to 38. New members appended at the end leave existing
    /// values unchanged.
    /// </summary>
    public enum Window : byte
    {
        Splash,
        CurtainOption,
        Start,
        Notice,
        EpisodeSelector,
        Garage,
        Characters,
        Signin,
        LevelPreview,
        Tuning,
        Game,
        Pause,
        Options,
        BuyDialog,
        Shop,
        Fuel,
        Retry,
        Result,
        Controls,
        Stats,
        Daily,
        UseGems,
        BuyGems,
        Rate,
        HowTo,
        Credits,
        QuitConfirmation,
        Dead,
        Victory,
        OutOfFuel,
        BossPreview,
        EndlessPreview,
        MainMenu,
        Events,
        ComposeResult,
        ConfirmDialog,
        ComposeDialog,
        LotteryDialog,
        LotteryRewardDialog,
    }

    public enum ComposeTab : byte
    {
        Compose,
        Disturb
    }

    public enum GUIPosition
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    public enum Character : byte
    {
        Dude,
        Dude2,
        Dude3
    }

    /// <summary>
    /// The first four members share values and order with Enums.CarUpgrade (TopSpeed 0, Spin 1,
    /// Suspension 2, Tire/Tires 3), so a cast between the two keeps meaning only for those four.
    /// </summary>
    public enum VehiclePart : byte
    {
        TopSpeed,
        Spin,
        Suspension,
        Tire,
        BattarySpecial,
        Special,
        Accelerator,
        Battary
    }

    public enum CreditType : byte
    {
        All,
        Credits,
        PremiumCredits
    }

    public enum ItemType : byte
    {
        Consumable,
        Durable
    }

    public enum Reward : byte
    {
        Vehicle,
        Character,
        Credits,
        PremiumCredits,
        Ticket,
        Spring,
        Booster,
        Gas,
        VehiclePart
    }

    public enum FreakItem : byte
    {
        Helmet,
        GhostCar,
        PowerGrip,
        Boost,
        Magnet,
        Spring,
        ballon,
        ExtraTime
    }

    public enum GraphicsQuality
    {
        HD,
        SD
    }

    public enum AndroidFamily : byte
    {
        Two,
        Four
    }

    public enum GameMode : byte
    {
        Normal,
        Challenge,
        Boss
    }

    public enum ScoreBoardType : byte
    {
        Normal,
        Endless
    }

    public enum TutorialArrows : byte
    {
        BrakeSpin,
        GasSpin,
        ShowBrake,
        ShowBoost,
        ShowSpring,
        CoinTrigger
    }

    public enum DeathType : byte
    {
        TimeUp,
        Damage,
        Explode,
        BossLose
    }

    public enum Achievement : byte
    {
        FrontFlip,
        BackFlip,
        MetersTravelled,
        AirTime,
        Deaths,
        UseBoost,
        TakeHit,
        LevelStar,
        MaxUpgrade,
        BuyFreakStuff,
        CharacterCount,
        ChargeCount,
        MaxLevelCount,
        ComposeCount,
        SPartCount,
        ChargeValue_low,
        ChargeValue_high
    }

    public enum ScrollDirection
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// Explicit values spaced 100 apart keep each number fixed even if members are reordered or
    /// added between them.
    /// </summary>
    public enum NotificationType
    {
        DailyChallenge = 100,
        Refilled = 200,
        BossAvailable = 300,
        LongTimeNoSee = 400
    }

    /// <summary>
    /// Values run from 0 for Background to 15 for Foreground, following the names from back to
    /// front.
    /// </summary>
    public enum SpriteLayer
    {
        Background,
        StuffBehindRoad,
        Coins,
        Road,
        StuffFrontOfRoad,
        RoadActiveObjects,
        StuffBehindBoss,
        BossBody,
        BossCar,
        StuffFrontOfBoss,
        StuffBehindPlayer,
        PlayerBody,
        PlayerCar,
        StuffFrontOfPlayer,
        RoadForegroundStaticObjects,
        Foreground,
    }

    public enum BuyDialog : byte
    {
        Car,
        Upgrade,
        FreakStuff
    }

    public enum Objective
    {
        None,
        Completed,
        FastTime,
        NoDamage,
        BallSackCount
    }

    /// <summary>
    /// Each member after None is a single bit, so they combine with bitwise OR: First | Third is 1
    /// + 4 = 5, and all five bits give 31. The enum lacks a [Flags] attribute, so ToString on a
    /// combined value such as 5 prints the number rather than member names.
    /// </summary>
    public enum ObjectivesCompleted
    {
        None = 0,
        First = 1,
        Second = 2,
        Third = 4,
        Fourth = 8,
        Fifth = 16
    }

    public enum TuningTab : byte
    {
        Car,
        FreakStuff
    }

    public enum StatsTab
    {
        Achievements,
        Stats
    }

    public enum OptionsTab
    {
        Options,
        Services,
        Credits
    }

    public enum CarType : byte
    {
        RearWheelDrive,
        FourWheelDrive,
        SixWheelDrive
    }

    /// <summary>
    /// Values rise from Level_D = 0 to Level_S = 4, so a numeric comparison orders the grades D
    /// &lt; C &lt; B &lt; A &lt; S.
    /// </summary>
    public enum VehicleLevel : byte
    {
        Level_D,
        Level_C,
        Level_B,
        Level_A,
        Level_S
    }

    public enum TimeScale : byte
    {
        Slow,
        Normal
    }

    public enum CutScene : byte
    {
        PreScene,
        AfterScene
    }

    /// <summary>
    /// tutriol takes 0, so First through Ninth equal their ordinal numbers 1 to 9, and the ten
    /// members match VEHICLE_MAX_COUNT.
    /// </summary>
    public enum Vehicle : byte
    {
        tutriol,
        First,
        Second,
        Third,
        Fourth,
        Fifth,
        Sixth,
        Seventh,
        Eighth,
        Ninth
    }

    /// <summary>
    /// The order here is TopSpeed, Spin, Suspension, Tires, which differs from the order of the
    /// UPGRADE_*_LANGUAGE_KEY constants (TopSpeed, Spin, Tires, Suspension).
    /// </summary>
    public enum CarUpgrade : byte
    {
        TopSpeed,
        Spin,
        Suspension,
        Tires
    }

    /// <summary>
    /// Auto is fixed at 0, and the rest follow one by one, so English is 1 and Korean is 7.
    /// </summary>
    public enum Language : byte
    {
        Auto = 0,
		English,
		Finnish,
		Spanish,
		Russian,
		Italy,
		Chinese,
		Korean
    }

    public enum ClockFormat : byte
    {
        Basic,
        WatchClock,
        Casual,
    }

    /// <summary>
    /// The trailing comma is legal C#, and the two members take 0 and 1.
    /// </summary>
    public enum Event : byte
    {
        LevelComplete,
        LevelThreeStar,
    }
}
