using System;
using com.fangcun;
using UnityEngine;
using Xunit;

// Coins, fuel and gift packs.
public class MenuShopJobTests : MenuJobTest
{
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
		Assert.False(Find("1fullfuel").GetComponent<BoxCollider2D>().enabled);
		AssertNoErrors();
	}

	[Fact]
	public void M23_FuelComesBackOneUnitForEveryTwentyMinutesAway()
	{
		StartVeteran();
		PlayerProgression.Fuel = 5;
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
		Restart();
		Tap("play_button", 2);
		Assert.False(UI.GiftPackDialog.activeSelf);
		AssertNoErrors();
	}
}
