/// <summary>
/// Tracks the CharacterCount stat through three tiers. The constructor counts tiers already reached
/// from the given Stats, and IsCompleted advances LevelsCompleted and marks the achievement done
/// once all three are met.
/// </summary>
public class CharacterCount : Achievement
{
    /// <summary>
    /// With thresholds {1, 2, 3}, a CharacterCount of 0 leaves LevelsCompleted at 0 and IsDone
    /// false.
    /// </summary>
    public CharacterCount(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements) 
    {
        foreach (int i in Requirements)
        {
            if (stats.CharacterCount >= i)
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
        get { return Enums.Achievement.CharacterCount; }
    }

    public override float Amount
    {
        get { return PlayerProgression.Stats.CharacterCount; }
    }

    public override string DecsriptionKey
    {
        get { return "Achievement.CharacterCountDescription"; }
    }

    public override string TitleKey
    {
        get { return "Achievement.CharacterCount"; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        // Each call raises the count by one per newly met threshold. With a count of 1 and 3
        // characters, tiers two and three are reached at once and true is returned.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.CharacterCount >= Requirements[i])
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
