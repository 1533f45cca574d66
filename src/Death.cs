/*
 * Counts deaths toward three tiers. The constructor seeds LevelsCompleted from the given Stats and
 * loads the reclaimed count. IsCompleted, polled by AchievementManager, moves the count forward as
 * deaths accumulate.
 */
using UnityEngine;

public class Death : Achievement
{
    /// <summary>
    /// Thresholds {20, 100, 200} with Deaths 150 give LevelsCompleted 2.
    /// </summary>
    public Death(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements) 
    {
        foreach (int i in Requirements)
        {
            if (stats.Deaths >= i)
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
        get { return Enums.Achievement.Deaths; }
    }

    public override float Amount
    {
        // Reads the global PlayerProgression stats, not the constructor's Stats.
        get { return PlayerProgression.Stats.Deaths; }
    }

    public override string DecsriptionKey
    {
        get { return "Achievement.DeathDescription"; }
    }

    public override string TitleKey
    {
        get { return "Achievement.Death"; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        // Returns true only when at least one new tier is met. Called again with unchanged Deaths,
        // it returns false.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.Deaths >= Requirements[i])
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
