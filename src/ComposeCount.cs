/// <summary>
/// Tracks the ComposeCount stat across three tiers. Tiers the given Stats already meets are counted
/// on construction, and IsCompleted later advances the count and reports whether anything new was
/// reached.
/// </summary>
public class ComposeCount : Achievement
{
    /// <summary>
    /// Thresholds {5, 10, 20} with ComposeCount 12 give 2 tiers.
    /// </summary>
    public ComposeCount(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements) 
    {
        foreach (int i in Requirements)
        {
            if (stats.ComposeCount >= i)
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
        get { return Enums.Achievement.ComposeCount; }
    }

    public override string TitleKey
    {
        get { return "Achievement.ComposeCount"; }
    }

    public override string DecsriptionKey
    {
        get { return "Achievement.ComposeCountDescription"; }
    }

    public override float Amount
    {
        get { return PlayerProgression.Stats.ComposeCount; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        // Starting at LevelsCompleted keeps a tier from counting twice. From a count of 2,
        // ComposeCount 20 reaches the last tier, sets IsDone and returns true.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.ComposeCount >= Requirements[i])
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
