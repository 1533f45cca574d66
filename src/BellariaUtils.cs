using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using FreakData;
using System;
using System.Collections.Generic;
using System.IO;
using FullSerializer;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;


/// <summary>
/// Static class Utility class
/// - Loading previous save data
/// - Validating save data
/// - Merging save data and loading it into Playerprogression
/// - if no save data found, create new playerdata
/// - Create checkpoints if necessary
/// - Create episodes if necessary
/// </summary>
public class BellariaUtils : ScriptableObject
{
	private static readonly fsSerializer serializer = new fsSerializer();

	//flag that checks if no savefile there or corrupted local file
	private static bool tryLoading = true;

	//flag for encryption
	private static bool encrypt = true;
	private static bool decrypt = false;
	private static SerializablePlayerData currentPlayerData;
	private static SerializablePlayerData newPlayerData;
	private static BaseData newGameData;
	private static GhostCarData ghostCarData;

	#region Init Game
	public static void InitGame()
	{
		// A stored serialization tag other than "1.0", including none at all, skips loading so the
		// old file is never parsed. The tag is written at once, so only the first start after it
		// changes runs on fresh data.
		if (PlayerPrefs.GetString ("SERIALIZATION") != "1.0") {
			tryLoading = false;
			Debug.Log ("Tryloading = false");
			PlayerPrefs.SetString ("SERIALIZATION", "1.0");
		}

		//first check if save data and no flags
		if (tryLoading) {
			currentPlayerData = LoadPlayerData ();
		}

		// Null here means no file, a parse failure, or loading skipped above. Each case starts
		// from default BaseData.
		if (currentPlayerData != null) {
			//if found => merge data to base data
			BaseData mergedData = MergeLoadData (currentPlayerData);
			SetData (mergedData);
		} else {
			Debug.Log ("currentPlayerData = null");
			//if not found => save base data
			BaseData newData = new BaseData ();
			// A new player owns the starter car, as a loaded player before the shop tutorial does.
			newData.LastActiveVehicle = BellariaUtils.CreateVehicle (Enums.Vehicle.First, Enums.VehicleLevel.Level_D);
			newData.Vehicles.Add (newData.LastActiveVehicle);
			SetData (newData);
		}

		// This must be set before any save. SavePlayerData writes to the test file while it is
		// false.
		PlayerProgression.Initialized = true;

		GameInfo.AndroidFamily = ParseAndroidVersion ();

		GameInfo.Init ();

	}

	/// <summary>
	/// Unlike InitGame, this ignores the serialization tag and always tries the file.
	/// </summary>
	public static void InitTest()
	{
		currentPlayerData = LoadPlayerData ();
		if (currentPlayerData != null) {
			//if found => merge data to base data
			BaseData mergedData = MergeLoadData (currentPlayerData);
			SetData (mergedData);
		} else {
			//if not found => save base data
			BaseData newData = new BaseData ();
			SetData (newData);
		}

	}

	//from BaseData to PlayerProgression
	private static void SetData (BaseData gameData)
	{
		PlayerProgression.SaveTime = gameData.SaveTime;
		PlayerProgression.Episodes = gameData.Episodes;
		PlayerProgression.FreakEpisode = gameData.NorvaVelEpisode;
		PlayerProgression.Vehicles = gameData.Vehicles;
		PlayerProgression.Characters = gameData.Characters;
		PlayerProgression.FreakItems = gameData.FreakItems;
		PlayerProgression.Credits = gameData.Credits;
		PlayerProgression.PremiumCredits = gameData.PremiumCredits;
		PlayerProgression.UnlimitedFuel = gameData.UnlimitedFuel;
		PlayerProgression.Level = gameData.Level;
		PlayerProgression.Paid = gameData.Paid;
		PlayerProgression.Experience = gameData.Experience;
		PlayerProgression.Reclaims = gameData.Reclaims;
		PlayerProgression.Fuel = gameData.Fuel;
		PlayerProgression.Stats = gameData.Stats;
		PlayerProgression.MaxFuel = gameData.MaxFuel;
		PlayerProgression.LastRefuel = gameData.LastRefuel;
		PlayerProgression.TutorialCompleted = gameData.TutorialCompleted;
		PlayerProgression.LastActiveVehicle = gameData.LastActiveVehicle;
		PlayerProgression.LastActiveCharacter = gameData.LastActiveCharacter;
		PlayerProgression.CurrentActiveEpisode = gameData.CurrentActiveEpisode;
		PlayerProgression.CurrentActiveCheckpoint = gameData.CurrentActiveCheckpoint;
		PlayerProgression.CurrentSigninDay = gameData.CurrentSigninDay;
		PlayerProgression.TotalSigninDay = gameData.TotalSigninDay;
		PlayerProgression.NextSignRefreshTime = gameData.NextSignRefreshTime;
		PlayerProgression.NextShareRewardRefreshTime = gameData.NextShareRewardRefreshTime;
		PlayerProgression.NextInGameShareRewardRefreshTime = gameData.NextInGameShareRewardRefreshTime;
		PlayerProgression.NextRefreshSpinWheelTime = gameData.NextRefreshSpinTime;
		PlayerProgression.SpinCount = gameData.SpinCount;
		PlayerProgression.WontDieDisable = gameData.WontDieDisable;
		PlayerProgression.PackageBought = gameData.PackageBought;
		PlayerProgression.ShopTutorialCompleted = gameData.ShopTutorialCompleted;
		PlayerProgression.ComposeTutorialCompleted = gameData.ComposeTutorialCompleted;
		PlayerProgression.CharacterTutorialCompleted = gameData.CharacterTutorialCompleted;
		PlayerProgression.AchievementTutorialCompleted = gameData.AchievementTutorialCompleted;
		PlayerProgression.NextOneYuanFullFuelRefreshTime = gameData.NextOneYuanFullFuelRefreshTime;
		PlayerProgression.Events = gameData.Events;
		PlayerProgression.VehicleParts = gameData.vehicleParts;
	}
	#endregion Init Game

	#region Save Game Data


	public static void SavePlayerData()
	{
		// Before InitGame has finished, progress goes to playertestdata.dat so the real save is
		// never overwritten with unfilled values.
		if (PlayerProgression.Initialized) {
			
			CreatePlayerData ();
			TrySaveFile ();
			
		} else {
			Debug.Log ("PlayerProgression not initialized! creating fakedata...");
			SavePlayerTestData ();
		}
	}

