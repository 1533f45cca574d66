/*
 * Loads the splash scene and checks it stays for half a second. Within the next second it must
 * hand over to the menu scene with player progression initialized.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void SplashShowsItsImagesThenActivatesTheMenu()
	{
		Player.LoadScene("SplashScene");
		Player.Run(0.5f);
		Assert.Equal("SplashScene", Application.loadedLevelName);
		Player.Run(1);
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Assert.True(PlayerProgression.Initialized);
		// Errors.ToString() is the failure message, so any recorded exceptions are printed when
		// the check fails.
		Assert.True(Player.Exceptions.Count == 0, Errors.ToString());
	}
}
