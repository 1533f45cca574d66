/*
 * Builds and queries the game's achievement list and its two milestone events. Init must run
 * first: it builds one Achievement per tracked stat from the nested spec tables, and each one
 * counts the tiers the given Stats already meets. Init then registers the level events. After
 * that, IsCompleted is polled with fresh Stats to move tiers forward, and
 * IsUnreclaimedAchievements reports whether any reached tier still has a prize waiting. Both lists
 * are static and shared by every caller.
 */
using System.Collections.Generic;

public static class AchievementManager
{
	private static bool initialized = false;

    /// <summary>
    /// Filled only by Init. List order decides which achievement IsCompleted returns when several
    /// reach a new tier in the same call.
    /// </summary>
    public static List<Achievement> Achievements = new List<Achievement>();
	/// <summary>
	/// Holds the milestone events that initEvents adds.
	/// </summary>
	public static List<baseEvent> events = new List<baseEvent>();

	/// <summary>
	/// Appends seventeen achievements, all given the same Stats to count their already-met tiers,
	/// then adds the events. Nothing is cleared first, so a second call leaves duplicate entries in
	/// both lists.
	/// </summary>
	public static void Init(Stats stats)
    {
        Achievements.Add(new ChargeValue_low(stats, ChargeValueSpecs.Prizes_low,ChargeValueSpecs.Requirements_low));
        Achievements.Add(new ChargeValue_high(stats,ChargeValueSpecs.Prizes_high,ChargeValueSpecs.Requirements_high));
        Achievements.Add(new FrontFlip(stats, FrontFlipSpecs.Prizes, FrontFlipSpecs.Requirements));
        Achievements.Add(new BackFlip(stats, BackFlipSpecs.Prizes, BackFlipSpecs.Requirements));
        Achievements.Add(new Airtime(stats, AirTimeSpecs.Prizes, AirTimeSpecs.Requirements));
        Achievements.Add(new Death(stats, DeathSpecs.Prizes,DeathSpecs.Requirements));
        Achievements.Add(new MetersTravelled(stats, MetersTravelledSpecs.Prizes, MetersTravelledSpecs.Requirements));
        Achievements.Add(new UseBoost(stats, UseBoostSpecs.Prizes, UseBoostSpecs.Requirements));
        Achievements.Add(new TakeHit(stats, TakeHitSpecs.Prizes, TakeHitSpecs.Requirements));
        Achievements.Add(new LevelStar(stats, LevelStarSpecs.Prizes, LevelStarSpecs.Requirements));
        Achievements.Add(new MaxUpgrade(stats, MaxUpgradeSpecs.Prizes, MaxUpgradeSpecs.Requirements));
        Achievements.Add(new BuyFreakStuff(stats, FreakStuffSpecs.Prizes, FreakStuffSpecs.Requirements));
        Achievements.Add(new CharacterCount(stats, CharacterCoumtSpecs.Prizes, CharacterCoumtSpecs.Requirements));
        Achievements.Add(new ChargeCount(stats, ChargeSpecs.Prizes, ChargeSpecs.Requirements));
        Achievements.Add(new MaxLevelCount(stats, MaxLevelSpecs.Prizes, MaxLevelSpecs.Requirements));
        Achievements.Add(new GetSPart(stats, SPartSpecs.Prizes, SPartSpecs.Requirements));
        Achievements.Add(new ComposeCount(stats, ComposeSpecs.Prizes, ComposeSpecs.Requirements));

		initEvents();
    }

    /// <summary>
    /// Calls IsCompleted on every achievement that is not yet done, which advances their tier
    /// counts as a side effect. Returns the last one in list order that reached a new tier, or null
    /// when none did. When several advance, all are updated but only one is returned.
    /// </summary>
    public static Achievement IsCompleted(Stats stats)
    {
        Achievement completed = null;
        foreach (Achievement a in Achievements)
        {
            // IsDone is checked first, and && stops before IsCompleted runs, so finished
            // achievements are never re-evaluated.
            if (!a.IsDone && a.IsCompleted(stats))
            {
                completed = a;
            };
        }
        return completed;
    }

    /// <summary>
    /// True when some achievement has reached more tiers than have been reclaimed, e.g.
    /// LevelsCompleted 2 with LevelsReclaimed 1. Returns at the first such one, and false for an
    /// empty list.
    /// </summary>
    public static bool IsUnreclaimedAchievements
    {
        get
        {
            foreach (Achievement achievement in AchievementManager.Achievements)
            {
                if (achievement.LevelsReclaimed < achievement.LevelsCompleted)
                {
                    return true;
                }
            }
            return false;
        }
    }

	/// <summary>
	/// Registers one event per milestone type, each built from the matching private table of
	/// thresholds and rewards.
	/// </summary>
	private static void initEvents () {
		events.Add(new baseEvent(Enums.Event.LevelComplete, levelComplete.requires, 
		                         levelComplete.rewards));
		events.Add(new baseEvent(Enums.Event.LevelThreeStar, threeStarComplete.requires, 
		                         threeStarComplete.rewards));
	}

