/*
 * Tracks boost use through three tiers. The constructor counts thresholds the given Stats already
 * meets and loads the reclaimed count. IsCompleted, polled by AchievementManager, advances
 * LevelsCompleted as BoostUsed grows.
 */
using UnityEngine;

public class UseBoost : Achievement
{
    /// <summary>
    /// With {5, 15, 50} and BoostUsed 20, two tiers count.
    /// </summary>
    public UseBoost( Stats stats,int[] prizeLevels,int[] requirements):base(stats,prizeLevels,requirements)
    {
        foreach (int i in Requirements)
        {
            if (stats.BoostUsed >= i)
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
        get { return Enums.Achievement.UseBoost; }
    }

    public override float Amount
    {
        // Reads the global stats rather than the constructor's Stats.
        get { return PlayerProgression.Stats.BoostUsed; }
    }

    public override string DecsriptionKey
    {
        get { return "Achievement.UseBoostDescription"; }
    }

    public override string TitleKey
    {
        get { return "Achievement.UseBoost"; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        // From a count of 2, BoostUsed 50 reaches the last tier, sets IsDone and returns true;
        // later calls return false.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.BoostUsed >= Requirements[i])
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
