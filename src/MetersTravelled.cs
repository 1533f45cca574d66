/*
 * Tracks distance travelled against three thresholds. Already-met tiers are counted on
 * construction and advanced when IsCompleted is polled; the third tier marks the achievement done.
 */
using UnityEngine;

public class MetersTravelled : Achievement
{
    /// <summary>
    /// With {3000, 10000, 25000} and 12000 metres, two tiers count.
    /// </summary>
    public MetersTravelled(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements) 
    {
        foreach (int i in Requirements)
        {
            if (stats.MetersTravelled >= i)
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
        get { return Enums.Achievement.MetersTravelled; }
    }

    public override float Amount
    {
        // Reads the global PlayerProgression stats, not the Stats given to the constructor.
        get { return PlayerProgression.Stats.MetersTravelled; }
    }

    public override string DecsriptionKey
    {
        get { return "Achievement.MetersTravelledDescription"; }
    }

    public override string TitleKey
    {
        get { return "Achievement.MetersTravelled"; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        // Only unmet tiers are tested, so a tier counts once. From a count of 2, 30000 metres
        // reaches the last tier and returns true.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.MetersTravelled >= Requirements[i])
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
