/*
 * Tracks the airtime stat against three rising thresholds. The constructor counts the tiers the
 * given Stats already meets and loads the reclaimed count. IsCompleted, polled by
 * AchievementManager, advances the count as the stat grows.
 */
using UnityEngine;

public class Airtime : Achievement
{
    /// <summary>
    /// With thresholds {30, 150, 500} and AirTime 200, this counts 2 tiers.
    /// </summary>
    public Airtime(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements) 
    {
        foreach (int i in Requirements)
        {
            if (stats.AirTime >= i)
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
        get { return Enums.Achievement.AirTime; }
    }

    public override float Amount
    {
        get { return PlayerProgression.Stats.AirTime; }
    }

    public override string DecsriptionKey
    {
        get { return "Achievement.AirTimeDescription"; }
    }

    public override string TitleKey
    {
        get { return "Achievement.AirTime"; }
    }

    /// <summary>
    /// Starts at LevelsCompleted so each tier counts once. AirTime 600 with a count of 2 reaches 3,
    /// sets IsDone and returns true.
    /// </summary>
    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.AirTime >= Requirements[i])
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
