/*
 * Holds the game's global session state in one static class, which scenes read and write directly.
 * Init seeds it from saved PlayerProgression data: it picks the starting episode, checkpoint,
 * vehicle and character, sets up purchase flags and loads the audio options. Boolean and count
 * properties for power-up items forward to shared item objects from BellariaUtils, so they hold no
 * state of their own. The audio setters store the new value and also persist it as an option. The
 * IAP handler and the vehicle fields must be set before tryGetPackage and the vehicle-dependent
 * code can use them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameInfo
{
	public static bool FullTank;

	private static bool _ghostEnabled;

	/// <summary>
	/// Run before reading CurrentVehicle, CurrentCharacter or CurrentIapHandler, since this is
	/// where they get their first values.
	/// </summary>
	public static void Init()
	{
		GameInfo.CurrentEpisode = 1;
		GameInfo.CurrentCheckpoint = 1;
		// Uses the last active vehicle only if it is still among the owned vehicles. Otherwise it
		// falls back to the first owned vehicle, and if none are owned CurrentVehicle keeps its
		// previous value.
		if (PlayerProgression.LastActiveVehicle != null && PlayerProgression.Vehicles.Contains(PlayerProgression.LastActiveVehicle))
		{
			GameInfo.CurrentVehicle = PlayerProgression.LastActiveVehicle;
		}
		else if (PlayerProgression.Vehicles.Count > 0)
		{
			GameInfo.CurrentVehicle = PlayerProgression.Vehicles[0];
		}
		// LastActiveCharacter is used directly as an index into Characters, so it must be within
		// that collection's range.
		GameInfo.CurrentCharacter = PlayerProgression.Characters[PlayerProgression.LastActiveCharacter];
		GameInfo.CurrentIapHandler = new AndroidIapHandler();
		// The buy-coins prompt stays on until package slot 0 has been bought.
		GameInfo.showBuyCoins = !PlayerProgression.PackageBought[0];
		// Once WontDieDisable has passed, slot 4 is cleared and wontDie follows it. For example, a
		// disable time one second in the past gives a positive TotalSeconds, so the package turns
		// off.
		if ((DateTime.Now - PlayerProgression.WontDieDisable).TotalSeconds > 0.0)
		{
			PlayerProgression.PackageBought[4] = false;
		}
		GameInfo.wontDie = PlayerProgression.PackageBought[4];
		AchievementManager.Init(PlayerProgression.Stats);
		// Loads the cached audio flags from stored options, replacing the true defaults set by the
		// field initializers.
		GameInfo._sfxEnabled = BellariaUtils.GetSFXEnabled();
		GameInfo._musicEnabled = BellariaUtils.GetMusicEnabled();
	}

	/// <summary>
	/// Extra seconds granted when the extra-time item is enabled: 5 when it is on, otherwise 0.
	/// </summary>
	public static float ExtraTime
	{
		get
		{
			if (GameInfo.ExtraTimeEnabled)
			{
				return 5f;
			}
			return 0f;
		}
	}

	public static string ExtraTimeText
	{
		get
		{
			if (GameInfo.ExtraTimeEnabled)
			{
				return Translatable.GetTranslation("UI.ExtraTime", false);
			}
			return string.Empty;
		}
	}

	/// <summary>
	/// Values with no matching case return null, so callers must check the result.
	/// </summary>
	public static FreakData.FreakItem GetFreakItem(Enums.FreakItem itemID)
	{
		switch (itemID)
		{
		case Enums.FreakItem.Boost:
			return BellariaUtils.GetFreakItem<FreakData.Boost>();
		case Enums.FreakItem.Helmet:
			return BellariaUtils.GetFreakItem<FreakData.Helmet>();
		case Enums.FreakItem.Magnet:
			return BellariaUtils.GetFreakItem<FreakData.Magnet>();
		case Enums.FreakItem.Spring:
			return BellariaUtils.GetFreakItem<FreakData.Spring>();
		case Enums.FreakItem.ballon:
			return BellariaUtils.GetFreakItem<FreakData.Ballon>();
		case Enums.FreakItem.ExtraTime:
			return BellariaUtils.GetFreakItem<FreakData.ExtraTime>();
		default:
			return null;
		}
	}

	/// <summary>
	/// Like the other item properties, this reads and writes the shared item object, so a change is
	/// seen by everything else that uses that item.
	/// </summary>
	public static bool ExtraTimeEnabled
	{
		get
		{
			return BellariaUtils.GetFreakItem<FreakData.ExtraTime>().Enabled;
		}
		set
		{
			BellariaUtils.GetFreakItem<FreakData.ExtraTime>().Enabled = value;
		}
	}

	public static bool MagnetEnabled
	{
		get
		{
			return BellariaUtils.GetFreakItem<FreakData.Magnet>().Enabled;
		}
		set
		{
			BellariaUtils.GetFreakItem<FreakData.Magnet>().Enabled = value;
		}
	}

	public static bool BallonEnabled
	{
		get
		{
			return BellariaUtils.GetFreakItem<FreakData.Ballon>().Enabled;
		}
		set
		{
			BellariaUtils.GetFreakItem<FreakData.Ballon>().Enabled = value;
		}
	}

	public static bool BoostEnabled
	{
		get
		{
			return BellariaUtils.GetFreakItem<FreakData.Boost>().Enabled;
		}
		set
		{
			BellariaUtils.GetFreakItem<FreakData.Boost>().Enabled = value;
		}
	}

	public static bool HelmetEnabled
	{
		get
		{
			return BellariaUtils.GetFreakItem<FreakData.Helmet>().Enabled;
		}
		set
		{
			BellariaUtils.GetFreakItem<FreakData.Helmet>().Enabled = value;
		}
	}

	public static bool PowerGripEnabled
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	public static bool SplashShown { get; set; }

	public static bool Tutorial { get; set; }

	public static bool StartShown { get; set; }

	public static bool BossBattle { get; set; }

	public static bool EndlessLevel { get; set; }

	public static int CurrentEpisode { get; set; }

	public static int CurrentCheckpoint { get; set; }

	public static int CurrentFuelCost { get; set; }

	public static IapHandler CurrentIapHandler { get; set; }

	public static int BoostCount
	{
		get
		{
			return BellariaUtils.GetFreakItem<FreakData.Boost>().Count;
		}
		set
		{
			BellariaUtils.GetFreakItem<FreakData.Boost>().Count = value;
		}
	}

	public static bool SpringEnabled
	{
		get
		{
			return BellariaUtils.GetFreakItem<FreakData.Spring>().Enabled;
		}
		set
		{
			BellariaUtils.GetFreakItem<FreakData.Spring>().Enabled = value;
		}
	}

	public static int SpringCount
	{
		get
		{
			return BellariaUtils.GetFreakItem<FreakData.Spring>().Count;
		}
		set
		{
			BellariaUtils.GetFreakItem<FreakData.Spring>().Count = value;
		}
	}

	public static FreakData.Episode CurrentEpisodeData { get; set; }

	public static CheckpointData CurrentCheckpointData { get; set; }

	public static CheckpointData ActiveCheckpoint { get; set; }

	public static float PreviousMapPosition { get; set; }

	public static FreakData.Character CurrentCharacter { get; set; }

	public static FreakData.Character previousCharacter { get; set; }

	public static FreakData.Vehicle CurrentVehicle { get; set; }

	public static FreakData.Vehicle PreviousVehicle { get; set; }

	public static DateTime TimeForFullTank { get; set; }

	public static bool AutomaticShare { get; set; }

	/// <summary>
	/// The getter returns only the cached value. The setter also persists the setting as "TRUE" or
	/// "FALSE" under SFX_ENABLED.
	/// </summary>
	public static bool SFXEnabled
	{
		get
		{
			return GameInfo._sfxEnabled;
		}
		set
		{
			GameInfo._sfxEnabled = value;
			if (value)
			{
				BellariaUtils.SetOption("SFX_ENABLED", "TRUE");
			}
			else
			{
				BellariaUtils.SetOption("SFX_ENABLED", "FALSE");
			}
		}
	}

	/// <summary>
	/// Same pattern as SFXEnabled, stored under the MUSIC_ENABLED option.
	/// </summary>
	public static bool MusicEnabled
	{
		get
		{
			return GameInfo._musicEnabled;
		}
		set
		{
			GameInfo._musicEnabled = value;
			if (value)
			{
				BellariaUtils.SetOption("MUSIC_ENABLED", "TRUE");
			}
			else
			{
				BellariaUtils.SetOption("MUSIC_ENABLED", "FALSE");
			}
		}
	}

	/// <summary>
	/// Experience thresholds grow by 5000 per level. At Level 3 the next threshold is 15000 and the
	/// previous one is 10000.
	/// </summary>
	public static int ExpNeededForNextLevel
	{
		get
		{
			return PlayerProgression.Level * 5 * 1000;
		}
	}

	public static int ExpNeededForPreviousLevel
	{
		get
		{
			return (PlayerProgression.Level - 1) * 5 * 1000;
		}
	}

	public static bool NotificationVisible { get; set; }

	public static Enums.Episode CurrentBoss { get; set; }

	public static DateTime BossAvailableDate { get; set; }

	public static bool Debugging = false;

	public static bool ShowSignin = true;

	public static bool ShowNotice = false;

	public static bool NeedShowCommitDialog = false;

	public static bool NaivePack = false;

	public static bool buy_white = true;

	public static bool wontDie = false;

	public static bool showBuyCoins = false;

	public static bool ShowWontDiePackage = false;

	/// <summary>
	/// Fixed reward list for the starter pack: 5000 credits and 3 boosters.
	/// </summary>
	public static List<SignReward> NaivePackRewards = new List<SignReward>
	{
		new SignReward(Enums.Reward.Credits, 5000),
		new SignReward(Enums.Reward.Booster, 3)
	};

	public static Enums.Scene NextScene;

	public static Enums.Window NextWindow;

	public static Enums.Window CurrentWindow;

	public static Enums.Window PreviousWindow;

	public static Enums.TuningTab CurrentTuningTab;

	public static Enums.ComposeTab CurrentComposeTab;

	public static Enums.GameMode CurrentGameMode;

	public static Enums.AndroidFamily AndroidFamily;

	public static Enums.CutScene CutScene;

	public static bool IsPaused;

	public static bool IsDead;

	private static bool _musicEnabled = true;

	private static bool _sfxEnabled = true;

	/// <summary>
	/// Returns null when Events is null or has no entry under this name.
	/// </summary>
	public static GiftPack getGiftPack(string name)
	{
		GiftPack result = null;
		if (PlayerProgression.Events != null)
		{
			PlayerProgression.Events.TryGetValue(name, out result);
		}
		return result;
	}

	/// <summary>
	/// One slot per vehicle part type, filled through setCurrentVehiclePart and read through
	/// getCurrentPart.
	/// </summary>
	private static VehiclePart CurrentVehicleSpeedPart { get; set; }

	private static VehiclePart CurrentVehicleSpinPart { get; set; }

	private static VehiclePart CurrentVehicleSuspensionPart { get; set; }

	private static VehiclePart CurrentVehicleTirePart { get; set; }

	/// <summary>
	/// Stores the part in the slot that matches its partCode. A code with no matching case is
	/// ignored.
	/// </summary>
	public static void setCurrentVehiclePart(VehiclePart part)
	{
		switch (part.partCode)
		{
		case Enums.VehiclePart.TopSpeed:
			GameInfo.CurrentVehicleSpeedPart = part;
			break;
		case Enums.VehiclePart.Spin:
			GameInfo.CurrentVehicleSpinPart = part;
			break;
		case Enums.VehiclePart.Suspension:
			GameInfo.CurrentVehicleSuspensionPart = part;
			break;
		case Enums.VehiclePart.Tire:
			GameInfo.CurrentVehicleTirePart = part;
			break;
		}
	}

	/// <summary>
	/// Returns null for an unmatched part type or a slot that has not been set.
	/// </summary>
	public static VehiclePart getCurrentPart(Enums.VehiclePart part)
	{
		switch (part)
		{
		case Enums.VehiclePart.TopSpeed:
			return GameInfo.CurrentVehicleSpeedPart;
		case Enums.VehiclePart.Spin:
			return GameInfo.CurrentVehicleSpinPart;
		case Enums.VehiclePart.Suspension:
			return GameInfo.CurrentVehicleSuspensionPart;
		case Enums.VehiclePart.Tire:
			return GameInfo.CurrentVehicleTirePart;
		default:
			return null;
		}
	}

	/// <summary>
	/// Empties all four part slots, so getCurrentPart returns null for each of them until new parts
	/// are set.
	/// </summary>
	internal static void clearCurrentParts()
	{
		GameInfo.CurrentVehicleSpeedPart = null;
		GameInfo.CurrentVehicleSpinPart = null;
		GameInfo.CurrentVehicleSuspensionPart = null;
		GameInfo.CurrentVehicleTirePart = null;
	}

	/// <summary>
	/// Returns the first purchasable item of type "giftpack" whose Value equals packValue, or null
	/// if none matches. It needs CurrentIapHandler, which Init sets.
	/// </summary>
	public static PurchaseItem tryGetPackage(int packValue)
	{
		PurchaseItem purchaseItem = GameInfo.CurrentIapHandler.PurchasableItems.Find((PurchaseItem x) => x.Value == packValue && x.Type == "giftpack");
		return purchaseItem;
	}

	/// <summary>
	/// Returns true when the current time is earlier than the last save time, meaning the device
	/// clock is now behind the saved timestamp.
	/// </summary>
	public static bool ChangedTime()
	{
		bool flag = true;
		flag = ((DateTime.Now - PlayerProgression.SaveTime).TotalSeconds < 0.0);
		return flag;
	}

	public static bool IsRetry = false;
}
