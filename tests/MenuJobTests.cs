/*
 * MenuJobTest adds menu helpers to GameTest: Resume saves what a test changed and starts again at
 * the main menu, GiveGems grants gems through the IAP handler, Text reads a label, and Key sends a
 * key. MenuJobTests then runs single menu jobs: start-up language, a clock set back, options,
 * sound, the back key, sign-in and share rewards, the server notice, the menu tutorials, the daily
 * challenge and a boss gem grant at start. Many checks read recorded bridge calls, opened URLs or
 * the save file text.
 */
using System;
using com.fangcun;
using com.pelvonia.freak;
using UnityEngine;
using Xunit;

// The menu's jobs as a player does them: most start from a player past the tutorials at the main menu.
public abstract class MenuJobTest : GameTest
{
	protected MenuJobTest()
	{
		// The SDK and the notification plug-in outlive a restart; each test reads only its own calls.
		FCUnityBridge.Calls.Clear();
		UnityPlayerNotificationManager.Scheduled.Clear();
	}

	protected UIManagerMenu UI => UIManagerMenu.instance;

	// The progress as the test has changed it saved, the game started again and Play tapped.
	protected void Resume()
	{
		// Saving has to come first: Restart clears every static, so unsaved changes would be lost.
		BellariaUtils.SavePlayerData();
		Restart();
		Tap("play_button", 2);
	}

	// Gems granted by the game server, as a reward grants them.
	protected void GiveGems(int gems)
	{
		// The empty callback ignores the result; half a second lets the grant reach
		// PlayerProgression.
		GameInfo.CurrentIapHandler.AddGem(gems, 0, delegate { });
		Player.Run(0.5f);
	}

	protected string Text(string path) => Find(path).GetComponent<TextMesh>().text;

	protected void Key(string key) => Program.Command("key " + key);

}

public class MenuJobTests : MenuJobTest
{
	[Fact]
	public void M1_TheLanguageIsChineseOnceTheCloudsAreGone()
	{
		// Even with English picked before the restart, the game must come up in zh-CHS.
		SmartLocalization.LanguageManager.Instance.ChangeLanguage("en");
		Restart();
		Assert.Equal("zh-CHS", SmartLocalization.LanguageManager.Instance.LoadedLanguage);
		Assert.Null(Find("Cloud Handle"));
		AssertNoErrors();
	}

	[Fact]
	public void M3_AClockSetBackSinceTheLastSaveTakesThePlayButtonAway()
	{
		StartVeteran();
		// A save time a day ahead makes the present clock look set back.
		PlayerProgression.SaveTime = DateTime.Now.AddDays(1);
		BellariaUtils.SavePlayerData();
		Restart();
		Assert.True(CurtainPanel.instance.ChangeTimePanel.activeSelf);
		Assert.True(CurtainPanel.instance.PlayButton == null);
		Assert.Equal(Enums.Window.Start, GameInfo.CurrentWindow);
		AssertNoErrors();
	}

	[Fact]
	public void M5_OptionsOpenTheLinksAndCloseBackToTheMainMenu()
	{
		StartVeteran();
		// Calls made before the options open are skipped, so only the buttons' own calls are
		// compared.
		int calls = FCUnityBridge.Calls.Count;
		Tap("options_button");
		Assert.True(UI.OptionsPanel.activeSelf);
		Tap("privacy_button");
		Tap("team_button");
		Tap("more_games_button");
		Tap("serve_button");
		// Privacy and team open URLs, while more games and service go through the bridge.
		Assert.Equal(new[] { "http://racing-studio.example/privacypolicy.html", "http://racing-studio.example/credits.html" }, Player.OpenedUrls);
		// GetRange takes only the calls made after the remembered count.
		Assert.Equal(new[] { "moreGame", "customService" }, FCUnityBridge.Calls.GetRange(calls, FCUnityBridge.Calls.Count - calls));
		Tap("OptionsPanel/Close Button");
		Assert.False(UI.OptionsPanel.activeSelf);
		Assert.Equal(Enums.Window.MainMenu, GameInfo.CurrentWindow);
		AssertNoErrors();
	}

