/*
 * Counts the LevelStar stat toward three tiers. The constructor seeds LevelsCompleted from the
 * given Stats and loads the reclaimed count, and IsCompleted advances the count when the stat
 * passes the next threshold.
 */
using UnityEngine;

public class LevelStar : Achievement
{
    /// <summary>
    /// With {30, 60, 100} and LevelStar 45, one tier counts.
    /// </summary>
    public LevelStar(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements) 
    {
        foreach (int i in Requirements)
        {
            if (stats.LevelStar >= i)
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
        get { return Enums.Achievement.LevelStar; }
    }

    public override string DecsriptionKey
    {
        get { return "Achievement.LevelStarDescription"; }
    }

    public override string TitleKey
    {
        get { return "Achievement.LevelStar"; }
    }

    public override float Amount
    {
        get { return PlayerProgression.Stats.LevelStar; }
    }
    
    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        // With a count of 1 and LevelStar 100, both remaining tiers are reached in one call,
        // IsDone is set and true is returned.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.LevelStar >= Requirements[i])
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
