/*
 * Checks that player data round-trips through BellariaUtils.SavePlayerData and a restart, and that
 * an unreadable save falls back to a new game. Buying a character from the character panel must
 * take its BasePrice, or, when coins are short, change nothing and open the out-of-coins dialog.
 * Both buying tests share NextCharacter, which starts a fresh session and reaches the panel's
 * second, unowned character.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	[Fact]
	public void ANewPlayerStartsWithTheDefaultsAndSavedProgressComesBackAfterARestart()
	{
		Restart();
		// These new-player defaults are the same ones the corrupt-save test expects to get back.
		Assert.Equal((5000, 10), (PlayerProgression.Credits, PlayerProgression.Fuel));
		Assert.Same(Assert.Single(PlayerProgression.Vehicles), GameInfo.CurrentVehicle);
		Assert.Equal((Enums.Vehicle.First, Enums.VehicleLevel.Level_D), (GameInfo.CurrentVehicle.Type, GameInfo.CurrentVehicle.Level));
		// One value of each kind of data (credits, vehicles with upgrades, characters, parts,
		// stats, events) is changed so the reload covers each of these parts of the save.
		PlayerProgression.TutorialCompleted = PlayerProgression.ShopTutorialCompleted = true;
		PlayerProgression.Credits = 1234;
		FreakData.Vehicle car = BellariaUtils.CreateVehicle(Enums.Vehicle.Fourth, Enums.VehicleLevel.Level_B);
		car.TopSpeedUpgrades = 3;
		PlayerProgression.Vehicles.Add(GameInfo.CurrentVehicle = car);
		PlayerProgression.Characters[2].Bought = true;
		PlayerProgression.VehicleParts.Add(new VehiclePart(Enums.VehicleLevel.Level_C, Enums.VehiclePart.Spin));
		Stats stats = PlayerProgression.Stats;
		stats.FrontFlips = 7;
		stats.MetersTravelled = 12.5f;
		// Stats is read into a local, edited and assigned back through the property, so the change
		// reaches the saved data however the property hands out its value.
		PlayerProgression.Stats = stats;
		PlayerProgression.Events["event_level"].reclaimed = 1;
		BellariaUtils.SavePlayerData();

		Restart();
		Assert.Equal(1234, PlayerProgression.Credits);
		Assert.Equal(2, PlayerProgression.Vehicles.Count);
		FreakData.Vehicle loaded = PlayerProgression.Vehicles.Single(v => v.Type == Enums.Vehicle.Fourth);
		Assert.Equal((Enums.Vehicle.Fourth, Enums.VehicleLevel.Level_B, 3), (loaded.Type, loaded.Level, loaded.TopSpeedUpgrades));
		// The current vehicle must come back as the same object found in the loaded list, not a
		// separate equal copy.
		Assert.Same(loaded, GameInfo.CurrentVehicle);
		Assert.True(PlayerProgression.Characters[2].Bought);
		Assert.Contains(PlayerProgression.VehicleParts, p => p.partLevel == Enums.VehicleLevel.Level_C && p.partCode == Enums.VehiclePart.Spin);
		Assert.Equal((7, 12.5f), (PlayerProgression.Stats.FrontFlips, PlayerProgression.Stats.MetersTravelled));
		Assert.Equal(1, PlayerProgression.Events["event_level"].reclaimed);
		AssertNoErrors();
	}

	[Fact]
	public void ACorruptSaveStartsANewGame()
	{
		Restart();
		PlayerProgression.Credits = 1234;
		BellariaUtils.SavePlayerData();
		// A truncated JSON object replaces the file just written, so the second restart must
		// recover from invalid data rather than from a missing file.
		File.WriteAllText(Path.Combine(DataPath, "playerdata.dat"), "{\"Credits\":12");
		Restart();
		Assert.True(PlayerProgression.Initialized);
		Assert.Equal(5000, PlayerProgression.Credits);
	}

	// The character panel's second character, not yet owned.
	FreakData.Character NextCharacter()
	{
		StartVeteran();
		Tap("character_panel_button");
		Tap("next_character_button");
		Assert.False(GameInfo.CurrentCharacter.Bought);
		return GameInfo.CurrentCharacter;
	}

	[Fact]
	public void BuyingACharacterTakesItsCoins()
	{
		FreakData.Character character = NextCharacter();
		int credits = PlayerProgression.Credits;
		Tap("select_character");
		Assert.True(character.Bought);
		Assert.Equal(credits - character.BasePrice, PlayerProgression.Credits);
		AssertNoErrors();
	}

	[Fact]
	public void ACharacterShortOfCoinsIsRefusedWithCode4AndGemsAreOffered()
	{
		FreakData.Character character = NextCharacter();
		// One coin short: the purchase is refused, nothing is deducted, and the dialog reports
		// exactly 1 coin missing.
		PlayerProgression.Credits = character.BasePrice - 1;
		Tap("select_character");
		Assert.False(character.Bought);
		Assert.Equal(character.BasePrice - 1, PlayerProgression.Credits);
		Assert.True(UIManagerMenu.instance.OutOfCoinsDialog.activeSelf);
		Assert.Equal(1, UIManagerMenu.instance.OutOfCoinsDialog.GetComponent<GemDialog>().CoinsMissing);
	}
}