    /// <summary>
    /// Each spec pairs Requirements[i], the stat value needed for tier i, with Prizes[i], the prize
    /// for that tier. Thresholds must rise so the achievement classes can count met tiers in order.
    /// Every table has exactly three tiers, which matches the IsDone check at three.
    /// </summary>
    public static class FrontFlipSpecs
    {
        public static int[] Requirements = {15, 50, 150}; 
        public static int[] Prizes = {5, 10, 30}; 
    }
    public static class BackFlipSpecs
    {
        public static int[] Requirements = { 50, 100, 200 }; 
        public static int[] Prizes = {5, 10, 30}; 
    }
    public static class AirTimeSpecs
    {
        public static int[] Requirements = { 30, 150, 500 }; 
        public static int[] Prizes = {5, 10, 30}; 
    }
    public static class DeathSpecs
    {
        public static int[] Requirements = { 20, 100, 200 }; 
        public static int[] Prizes = {5, 10, 30}; 
    }
    public static class MetersTravelledSpecs
    {
        public static int[] Requirements = { 3000, 10000, 25000 }; 
        public static int[] Prizes = {5, 10, 30}; 
    }
    public static class UseBoostSpecs
    {
        public static int[] Requirements = { 5, 15, 50 }; 
        public static int[] Prizes = { 5, 15, 50 }; 
    }
    public static class TakeHitSpecs
    {
        public static int[] Requirements = { 15, 30, 60 }; 
        public static int[] Prizes = { 5, 10, 15 }; 
    }
    public static class LevelStarSpecs
    {
        public static int[] Requirements = { 30, 60, 100 }; 
        public static int[] Prizes = { 10, 20, 50 }; 
    }
    public static class MaxUpgradeSpecs
    {
        public static int[] Requirements = { 1, 3, 5 }; 
        public static int[] Prizes = { 15, 30, 60 }; 
    }
    public static class FreakStuffSpecs
    {
        public static int[] Requirements = { 10, 20, 30 }; 
        public static int[] Prizes = { 10, 20, 30 }; 
    }
    public static class CharacterCoumtSpecs
    {
        public static int[] Requirements = { 1, 2, 3 }; 
        public static int[] Prizes = { 5, 10, 15 }; 
    }
    public static class ChargeSpecs
    {
        public static int[] Requirements = { 1, 2, 3 }; 
        public static int[] Prizes = { 10, 15, 20 }; 
    }
    public static class MaxLevelSpecs
    {
        public static int[] Requirements = { 1, 2, 3 }; 
        public static int[] Prizes = { 10, 20, 30 }; 
    }
    public static class SPartSpecs
    {
        public static int[] Requirements = { 5, 20, 50 }; 
        public static int[] Prizes = { 20, 100, 200 }; 
    }
    public static class ComposeSpecs
    {
        public static int[] Requirements = { 5, 10, 20 }; 
        public static int[] Prizes = { 5, 15, 20 }; 
    }
    /// <summary>
    /// Two achievements share the ChargeValue stat: the low tiers end at 50 and the high tiers
    /// start at 100. Their prizes are Reward objects rather than integers.
    /// </summary>
    public static class ChargeValueSpecs
    {
        public static int[] Requirements_low = { 6, 20, 50 };
        public static FreakData.Reward[] Prizes_low = { new FreakData.PremiumCreditsReward(50), 
            new FreakData.VehiclePartReward(new VehiclePart(Enums.VehicleLevel.Level_S, Enums.VehiclePart.BattarySpecial)), 
			new FreakData.VehiclePartReward(new VehiclePart(Enums.VehicleLevel.Level_S, Enums.VehiclePart.Special))};
        public static int[] Requirements_high = { 100, 200,500};
        public static FreakData.Reward[] Prizes_high = { new FreakData.VehiclePartReward(new VehiclePart(Enums.VehicleLevel.Level_S, Enums.VehiclePart.Accelerator)), 
            new FreakData.VehiclePartReward(new VehiclePart(Enums.VehicleLevel.Level_S, Enums.VehiclePart.Battary)),
			new FreakData.VehicleReward(Enums.VehicleLevel.Level_S, Enums.Vehicle.Eighth)};
    }

	/// <summary>
	/// Four requires entries and four rewards, so there is one reward for each entry.
	/// </summary>
	private static class levelComplete {
		public static int[] requires = {15,20,25,30};
		public static baseEvent.EventReward[] rewards = {new baseEvent.EventReward(10,10000,0,1),
			new baseEvent.EventReward(50,20000,1,1),
			new baseEvent.EventReward(250,40000,2,1),
			new baseEvent.EventReward(900,100000,3,1)};
	}

	/// <summary>
	/// Five requires entries and five rewards.
	/// </summary>
	private static class threeStarComplete {
		public static int[] requires = {3,5,10,15,20};
		public static baseEvent.EventReward[] rewards = {
			new baseEvent.EventReward(5,4000,1,0),
			new baseEvent.EventReward(8,8000,2,0),
			new baseEvent.EventReward(10,12000,4,1),
			new baseEvent.EventReward(15,15000,8,1),
			new baseEvent.EventReward(50,20000,16,1)
		};

	}
}
