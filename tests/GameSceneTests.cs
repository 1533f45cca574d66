using UnityEngine;
using Xunit;

public class GameSceneTests : GameTest
{
	// From the map: the first checkpoint of the first episode, its preview, then Play.
	void PlayFirstCheckpoint()
	{
		StartVeteran();
		Tap("next_button", 2);
		Tap("Episode 1 Checkpoint 1");
		Tap("play_checkpoint_button", 4);
		Assert.Equal("GameScene", Application.loadedLevelName);
		Program.Command("collide \"Rear Tire\" \"Terrain Block 0\"");
	}

	[Fact]
	public void HoldingGasDrivesTheCarAndTheHudFollows()
	{
		PlayFirstCheckpoint();
		Assert.Equal(9, PlayerProgression.Fuel);
		float start = Car.instance.transform.position.x;
		string timer = UIManagerGame.instance.Timer.text;
		Program.Command("press Gas");
		Player.Run(3);
		Assert.True(Car.instance.transform.position.x > start + 5);
		Assert.True(CarInfo.Speed > 0);
		Assert.True(GameManager.IsRunning);
		Assert.NotEqual(timer, UIManagerGame.instance.Timer.text);
		Program.Command("release Gas");
		Assert.True(Errors.ToString() == "", Errors.ToString());
	}

	[Fact]
	public void PauseStopsTimeAndResumeStartsItAgain()
	{
		PlayFirstCheckpoint();
		Tap("ingame_pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(UIManagerGame.instance.PausePanel.activeSelf);
		float x = Car.instance.transform.position.x;
		Player.Run(1);
		Assert.Equal(x, Car.instance.transform.position.x);
		Tap("ingame_resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(UIManagerGame.instance.PausePanel.activeSelf);
		Assert.True(Errors.ToString() == "", Errors.ToString());
	}
}
