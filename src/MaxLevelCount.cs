/// <summary>
/// Tracks the MaxLevelCount stat over three tiers. Completed tiers are seeded from the given Stats
/// on construction, and IsCompleted advances them and reports new progress.
/// </summary>
public class MaxLevelCount : Achievement
{
    /// <summary>
    /// Thresholds are {1, 2, 3}, so a value of 3 counts all three tiers and sets IsDone
    /// immediately.
    /// </summary>
    public MaxLevelCount(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements) 
    {
        foreach (int i in Requirements)
        {
            if (stats.MaxLevelCount >= i)
            {
                LevelsCompleted++;
            }
        }
        if (LevelsCompleted >= 3)
        {
            IsDone = true;
        }
        LevelsReclaimed = BellariaUtils.GetAchievementReclaims(AchievementType);
    }

    public override Enums.Achievement AchievementType
    {
        get { return Enums.Achievement.MaxLevelCount; }
    }

    public override string DecsriptionKey
    {
        get { return "Achievement.MaxLevelDescription";}
    }

    public override string TitleKey
    {
        get { return "Achievement.MaxLevel";}
    }

    public override float Amount
    {
        get { return PlayerProgression.Stats.MaxLevelCount; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        // Only tiers past LevelsCompleted are tested. Going from a value of 1 to 2 reaches tier
        // two and returns true; tier three waits for a value of 3.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.MaxLevelCount >= Requirements[i])
            {
                notificate = true;
                LevelsCompleted++;
                if (LevelsCompleted >= 3)
                {
                    IsDone = true;
                }
            }

        }
        return notificate;
    }
}
