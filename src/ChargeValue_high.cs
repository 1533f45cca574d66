/*
 * Holds the upper three tiers of the ChargeValue stat, with Reward-object prizes. It shares the
 * stat and description key with ChargeValue_low and counts tiers the same way: seeded in the
 * constructor, then polled.
 */
using UnityEngine;

public class ChargeValue_high : Achievement
{
	public override Enums.Achievement AchievementType
	{
		get { return Enums.Achievement.ChargeValue_high; }
	}
	
	public override string TitleKey
	{
		get { return "Achievement.ChargeValue_high"; }
	}
	
	public override string DecsriptionKey
	{
		get { return "Achievement.ChargeValueDescription"; }
	}
	
	public override float Amount
	{
		// Same stat as ChargeValue_low, so one growing value advances both achievements.
		get { return PlayerProgression.Stats.ChargeValue; }
	}

	public ChargeValue_high(Stats stats, FreakData.Reward[] prizeLevels, int[] requirements)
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
		// With {100, 200, 500} and ChargeValue 250 starting from 0, tiers one and two are reached
		// and true is returned.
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
