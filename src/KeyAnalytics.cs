/// <summary>
/// Holds the strings sent as analytics views, categories, actions, labels and values, grouped by
/// screen. Config's sound, music and vibration setters copy a CATA category, ACTI_CHANGE and an
/// on/off LABE label into PlatformEvent fields before invoking its event. The prefixes VIEW, CATA,
/// ACTI, LABE, KEY and VAL group the strings by the analytics field they are meant for. Fields are
/// static but not const or readonly, so any code can reassign them at runtime.
/// </summary>
public class KeyAnalytics
{
    /// <summary>
    /// Screen-view names for the main menu, world map and gameplay scenes.
    /// </summary>
    public static string VIEW_MAIN_MENU = "Main Menu";
    public static string VIEW_WORLD_MAP = "World Map";
    public static string VIEW_GAMEPLAY = "Gameplay";

    /// <summary>
    /// Generic actions reused across categories; Config pairs ACTI_CHANGE with each settings
    /// category.
    /// </summary>
    public static string ACTI_CHANGE = "Change Value";
    public static string ACTI_CLICK_BUTTON = "Click Button";

    //Main Menu
    public static string CATA_MENU_BUTTON = "Main Menu Button";
    /// <summary>
    /// Button labels for the main menu category.
    /// </summary>
    public static string LABE_PLAY_BUTTON = "Button Play";
    public static string LABE_FACEBOOK_BUTTON = "Button Facebook";
    public static string LABE_RATE_BUTTON = "Button RATE";
    public static string LABE_RESTORE_BUTTON = "Button Restore";
    public static string LABE_CREDIT_BUTTON = "Button Credit";
    //World Map
    public static string CATA_WMAP_BUTTON = "World Map Button";
    /// <summary>
    /// Button labels for the world map category.
    /// </summary>
    public static string LABE_BACK_BUTTON = "Button Back";
    public static string LABE_SHOP_BUTTON = "Button Shop";
    public static string LABE_SETTING_BUTTON = "Button Setting";
    public static string LABE_SELECT_MAP_BUTTON = "Button Select Map";
    // World Map Popup Settings
    public static string CATA_SOUND = "World Map Sound";
    public static string CATA_MUSIC = "World Map Music";
    public static string CATA_VIBRATE = "World Map Vibrate";
    public static string LABE_SOUND_ON = "Sound On";
    public static string LABE_SOUND_OFF = "Sound Off";
    public static string LABE_MUSIC_ON = "Music On";
    public static string LABE_MUSIC_OFF = "Music Off";
    public static string LABE_VIBRATE_ON = "Vibrate On";
    public static string LABE_VIBRATE_OFF = "Vibrate Off";

    //World Map Popup Level
    public static string CATA_MAP_LEVEL = "Select Map And Level";
    /// <summary>
    /// Start-game action with the selected map label and a difficulty key with its three values.
    /// </summary>
    public static string ACTI_START_GAME = "Start Game";
    public static string LABE_MAP_SELECTED = "Map Seclected";
    public static string KEY_MAP_LEVEL = "Map Level";
    public static string VAL_LEVEL_NORMAL = "Level Normal";
    public static string VAL_LEVEL_HARD = "Level Hard";
    public static string VAL_LEVEL_NIGHTMARE = "Level Nightmare";

    //In Game
    public static string CATA_GAMEPLAY = "GamePlay";
    public static string ACTI_PAUSE_GAME = "Pause";
    public static string ACTI_NEXT_WAVE = "Next Wave";
    public static string ACTI_OPEN_SETTING = "Open Setting";
    public static string ACTI_QUIT_GAME = "Quit Game";
    public static string ACTI_RESUME = "Resume Game";
    public static string ACTI_RESTART = "Restart Game";
    //Quit Game
    public static string LABE_COMFIRM_YES = "Yes";
    public static string LABE_COMFIRM_NO = "No";
    //Handle Tower
    public static string ACTI_BUY_TOWER = "Buy Tower";
    public static string ACTI_UPGRADE_TOWER = "Upgrade Tower";
    public static string ACTI_SELL_TOWER = "Sell Tower";
    //Game Speed
    public static string ACTI_CHANGE_SPEED = "Game Speed";
    public static string LABE_SPEED_X1 = "X1";
    public static string LABE_SPEED_X2 = "X2";
}