	private static void CreatePlayerData(bool testMode = false)
	{
		//save playerprogression to playerdata
		//or save baseprogression create with playerdata
		//(only used from seeding)
		newPlayerData = new SerializablePlayerData ();
		newPlayerData.Level = PlayerProgression.Level;
		newPlayerData.Experience = PlayerProgression.Experience;
		newPlayerData.UnlimitedFuel = PlayerProgression.UnlimitedFuel;
		newPlayerData.Fuel = PlayerProgression.Fuel;
		newPlayerData.Credits = PlayerProgression.Credits;
		newPlayerData.Paid = PlayerProgression.Paid;
		newPlayerData.PremiumCredits = PlayerProgression.PremiumCredits;
		newPlayerData.MaxFuel = PlayerProgression.MaxFuel;
		newPlayerData.LastRefuel = PlayerProgression.LastRefuel;
		newPlayerData.TutorialCompleted = PlayerProgression.TutorialCompleted;
		newPlayerData.ComposeTutorialComplete = PlayerProgression.ComposeTutorialCompleted;
		newPlayerData.ShopTutorialComplete = PlayerProgression.ShopTutorialCompleted;
		newPlayerData.CharacterTutorialCompleted = PlayerProgression.CharacterTutorialCompleted;
		newPlayerData.AchievementTutorialCompleted = PlayerProgression.AchievementTutorialCompleted;
		newPlayerData.LastActiveCharacter = PlayerProgression.LastActiveCharacter;
		newPlayerData.CurrentActiveEpisode = PlayerProgression.CurrentActiveEpisode;
		newPlayerData.CurrentActiveCheckpoint = PlayerProgression.CurrentActiveCheckpoint;
		newPlayerData.Stats = PlayerProgression.Stats;
		newPlayerData.Reclaims = PlayerProgression.Reclaims;
		newPlayerData.CurrentSigninDay = PlayerProgression.CurrentSigninDay;
		newPlayerData.TotalSigninDay = PlayerProgression.TotalSigninDay;
		newPlayerData.NextSignRefreshTime = PlayerProgression.NextSignRefreshTime;
		newPlayerData.NextShareRewardRefreshTime = PlayerProgression.NextShareRewardRefreshTime;
		newPlayerData.NextInGameShareRewardRefreshTime = PlayerProgression.NextInGameShareRewardRefreshTime;
		newPlayerData.NextRefreshSpinTime = PlayerProgression.NextRefreshSpinWheelTime;
		newPlayerData.SpinCount = PlayerProgression.SpinCount;
		newPlayerData.WontDieDisable = PlayerProgression.WontDieDisable;
		newPlayerData.PackageBought = PlayerProgression.PackageBought;

		// When GameInfo reports a changed clock, the previous SaveTime is kept rather than the
		// device's current time.
		if(GameInfo.ChangedTime())
		{
			newPlayerData.SaveTime = PlayerProgression.SaveTime;
		}else{
			newPlayerData.SaveTime = DateTime.Now;
		}

		newPlayerData.NextOneYuanFullFuelRefreshTime = PlayerProgression.NextOneYuanFullFuelRefreshTime;

		if (!testMode) {
			MergeSaveData (newPlayerData);
		} else {
			MergeTestData (newPlayerData);
		}
	}

	/// <summary>
	/// Errors are only logged and never rethrown, so a failed save leaves the caller unaware.
	/// </summary>
	private static void TrySaveFile(string path = "/playerdata.dat")
	{
		//first serialize data
		try {
			Debug.Log ("Trying to serialize file...");

			fsData data;
			fsSerializer _serializer = new fsSerializer ();
			// This uses a fresh serializer per save, while loading uses the shared static one.
			_serializer.TrySerialize (newPlayerData.GetType (), newPlayerData, out data).AssertSuccess ();
			string serializedData = fsJsonPrinter.CompressedJson (data);
			Debug.Log ("Success! Saving it to hard disk...");

			//then save to file
			File.WriteAllText(Application.persistentDataPath + path, serializedData);
		} catch (Exception e) {

			Debug.Log ("Something went wrong while serializing/saving data: " + e.Message);
		}
	}

	//save with another path
	private static void SavePlayerTestData()
	{
		CreatePlayerData ();
		TrySaveFile ("/playertestdata.dat");
	}

	#endregion Save Game Data

	#region Load Game Data

	/// <summary>
	/// Returns null when the file is missing or cannot be parsed. InitGame relies on this to start
	/// a new game.
	/// </summary>
	public static SerializablePlayerData LoadPlayerData(string path = "/playerdata.dat")
	{
		Debug.Log ("Checking datafile...");

		SerializablePlayerData data = null;

		//check if save file exists
		if (File.Exists (Application.persistentDataPath + path)) {
			Debug.Log ("Found the datafile, trying to deserialize data...");
			//load savedata from file

			try {
				var json_str = File.ReadAllText(Application.persistentDataPath + path);
				fsData parsed = fsJsonParser.Parse (json_str);

				object deserialized = null;
				serializer.TryDeserialize (parsed, typeof(SerializablePlayerData), ref deserialized).AssertSuccess ();

				if (deserialized != null) {
					Debug.Log ("Succesfully parsed datafile!");
					data = deserialized as SerializablePlayerData;
				}
			} catch (Exception e) {
				Debug.Log ("Error encountered while deserializing data: " + e.Message);
			}
		} else {
			Debug.Log ("Datafile not found!");
			data = null;
		}

		return data;
	}



