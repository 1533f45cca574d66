/*
 * Covers the garage side of the menus: choosing and levelling characters, switching vehicles,
 * buying upgrades and consumables, paying for missing coins with gems, composing parts into a
 * vehicle, scrapping one for credits, and a coin lottery spin. Tests add items through
 * PlayerProgression, call Resume so the menus are rebuilt from the save, then tap UI objects by
 * name and check credits, gems, counts and the save file text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Characters, vehicles, upgrades, consumables, compose, scrap and the lottery.
public class MenuGarageJobTests : MenuJobTest
{
	[Fact]
	public void M13_AnOwnedCharacterSelectedInThePanelStaysCurrentAndTheMainMenuShowsIt()
	{
		StartVeteran();
		// The second character is owned before Resume so the panel lets it be selected.
		PlayerProgression.Characters[1].Bought = true;
		Resume();
		Transform holder = UI.MainMenuPanel.transform.FindChild("Character Holder");
		// The holder's first two children show the first and second character on the main menu;
		// only one is active at a time.
		GameObject dude = holder.GetChild(0).gameObject, dude2 = holder.GetChild(1).gameObject;
		Assert.True(dude.activeSelf && !dude2.activeSelf);
		Tap("character_panel_button");
		Tap("next_character_button");
		Tap("select_character");
		Assert.Same(PlayerProgression.Characters[1], GameInfo.CurrentCharacter);
		Assert.Equal(1, PlayerProgression.LastActiveCharacter);
		Assert.True(UI.MainMenuPanel.activeSelf && dude2.activeSelf && !dude.activeSelf);
		Tap("character_panel_button");
		// Browsing back and closing without selecting must not change the current character.
		Tap("previous_character_button");
		Tap("CharacterPanel/Close Button");
		Assert.Same(PlayerProgression.Characters[1], GameInfo.CurrentCharacter);
		AssertNoErrors();
	}

	[Fact]
	public void M15_ACharacterLevelsUpForCoinsAndReachesTheTopForGems()
	{
		StartVeteran();
		FreakData.Character dude = GameInfo.CurrentCharacter;
		Tap("character_panel_button");
		Tap("upgrade_character_Credit");
		Assert.Equal((2, 5000), (dude.CurrentLevel, PlayerProgression.Credits));
		// This is exactly four times ExpForUpgrade[1], and the next upgrade must spend all of it:
		// at 1000 it would be 4000, leaving 0 at level 3.
		PlayerProgression.Credits = dude.ExpForUpgrade[1] * 4;
		Tap("upgrade_character_Credit");
		Assert.Equal((3, 0), (dude.CurrentLevel, PlayerProgression.Credits));
		// The gem upgrade must spend exactly these 100 gems, reaching MaxLevel with none left.
		GiveGems(100);
		Tap("upgrade_character_PremiumCredits", 2);
		Assert.Equal((dude.MaxLevel, 0), (dude.CurrentLevel, PlayerProgression.PremiumCredits));
		Assert.Equal(1, PlayerProgression.Stats.MaxLevelCount);
		AssertNoErrors();
	}

	[Fact]
	public void M16_ACarPickedInTheGarageGoesOnToTuningAndBackingOutKeepsTheOldOne()
	{
		StartVeteran();
		PlayerProgression.Vehicles.Add(BellariaUtils.CreateVehicle(Enums.Vehicle.Second, Enums.VehicleLevel.Level_D));
		Resume();
		// The vehicle that isn't current is the one added above.
		FreakData.Vehicle first = GameInfo.CurrentVehicle, other = PlayerProgression.Vehicles.Single(x => x != first);
		void PickOther()
		{
			Tap("car_button");
			// The car is tapped through the CarItem that holds that vehicle.
			Player.Tap(Object.FindObjectsOfType<CarItem>().Single(x => x.vehicle == other).gameObject);
			Player.Run(1);
			Assert.Same(other, GameInfo.CurrentVehicle);
		}
		PickOther();
		// Backing out of the garage puts back the vehicle chosen before.
		Tap("previous_button");
		Assert.Same(first, GameInfo.CurrentVehicle);
		// Back on the main menu the sign-in pops up.
		Tap("SigninPanel/Close Button");
		PickOther();
		// Going on to Tuning instead keeps the new pick.
		Tap("next_button");
		Assert.Equal(Enums.Window.Tuning, GameInfo.CurrentWindow);
		Assert.Same(other, GameInfo.CurrentVehicle);
		AssertNoErrors();
	}

	[Fact]
	public void M17_AnUpgradeTakesItsPriceOrOffersGemsForTheMissingCoins()
	{
		StartVeteran();
		Tap("car_button");
		Tap("next_button");
		Tap("TopSpeed Upgrade");
		// One TopSpeed upgrade spends all the veteran's credits, and the next level's price reads
		// 7500.
		Assert.Equal((1, 0), (GameInfo.CurrentVehicle.TopSpeedUpgrades, PlayerProgression.Credits));
		Assert.Equal("7500", Text("TopSpeed Upgrade/Price Tag/Price Text"));
		// With 0 credits the spin upgrade isn't bought and the out-of-coins dialog opens.
		Tap("Spin Upgrade");
		Assert.Equal(0, GameInfo.CurrentVehicle.SpinUpgrades);
		Assert.True(UI.OutOfCoinsDialog.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void M18_AConsumableFromTheTuningShopCostsGemsAndCounts()
	{
		StartVeteran();
		GiveGems(10);
		Tap("car_button");
		Tap("next_button");
		Tap("freak_tab");
		// The magnet costs the 10 gems granted above, leaving 0.
		Tap("Magnet Item", 2);
		Assert.True(GameInfo.GetFreakItem(Enums.FreakItem.Magnet).Bought);
		Assert.Equal(0, PlayerProgression.PremiumCredits);
		Assert.Equal(1, PlayerProgression.Stats.FreakStuffCount);
		AssertNoErrors();
	}

	[Fact]
	public void M19_MissingCoinsArePaidWithGems()
	{
		StartVeteran();
		GiveGems(10);
		PlayerProgression.Credits = 1000;
		Tap("car_button");
		Tap("next_button");
		Tap("TopSpeed Upgrade");
		// With 1000 credits and 10 gems, the gems cover the missing coins: all gems are spent and
		// credits end at 5000.
		Tap("use_gems_button", 2);
		Assert.Equal((5000, 0), (PlayerProgression.Credits, PlayerProgression.PremiumCredits));
		Assert.False(UI.OutOfCoinsDialog.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void M24_FourPartsOfOneLevelComposeANewVehicle()
	{
		StartVeteran();
		for (int i = 0; i < 4; i++)
		{
			// One Level_D part of each of the four part kinds, cast from 0 to 3.
			PlayerProgression.VehicleParts.Add(new VehiclePart(Enums.VehicleLevel.Level_D, (Enums.VehiclePart)i));
		}
		Resume();
		Tap("showComposePanel");
		for (int i = 0; i < 4; i++)
		{
			// Each part goes into the slot named after its kind.
			Tap("Slots/" + (Enums.VehiclePart)i);
			Tap("tuning_vehiclePart_button");
		}
		Tap("tuning_comspose_button");
		Assert.True(UI.ConfirmDialog.activeSelf);
		Tap("buy_item_button", 2);
		Assert.Equal(2, PlayerProgression.Vehicles.Count);
		Assert.Equal(Enums.VehicleLevel.Level_D, PlayerProgression.Vehicles[0].Level);
		Assert.Empty(PlayerProgression.VehicleParts);
		Assert.Equal(0, PlayerProgression.Credits);
		// The save file text must carry ComposeCount 1, so the compose was saved.
		Assert.Contains("\"ComposeCount\":1", SaveFile);
		Assert.True(UI.ResultDialog.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void M25_ScrappingAVehicleRefundsItsLevelAndUpgrades()
	{
		StartVeteran();
		FreakData.Vehicle old = BellariaUtils.CreateVehicle(Enums.Vehicle.Second, Enums.VehicleLevel.Level_C);
		old.TopSpeedUpgrades = 1;
		PlayerProgression.Vehicles.Add(old);
		Resume();
		Tap("showComposePanel");
		Tap("disturb_tab");
		// The scrap entry is found by the added vehicle's Level_C.
		DisturbItem entry = Object.FindObjectsOfType<DisturbItem>().Single(x => x.vehicle.Level == Enums.VehicleLevel.Level_C);
		Player.Tap(entry.gameObject);
		Player.Run(1);
		Assert.True(UI.ConfirmDialog.activeSelf);
		Tap("buy_item_button", 2);
		FreakData.Vehicle kept = Assert.Single(PlayerProgression.Vehicles);
		Assert.Equal(Enums.VehicleLevel.Level_D, kept.Level);
		// The refund gives 5000 + 6000 plus 80% of the level-0 price, cut to int: a price of 1000
		// would add 800, for 11800 in all.
		Assert.Equal(5000 + 6000 + (int)(old.GetPriceForLevel(0).Value * 0.8f), PlayerProgression.Credits);
		AssertNoErrors();
	}

	[Fact]
	public void M26_ACoinSpinOfTheLotteryGivesAPartAndUsesOneOfTheDaysTen()
	{
		StartVeteran();
		PlayerProgression.Credits = 10000;
		Tap("lottery_button");
		Tap("lottery_coin_1", 2);
		// A coin spin costs all 10000 credits here.
		Assert.Equal(0, PlayerProgression.Credits);
		VehiclePart part = Assert.Single(PlayerProgression.VehicleParts);
		Assert.Equal(1, PlayerProgression.SpinCount);
		Assert.Equal("9/10", Text("LotteryDialog/coin_button/lotteryTimeText"));
		Assert.Contains("\"SpinCount\":1", SaveFile);
		// The save must hold the part's code as a number that closes its JSON object.
		Assert.Contains("\"partCode\":" + (int)part.partCode + "}", SaveFile);
		Assert.True(UI.LotteryRewardsDialog.activeSelf);
		AssertNoErrors();
	}
}
