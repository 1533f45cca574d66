/// <summary>
/// Counts the FreakStuffCount stat toward three tiers. The constructor seeds the tiers already
/// reached, and the count advances when AchievementManager polls IsCompleted; the achievement is
/// done at three.
/// </summary>
public class BuyFreakStuff : Achievement
{
    /// <summary>
    /// Thresholds {10, 20, 30} with FreakStuffCount 25 give 2 completed tiers. The reclaimed count
    /// is loaded afterwards.
    /// </summary>
    public BuyFreakStuff(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements) 
    {
        foreach (int i in Requirements)
        {
            if (stats.FreakStuffCount >= i)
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
        get { return Enums.Achievement.BuyFreakStuff; }
    }

    public override float Amount
    {
        get { return PlayerProgression.Stats.FreakStuffCount; }
    }

    public override string DecsriptionKey
    {
        get { return "Achievement.FreakStuffCountDescription"; }
    }

    public override string TitleKey
    {
        get { return "Achievement.FreakStuffCount"; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        // Re-checks only unmet tiers. With a count of 2 and FreakStuffCount 30, it reaches 3, sets
        // IsDone and returns true; a repeat call returns false.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.FreakStuffCount >= Requirements[i])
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
