/*
 * Tracks front flips over three rising thresholds. Already-met tiers are counted on construction
 * and advanced when AchievementManager polls IsCompleted; the third tier marks the achievement
 * done.
 */
using UnityEngine;

public class FrontFlip : Achievement
{
    /// <summary>
    /// With {15, 50, 150} and FrontFlips 60, two tiers count.
    /// </summary>
    public FrontFlip(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements) 
    {
        foreach (int i in Requirements)
        {
            if (stats.FrontFlips >= i)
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
        get { return Enums.Achievement.FrontFlip; }
    }

    public override float Amount
    {
        get { return PlayerProgression.Stats.FrontFlips; }
    }

    public override string DecsriptionKey
    {
        get { return "Achievement.FrontFlipDescription"; }
    }

    public override string TitleKey
    {
        get { return "Achievement.FrontFlip"; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        // From 0 with FrontFlips 60, indexes 0 and 1 pass and index 2 fails, so LevelsCompleted
        // becomes 2 and true is returned. The next call starts at index 2.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.FrontFlips >= Requirements[i])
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