	/// <summary>
	/// Merges the load data, base data is just containing default data.
	/// </summary>
	/// <param name="playerData">Player data.</param>
	public static BaseData MergeLoadData(SerializablePlayerData playerData)
	{
		// Starts from defaults and overlays the saved values, so anything not saved keeps its
		// default.
		BaseData baseData = new BaseData ();

		baseData.Level = playerData.Level;
		baseData.Experience = playerData.Experience;
		baseData.UnlimitedFuel = playerData.UnlimitedFuel;
		baseData.Paid = playerData.Paid;
		baseData.Fuel = playerData.Fuel;
		baseData.MaxFuel = playerData.MaxFuel;
		baseData.LastRefuel = playerData.LastRefuel;
		baseData.TutorialCompleted = playerData.TutorialCompleted;
		baseData.ShopTutorialCompleted = playerData.ShopTutorialComplete;
		baseData.ComposeTutorialCompleted = playerData.ComposeTutorialComplete;
		baseData.CharacterTutorialCompleted = playerData.CharacterTutorialCompleted;
		baseData.AchievementTutorialCompleted = playerData.AchievementTutorialCompleted;
		baseData.LastActiveCharacter = playerData.LastActiveCharacter;
		baseData.CurrentActiveEpisode = playerData.CurrentActiveEpisode;
		baseData.CurrentActiveCheckpoint = playerData.CurrentActiveCheckpoint;
		baseData.Credits = playerData.Credits;
		baseData.PremiumCredits = playerData.PremiumCredits;
		baseData.Reclaims = playerData.Reclaims;
		baseData.Stats = playerData.Stats;
		baseData.CurrentSigninDay = playerData.CurrentSigninDay;
		baseData.TotalSigninDay = playerData.TotalSigninDay;
		baseData.NextSignRefreshTime = playerData.NextSignRefreshTime;
		baseData.NextShareRewardRefreshTime = playerData.NextShareRewardRefreshTime;
		baseData.NextInGameShareRewardRefreshTime = playerData.NextInGameShareRewardRefreshTime;
		baseData.NextRefreshSpinTime = playerData.NextRefreshSpinTime;
		baseData.SpinCount = playerData.SpinCount;
		baseData.WontDieDisable = playerData.WontDieDisable;
		baseData.PackageBought = playerData.PackageBought;
		baseData.SaveTime = playerData.SaveTime;
		baseData.NextOneYuanFullFuelRefreshTime = playerData.NextOneYuanFullFuelRefreshTime;
		//load episodes
		int i = 0, j = 0;
		// Saved episodes are matched to base episodes by position, not by ID. The save only holds
		// available episodes, so this relies on them being a prefix of CreateBaseEpisodes' order.
		foreach (SerializableEpisode episode in playerData.Episodes) {
			//load checkpoints
			foreach(SerializableCheckpoint checkpoint in episode.Checkpoints){
				// Checkpoints are also matched by position. The save keeps only unlocked ones, in
				// order, so saved entry j maps to base checkpoint j.
				baseData.Episodes[i].Checkpoints[j].BestTime = checkpoint.BestTime;

				// ObjectivesCompleted is a bitfield: bit value 1 is objective 0, 2 is objective 1,
				// 4 is objective 2. For example, 5 marks objectives 0 and 2 as done.
				if((checkpoint.ObjectivesCompleted & 1) == 1){
					baseData.Episodes[i].Checkpoints[j].Objectives[0].Done = true;
				}

				if((checkpoint.ObjectivesCompleted & 2) == 2){
					baseData.Episodes[i].Checkpoints[j].Objectives[1].Done = true;
				}

				if((checkpoint.ObjectivesCompleted & 4) == 4){
					baseData.Episodes[i].Checkpoints[j].Objectives[2].Done = true;
				}

				baseData.Episodes[i].Checkpoints [j].Unlocked = checkpoint.Unlocked;
				j++;
			}
			baseData.Episodes[i].Available = true;
			// An episode present in the save implies the one before it was finished. For example,
			// with three saved episodes, episodes 0 and 1 get BossBeaten.
			if(i>0) baseData.Episodes[i-1].BossBeaten = true;

			//load endless score
			baseData.Episodes[i].EndlessScore = episode.EndlessScore;

			i++;
			j=0;
		}

		if (playerData.FreakEpisode != null) {
			// j was reset to 0 at the end of the last episode iteration, and starts at 0 if there
			// were none. Checkpoints beyond the base count are logged and dropped.
			foreach (SerializableCheckpoint checkpoint in playerData.FreakEpisode.Checkpoints) {
				if (j < baseData.NorvaVelEpisode.Checkpoints.Count) {
					baseData.NorvaVelEpisode.Checkpoints [j].BestTime = checkpoint.BestTime;

					if ((checkpoint.ObjectivesCompleted & 1) == 1) {
						baseData.NorvaVelEpisode.Checkpoints [j].Objectives [0].Done = true;
					}

					if ((checkpoint.ObjectivesCompleted & 2) == 2) {
						baseData.NorvaVelEpisode.Checkpoints [j].Objectives [1].Done = true;
					}

					if ((checkpoint.ObjectivesCompleted & 4) == 4) {
						baseData.NorvaVelEpisode.Checkpoints [j].Objectives [2].Done = true;
					}

					baseData.NorvaVelEpisode.Checkpoints [j].Unlocked = checkpoint.Unlocked;
					j++;
				} else
					Debug.Log (" j >= " + baseData.NorvaVelEpisode.Checkpoints.Count);
			}
			baseData.NorvaVelEpisode.Available = true;
		}


		// Until the shop tutorial is done, saved vehicles are ignored and replaced by a single
		// bought level-D First vehicle.
		if (baseData.ShopTutorialCompleted) {
			baseData.Vehicles.Clear ();
			//load vehicles
			foreach (SerializableVehicle boughtVehicle in playerData.BoughtVehicles) {
				Vehicle _vehicle = BellariaUtils.CreateVehicle (boughtVehicle.Type);

				//set vars
				if (_vehicle != null) {
					_vehicle.Bought = boughtVehicle.Bought;
					_vehicle.TopSpeedUpgrades = boughtVehicle.TopSpeedUpgrades;
					_vehicle.SpinUpgrades = boughtVehicle.SpinUpgrades;
					_vehicle.TireUpgrades = boughtVehicle.TireUpgrades;
					_vehicle.SuspensionUpgrades = boughtVehicle.SuspensionUpgrades;
					_vehicle.GraphicLevel = boughtVehicle.GraphicLevel;
					_vehicle.Level = (Enums.VehicleLevel)boughtVehicle.Level;
					baseData.Vehicles.Add (_vehicle);

					//save last active vehicle
					if (_vehicle.Equal (playerData.LastActiveVehicle))
						baseData.LastActiveVehicle = _vehicle;
				}

			}
		}else{
			baseData.Vehicles.Clear ();
			//load hillbilly if is not bought in base data
			Vehicle _vehicle = BellariaUtils.CreateVehicle (Enums.Vehicle.First, Enums.VehicleLevel.Level_D);
			if (_vehicle != null) {
				baseData.Vehicles.Add (_vehicle);
				baseData.LastActiveVehicle = _vehicle;	
			}
		}

		//load characters
		foreach (SerializableCharater boughtCharacter in playerData.BoughtCharacters) {
			//get character from base data
			Character _character = baseData.Characters.First (x => x.ID == boughtCharacter.ID);
			//only load certain dudes that are bought
			if(!baseData.CharacterTutorialCompleted && boughtCharacter.ID==Enums.Character.Dude2){
				continue;
			}

			if (_character != null) {
				_character.SetBought (boughtCharacter.Bought);
				_character.CurrentLevel = boughtCharacter.CurrentLevel;
				_character.CurrentExp = boughtCharacter.CurrentExp;
			}
		}

		//load freakitems
		foreach (SerializableFreakItem freakItem in playerData.BoughtFreakItems) {
			//get freakitem from base data
			if (!baseData.ShopTutorialCompleted && freakItem.ID != Enums.FreakItem.Boost)
				continue;
			
			FreakItem _freakItem = baseData.FreakItems.First (x => x.ID == freakItem.ID);
			if (_freakItem != null) {
				_freakItem.Bought = freakItem.Bought;
				_freakItem.Count = freakItem.Count;
				_freakItem.Enabled = freakItem.Enabled;
			}
		}

		//load events
		baseData.Events.Clear();
		foreach (SerializableGiftPack serializableEvent in playerData.Events) {
			GiftPack newPack = new GiftPack (serializableEvent.name, serializableEvent.id, serializableEvent.startTime, 
				serializableEvent.endTime, (GiftPack.cycleType)serializableEvent.cycle, serializableEvent.cycleStartTime, serializableEvent.cycleEndTime, serializableEvent.maxReclaim, serializableEvent.reclaimed);
			// Events are keyed by name. A duplicate name in the save makes Dictionary.Add throw.
			baseData.Events.Add (serializableEvent.name, newPack);
		}

		//load vehicle parts
		foreach (SerializableVehiclePart part in playerData.VehicleParts) {
			// Parts are appended to whatever BaseData already holds, not cleared first.
			baseData.vehicleParts.Add (new VehiclePart (part.partLevel, part.partCode));
		}

		return baseData;
	}

	#endregion Load Game Data


	#region Merge Game Data

