/*
 * Plays whole game modes through the menus by tapping buttons and running the player clock: a boss
 * race that the player wins or loses, the boss icon in a later episode, endless runs whose radar
 * tracks the trip and the torch, and the prologue a new player starts with. Most tests begin with
 * StartVeteran, walk the map to a checkpoint, then check scene names, progression flags and HUD
 * objects. PlayBoss is shared by the first two tests and leaves the race running with the car
 * grounded, so each caller goes on from the same state.
 */
using UnityEngine;
using Xunit;

public class GameModeJobTests : GameLevelTest
{
	// The boss on the map: its preview, then Play; the cut scene before the race, then the countdown.
	void PlayBoss()
	{
		Tap("next_button", 2);
		// The sixth checkpoint of episode 1 has to be the boss one, or the BossBattle assertion
		// below fails.
		Tap("Episode 1 Checkpoint 6");
		Tap("play_checkpoint_button", 2);
		// The boss race loads CutScene first; six seconds of play are enough for it to hand over
		// to GameScene.
		Assert.Equal("CutScene", Application.loadedLevelName);
		Player.Run(6);
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.True(GameInfo.BossBattle);
		// Forcing contact between the rear tire and the first terrain block puts the car on the
		// ground, so a later gas press has grip.
		Program.Command("collide \"Rear Tire\" \"Terrain Block 0\"");
		Player.Run(3.5f);
	}

	[Fact]
	public void BeatingTheBossGivesTheEpisodeRewardsAndOpensTheNextEpisodeAfterTheCutScene()
	{
		StartVeteran();
		PlayBoss();
		Program.Command("press Gas");
		// Holds gas for at most 200 one-second steps and stops as soon as the scene changes, so a
		// race that never ends fails the next assertion instead of looping forever.
		for (int i = 0; i < 200 && Application.loadedLevelName == "GameScene"; i++) Player.Run(1);
		Assert.Equal("CutScene", Application.loadedLevelName);
		Player.Run(6);
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Assert.True(PlayerProgression.Episodes[0].BossBeaten);
		Assert.True(PlayerProgression.Episodes[1].Available && PlayerProgression.Episodes[1].Checkpoints[0].Unlocked);
		// After the boss is beaten the totals must come to exactly 15000 credits and 50 gems.
		Assert.Equal((15000, 50), (PlayerProgression.Credits, PlayerProgression.PremiumCredits));
		Assert.False(GameInfo.BossBattle);
		AssertNoErrors();
		// Restart clears every static but keeps the data folder, so these flags prove the win was
		// saved and not just held in memory.
		Restart();
		Assert.True(PlayerProgression.Episodes[0].BossBeaten && PlayerProgression.Episodes[1].Available);
	}

	[Fact]
	public void ABossThatReachesTheEndFirstWinsTheRace()
	{
		StartVeteran();
		PlayBoss();
		Assert.True(RadarScript.instance.BossIcon.activeSelf);
		// With a thinner frame a wheel's ray meets only the wheel and the track: still on the ground.
		Find("Boss Car").GetComponent<BoxCollider2D>().size = new Vector2(3.5f, 0.8f);
		// A short run lets physics apply the new collider size before the wheel flags are read.
		Player.Run(0.1f);
		AiCarController boss = Object.FindObjectOfType<AiCarController>();
		Assert.True(boss.fWheelDown && boss.rWheelDown);
		// Gas is never pressed, so the player's car stays back while the loop waits up to 200
		// seconds for the boss to end the game.
		for (int i = 0; i < 200 && !GameManager.IsDead; i++) Player.Run(1);
		Assert.Equal(Enums.DeathType.BossLose, GameManager.deathType);
		// A boss x at or past the generated track length shows that it reached the end.
		Assert.True(Object.FindObjectOfType<AiCar>().transform.position.x >= RalvarexGenerator.Length);
		// This gives the game-over notification time to come up before its text is read.
		Player.Run(4.5f);
		Assert.Equal("UI.GameOver_Boss", UIManagerGame.instance.GameOverNotification.transform.FindChild("Text").GetComponent<TextMesh>().text);
		Assert.False(PlayerProgression.Episodes[0].BossBeaten);
		AssertNoErrors();
	}

