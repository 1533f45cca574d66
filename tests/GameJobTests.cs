/*
 * Plays races of the game through the Player host and checks the game's state afterwards. Each
 * test starts a veteran player and enters a checkpoint from the map with PlayCheckpoint. It then
 * injects taps, console commands, triggers and collisions, and advances game time with Player.Run.
 * Finally it asserts on static progression (PlayerProgression, GameInfo, GameManager), on scene
 * objects and on the save file, and ends with AssertNoErrors. GameLevelTest gathers the steps the
 * race tests share on top of GameTest. Because all of this state is shared, the order of taps,
 * commands and runs within a test decides what each assertion sees.
 */
using System.IO;
using com.fangcun;
using UnityEngine;
using Xunit;

// A race from the map, as a player past the tutorials plays it.
public abstract class GameLevelTest : GameTest
{
	// The checkpoint's preview on the map, then Play; the rear wheel lands on the track.
	protected void PlayCheckpoint(int episode, int checkpoint)
	{
		// From the menu's tuning window the next button leads to the map; the tests at the exit
		// and retry steps rely on that too.
		Tap("next_button", 2);
		Tap("Episode " + episode + " Checkpoint " + checkpoint);
		Tap("play_checkpoint_button", 4);
		Assert.Equal("GameScene", Application.loadedLevelName);
		// The race is only grounded once the rear tire has touched block 0, so no gas or item is
		// used before this collision.
		Program.Command("collide \"Rear Tire\" \"Terrain Block 0\"");
	}

	// The gas held until the victory window is up (it opens a second after the finish).
	protected void DriveToTheFinish()
	{
		Program.Command("press Gas");
		// Runs at most 200 one-second frames of game time and stops as soon as the victory panel
		// shows; if it never shows, the loop simply ends and the caller's assertions fail.
		for (int i = 0; i < 200 && !UIManagerGame.instance.VictoryPanel.activeSelf; i++) Player.Run(1);
		Program.Command("release Gas");
	}

	// Both wheels touch the track again after a jump.
	protected void Land()
	{
		// Picks the block under the car by x / 100, so x = 250 gives "Terrain Block 2"; the int
		// cast truncates, so any x below 100 gives block 0.
		int block = (int)(Car.instance.transform.position.x / 100);
		Program.Command("collide \"Front Tire\" \"Terrain Block " + block + "\"");
		Program.Command("collide \"Rear Tire\" \"Terrain Block " + block + "\"");
	}

	// Items the player has bought in the shop.
	protected void Own(Enums.FreakItem item, int count)
	{
		// Writes the shop state directly; the tests call this before PlayCheckpoint, so the race
		// starts with the items.
		GameInfo.GetFreakItem(item).Buy = true;
		GameInfo.GetFreakItem(item).Count = count;
	}

}

public class GameJobTests : GameLevelTest
{
	[Fact]
	public void TheSoundButtonsOfThePauseWindowTurnEffectsAndMusicOffForGood()
	{
		StartVeteran();
		PlayCheckpoint(1, 1);
		Tap("ingame_pause");
		Tap("sfx_button");
		Tap("music_button");
		Assert.False(GameInfo.SFXEnabled);
		Assert.False(GameInfo.MusicEnabled);
		Assert.True(GameObject.Find("SFX Button/SFX Sprite/Disabled").GetComponent<SpriteRenderer>().enabled);
		Restart();
		Assert.False(GameInfo.SFXEnabled);
		Assert.False(GameInfo.MusicEnabled);
		AssertNoErrors();
	}

