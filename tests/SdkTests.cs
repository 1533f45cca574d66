/*
 * Covers the SDK side. At login on restart the gem wallet file is read, and the IAP handler and
 * its item settings are set up. Sound settings arrive through an onFinish message to LorviRa. Gem
 * payments are refused or approved through FCUnityBridge.
 */
using System.Globalization;
using System.Linq;
using com.fangcun;
using UnityEngine;
using Xunit;

public class SdkTests : GameTest
{
	[Fact]
	public void LoginFetchesTheGemsHeldAndTheSettingsThatBuildTheShopAndTheGiftPacks()
	{
		// The server holds gems the save file does not.
		System.IO.Directory.CreateDirectory(DataPath);
		System.IO.File.WriteAllText(System.IO.Path.Combine(DataPath, "fcsdk_wallet.txt"), "20");
		// On a device whose calendar counts other years, the gift packs' dates are read as the server writes them.
		CultureInfo culture = CultureInfo.CurrentCulture;
		// th-TH uses the Thai Buddhist calendar, whose years run 543 ahead of the Gregorian, so
		// date parsing that follows the current culture would misread the packs' dates.
		CultureInfo.CurrentCulture = new CultureInfo("th-TH");
		// The finally restores the culture even if Restart throws, so later tests do not run under
		// the Thai calendar.
		try { Restart(); } finally { CultureInfo.CurrentCulture = culture; }
		Assert.True(LorviRa.Instance.mSdkLoginSuccess);
		Assert.Equal("20", UIManagerMenu.instance.PremiumCreditsText.text);
		Assert.True(CurtainPanel.instance.PlayButton.activeSelf);
		Assert.IsType<AndroidIapHandler>(GameInfo.CurrentIapHandler);
		PurchaseItem gems = GameInfo.CurrentIapHandler.PurchasableItems.Find(x => x.ID == "gem_60");
		Assert.Equal(("GEM", 60), (gems.Type, gems.Value));
		// This check is where a misread gift pack date would show.
		Assert.True(PlayerProgression.Events["event_level"].checkEnable());
		AssertNoErrors();
	}

	[Fact]
	public void AnSdkThatAsksForSilenceTurnsEffectsAndMusicOff()
	{
		Restart();
		Assert.True(GameInfo.SFXEnabled && GameInfo.MusicEnabled);
		Player.SendMessage("LorviRa", "onFinish", "{\"errCode\":100,\"gameSilent\":true}");
		// Half a second of play gives the message time to take effect before the flags are read.
		Player.Run(0.5f);
		Assert.False(GameInfo.SFXEnabled || GameInfo.MusicEnabled);
		AssertNoErrors();
	}

	[Fact]
	public void RefusedPaymentLeavesCreditsAndGemsAndShowsTheFailure()
	{
		StartVeteran();
		int credits = PlayerProgression.Credits, gems = PlayerProgression.PremiumCredits;
		Tap("shop_button");
		// No ApproveNextPayment precedes this tap, so the payment is refused.
		Tap("gems_60", 2);
		Assert.Contains(FCUnityBridge.Calls, c => c.StartsWith("pay gem_60"));
		Assert.Equal((credits, gems), (PlayerProgression.Credits, PlayerProgression.PremiumCredits));
		Assert.True(UIManagerMenu.instance.PurchaseFailedDialog.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void ApprovedPaymentAddsTheGemsSavesAndUnlocksAnAchievement()
	{
		StartVeteran();
		int gems = PlayerProgression.PremiumCredits;
		Tap("shop_button");
		FCUnityBridge.ApproveNextPayment();
		Tap("gems_60", 2);
		Assert.Equal(gems + 60, PlayerProgression.PremiumCredits);
		Assert.True(PlayerProgression.Paid);
		Assert.Contains("\"Paid\":true", SaveFile);
		// The first payment unlocks an achievement, with a notice that hides again.
		Assert.Equal(1, PlayerProgression.Stats.ChargeCount);
		UIManagerMenu ui = UIManagerMenu.instance;
		Assert.Equal("UI.AchievementUnlocked", ui.notificationBox.transform.FindChild("Text").GetComponent<TextMesh>().text);
		Assert.True(ui.notificationBox.gameObject.activeSelf);
		// Three seconds pass before the notice is checked as hidden again.
		Player.Run(3);
		Assert.False(ui.notificationBox.gameObject.activeSelf);
		AssertNoErrors();
	}
}