	[Fact]
	public void M6_SoundTurnedOffInTheOptionsStaysOffAfterARestart()
	{
		StartVeteran();
		Tap("options_button");
		Tap("sfx_button");
		Tap("music_button");
		Assert.False(GameInfo.SFXEnabled);
		// The Disabled sprite under the SFX button shows the off state.
		Assert.True(Find("OptionsPanel/Options Container/SFX Button/SFX Sprite/Disabled").GetComponent<SpriteRenderer>().enabled);
		Restart();
		Assert.False(GameInfo.SFXEnabled);
		Assert.False(GameInfo.MusicEnabled);
		// The music field is private, so reflection reads it to check the music was started but is
		// paused.
		var music = (FMOD.Studio.EventInstance)typeof(MenuSoundManager).GetField("music",
			System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(MenuSoundManager.instance);
		Assert.True(music.Started && music.Paused);
		AssertNoErrors();
	}

	[Fact]
	public void M7_BackOnTheMainMenuAsksAndExitQuitsOnceTheSdkAgrees()
	{
		StartVeteran();
		// Escape acts as the back key; on the main menu it opens the exit dialog.
		Key("escape");
		Assert.True(UI.ExitConfirmationDialog.activeSelf);
		Tap("exit_button");
		Assert.Contains("exit", FCUnityBridge.Calls);
		Assert.True(Player.QuitRequested);
		AssertNoErrors();
	}

	[Fact]
	public void M8_BackClosesTheShopAndLeavesTheGarage()
	{
		StartVeteran();
		Tap("shop_button");
		Key("escape");
		Assert.False(UI.ShopPanel.activeSelf);
		Assert.Equal(Enums.Window.MainMenu, GameInfo.CurrentWindow);
		Tap("car_button");
		Assert.True(UI.GaragePanel.activeSelf);
		Key("escape");
		Assert.False(UI.GaragePanel.activeSelf);
		Assert.True(UI.MainMenuPanel.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void M11_SigningInGivesTheDaysRewardOnceADayAndSaves()
	{
		StartVeteran();
		Tap("sign_in_panel_button");
		Tap("sign_in_button");
		Assert.Equal(15000, PlayerProgression.Credits);
		Assert.Equal(1, PlayerProgression.CurrentSigninDay);
		// The save text must show both day counters at 1, side by side.
		Assert.Contains("\"CurrentSigninDay\":1,\"TotalSigninDay\":1", SaveFile);
		// A second sign-in on the same day changes nothing.
		Tap("sign_in_button");
		Assert.Equal((15000, 1), (PlayerProgression.Credits, PlayerProgression.CurrentSigninDay));
		AssertNoErrors();
	}

	[Fact]
	public void M12_SharingGivesTodaysSignInRewardOnceADay()
	{
		StartVeteran();
		Tap("sign_in_panel_button");
		Tap("friend_share_button", 2);
		Assert.Equal(15000, PlayerProgression.Credits);
		Assert.True(UI.RewardDialog.activeSelf);
		// The next share-reward refresh must be tomorrow, matched as yyyy-MM-dd at the start of
		// the saved value.
		Assert.Contains("\"NextShareRewardRefreshTime\":\"" + DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"), SaveFile);
		// A share through the other channel on the same day gives nothing more.
		Tap("weixin_share_button", 2);
		Assert.Equal(15000, PlayerProgression.Credits);
		AssertNoErrors();
	}

	[Fact]
	public void M32_TheServerNoticeShowsOverTheMainMenuAndClosesBackToIt()
	{
		StartVeteran();
		Restart();
		// As a notice setting with Show 1 from the server sets it.
		GameInfo.ShowNotice = true;
		Tap("play_button", 2);
		Assert.True(UI.NoticeDialog.activeSelf);
		Assert.Equal(Enums.Window.Notice, GameInfo.CurrentWindow);
		Tap("NoticeDialog/Close Button");
		Assert.False(UI.NoticeDialog.activeSelf);
		Assert.Equal(Enums.Window.MainMenu, GameInfo.CurrentWindow);
		AssertNoErrors();
	}

	[Fact]
	public void M33_TheCharacterTutorialEndsAtItsLastStepAndTheComposeTutorialFollows()
	{
		StartVeteran();
		// Only these two tutorials are reopened; the others stay done.
		PlayerProgression.CharacterTutorialCompleted = PlayerProgression.ComposeTutorialCompleted = false;
		Resume();
		Tap("character_panel_button");
		Tap("upgrade_character_Credit");
		Tap("next_character_button");
		Tap("select_character");
		Assert.Equal((2, true), (PlayerProgression.Characters[0].CurrentLevel, PlayerProgression.Characters[1].Bought));
		// Selecting doesn't end the tutorial; closing the panel does.
		Assert.False(PlayerProgression.CharacterTutorialCompleted);
		Tap("CharacterPanel/Close Button");
		Assert.True(PlayerProgression.CharacterTutorialCompleted);
		Assert.Null(Find("CharacterTutorial(Clone)"));
		Assert.NotNull(Find("ComposeTutorial(Clone)"));
		AssertNoErrors();
	}

	[Fact]
	public void M33_TheShopTutorialLocksTheListGivesTheFirstUpgradeAndConsumablesAndEndsAfterItsSlider()
	{
		StartVeteran();
		PlayerProgression.ShopTutorialCompleted = false;
		Resume();
		int credits = PlayerProgression.Credits;
		Tap("car_button");
		Tap("car_button");
		Tap("TopSpeed Upgrade");
		// Credits are unchanged, so the tutorial's first upgrade is free.
		Assert.Equal((1, credits), (GameInfo.CurrentVehicle.TopSpeedUpgrades, PlayerProgression.Credits));
		Tap("freak_tab");
		VerticalScroll list = Find("Tab 3 Content").GetComponent<VerticalScroll>();
		Assert.True(list.scrollDisable);
		Tap("Helmet Item");
		Tap("Magnet Item");
		Tap("Spring Item");
		Assert.True(GameInfo.GetFreakItem(Enums.FreakItem.Helmet).Bought);
		Assert.Equal(0, PlayerProgression.PremiumCredits);
		Program.Command("drag \"Tab 3 Content\" 0 8");
		Tap("ballon Item");
		Assert.False(PlayerProgression.ShopTutorialCompleted);
		Tap("ExtraTime Item");
		// ExtraTime, not ballon, ends the tutorial and lets the list scroll again.
		Assert.True(PlayerProgression.ShopTutorialCompleted);
		Assert.False(list.scrollDisable);
		AssertNoErrors();
	}

	[Fact]
	public void M37_TheDailyChallengeOpensOnceADayAndSchedulesItsReminder()
	{
		StartVeteran();
		Tap("next_button", 2);
		Tap("daily_challenge_button");
		DateTime next = DateTime.Parse(PlayerPrefs.GetString("NextDailyChallenge"));
		// The next opening is between 23 hours and a day from now.
		Assert.InRange(next, DateTime.Now.AddHours(23), DateTime.Now.AddDays(1));
		// The reminder is scheduled under id 100.
		Assert.True(UnityPlayerNotificationManager.Scheduled.ContainsKey(100));
		AssertNoErrors();
	}

	[Fact]
	public void X6_TheStartAfterLoginGrantsTheGemsOfTheBeatenBoss()
	{
		StartVeteran();
		// The next episode open: its boss was beaten.
		PlayerProgression.Episodes[1].Available = true;
		BellariaUtils.SavePlayerData();
		Restart();
		Assert.True(PlayerProgression.Episodes[0].BossBeaten);
		// The grant is recorded as a bridge AddGem call for 50 gems.
		Assert.Contains("AddGem 50 20480", FCUnityBridge.Calls);
		Assert.Equal(50, PlayerProgression.PremiumCredits);
		AssertNoErrors();
	}
}