	[Fact]
	public void RestartSpendsFuelAndStartsTheCheckpointOverOrAsksForFuel()
	{
		StartVeteran();
		PlayCheckpoint(1, 1);
		Program.Command("press Gas");
		Player.Run(3);
		Tap("ingame_pause");
		Tap("retry_button", 2);
		// The veteran save holds 9 fuel (the exit test below still saves 9), so one retry leaves 8
		// and counts one failure.
		Assert.Equal((8, 1), (PlayerProgression.Fuel, GameManager.FailCounter));
		Assert.Contains("\"Fuel\":8", SaveFile);
		Assert.Equal(RalvarexGenerator.START_POSITION, Car.instance.transform.position.x);
		Assert.Equal("0:00", UIManagerGame.instance.Timer.text);
		// With no fuel, retry opens the out-of-fuel panel instead of restarting, yet the fail
		// counter still rises to 2.
		PlayerProgression.Fuel = 0;
		Tap("ingame_pause");
		Tap("retry_button", 2);
		Assert.True(UIManagerGame.instance.OutOfFuelPanel.activeSelf);
		Assert.Equal((0, 2), (PlayerProgression.Fuel, GameManager.FailCounter));
		AssertNoErrors();
	}

	[Fact]
	public void ExitSavesAndGoesBackToTheMenuWhereAnUpgradeIsAffordable()
	{
		StartVeteran();
		PlayCheckpoint(1, 1);
		Tap("ingame_pause");
		Tap("exit_button", 3);
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Assert.Equal(Enums.Window.Tuning, GameInfo.CurrentWindow);
		Assert.True(UIManagerMenu.instance.TuningPanel.activeSelf);
		Assert.Contains("\"Fuel\":9", SaveFile);
		AssertNoErrors();
	}

	[Fact]
	public void FinishingACheckpointShowsTheVictoryAndUnlocksTheNext()
	{
		StartVeteran();
		PlayCheckpoint(1, 1);
		DriveToTheFinish();
		// Three more seconds after the victory panel opens, before the stars, objectives and
		// unlocks are read.
		Player.Run(3);
		CheckpointData done = PlayerProgression.Episodes[0].Checkpoints[0];
		Assert.Equal(Enums.Window.Victory, GameInfo.CurrentWindow);
		Assert.All(done.Objectives, o => Assert.True(o.Done));
		// The third star (child index 2) being active means a three-star result.
		Assert.True(UIManagerGame.instance.StarContainer.transform.GetChild(2).gameObject.activeSelf);
		Assert.Equal(BellariaUtils.GetClockFormat(done.BestTime, Enums.ClockFormat.WatchClock),
			UIManagerGame.instance.VictoryPanel.transform.FindChild("Best Time Container/Best Time Value").GetComponent<TextMesh>().text);
		Assert.True(PlayerProgression.Episodes[0].Checkpoints[1].Unlocked);
		Assert.Contains(PlayerProgression.VehicleParts, p => p.partLevel == Enums.VehicleLevel.Level_C && p.partCode == Enums.VehiclePart.TopSpeed);
		AssertNoErrors();
	}

	[Fact]
	public void TheNextButtonGoesOnToTheNextCheckpoint()
	{
		StartVeteran();
		PlayCheckpoint(1, 1);
		DriveToTheFinish();
		Tap("next_button", 2);
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.Equal(2, GameInfo.CurrentCheckpoint);
		Assert.Same(PlayerProgression.Episodes[0].Checkpoints[1], GameInfo.CurrentCheckpointData);
		// Going on to the next checkpoint spends one fuel, 9 to 8, just as a retry does.
		Assert.Equal(8, PlayerProgression.Fuel);
		Assert.Equal(1200, RalvarexGenerator.Length);
		AssertNoErrors();
	}

	[Fact]
	public void BeforeTheBossTheVictoryWindowOffersTheBossRace()
	{
		StartVeteran();
		PlayCheckpoint(1, 5);
		DriveToTheFinish();
		// On checkpoint 5 the victory panel carries a boss button in place of the next button, and
		// the boss race is checkpoint 6 with an AiCar.
		Assert.NotNull(Find("VictoryPanel/Boss Button"));
		Assert.Null(Find("VictoryPanel/Next Button"));
		Tap("boss_button", 2);
		Assert.True(GameInfo.BossBattle);
		Assert.Equal(6, GameInfo.CurrentCheckpoint);
		Assert.NotNull(Object.FindObjectOfType<AiCar>());
		AssertNoErrors();
	}

