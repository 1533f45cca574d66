/*
 * Holds the lower three ChargeValue tiers, ending at 50, with Reward-object prizes. The
 * constructor counts the tiers the given Stats already meets and loads the reclaimed count, and
 * IsCompleted advances them.
 */
using UnityEngine;

public class ChargeValue_low : Achievement
{
	public override Enums.Achievement AchievementType
	{
		get { return Enums.Achievement.ChargeValue_low; }
	}

	public override string TitleKey
	{
		get { return "Achievement.ChargeValue_low"; }
	}

	public override string DecsriptionKey
	{
		get { return "Achievement.ChargeValueDescription"; }
	}
	
	public override float Amount
	{
		get { return PlayerProgression.Stats.ChargeValue; }
	}

    /// <summary>
    /// With {6, 20, 50} and ChargeValue 20, two tiers count. A value of 150 would finish this
    /// achievement and also reach the first high tier.
    /// </summary>
    public ChargeValue_low(Stats stats, FreakData.Reward[] prizeLevels, int[] requirements)
        : base(stats, prizeLevels, requirements)
    {
        foreach (int i in Requirements)
        {
            if (stats.ChargeValue >= i)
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

    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        // Only unmet tiers are checked, and IsDone is set once the third is reached.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.ChargeValue >= Requirements[i])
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
