/*
 * Tracks the MaxUpgrade stat against three thresholds. The constructor counts tiers the given
 * Stats already meets and loads the reclaimed count, and IsCompleted advances the count as the
 * stat rises.
 */
using UnityEngine;

public class MaxUpgrade :Achievement
{
    /// <summary>
    /// With {1, 3, 5} and MaxUpgrade 4, two tiers count.
    /// </summary>
    public MaxUpgrade(Stats stats, int[] prizeLevels, int[] requirements)
        : base(stats, prizeLevels, requirements) 
    {
        foreach (int i in Requirements)
        {
            if (stats.MaxUpgrade >= i)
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
        get { return Enums.Achievement.MaxUpgrade; }
    }

    public override string DecsriptionKey
    {
        get { return "Achievement.MaxUpgradeDescription"; }
    }

    public override string TitleKey
    {
        get { return "Achievement.MaxUpgrade"; }
    }

    public override float Amount
    {
        // Reads the global stats, which StatsCounter_Menu.AddMaxUpgrade increments.
        get { return PlayerProgression.Stats.MaxUpgrade; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        // From a count of 2, MaxUpgrade 5 meets the last threshold, sets IsDone and returns true;
        // at 4 it would return false.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.MaxUpgrade >= Requirements[i])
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