	/// <summary>
	/// Stores current playerprogression into serializable playerdata that is saved as playerdata.dat
	/// </summary>
	/// <param name="newData">New data.</param>
	private static bool MergeSaveData(SerializablePlayerData newData)
	{
		bool mergeSortedVehicles = true;

		//add episodes and it's checkpoints to serializeplayerdata that should be saved from
		//playerprogression
		newData.Episodes = new List<SerializableEpisode> ();
		newData.BoughtVehicles = new List<SerializableVehicle> ();
		newData.BoughtCharacters = new List<SerializableCharater> ();
		newData.BoughtFreakItems = new List<SerializableFreakItem> ();

		//save events
		newData.Events = new List<SerializableGiftPack> ();

		//save vehicle parts
		newData.VehicleParts = new List<SerializableVehiclePart> ();

		//save episodes
		foreach (Episode episode in PlayerProgression.Episodes) {
			if (episode.Available) {
				SerializableEpisode _episode = new SerializableEpisode ();
				_episode.ID = episode.Code;
				//save here checkpoints that are unlocked
				_episode.Checkpoints = new List<SerializableCheckpoint> ();
				var i = 0;
				foreach (CheckpointData checkpoint in episode.Checkpoints) {
					if (checkpoint.Unlocked) {
						SerializableCheckpoint _checkpoint = new SerializableCheckpoint ();
						// Index counts only unlocked checkpoints. Loading ignores it and uses list
						// order.
						_checkpoint.Index = i;
						_checkpoint.BestTime = checkpoint.BestTime;
						//save bitfield from bool array
						int checkupdoneFlags = 1;

						foreach (Objective objective in checkpoint.Objectives) {
							if (objective.Done)
								_checkpoint.ObjectivesCompleted += checkupdoneFlags;
							checkupdoneFlags *= 2;
						}

						_checkpoint.Unlocked = checkpoint.Unlocked;
						_episode.Checkpoints.Add (_checkpoint);
						i++;
					}
				}

				//save endless score
				_episode.EndlessScore = episode.EndlessScore;

				newData.Episodes.Add (_episode);
			}

		}

		//save norvavel
		if (PlayerProgression.FreakEpisode.Available) {
			newData.FreakEpisode = new SerializableEpisode ();
			SerializableEpisode _episode = new SerializableEpisode ();
			_episode.ID = PlayerProgression.FreakEpisode.Code;
			//save here checkpoints that are unlocked
			_episode.Checkpoints = new List<SerializableCheckpoint> ();
			var i = 0;
			foreach (CheckpointData checkpoint in PlayerProgression.FreakEpisode.Checkpoints) {
				if (checkpoint.Unlocked) {
					SerializableCheckpoint _checkpoint = new SerializableCheckpoint ();
					_checkpoint.Index = i;
					_checkpoint.BestTime = checkpoint.BestTime;
					//save bitfield from bool array
					int checkupdoneFlags = 1;

					foreach (Objective objective in checkpoint.Objectives) {
						if (objective.Done)
							_checkpoint.ObjectivesCompleted += checkupdoneFlags;
						checkupdoneFlags *= 2;
					}

					_checkpoint.Unlocked = checkpoint.Unlocked;
					_episode.Checkpoints.Add (_checkpoint);
					i++;
				}
			}

			_episode.EndlessScore = PlayerProgression.FreakEpisode.EndlessScore;

			newData.FreakEpisode = _episode;
		}



		//save last active vehicle and it's upgrades to pd
		if (GameInfo.CurrentVehicle != null && GameInfo.CurrentVehicle.Bought)
			newData.LastActiveVehicle = new SerializableVehicle (GameInfo.CurrentVehicle);

		//save vehicles
		List<Vehicle> sortedVehicles = BellariaUtils.SortVehicleByLevel (PlayerProgression.Vehicles);
		foreach (Vehicle vehicle in sortedVehicles) {
			if (vehicle.Bought) {
				newData.BoughtVehicles.Add (new SerializableVehicle (vehicle));
			}
		}

		//save characters
		foreach (Character character in PlayerProgression.Characters) {
			if (character.Bought) {
				newData.BoughtCharacters.Add (new SerializableCharater {
					ID = character.ID,
					Bought = true,
					CurrentLevel = character.CurrentLevel,
					CurrentExp = character.CurrentExp
				});
			}

		}

		//save freak items
		foreach (FreakItem freakItem in PlayerProgression.FreakItems) {
			// An item that is enabled but not bought is still saved.
			if (freakItem.Bought || freakItem.Enabled) {
				newData.BoughtFreakItems.Add (new SerializableFreakItem () {
					ID = freakItem.ID,
					Bought = freakItem.Bought,
					Enabled = freakItem.Enabled,
					Count = freakItem.Count
				});
			}
				
		}
			
		//save events, but remove outofdate events first
		foreach (var pair in PlayerProgression.Events) {
			GiftPack giftPack = pair.Value;
			// Expired gift packs are dropped here, so they are gone after the next load.
			if(!giftPack.OutOfDate()){
				newData.Events.Add (new SerializableGiftPack (){
					name = giftPack.name,
					id = giftPack.productId,
					maxReclaim = giftPack.maxReclaim,
					reclaimed = giftPack.reclaimed,
					startTime = giftPack.startTime,
					endTime = giftPack.endTime,
					cycle = (int)giftPack.cycle,
					cycleStartTime = giftPack.cycleStartTime,
					cycleEndTime = giftPack.cycleEndTime
				});
			}
		}

		//save vehicle parts
		foreach (VehiclePart part in PlayerProgression.VehicleParts) {
			newData.VehicleParts.Add (new SerializableVehiclePart () {
				partLevel = (byte)part.partLevel,
				partCode = (byte)part.partCode
			});
		}

		return mergeSortedVehicles;

	}

	private static void MergeTestData(SerializablePlayerData newData)
	{
	}

	#endregion Merge Game Data


	#region Ghost Car Data

	public static void SaveGhostCar(GhostCarData ghostCar, int episode, int checkpoint)
	{
	}

	public static GhostCarData LoadGhostCar(int episode, int checkpoint)
	{
		return null;
	}

	/// <summary>
	/// Gets the file path of the ghost car of a checkpoint.
	/// </summary>
	public static string GetGhostCarPath(int episode, int checkpoint)
	{
		return Application.persistentDataPath + "/GhostCars/" + episode + "_" + checkpoint + ".dat";
	}

	#endregion Ghost Car Data

	#region Seed Game Data
	//
	//REMEMBER
	//THIS IS JUST EMPTY SHELL TO ACTUAL DATA
	//


