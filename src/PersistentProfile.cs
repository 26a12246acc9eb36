/// <summary>
/// Whole player profile: level progress array, tutorial and message flags, credits, cheated-badge
/// count and save version.
/// </summary>
public class PersistentProfile
{
    public LevelProfile[] levelProfiles;
    public bool hasPassedOverviewTutorial;
    public string facebookAccessToken;
    public bool wasDoubleTapReminderTutorialDisplayed;
    public int saveGameVersion;
    public HackerSafeInt ingameCredits;
    public int cheatedBadges;
    public bool hasShownAllBadgesAccomplishedMessage;
    public bool[] hasShownRankAccomplishedMessage;
}
