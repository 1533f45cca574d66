/// <summary>
/// Tracks the ChargeCount stat over three tiers. The constructor seeds the completed tiers, and
/// IsCompleted advances them and returns whether that call reached a new tier.
/// </summary>
public class ChargeCount : Achievement
{
	/// <summary>
	/// Thresholds {1, 2, 3} with ChargeCount 2 give LevelsCompleted 2; IsDone needs all three.
	/// </summary>
	public ChargeCount(Stats stats, int[] prizeLevels, int[] requirements) : base(stats, prizeLevels, requirements) 
    {
        foreach (int i in Requirements)
        {
            if (stats.ChargeCount >= i)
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
        get { return Enums.Achievement.ChargeCount; }
    }

    public override float Amount
    {
        get { return PlayerProgression.Stats.ChargeCount; }
    }

    public override string DecsriptionKey
    {
        get { return "Achievement.ChargeDescription"; }
    }

    public override string TitleKey
    {
        get { return "Achievement.Charge"; }
    }

    public override bool IsCompleted(Stats stats)
    {
        bool notificate = false;
        // LevelsCompleted is also the index of the first unmet tier, so thresholds must stay in
        // rising order. With a count of 2 and ChargeCount 3, the count reaches 3 and IsDone is
        // set.
        for (int i = LevelsCompleted; i < Requirements.Length; i++)
        {
            if (stats.ChargeCount >= Requirements[i])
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
