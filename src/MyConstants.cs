/*
 * Holds the PlayerPrefs key names read and written through MyUtils, plus static fields that stay
 * shared across scenes for the life of the app.
 */
using UnityEngine;

public class MyConstants
{

    public static readonly string KEY_SOUND = "keysound";
    public static readonly string SFX_KEY_SOUND = "SfxKeySound";
    public static readonly string KEY_IS_APP_LAUNCHED_FIRST_TIME = "isapplaunchedfirsttime";
    public static readonly string KEY_IS_SELECTION_LAUNCHED_FIRST_TIME = "isselectionlaunchedfirsttime";
    public static readonly string IS_FIRST_TIME_APP = "IsFirstTimeApp";
    public static readonly string IS_FIRST_TIME_SURGERY = "IsFirstTimeSurgery";

    public static bool IS_GAME_RUNNING = true;


    /// <summary>
    /// Set true once the rate button is pressed, after which RatePopup no longer shows its popup.
    /// </summary>
    public static readonly string RATECLICKED = "RATECLICKED";          // key used to get information if rate was clicked or not
    public static readonly string RATE_URL = "RATE_URL";

    public static int task_id;
    public static bool isTaskSuccessful = false;

    public static readonly string isUpdate;

}
