/// <summary>
/// Tracks the SPartCount stat across three tiers. Tiers the given Stats already meets are seeded in
/// the constructor, and IsCompleted advances them until all three are met and IsDone is set.
/// </summary>
public class GetSPart : Achievement
{
    /// <summary>
    /// Thresholds are {5, 20, 50}. An SPartCount of 50 completes all three tiers here and sets
    /// IsDone at once.
    /// </summary>
    public GetSPart(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements) 
    {
        foreach (int i in Requirements)
        {
            if (stats.SPartCount >= i)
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
        get { return Enums.Achievement.SPartCount; }
    }

    public override string TitleKey
    {
        get { return "Achievement.SPartCount"; }
    }

    public override string DecsriptionKey
    {
        get { return "Achievement.SPartCountDescription"; }
    }

    public override float Amount
    {
        get { return PlayerProgression.Stats.SPartCount; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        // Checks tiers starting from the first unmet one. With a count of 1, SPartCount 21 reaches
        // tier two and returns true.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.SPartCount >= Requirements[i])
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