	[Fact]
	public void TheEscobarBossRaceShowsTheSpecialDeliveryIcon()
	{
		StartVeteran();
		// FindIndex is zero-based while checkpoint names start at 1: if the boss is the sixth
		// entry, FindIndex gives 5 and the tap targets Checkpoint 6. Episode 5 is index 4.
		int boss = PlayerProgression.Episodes[4].Checkpoints.FindIndex(x => x.Boss) + 1;
		Tap("next_button", 2);
		Tap("Episode 5 Checkpoint " + boss);
		Tap("play_checkpoint_button", 2);
		// Six seconds cover the cut scene before the race, as in PlayBoss.
		Player.Run(6);
		Assert.True(GameInfo.BossBattle);
		GameObject icon = Find("Left Corner/Stars/Boss Special Delivery Icon");
		// The icon is visible only if both the object and its renderer are on.
		Assert.True(icon.activeSelf && icon.GetComponent<SpriteRenderer>().enabled);
		AssertNoErrors();
	}

	[Fact]
	public void AnEndlessRunCountsTheTripAndAFlipPushesTheTorchBack()
	{
		StartVeteran();
		// Owning one spring lets the Spring button be tapped during the run.
		Own(Enums.FreakItem.Spring, 1);
		Tap("next_button", 2);
		Tap("Map Holder/Episode 1/Endless Button");
		Tap("play_endless_button", 4);
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.True(GameInfo.EndlessLevel);
		Assert.Equal(9, PlayerProgression.Fuel);
		RadarScript radar = RadarScript.instance;
		// An endless run has no finish, so the radar keeps its finish icon off.
		Assert.False(radar.FinishIcon.activeSelf);
		Program.Command("collide \"Rear Tire\" \"Terrain Block 0\"");
		Program.Command("press Gas");
		Player.Run(10);
		// The trip meter shows whole meters from the track start to the car, because the distance
		// is cast to int: 123.9 shows as 123.
		Assert.Equal(((int)GameManager.CalculateDistance(RalvarexGenerator.START_POSITION, Car.instance.transform.position.x)).ToString(), radar.TripMeter.text);
		Assert.True(radar.TorchIcon.activeSelf);
		float torch = radar.TorchIcon.transform.localPosition.x;
		// The spring launches the car, and 1.5 seconds in the air give the car time to flip.
		Tap("Spring", 1.5f);
		Land();
		Player.Run(2);
		// A smaller x means the torch moved back on the radar.
		Assert.True(radar.TorchIcon.transform.localPosition.x < torch);
		AssertNoErrors();
	}

	[Fact]
	public void AFastSpinningCarFlipsThriceInOneJumpAndTheLastFlipWetsTheTorchForItsFullTime()
	{
		StartVeteran();
		Own(Enums.FreakItem.Spring, 1);
		// Top spin upgrades make the car turn fast enough for three flips in one jump.
		GameInfo.CurrentVehicle.SpinUpgrades = Constants.VEHICLE_TOP_UPGRADE;
		Tap("next_button", 2);
		Tap("Map Holder/Episode 1/Endless Button");
		Tap("play_endless_button", 4);
		Program.Command("collide \"Rear Tire\" \"Terrain Block 0\"");
		Program.Command("press Gas");
		Player.Run(10);
		// Back flips at 270, 450 and 630 degrees of the jump's spin.
		Program.Command("tap Spring");
		TextMesh spin = UIManagerGame.instance.SpinScore;
		// Polls in 0.05-second steps, a second at most in all, until the spin score reads 1500-.
		for (int i = 0; i < 20 && spin.text != "1500-"; i++) Player.Run(0.05f);
		Assert.Equal("1500-", spin.text);
		// Lets the jump finish before Land.
		Player.Run(0.3f);
		Land();
		// Nearly two seconds after the last flip the torch is still moving back.
		Transform torch = RadarScript.instance.TorchIcon.transform;
		// The first x is taken 0.2 seconds after landing, and 0.3 seconds later it must still be
		// falling.
		Player.Run(0.2f);
		float x = torch.localPosition.x;
		Player.Run(0.3f);
		Assert.True(torch.localPosition.x < x);
		AssertNoErrors();
	}

