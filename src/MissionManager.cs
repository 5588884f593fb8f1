/// <summary>
/// The race's setup and results, shared between the menus, the race and the summary.
/// </summary>
public static class MissionManager
{
    /// <summary>
    /// Static fields, so they outlive Application.LoadLevel, which clears only the scene's objects
    /// and coroutines; Program's set and show commands reach them by class name.
    /// </summary>
    public static int PlayerIndex;
    public static int PlayerCarScore;
    public static int EnemyIndex;
    public static int EnemyCarScore;
    public static int RaceReward;
    public static int NitroStage;
    public static int VinylReward;
    public static int SelectedSeason;
    public static int OverallScore;
    public static int perfectShifts;
    public static int GoldReward;
    public static int PlayerLevel;
    public static int CurrentOponent;

    public static bool isWin;
    public static bool isRaceWon;
    public static bool isBestTime;
    public static bool isPerfectStart;
    public static bool isGoldReward;
    public static bool isRacemenu;

    /// <summary>
    /// These strings start null, and the numbers and flags above start at 0 and false.
    /// </summary>
    public static string RaceType;
    public static string PlayerCarName;
    public static string PlayerCarCategory;
    public static string EnemyCarName;
    public static string EnemyCarCategory;
    public static string RaceTime;
}