	/// <summary>
	/// Creates the base vehicles. if save isn't found
	/// </summary>
	public static List<Vehicle> CreateBaseVehicles()
	{
		List<Vehicle> vehicles = new List<Vehicle> ();

		// Index 0 falls to default, so nine vehicles are made, First through Ninth. The tutorial
		// vehicle is not included.
		for (int i = 0; i < Constants.VEHICLE_MAX_COUNT; i++) {
			switch (i) {
			case 1:
				//create hillbilly
				HillbillyCar hillbilly = new HillbillyCar ();
				vehicles.Add (hillbilly);
				break;
			case 2:
				//create ghetto
				GhettoCar ghetto = new GhettoCar ();
				vehicles.Add (ghetto);
				break;
			case 3:
				//create scifi
				ScifiCar scifi = new ScifiCar ();
				vehicles.Add (scifi);
				break;
			case 4:
				//create tank
				TankCar tank = new TankCar ();
				vehicles.Add (tank);
				break;
			case 5:
				//create escobarcar
				EscobarCar escobarCar = new EscobarCar ();
				vehicles.Add (escobarCar);
				break;
			case 6:
				//create batmancar
				BatManCar batManCar = new BatManCar ();
				vehicles.Add (batManCar);
				break;
			case 7:
				//create panda
				PandaCar pandaCar = new PandaCar ();
				vehicles.Add (pandaCar);
				break;
			case 8:
				//create f1
				F1 f1car = new F1 ();
				vehicles.Add (f1car);
				break;
			case 9:
				//create digger
				DiggerCar diggerCar = new DiggerCar ();
				vehicles.Add (diggerCar);
				break;

			default:
				break;
			}
		}

		return vehicles;
	}

	/// <summary>
	/// Creates the base characters. if save isn't found
	/// </summary>
	public static List<Character> CreateBaseCharacters()
	{
		List<Character> characters = new List<Character> ();
		//add dude
		characters.Add (new Dude ());
		//add dude2
		characters.Add (new Dude2 ());
		//add dude3
		characters.Add (new Dude3 ());

		return characters;
	}

	/// <summary>
	/// Creates the base episodes that doesn't have save data. Prologue (only used from bonus tier) is excluded
	/// </summary>
	public static List<Episode> CreateBaseEpisodes()
	{
		List<Episode> episodes = new List<Episode> ();

		// Index 5 falls to default, giving five episodes. This order is the positional order
		// MergeLoadData depends on.
		for (int i = 0; i < Constants.EPISODE_MAX_COUNT; i++) {
			switch (i) {
			case 0:
				Hillbilly hillbilly = new Hillbilly ();
				episodes.Add (hillbilly);
				break;
			case 1:
				Ghetto ghetto = new Ghetto ();
				episodes.Add (ghetto);
				break;
			case 2:
				Scifi scifi = new Scifi ();
				episodes.Add (scifi);
				break;
			case 3:
				Communism communism = new Communism ();
				episodes.Add (communism);
				break;
			case 4:
				Escobar escobar = new Escobar ();
				episodes.Add (escobar);
				break;

			default:
				break;
			}
		}

		return episodes;
	}

	/// <summary>
	/// Creates the base checkpoints that doesn't have save data
	/// </summary>
	public static List<CheckpointData> CreateBaseCheckpoints(Enums.Episode episodeCode, int maxCount)
	{
		List<CheckpointData> checkpoints = new List<CheckpointData> ();
		for (int i = 0; i < maxCount; i++) {
			CheckpointData checkpoint = new CheckpointData ();
			checkpoint.Init (i, episodeCode);
			checkpoints.Add (checkpoint);
		}

		return checkpoints;
	}

	//create freakitems
	public static List<FreakItem> CreateFreakItems()
	{
		List<FreakItem> freakItems = new List<FreakItem> ();
		freakItems.Add (new Boost ());
		freakItems.Add (new Helmet ());
		freakItems.Add (new Magnet ());
		freakItems.Add (new Spring ());
		freakItems.Add (new Ballon ());
		freakItems.Add (new ExtraTime ());
		return freakItems;
	}

	/// <summary>
	/// Unlocks all episodes and checkpoints (hack tool).
	/// </summary>
	public static void UnlockLevels()
	{
		foreach(Episode episode in PlayerProgression.Episodes)
		{
			episode.Available = true;
			foreach (CheckpointData checkpoint in episode.Checkpoints) {
				checkpoint.Unlocked = true;
				foreach (Objective objective in checkpoint.Objectives) {
					objective.Done = true;
				}
			}
		}
	}
	#endregion Seed Game Data

	#region Game Option Data
	/// <summary>
	/// Determines whether this instance is prologue shown.
	/// PlayerPref used just because it's just a little flag unlike battleinfo.
	/// </summary>
	/// <value><c>true</c> if this instance is prologue shown; otherwise, <c>false</c>.</value>
	public static bool IsPrologueShown
	{
		get{
			// Any stored value other than "FALSE" counts as shown.
			if (PlayerPrefs.GetString ("PROLOGUE_SHOWN", "FALSE") == "FALSE")
				return false;
			else
				return true;
		}
		set{
			if(value) PlayerPrefs.SetString ("PROLOGUE_SHOWN", "TRUE");
			else PlayerPrefs.SetString ("PROLOGUE_SHOWN", "FALSE");
		}
	}

	/// <summary>
	/// Adds the premium credits.
	/// also shows in ui
	/// </summary>
	public static void AddPremiumCredits(int value)
	{
		SetPremiumCredits (PlayerProgression.PremiumCredits + value);
	}
	public static void SetPremiumCredits(int value){
		PlayerProgression.PremiumCredits = value;
		// Only one UI is refreshed: the menu if present, otherwise the in-game premium display.
		if (UIManagerMenu.instance != null)
			UIManagerMenu.instance.UpdateStats ();
		else if (UIManagerGame.instance != null)
			UIManagerGame.instance.UpdatePremiumCredits (value);
	}

	/// <summary>
	/// Adds the credits.
	/// </summary>
	/// <param name="value">Value.</param>
	public static void AddCredits(int value)
	{
		SetCredits (PlayerProgression.Credits + value);
	}
	public static void SetCredits(int value){
		PlayerProgression.Credits = value;
		if (UIManagerMenu.instance != null)
			UIManagerMenu.instance.UpdateStats ();
	}

	/// <summary>
	/// Sets the option to PlayerPrefs.
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	public static void SetOption(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}

	/// <summary>
	/// Gets the SF x status.
	/// </summary>
	/// <returns><c>true</c>, if SF x enabled was gotten, <c>false</c> otherwise.</returns>
	public static bool GetSFXEnabled()
	{
		bool sfx = false;
		string value = PlayerPrefs.GetString ("SFX_ENABLED", "TRUE");

		// Only the exact string "TRUE" enables sound. Any other stored value disables it.
		if (value == "TRUE") {
			sfx = true;
		} else {
			sfx = false;
		}
		return sfx;
	}

	/// <summary>
	/// Gets the music status.
	/// </summary>
	/// <returns><c>true</c>, if music enabled was gotten, <c>false</c> otherwise.</returns>
	public static bool GetMusicEnabled()
	{
		bool music = false;

		string value = PlayerPrefs.GetString ("MUSIC_ENABLED", "TRUE");
		if (value == "TRUE") {
			music = true;
		} else {
			music = false;
		}

		return music;
	}

	/// <summary>
	/// Parses the number from key value
	/// </summary>
	/// <returns>The number.</returns>
	/// <param name="value">Value.</param>
	public static int ParseNumber(string value)
	{
		int returnValue = -1;
		// Takes the first run of digits only. "Level12b3" gives 12. No digits, or a number too
		// large for int, gives -1.
		string sValue = Regex.Match (value, @"\d+").Value;

		if (int.TryParse (sValue, out returnValue)) {
			return returnValue;
		} else {
			return -1;
		}
	}

