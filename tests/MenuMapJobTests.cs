/*
 * Drives the episode map reached from next_button. Tapping a checkpoint opens a level preview
 * bound to that checkpoint's data, and the boss checkpoint opens the boss panel instead. The play
 * and endless buttons spend the episode's fuel cost, then Player.Run lets the game scene load
 * before the saved fuel is checked.
 */
using com.pelvonia.freak;
using UnityEngine;
using Xunit;

// The map: checkpoint and boss previews, playing a checkpoint, endless mode.
public class MenuMapJobTests : MenuJobTest
{
	[Fact]
	public void M34_ACheckpointOnTheMapOpensItsPreviewAndTheBossItsOwn()
	{
		StartVeteran();
		Tap("next_button", 2);
		Tap("Episode 1 Checkpoint 1");
		Assert.True(UI.LevelPanel.activeSelf);
		// Same checks that the preview holds the very object from PlayerProgression, not an equal
		// copy.
		Assert.Same(PlayerProgression.Episodes[0].Checkpoints[0], GameInfo.CurrentCheckpointData);
		Assert.Equal("1", Text("LevelPanel/Number Text"));
		Assert.Equal(GameInfo.CurrentEpisodeData.FuelCost.ToString(), Text("LevelPanel/Play Button/Play Checkpoint Sprite/Fuel Cost Text"));
		Tap("LevelPanel/Close Button");
		Assert.False(UI.LevelPanel.activeSelf);
		// FindIndex counts from 0 while map names count from 1, so a boss at index 4 is tapped as
		// "Episode 1 Checkpoint 5".
		int boss = PlayerProgression.Episodes[0].Checkpoints.FindIndex(x => x.Boss) + 1;
		Tap("Episode 1 Checkpoint " + boss);
		Assert.True(UI.BossPanel.activeSelf);
		Assert.Equal(Enums.CutScene.PreScene, GameInfo.CutScene);
		AssertNoErrors();
	}

	[Fact]
	public void M35_PlayingACheckpointSpendsItsFuelSavesAndLoadsTheGame()
	{
		StartVeteran();
		Tap("next_button", 2);
		Tap("Episode 1 Checkpoint 1");
		// The expectation assumes a full tank of 10 when the map opens, so a cost of 3 would leave
		// 7.
		int fuel = 10 - GameInfo.CurrentEpisodeData.FuelCost;
		Tap("play_checkpoint_button");
		Assert.Equal(fuel, PlayerProgression.Fuel);
		// A reminder for when the tank is full again.
		Assert.True(UnityPlayerNotificationManager.Scheduled.ContainsKey(200));
		AssertNoErrors();
		Player.Run(2);
		Assert.Equal("GameScene", Application.loadedLevelName);
		// The quoted key and trailing comma keep an expected 7 from matching a saved 70 or another
		// key ending in Fuel.
		Assert.Contains("\"Fuel\":" + fuel + ",", SaveFile);
	}

	[Fact]
	public void M36_EndlessModeSpendsTheEpisodesFuelAndLoadsTheEndlessGame()
	{
		StartVeteran();
		Tap("next_button", 2);
		Tap("endless_button");
		Assert.True(UI.EndlessPanel.activeSelf);
		int fuel = 10 - GameInfo.CurrentEpisodeData.FuelCost;
		Tap("play_endless_button");
		Assert.True(GameInfo.EndlessLevel);
		Assert.Equal(fuel, PlayerProgression.Fuel);
		AssertNoErrors();
		Player.Run(2);
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.Contains("\"Fuel\":" + fuel + ",", SaveFile);
	}
}
