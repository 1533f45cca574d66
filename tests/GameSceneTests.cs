/*
 * Checks the basic race loop on episode 1's first checkpoint for a veteran player: holding gas
 * moves the car and updates speed and the timer, and pausing freezes time until resume. Both tests
 * start through StartVeteran and PlayCheckpoint(1, 1).
 */
using UnityEngine;
using Xunit;

public class GameSceneTests : GameLevelTest
{
	[Fact]
	public void HoldingGasDrivesTheCarAndTheHudFollows()
	{
		StartVeteran();
		PlayCheckpoint(1, 1);
		Assert.Equal(9, PlayerProgression.Fuel);
		float start = Car.instance.transform.position.x;
		string timer = UIManagerGame.instance.Timer.text;
		Program.Command("press Gas");
		Player.Run(3);
		// Five units is the least forward travel accepted after three seconds of gas.
		Assert.True(Car.instance.transform.position.x > start + 5);
		Assert.True(CarInfo.Speed > 0);
		Assert.True(GameManager.IsRunning);
		Assert.NotEqual(timer, UIManagerGame.instance.Timer.text);
		Program.Command("release Gas");
		AssertNoErrors();
	}

	[Fact]
	public void PauseStopsTimeAndResumeStartsItAgain()
	{
		StartVeteran();
		PlayCheckpoint(1, 1);
		Tap("ingame_pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(UIManagerGame.instance.PausePanel.activeSelf);
		float x = Car.instance.transform.position.x;
		Player.Run(1);
		// A second of player time at time scale 0 must leave the car exactly where it was.
		Assert.Equal(x, Car.instance.transform.position.x);
		Tap("ingame_resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(UIManagerGame.instance.PausePanel.activeSelf);
		AssertNoErrors();
	}
}