	/// <summary>
	/// Gets the current language string. Used to get correct authoring file
	/// </summary>
	/// <returns>The language string.</returns>
	public static string GetLanguageString()
	{

		return "zh-CHS";
	}
	#endregion Game Option Data

	#region UI Related
	/// <summary>
	/// Gets the clock format.
	/// </summary>
	/// <returns>The clock format.</returns>
	/// <param name="value">Value in seconds.</param>
	/// <param name="clockFormat">Clock format.</param>
	public static string GetClockFormat(float value, Enums.ClockFormat clockFormat=Enums.ClockFormat.Basic)
	{
		string returnClock = string.Empty;
		// Each format shows components without carrying larger units. In Basic, 3725 seconds (1h
		// 2m 5s) shows "2:05". In WatchClock, 65.5 seconds shows "1:05.50".
		var time = TimeSpan.FromSeconds(value);
		if (clockFormat == Enums.ClockFormat.WatchClock) {
			returnClock = string.Format ("{0:D1}:{1:D2}.{2:D2}", time.Minutes, time.Seconds, time.Milliseconds/10);
		} else if (clockFormat == Enums.ClockFormat.Basic) {
			returnClock = string.Format ("{0:D1}:{1:D2}", time.Minutes, time.Seconds);
		} else if (clockFormat == Enums.ClockFormat.Casual) {
			returnClock = string.Format ("{0:D1}:{1:D2}:{2:D2}", time.Hours, time.Minutes, time.Seconds);
		}

		return returnClock;
	}

	/// <summary>
	/// Uses the fuel.
	/// </summary>
	/// <param name="amount">Amount.</param>
	public static void UseFuel(int amount)
	{
		// Spending from a full tank restarts the refill clock now. Otherwise LastRefuel could be
		// long past and grant instant refills.
		if (PlayerProgression.Fuel == PlayerProgression.MaxFuel) {
			PlayerProgression.LastRefuel = DateTime.Now;
		}
		PlayerProgression.Fuel -= amount;

		InitFuel ();
	}

	/// <summary>
	/// Inits the fuel.
	/// </summary>
	public static void InitFuel(bool updateNotifications = true)
	{
		
		//add refueled tanks to fuel
		if (!PlayerProgression.UnlimitedFuel) {
			
			// One unit refills per full 20 minutes since LastRefuel, up to MaxFuel. LastRefuel
			// advances only by whole steps, so a partial interval carries over.
			DateTime refuelTime = PlayerProgression.LastRefuel;

			if (PlayerProgression.Fuel < PlayerProgression.MaxFuel) {
				
				//while refueled tanks exists
				while (refuelTime.AddMinutes (Constants.FUEL_REFILL_TIME) < DateTime.Now) {
					
					//increase tank amount
					if (PlayerProgression.Fuel < PlayerProgression.MaxFuel) {
						PlayerProgression.Fuel++;
					} else {
						break;
					}

					refuelTime = refuelTime.AddMinutes (Constants.FUEL_REFILL_TIME);
				}
				PlayerProgression.LastRefuel = refuelTime;
				//if get fuel amount is cut off, set timer for next fuel

				//setting time for UI
				if (PlayerProgression.Fuel < PlayerProgression.MaxFuel) {
					int tankDifference = PlayerProgression.MaxFuel - PlayerProgression.Fuel;
					// Each missing unit takes 20 minutes, counted from the adjusted LastRefuel.
					GameInfo.TimeForFullTank = PlayerProgression.LastRefuel + TimeSpan.FromMinutes (tankDifference * Constants.FUEL_REFILL_TIME);
					// Uses the fixed notification ID 200, so each call replaces the pending
					// full-tank reminder instead of adding one.
					if (updateNotifications)
						LocalNotificationService.Instance.ScheculeLocalNotification ((int)Enums.NotificationType.Refilled, "大头赛车",
							Translatable.GetTranslation ("Common.TankFullNotification"),
							(int)GameInfo.TimeForFullTank.Subtract (DateTime.Now).TotalSeconds);
				}
			}
		}
	}

	/// <summary>
	/// Updates the fuel timer.
	/// </summary>
	public static TimeSpan UpdateFuelTimer()
	{
		TimeSpan remainTime = TimeSpan.Zero;
		//per 20 minute will get one refueled tank

		//UI Update
		if (PlayerProgression.Fuel < PlayerProgression.MaxFuel) {
			// Time until the next single unit, not until the tank is full.
			remainTime = PlayerProgression.LastRefuel.AddMinutes(Constants.FUEL_REFILL_TIME) - DateTime.Now;
		}

		return remainTime;
	}

	/// <summary>
	/// Gets the fuel text.
	/// </summary>
	/// <returns>The fuel text.</returns>
	public static string GetFuelText()
	{
		StringBuilder builder = new StringBuilder ();
		builder.Append (PlayerProgression.Fuel);
		builder.Append ("/");
		builder.Append (PlayerProgression.MaxFuel);
		return builder.ToString ();
	}

	/// <summary>
	/// Gets the star text.
	/// </summary>
	/// <returns>The star text.</returns>
	public static string GetStarText(int currentStars, int requiredStars)
	{
		StringBuilder builder = new StringBuilder ();

		builder.Append (currentStars);
		builder.Append ("/");
		builder.Append (requiredStars);

		return builder.ToString ();
	}

	/// <summary>
	/// Gets the current active episode.
	/// </summary>
	/// <returns>The current episode.</returns>
	public static Enums.Episode GetCurrentEpisode(List<Episode> episodes)
	{
		// Returns the first episode whose boss is not beaten. Hillbilly is returned when all are
		// beaten or the list is empty.
		Enums.Episode code = Enums.Episode.Hillbilly;

		foreach (Episode _episode in episodes) {
			if (!_episode.BossBeaten) {
				code = _episode.Code;
				break;
			}
		}

		return code;
	}
	#endregion UI Related

	#region Utility Stuff

	/// <summary>
	/// Creates the upgrade price list by levels
	/// </summary>
	public static float[] CreatePriceList(float basePrice, float[] multiplier)
	{
		// multiplier needs at least five entries. Six compounding prices are returned: base 100
		// with every multiplier 2 gives 100, 200, 400, 800, 1600, 3200.
		List<float> priceList = new List<float>();
		priceList.Add (basePrice);
		priceList.Add (priceList [0]*multiplier[0]);
		priceList.Add (priceList [1]*multiplier[1]);
		priceList.Add (priceList [2]*multiplier[2]);
		priceList.Add (priceList [3]*multiplier[3]);
		priceList.Add (priceList [4]*multiplier[4]);

		return priceList.ToArray ();
	}

	/// <summary>
	/// Parses the android version.
	/// </summary>
	/// <returns>The android version.</returns>
	public static Enums.AndroidFamily ParseAndroidVersion()
	{
		// Anything that is not Android 2.x, including other platforms, is treated as Four.
		Enums.AndroidFamily version = Enums.AndroidFamily.Four;
		if (SystemInfo.operatingSystem.Contains ("Android OS 2.")) {
			version = Enums.AndroidFamily.Two;
		} else if (SystemInfo.operatingSystem.Contains ("Android OS 4.")) {
			version = Enums.AndroidFamily.Four;
		}

		return version;
	}

