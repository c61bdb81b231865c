/// <summary>
/// The game's shared state for the whole run: the level flow, the car buttons, the traffic rules and
/// the purchases read and write these fields.
/// </summary>
public class ConstantClass
{
    //PlayerPrefs keys
    public static string PointsPlayerPrefs = "PointsPlayerPrefs";
    public static string Level_Last_Unlock = "Level_Last_Unlock";

    //Level
    public static int LevelNumber;
    public static int gameMode;
    public static int EnemiesDead;
    public static bool isLevelPaused, isLevelCompleted, isLevelFailed;

    //Car buttons
    public static bool CarHeadLights1, CarHeadLights2;
    public static bool Rain, Snow, Evening, Night;
    public static bool LeftIndicatorLight, RightIndicatorLight, CautionLights;
    public static bool LI, RI;

    //Traffic rules
    public static bool RightTurn;

    //Customization
    public static string ControlSelected = "Steering";
    public static string DriveTypeSelected = string.Empty;
}
