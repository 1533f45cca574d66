/*
 * Counts the player's back flips toward three tiers. The constructor seeds LevelsCompleted from
 * the given Stats and loads the reclaimed count. Later IsCompleted calls move the count forward
 * and set IsDone at the third tier.
 */
using UnityEngine;

public class BackFlip : Achievement
{
    public BackFlip(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements) 
    {
        foreach (int i in Requirements)
        {
            if (stats.BackFlips >= i)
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
        get { return Enums.Achievement.BackFlip; }
    }

    public override float Amount
    {
        // Reads the global PlayerProgression stats rather than the Stats passed to the
        // constructor.
        get { return PlayerProgression.Stats.BackFlips; }
    }

    public override string DecsriptionKey
    {
        get { return "Achievement.BackFlipDescription"; }
    }

    public override string TitleKey
    {
        get { return "Achievement.BackFlip"; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        // This loop relies on rising thresholds: with {50, 100, 200}, BackFlips 120 and
        // LevelsCompleted 0 give a count of 2 and a result of true.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.BackFlips >= Requirements[i])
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
