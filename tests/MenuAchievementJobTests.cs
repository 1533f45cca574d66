/*
 * Checks the stats window's achievement list and totals, claiming an achievement tier, and the
 * event panel's claimable tiers and page arrows. Each test reads the stats or gift-pack counts,
 * changes them and writes them back, then Resume saves and restarts so the menu is built from that
 * saved state before any button is tapped.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stats window, achievements and events.
public class MenuAchievementJobTests : MenuJobTest
{
	[Fact]
	public void M27_TheStatsWindowListsTheAchievementsAndTheTotals()
	{
		StartVeteran();
		Stats stats = PlayerProgression.Stats;
		stats.FrontFlips = 12;
		stats.Deaths = 3;
		stats.MetersTravelled = 1234.5f;
		// Written back before the window opens.
		PlayerProgression.Stats = stats;
		Tap("stats_button");
		// The window has one AchievementItem for each achievement the manager knows.
		Assert.Equal(AchievementManager.Achievements.Count, Object.FindObjectsOfType<AchievementItem>().Length);
		Tap("stats_tab_button");
		// Meters show two decimals and a unit: 1234.5 appears as 1234.50 m.
		Assert.Equal(("12", "3", "1234.50 m"), (Text("Stats Container/FrontFlips"), Text("Stats Container/Deaths"), Text("Stats Container/MetersTravelled")));
		Tap("StatsPanel/Close Button");
		Assert.False(UI.StatsPanel.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void M28_AReachedAchievementTierIsClaimedForItsGems()
	{
		StartVeteran();
		Stats stats = PlayerProgression.Stats;
		stats.FrontFlips = 15;
		PlayerProgression.Stats = stats;
		Resume();
		Tap("stats_button");
		Tap("reclaim_button", 2);
		// Claiming the first FrontFlip tier gives 5 gems.
		Assert.Equal(5, PlayerProgression.PremiumCredits);
		Assert.Equal(1, AchievementManager.Achievements.Single(a => a is FrontFlip).LevelsReclaimed);
		Reclaim reclaim = Assert.Single(PlayerProgression.Reclaims);
		Assert.Equal((Enums.Achievement.FrontFlip, 1), (reclaim.AchievementType, reclaim.Level));
		// Once the tier is claimed, its claim button is gone.
		Assert.Null(Find("reclaim_button"));
		AssertNoErrors();
	}

	[Fact]
	public void M30_AReachedEventTierIsClaimedOnItsPageAndTheArrowsTurnThePages()
	{
		StartVeteran();
		Stats stats = PlayerProgression.Stats;
		stats.LevelComplete = 15;
		stats.ThreeStar = 3;
		PlayerProgression.Stats = stats;
		Resume();
		// 15 completed levels and 3 three-star finishes give two claimable event tiers, shown as 2
		// on the badge.
		Assert.Equal("2", UI.CanClaimEventAmount.text);
		Tap("event_button");
		Tap("ScrollContainer/event_level");
		Tap("Contents/event_level", 2);
		// The first claim leaves 10 gems and 15000 credits; the second adds 5 gems and 4000
		// credits, for 15 and 19000.
		Assert.Equal((10, 15000), (PlayerProgression.PremiumCredits, PlayerProgression.Credits));
		Assert.True(GameInfo.GetFreakItem(Enums.FreakItem.Helmet).Bought);
		Assert.Equal(1, GameInfo.getGiftPack("event_level").reclaimed);
		Transform pages = UI.EventPanel.transform.FindChild("Contents");
		Tap("next_event_tab_button");
		Assert.True(pages.FindChild("event_3star").gameObject.activeSelf && !pages.FindChild("event_level").gameObject.activeSelf);
		Tap("Contents/event_3star", 2);
		Assert.Equal((15, 19000), (PlayerProgression.PremiumCredits, PlayerProgression.Credits));
		Assert.Equal(1, GameInfo.getGiftPack("event_3star").reclaimed);
		// With both tiers claimed, the badge is hidden.
		Assert.False(UI.CanClaimEventAmount.gameObject.activeSelf);
		Tap("previous_event_tab_button");
		Assert.True(pages.FindChild("event_level").gameObject.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void M30_TheEventsWindowOpensWhenEveryEventTierIsClaimed()
	{
		StartVeteran();
		// With these reclaim counts the event button must still open the panel.
		GameInfo.getGiftPack("event_level").reclaimed = 4;
		GameInfo.getGiftPack("event_3star").reclaimed = 5;
		Resume();
		Tap("event_button");
		Assert.True(UI.EventPanel.activeSelf);
		AssertNoErrors();
	}
}