	[Fact]
	public void StayingInTheWaterKillsTheDriverAndTheGameOverWindowFollows()
	{
		StartVeteran();
		PlayCheckpoint(1, 1);
		// Out of the water and back in before the delay is up: the wait starts over.
		GameObject body = Find("Car/Body"), pit = Find("Kill Zone");
		// Each stay lasts 0.6 s and is broken by an exit, so the car survives; the unbroken 1.5 s
		// stay below kills it. The delay therefore lies between 0.6 s and 1.5 s.
		Player.Trigger(body, pit, "Stay");
		Player.Run(0.6f);
		Player.Trigger(body, pit, "Exit");
		Player.Trigger(body, pit, "Stay");
		Player.Run(0.6f);
		Player.Trigger(body, pit, "Exit");
		Assert.False(GameManager.IsDead);
		Program.Command("trigger Car/Body \"Kill Zone\" stay");
		Player.Run(1.5f);
		Assert.True(GameManager.IsDead);
		Assert.Equal(Enums.DeathType.Explode, GameManager.deathType);
		// Right after the death the game-over notification is still hidden; it appears within the
		// following 4 s.
		Assert.False(UIManagerGame.instance.GameOverNotification.activeSelf);
		Player.Run(4);
		Assert.Equal(Enums.Window.Dead, GameInfo.CurrentWindow);
		Assert.True(UIManagerGame.instance.GameOverNotification.activeSelf);
		Assert.Equal("UI.GameOver", UIManagerGame.instance.GameOverNotification.transform.FindChild("Text").GetComponent<TextMesh>().text);
		AssertNoErrors();
	}

	[Fact]
	public void TheFuseBurnsOnceTheCarIsUnderWayAndTheTorchCatchesAStoppedCar()
	{
		StartVeteran();
		PlayCheckpoint(1, 1);
		RadarScript radar = RadarScript.instance;
		Program.Command("press Gas");
		// Fifteen seconds of gas get the car under way, which shows the torch; after release the
		// stopped car is caught (red icon) within 60 s and then dies of TimeUp.
		Player.Run(15);
		Program.Command("release Gas");
		Assert.True(radar.TorchIcon.activeSelf);
		GameObject red = radar.PlayerIcon.transform.FindChild("Red Icon").gameObject;
		for (int i = 0; i < 60 && !red.activeSelf; i++) Player.Run(1);
		Assert.True(red.activeSelf);
		Assert.False(GameManager.IsDead);
		for (int i = 0; i < 60 && !GameManager.IsDead; i++) Player.Run(1);
		Assert.Equal(Enums.DeathType.TimeUp, GameManager.deathType);
		Player.Run(4.5f);
		Assert.Equal("UI.GameOver_TimeUp", UIManagerGame.instance.GameOverNotification.transform.FindChild("Text").GetComponent<TextMesh>().text);
		AssertNoErrors();
	}

	[Fact]
	public void ABoostPushesTheCarPastItsTopSpeedForAWhileAndUsesOneBoost()
	{
		StartVeteran();
		Own(Enums.FreakItem.Boost, 3);
		PlayCheckpoint(1, 1);
		Program.Command("press Gas");
		Player.Run(3);
		Tap("Boost");
		// Tapping Boost spends one of the three owned, and the button label follows the count.
		Assert.Equal(2, GameInfo.BoostCount);
		Assert.Equal("2", UIManagerGame.instance.BoostButton.transform.FindChild("Boost Sprite/Boost Icon").GetComponent<TextMesh>().text);
		Assert.True(CarInfo.Speed > CarInfo.MaxSpeed);
		// Once the boost is over the gas holds the car at its top speed again.
		Player.Run(4);
		// Compared to two decimal places: after 4 s the boost has worn off and the held gas keeps
		// the car at MaxSpeed.
		Assert.Equal(CarInfo.MaxSpeed, CarInfo.Speed, 2);
		Tap("ingame_pause");
		Tap("exit_button", 3);
		// BoostUsed is read only after exiting to the menu.
		Assert.Equal(1, PlayerProgression.Stats.BoostUsed);
		AssertNoErrors();
	}

