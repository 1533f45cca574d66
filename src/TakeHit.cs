/*
 * Counts hits taken toward three tiers. LevelsCompleted is seeded from the given Stats on
 * construction and advanced whenever IsCompleted finds the next threshold met.
 */
using UnityEngine;

public class TakeHit : Achievement
{
    /// <summary>
    /// Thresholds {15, 30, 60} with TakeHit 40 give two tiers. The reclaimed count is then loaded
    /// from BellariaUtils.
    /// </summary>
    public TakeHit(Stats stats, int[] prizeLevels, int[] requirements)
        : base(stats, prizeLevels, requirements) 
    {
        foreach (int i in Requirements)
        {
            if (stats.TakeHit >= i)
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
        get { return Enums.Achievement.TakeHit; }
    }

    public override float Amount
    {
        get { return PlayerProgression.Stats.TakeHit; }
    }

    public override string DecsriptionKey
    {
        get { return "Achievement.TakeHitDescription"; }
    }

    public override string TitleKey
    {
        get { return "Achievement.TakeHit"; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        // Tests only unmet tiers, so repeated calls never count a tier twice. From a count of 2,
        // 60 hits sets IsDone and returns true.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.TakeHit >= Requirements[i])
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
