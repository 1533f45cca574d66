/*
 * Exercises the menu's money screens. The gem shop is rebuilt from the IAP handler's item list
 * when it opens. The other tests cover the credits button, the one-yuan full tank, fuel regained
 * on resume, and the gift pack whose PackageBought flag survives a restart. Payments go through
 * only after FCUnityBridge.ApproveNextPayment, and its recorded calls are then checked.
 */
using System;
using System.Linq;
using com.fangcun;
using UnityEngine;
using Xunit;

// Coins, fuel and gift packs.
public class MenuShopJobTests : MenuJobTest
{
	[Fact]
	public void M20_TheGemShopShowsTheStoresGemPacksAsTheyAreWhenItOpens()
	{
		StartVeteran();
		Tap("shop_button");
		Transform cells = UI.ShopPanel.GetComponent<CreditScroll>().ScrollContainer.transform;
		Assert.True(cells.FindChild("gems_320/Best Value Text").gameObject.activeSelf);
		// Closing the shop first means the next tap reopens it, so the edited item list is read
		// again.
		Key("escape");
		// The store now offers two packs, the second no longer on sale.
		GameInfo.CurrentIapHandler.PurchasableItems.RemoveAll(x => x.Name == "gems_750" || x.Name == "gems_1500");
		GameInfo.CurrentIapHandler.PurchasableItems.Find(x => x.Name == "gems_320").OnSale = false;
		Tap("shop_button");
		// Only active cells are compared, so cells for the removed packs pass only if they are
		// inactive or gone.
		Assert.Equal(new[] { "gems_60", "gems_320" }, cells.Cast<Transform>().Where(x => x.gameObject.activeSelf).Select(x => x.name));
		Assert.False(cells.FindChild("gems_320/Best Value Text").gameObject.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void M21_TheCreditsButtonGivesItsCreditsForNothing()
	{
		StartVeteran();
		Program.Command("tap credits_button 10000");
		Assert.Equal(15000, PlayerProgression.Credits);
		Assert.Equal("15000", UI.CreditsText.text);
		AssertNoErrors();
	}

	[Fact]
	public void M22_TheOneYuanTankFillsUpOnceADay()
	{
		StartVeteran();
		PlayerProgression.Fuel = 2;
		Tap("fuel_button");
		Assert.True(UI.FuelPanel.activeSelf);
		FCUnityBridge.ApproveNextPayment();
		Tap("1fullfuel", 2);
		Assert.Contains(FCUnityBridge.Calls, c => c.StartsWith("pay 1fullfuel"));
		Assert.Equal(10, PlayerProgression.Fuel);
		Assert.Contains("\"Fuel\":10,", SaveFile);
		// With its collider disabled the button can no longer be tapped, which is how the
		// once-a-day limit shows here.
		Assert.False(Find("1fullfuel").GetComponent<BoxCollider2D>().enabled);
		AssertNoErrors();
	}

	[Fact]
	public void M23_FuelComesBackOneUnitForEveryTwentyMinutesAway()
	{
		StartVeteran();
		PlayerProgression.Fuel = 5;
		// 65 minutes at one unit per 20 gives 3 whole units and drops the remaining 5 minutes, so
		// 5 becomes 8.
		PlayerProgression.LastRefuel = DateTime.Now.AddMinutes(-65);
		Resume();
		Assert.Equal(8, PlayerProgression.Fuel);
		Assert.Equal("8/10", Text("FuelContainer/Fuel Text"));
		AssertNoErrors();
	}

	[Fact]
	public void M31_TheCoinPackOfferedOnTheMainMenuAddsItsCoinsAndIsNotOfferedAgain()
	{
		StartVeteran();
		Assert.True(UI.GiftPackDialog.activeSelf);
		FCUnityBridge.ApproveNextPayment();
		Tap("gift_Pack", 2);
		Assert.Equal(15000, PlayerProgression.Credits);
		Assert.True(PlayerProgression.PackageBought[0]);
		Assert.Contains("\"PackageBought\":[true,", SaveFile);
		// After the restart only the saved PackageBought flag can keep the dialog from showing
		// again.
		Restart();
		Tap("play_button", 2);
		Assert.False(UI.GiftPackDialog.activeSelf);
		AssertNoErrors();
	}
}