	/// <summary>
	/// Gets the freak item.
	/// </summary>
	/// <returns>The freak item.</returns>
	/// <typeparam name="FreakItem">The 1st type parameter.</typeparam>
	public static FreakItem GetFreakItem<FreakItem>()
	{
		// First throws if no item of that type exists.
		return PlayerProgression.FreakItems.OfType<FreakItem> ().First ();
	}

	/// <summary>
	/// Gets the reclaim level of an achievement.
	/// </summary>
	/// <returns>The achievement reclaims.</returns>
	/// <param name="achievement">Achievement.</param>
	public static int GetAchievementReclaims(Enums.Achievement achievement)
	{
		// Returns 0 when the achievement has no reclaim entry.
		int value = 0;

		foreach (Reclaim reclaim in PlayerProgression.Reclaims) {
			if (reclaim.AchievementType == achievement) {
				value = reclaim.Level;
				break;
			}
		}
		return value;

	}

	/// <summary>
	/// Determines whether camera see the gameobject.
	/// </summary>
	/// <returns><c>true</c> if this instance is visible on camera the specified camera position; otherwise, <c>false</c>.</returns>
	/// <param name="camera">Camera.</param>
	/// <param name="position">Position.</param>
	public static bool IsVisibleOnCamera(Camera camera, Vector3 position)
	{
		var viewPos = camera.WorldToViewportPoint (position);
		if (viewPos.x >= 0f && viewPos.x <= 1f && viewPos.y >= 0f && viewPos.y <= 1f) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Sets the screen settings to game.
	/// </summary>
	public static void SetScreenSettings()
	{
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;

		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.orientation = ScreenOrientation.AutoRotation;
	}

	/// <summary>
	/// Sets the framerate target.
	/// </summary>
	public static void SetFrameCap()
	{
		Application.targetFrameRate = 60;
	}

	/// <summary>
	/// Create Vehicles that friendly for playerprogression data 
	/// </summary>
	public static Vehicle CreateVehicle(Enums.Vehicle code)
	{
		switch (code) {
		case Enums.Vehicle.tutriol:
			return new DolanCar ();
		case Enums.Vehicle.First:
			return new HillbillyCar ();
		case Enums.Vehicle.Second:
			return new GhettoCar ();
		case Enums.Vehicle.Third:
			return new ScifiCar ();
		case Enums.Vehicle.Fourth:
			return new TankCar ();
		case Enums.Vehicle.Fifth:
			return new EscobarCar ();
		case Enums.Vehicle.Sixth:
			return new BatManCar ();
		case Enums.Vehicle.Seventh:
			return new PandaCar ();
		case Enums.Vehicle.Eighth:
			return new F1 ();
		case Enums.Vehicle.Ninth:
			return new DiggerCar ();
		// Unknown codes fall back to the First vehicle type.
		default:
			return new HillbillyCar ();
		}
	}

	/// <summary>
	/// Create Vehicles that friendly for playerprogression data 
	/// that has exists and initiated
	/// </summary>
	public static Vehicle CreateVehicle(Enums.Vehicle code, Enums.VehicleLevel level)
	{
		Vehicle vehicle = CreateVehicle (code);
		vehicle.Bought = true;
		vehicle.Level = level;
		// GraphicLevel is offset by two from the level's numeric value, so level value 0 gives 2.
		vehicle.GraphicLevel = (byte)level + 2;
		return vehicle;
	}

	public static Vehicle CreateRandomVehicle(Enums.VehicleLevel level)
	{
		// Prefers a type the player does not yet own at this level.
		List<Vehicle> ownedAtLevel = PlayerProgression.Vehicles.FindAll(x => x.Level == level);
		List<Enums.Vehicle> candidates = new List<Enums.Vehicle> (all_vehicles);
		foreach (Vehicle v in ownedAtLevel) {
			candidates.Remove (v.Type);
		}
		int pick = 1;
		if (candidates.Count == 0) {
			// Random.Range with int bounds excludes the upper bound, so the code is 1 (First) to 9
			// (Ninth) here.
			pick = UnityEngine.Random.Range (1, Constants.VEHICLE_MAX_COUNT);
			return CreateVehicle ((Enums.Vehicle)pick, level);
		}
		pick = UnityEngine.Random.Range (0, candidates.Count);
		return CreateVehicle (candidates [pick], level);
	}

	private static List<Enums.Vehicle> all_vehicles = new List<Enums.Vehicle> () { 
		Enums.Vehicle.First,
		Enums.Vehicle.Second,
		Enums.Vehicle.Third,
		Enums.Vehicle.Fourth,
		Enums.Vehicle.Fifth,
		Enums.Vehicle.Sixth,
		Enums.Vehicle.Seventh,
		Enums.Vehicle.Eighth,
		Enums.Vehicle.Ninth
	};

	public static Episode CreateEpisode(Enums.Episode code)
	{
		switch (code) {
		case Enums.Episode.Prologue:
			return new Prologue ();
		case Enums.Episode.Hillbilly:
			return new Hillbilly ();
		case Enums.Episode.Ghetto:
			return new Ghetto ();
		case Enums.Episode.Scifi:
			return new Scifi ();
		case Enums.Episode.Communism:
			return new Communism ();
		case Enums.Episode.Escobar:
			return new Escobar ();
		case Enums.Episode.NorvaVel:
			return new NorvaVel ();
		default:
			return new Hillbilly ();
		}
	}


	/// <summary>
	/// In-place quicksort, highest partLevel first. Start and End are inclusive indices, with the
	/// last element as the pivot.
	/// </summary>
	public static void SortPartsByLevel(ref List<VehiclePart> Parts, int Start, int End)
	{
		if (Start >= End || Parts == null)
			return;

		int i = Start, j = End;
		// The pivot is copied out so its slot can be overwritten while elements shift toward it.
		VehiclePart pivot = Parts [j];

		while (i < j) {

			//part[i] atleast same as pivot's level
			while (i < j && Parts [i].partLevel >= pivot.partLevel)
				i++;

			Parts [j] = Parts [i];

			//PART[i] same as pivot or less
			while (i < j && Parts [j].partLevel <= pivot.partLevel)
				j--;

			Parts [i] = Parts [j];
		}

		Parts [j] = pivot;
		SortPartsByLevel (ref Parts, Start, i - 1);
		SortPartsByLevel (ref Parts, j + 1, End);
	}

	/// <summary>
	/// Sorts the vehicles by level, highest level first,
	/// and by vehicle code within the same level.
	/// </summary>
	public static List<Vehicle> SortVehicleByLevel(List<Vehicle> Vehicles)
	{
		//list to return sorted
		List<Vehicle> sortedVehicles = new List<Vehicle> ();

		// Insertion sort into a new list, so the input is unchanged. Order is descending Level,
		// then ascending Type. An equal Level and Type goes before the existing entry.
		foreach (Vehicle vx in Vehicles) {
			//find position by level as well as code
			//then insert
			int i = 0;
			//find level pos
			while (i < sortedVehicles.Count && vx.Level < sortedVehicles [i].Level)
				i++;

			//find code pos
			while (i < sortedVehicles.Count && vx.Level == sortedVehicles [i].Level && vx.Type > sortedVehicles [i].Type)
				i++;

			//insert to sortedVehicles
			if (i < sortedVehicles.Count)
				sortedVehicles.Insert (i, vx);
			else
				sortedVehicles.Add (vx);
		}


		return sortedVehicles;
	}


	/// <summary>
	/// Return Price of Compose level 
	/// </summary>
	public static int VehicleCompose_CreditCost(Enums.VehicleLevel level)
	{
		switch (level) {
		case Enums.VehicleLevel.Level_D:
			return 5000;
		case Enums.VehicleLevel.Level_C:
			return 20000;
		case Enums.VehicleLevel.Level_B:
			return 50000;
		case Enums.VehicleLevel.Level_A:
			return 100000;
		case Enums.VehicleLevel.Level_S:
			return 200000;
		default:
			// Levels without a case cost nothing.
			return 0;
		}
	}

	/// <summary>
	/// Return Premium Credit Cost of Most high level (for purchasing)
	/// </summary>
	/// <returns>The credit cost.</returns>
	/// <param name="level">Level.</param>
	public static int VehicleCompose_PremiumCreditCost(Enums.VehicleLevel level)
	{
		switch (level) {
		case Enums.VehicleLevel.Level_A:
			return 200;
		case Enums.VehicleLevel.Level_S:
			return 500;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Indices 0 to 4 are credit prices. Index 5 is a premium credit price, as UpgradePrice returns
	/// PremiumCredits for level 5.
	/// </summary>
	private static int[] upgradePrices_D = new int[] {
		5000,
		7500,
		10000,
		12500,
		15000,
		10
	};

	private static int[] upgradePrices_C = new int[] {
		10000,
		12500,
		15000,
		17500,
		20000,
		20
	};

	private static int[] upgradePrices_B = new int[] {
		20000,
		25000,
		30000,
		35000,
		40000,
		30
	};

	private static int[] upgradePrices_A = new int[] {
		30000,
		35000,
		40000,
		45000,
		50000,
		40
	};

	private static int[] upgradePrices_S = new int[] {
		40000,
		50000,
		60000,
		70000,
		80000,
		50
	};

	/// <summary>
	/// Return Upgrade Credit Cost of Most high level (for purchasing)
	/// </summary>
	/// <returns>The credit cost.</returns>
	/// <param name="level">Level.</param>
	public static KeyValuePair<Enums.CreditType,float> UpgradePrice(int level,Enums.VehicleLevel vehicleLevel)
	{
		// level must be 0 to 5 or the array index throws. For example, level 2 at Level_D is 10000
		// credits, and level 5 is 10 premium credits.
		int price = 0;
		switch (vehicleLevel) {
		case Enums.VehicleLevel.Level_D:
			price = upgradePrices_D [level];
			break;
		case Enums.VehicleLevel.Level_C:
			price = upgradePrices_C [level];
			break;
		case Enums.VehicleLevel.Level_B:
			price = upgradePrices_B [level];
			break;
		case Enums.VehicleLevel.Level_A:
			price = upgradePrices_A [level];
			break;
		case Enums.VehicleLevel.Level_S:
			price = upgradePrices_S [level];
			break;
		default:	
			break;
		}

		if (level == 5) {
			return new KeyValuePair<Enums.CreditType, float> (Enums.CreditType.PremiumCredits, price);
		} else {
			return new KeyValuePair<Enums.CreditType, float> (Enums.CreditType.Credits, price);
		}
	}

	/// <summary>
	/// Returns Vehicle Disturb Reward
	/// </summary>
	/// <returns>The disturb reward.</returns>
	/// <param name="level">Level.</param>
	public static Dictionary<Enums.CreditType,int> VehicleDisturb_reward(Enums.VehicleLevel level)
	{
		Dictionary<Enums.CreditType, int> dict = new Dictionary<Enums.CreditType, int> ();
		dict.Add (Enums.CreditType.PremiumCredits, 0);
		dict.Add (Enums.CreditType.Credits, 0);

		// Levels without a case, including Level_S, return zero of both.
		switch (level) {
		case Enums.VehicleLevel.Level_A:
			dict [Enums.CreditType.Credits] += 30000;
			dict [Enums.CreditType.PremiumCredits] += 50;
			break;
		case Enums.VehicleLevel.Level_B:
			dict [Enums.CreditType.Credits] += 15000;
			break;
		case Enums.VehicleLevel.Level_C:
			dict [Enums.CreditType.Credits] += 6000;
			break;
		case Enums.VehicleLevel.Level_D:
			dict [Enums.CreditType.Credits] += 1500;
			break;
		}
		return dict;
	}

	public static VehiclePart random_VehiclePart_weight()
	{
		// The value is 0 to 99. The odds are 1% S, 10% A, 25% B and 64% C.
		int level_weight = UnityEngine.Random.Range (0, 100);
		Enums.VehicleLevel _level;
		if (level_weight < 1) { //S
			_level = Enums.VehicleLevel.Level_S;
		} else if (level_weight < 11) {//A
			_level = Enums.VehicleLevel.Level_A;
		} else if (level_weight < 36) {//B
			_level = Enums.VehicleLevel.Level_B;
		} else {//C
			_level = Enums.VehicleLevel.Level_C;
		}

		// Part code is 0 to 3.
		int code = UnityEngine.Random.Range (0, 4);
		return new VehiclePart (_level, (Enums.VehiclePart)code);
	}

	public static VehiclePart random_VehiclePart_COINS()
	{
		// Same odds as the weighted roll, one tier lower: 1% A, 10% B, 25% C, 64% D.
		int level_weight = UnityEngine.Random.Range (0, 100);
		Enums.VehicleLevel _level;
		if (level_weight < 1) { //A
			_level = Enums.VehicleLevel.Level_A;
		} else if (level_weight < 11) {//B
			_level = Enums.VehicleLevel.Level_B;
		} else if (level_weight < 36) {//C
			_level = Enums.VehicleLevel.Level_C;
		} else {//D
			_level = Enums.VehicleLevel.Level_D;
		}

		int code = UnityEngine.Random.Range (0, 4);
		return new VehiclePart (_level, (Enums.VehiclePart)code);
	}

	public static bool CanComposeVehicle(List<VehiclePart> parts)
	{
		// Checks level values 0 to 4. Returns true as soon as one level has all four part kinds.
		// Parts of mixed levels do not count.
		for (int i = 0; i < 5; i++) { //VehicleLevel
			Enums.VehicleLevel level = (Enums.VehicleLevel)i;
			VehiclePart body = parts.Find(x => x.partCode == Enums.VehiclePart.TopSpeed && x.partLevel == level);
			VehiclePart spin = parts.Find(x => x.partCode == Enums.VehiclePart.Spin && x.partLevel == level);
			VehiclePart suspension = parts.Find(x => x.partCode == Enums.VehiclePart.Suspension && x.partLevel == level);
			VehiclePart tyre = parts.Find(x => x.partCode == Enums.VehiclePart.Tire && x.partLevel == level);
			if (body != null && spin != null && suspension != null && tyre != null)
				return true;
		}
		return false;
	}
	#endregion Utility Stuff
}
