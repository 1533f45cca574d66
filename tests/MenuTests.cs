/*
 * Checks the main menu's first state, the round trip between the main menu and the episode map,
 * and the chain of scenes a play tap loads. Each is read from UIManagerMenu.instance,
 * GameInfo.CurrentWindow or Application.loadedLevelName.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void PlayOpensTheMainMenuWithTheCarAndOnePopup()
	{
		StartVeteran();
		UIManagerMenu ui = UIManagerMenu.instance;
		Assert.Equal(Enums.Window.MainMenu, GameInfo.CurrentWindow);
		Assert.True(ui.MainMenuPanel.activeInHierarchy);
		// Exactly one child under Car_position means the car is placed once, not stacked by
		// repeated setup.
		Assert.Equal(1, ui.MainMenuPanel.transform.FindChild("Car_position").childCount);
		// The coin pack offer comes before sign-in, and only one popup shows.
		Assert.True(ui.GiftPackDialog.activeSelf);
		Assert.False(ui.SigninPanel.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void NextGoesToTheMapAndBackReturnsToTheMainMenu()
	{
		StartVeteran();
		UIManagerMenu ui = UIManagerMenu.instance;
		Tap("next_button", 2);
		Assert.True(ui.EpisodePanel.activeSelf);
		Assert.False(ui.MainMenuPanel.activeSelf);
		Assert.Equal(Enums.Window.EpisodeSelector, GameInfo.CurrentWindow);
		Tap("back_to_mainmenu_button", 2);
		Assert.True(ui.MainMenuPanel.activeSelf);
		Assert.False(ui.EpisodePanel.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void EverySceneChangeGoesThroughThePreloaderToTheSceneNamed()
	{
		Restart();
		var scenes = new List<string>();
		Program.Command("tap play_button");
		// 150 frames are stepped, and a name is recorded only when it differs from the last one,
		// so the list holds each scene once per visit and in order.
		for (int i = 0; i < 150; i++)
		{
			Player.Step();
			if (scenes.Count == 0 || scenes[scenes.Count - 1] != Application.loadedLevelName) scenes.Add(Application.loadedLevelName);
		}
		Assert.Equal(new[] { "MenuScene", "PreloaderScene", "GameScene" }, scenes);
		AssertNoErrors();
	}
}