	[Fact]
	public void ASpringThrowsTheCarUpAndUsesOneSpring()
	{
		StartVeteran();
		Own(Enums.FreakItem.Spring, 2);
		PlayCheckpoint(1, 1);
		Tap("Spring", 0.3f);
		// Within 0.3 s of the tap the spring lifts the car more than 3 units above RIDE_HEIGHT;
		// after 1.5 s it is back exactly at ride height.
		Assert.True(Car.instance.transform.position.y > Car.RIDE_HEIGHT + 3);
		Assert.Equal(1, GameInfo.SpringCount);
		Assert.Equal("1", UIManagerGame.instance.SpringButton.transform.FindChild("amount").GetComponent<TextMesh>().text);
		Player.Run(1.5f);
		Assert.Equal(Car.RIDE_HEIGHT, Car.instance.transform.position.y);
		AssertNoErrors();
	}

	[Fact]
	public void AFlipInTheAirScoresExperienceAndCountsInTheStats()
	{
		StartVeteran();
		Own(Enums.FreakItem.Spring, 1);
		PlayCheckpoint(1, 1);
		Program.Command("press Gas");
		Player.Run(2);
		Tap("Spring", 1.5f);
		Land();
		Player.Run(1);
		// 500 for the flip, 100 for the air time.
		Assert.Equal(600, PlayerProgression.Experience);
		Tap("ingame_pause");
		// The distance is taken while paused, before the exit, so it should match the
		// MetersTravelled that the exit records.
		float meters = GameManager.CalculateDistance(RalvarexGenerator.START_POSITION, Car.instance.transform.position.x);
		Tap("exit_button", 3);
		Stats stats = PlayerProgression.Stats;
		Assert.Equal((0, 1), (stats.FrontFlips, stats.BackFlips));
		Assert.Equal(meters, stats.MetersTravelled, 2);
		Assert.True(stats.AirTime > 0 && stats.MetersTravelled > 0 && stats.OverallGametime > 0);
		AssertNoErrors();
	}

	[Fact]
	public void DrivingThroughTokensPaysCredits()
	{
		StartVeteran();
		PlayCheckpoint(1, 1);
		Program.Command("trigger Car/Body \"Token Stack 1\"");
		// The veteran starts with 5000 credits, and one token stack pays 100. Its collider is
		// turned off afterwards.
		Assert.Equal(5100, PlayerProgression.Credits);
		Assert.Equal("5100", UIManagerGame.instance.Credits.text);
		Assert.Equal(100, GameEvents.instance.TokenCount);
		Assert.False(Find("Token Stack 1").GetComponent<Collider2D>().enabled);
		AssertNoErrors();
	}

	[Fact]
	public void TheMagnetCollectsTheTokensWithinItsReach()
	{
		StartVeteran();
		Own(Enums.FreakItem.Magnet, 1);
		PlayCheckpoint(1, 1);
		// With a magnet, stack 0 is already collected when the race starts (100 tokens), while
		// stack 1 lies out of its reach and stays active.
		Assert.Equal(100, GameEvents.instance.TokenCount);
		Assert.False(Find("Token Stack 0").GetComponent<Collider2D>().enabled);
		Assert.True(Find("Token Stack 1").GetComponent<Collider2D>().enabled);
		AssertNoErrors();
	}

	[Fact]
	public void TheGhettoCarsSkillMakesTokensWorthMoreFromLevelBInEveryRace()
	{
		StartVeteran();
		FreakData.Vehicle ghetto = BellariaUtils.CreateVehicle(Enums.Vehicle.Second, Enums.VehicleLevel.Level_C);
		// The new car goes in at index 0 and becomes the current vehicle before the first race.
		PlayerProgression.Vehicles.Insert(0, GameInfo.CurrentVehicle = ghetto);
		// Each race a token stack pays, then the race starts over.
		void TwoRaces(int paid)
		{
			for (int i = 0; i < 2; i++)
			{
				int credits = PlayerProgression.Credits;
				Program.Command("trigger Car/Body \"Token Stack 1\"");
				Assert.Equal(credits + paid, PlayerProgression.Credits);
				Tap("ingame_pause");
				Tap("retry_button", 2);
			}
		}
		PlayCheckpoint(1, 1);
		// At level C each stack pays the plain 100.
		TwoRaces(100);
		// Back in the menu the car reaches level B; from the tuning window to the map.
		Tap("ingame_pause");
		Tap("exit_button", 3);
		ghetto.Level = Enums.VehicleLevel.Level_B;
		Tap("next_button", 2);
		PlayCheckpoint(1, 1);
		// At level B the same stack pays 110, ten percent more, in both races.
		TwoRaces(110);
		Tap("ingame_pause");
		Tap("exit_button", 3);
		// After leaving the race the token multiplier is back to 1.
		Assert.Equal(1f, GameManager.TokenMagnification, 3);
		AssertNoErrors();
	}