	[Fact]
	public void ANewPlayersFirstPlayIsThePrologueAfterWhichTheStarterCarRacesFromTheMap()
	{
		// Nothing has been saved in this test's fresh data folder yet, so Play leads into the
		// prologue.
		Restart();
		Tap("play_button", 2);
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.True(GameInfo.Tutorial);
		// The gas pedal slides in and the game waits for it.
		Player.Run(4);
		// A time scale of 0 means the game is frozen until the pedal is pressed.
		Assert.Equal(0, Time.timeScale);
		Program.Command("press Gas");
		Assert.Equal(1, Time.timeScale);
		Program.Command("collide \"Rear Tire\" \"Terrain Block 0\"");
		Player.Run(5);
		// Trigger commands fire the tutorial zones on the front tire directly, so the test doesn't
		// rely on the car reaching them.
		Program.Command("trigger \"Front Tire\" \"Tutorial Trigger ShowBrake\"");
		Player.Run(2);
		Program.Command("trigger \"Front Tire\" \"Tutorial Trigger BrakeSpin\"");
		// BrakeSpin freezes time until the brake is pressed; pressing it resumes at half speed.
		Assert.Equal(0, Time.timeScale);
		Program.Command("release Gas");
		Program.Command("press Break");
		Player.Run(0.2f);
		Assert.Equal(0.5f, Time.timeScale);
		Program.Command("release Break");
		Program.Command("trigger \"Front Tire\" \"Tutorial Trigger GasSpin\"");
		Program.Command("press Gas");
		Player.Run(1);
		// After GasSpin and a second of gas, time runs at full speed and gravity is back at -9.81.
		Assert.Equal((1f, -9.81f), (Time.timeScale, Physics2D.gravity.y));
		Program.Command("trigger \"Front Tire\" \"Tutorial Trigger ShowBoost\"");
		Player.Run(2);
		Tap("Boost");
		Assert.Equal(2, TutorialManager.instance.BoostShots);
		Program.Command("trigger \"Front Tire\" \"Tutorial Trigger CoinTrigger\"");
		Program.Command("trigger \"Front Tire\" \"Tutorial Trigger ShowSpring\"");
		Player.Run(2);
		Tap("Spring", 0.3f);
		Assert.Equal(2, TutorialManager.instance.SpringShots);
		// A height above the ride height means the spring lifted the car off the track.
		Assert.True(Car.instance.transform.position.y > Car.RIDE_HEIGHT);
		Player.Run(1.5f);
		Land();
		Program.Command("press Gas");
		// Allows up to 100 one-second steps of gas to reach the end of the prologue.
		for (int i = 0; i < 100 && Application.loadedLevelName == "GameScene"; i++) Player.Run(1);
		Assert.Equal("CutScene", Application.loadedLevelName);
		Player.Run(6);
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Assert.True(PlayerProgression.TutorialCompleted);
		Assert.False(GameInfo.Tutorial);
		Assert.True(UIManagerMenu.instance.RewardDialog.activeSelf);
		// The starter car, picked in the garage, races from the map in the same session (the menu
		// tutorials, whose overlays would take these taps, done).
		PlayerProgression.CharacterTutorialCompleted = PlayerProgression.ComposeTutorialCompleted =
			PlayerProgression.AchievementTutorialCompleted = PlayerProgression.ShopTutorialCompleted = true;
		Tap("RewardDialog/Close Button");
		Tap("stats_button");
		Tap("StatsPanel/Close Button");
		// Opening the stats must leave the reward dialog closed and count one character.
		Assert.Equal((false, 1), (UIManagerMenu.instance.RewardDialog.activeSelf, PlayerProgression.Stats.CharacterCount));
		Tap("car_button");
		Tap("car_button");
		// The starter car, Vehicles[0], must be current before going on to the map.
		Assert.Same(PlayerProgression.Vehicles[0], GameInfo.CurrentVehicle);
		Tap("car_button");
		Tap("next_button");
		Tap("next_button", 2);
		Tap("Episode 1 Checkpoint 1");
		// Three seconds cover the load, and the car raced must be the first vehicle type.
		Tap("play_checkpoint_button", 3);
		Assert.Equal(("GameScene", Enums.Vehicle.First), (Application.loadedLevelName, GameInfo.CurrentVehicle.Type));
		AssertNoErrors();
	}
}
