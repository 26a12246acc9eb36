/// <summary>
/// Per-level progress: passed vehicle IDs, best score, free-build unlock and badge flags.
/// </summary>
public class LevelProfile
{
    public int vehiclePassedID;
    public int maxScore;
    public HackerSafeInt freeBuildModeUnlocked;
    public int vehiclePassedID_freeBuildMode;
    public bool[] badges;
}