	[Fact]
	public void PlayStartsTheAnalyticsSessionWhichLastsIntoTheRace()
	{
		TextWriter console = System.Console.Out;
		StringWriter log = new StringWriter();
		// Console output is captured so that the analytics lines can be counted. It is restored in
		// finally so that a failure does not leave Console redirected for later tests.
		System.Console.SetOut(log);
		try
		{
			StartVeteran();
			PlayCheckpoint(1, 1);
		}
		finally
		{
			System.Console.SetOut(console);
		}
		// Exactly one session-start line over the menu and the race, so entering the race does not
		// start a second session.
		Assert.Single(log.ToString().Split('\n'), line => line.StartsWith("talkingdata session start"));
		Assert.NotNull(Find("Talkingdata").GetComponent<TalkingDataManager>());
		AssertNoErrors();
	}

	[Fact]
	public void ABoardHitHardDropsOffTheBridge()
	{
		StartVeteran();
		PlayCheckpoint(1, 1);
		Program.Command("press Gas");
		Player.Run(2);
		GameObject board = Find("Board 1");
		Program.Command("collide \"Front Tire\" \"Board 1\"");
		// A hard front-tire hit drops the board: its body stops being kinematic and its collider
		// turns off, and within 4 s the board is destroyed.
		Assert.False(board.GetComponent<Rigidbody2D>().isKinematic);
		Assert.False(board.GetComponent<Collider2D>().enabled);
		Player.Run(4);
		Assert.True(board == null);
		AssertNoErrors();
	}

	[Fact]
	public void AGiftPackBoughtInTheRaceGivesItsCarOnceThePaymentGoesThrough()
	{
		StartVeteran();
		PlayCheckpoint(1, 1);
		Tap("gift_Pack 1", 2);
		// Without an approved payment the purchase fails and shows the dialog; ApproveNextPayment
		// lets the second attempt go through.
		Assert.True(UIManagerGame.instance.PurchaseFailedDialog.activeSelf);
		Tap("close_button");
		Assert.False(UIManagerGame.instance.PurchaseFailedDialog.activeSelf);
		FCUnityBridge.ApproveNextPayment();
		Tap("gift_Pack 1", 2);
		Assert.Equal((Enums.Vehicle.First, Enums.VehicleLevel.Level_A), (PlayerProgression.Vehicles[0].Type, PlayerProgression.Vehicles[0].Level));
		Assert.True(PlayerProgression.PackageBought[1]);
		Assert.Contains("\"Paid\":true", SaveFile);
		AssertNoErrors();
	}

	[Fact]
	public void SharingAThreeStarResultPaysTheTokensAgainOnceADay()
	{
		StartVeteran();
		PlayCheckpoint(1, 1);
		Program.Command("trigger Car/Body \"Token Stack 1\"");
		DriveToTheFinish();
		Tap("friend_share_button", 2);
		// The stack paid 100 (5100); sharing the three-star result pays the 100 tokens again, so
		// 5200, and the rewards line shows 200. The second share the same day pays nothing.
		Assert.Equal(5200, PlayerProgression.Credits);
		Assert.Equal("200", UIManagerGame.instance.VictoryPanel.transform.FindChild("Rewards Container/tokens/amount-text").GetComponent<TextMesh>().text);
		Tap("weixin_share_button", 2);
		Assert.Equal(5200, PlayerProgression.Credits);
		AssertNoErrors();
	}
}
