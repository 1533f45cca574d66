/*
 * Static holder of the player's progress: tutorial flags, currencies, fuel, episodes, vehicles,
 * characters, freak items and timed reward state, most of it public and settable from anywhere.
 * The shop and garage code read these members directly, for example Vehicles by index and
 * ShopTutorialCompleted. Nothing in this class loads or saves data; BaseData in Serializer.cs
 * declares fields with mostly matching names.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FreakData;

public static class PlayerProgression
{
    public static bool Initialized { get; set; }

    public static bool TutorialCompleted { get; set; }
    public static bool ShopTutorialCompleted { get; set; }
    public static bool ComposeTutorialCompleted { get; set; }
    public static bool CharacterTutorialCompleted { get; set; }
    public static bool AchievementTutorialCompleted { get; set; }
    public static bool UnlimitedFuel { get; set; }

    public static bool Paid { get; set; }

    public static Stats Stats { get; set; }

    public static List<Reclaim> Reclaims { get; set; }
    public static List<FreakData.Episode> Episodes { get; set; }
    public static FreakData.Episode FreakEpisode { get; set; }
    public static List<FreakData.Vehicle> Vehicles { get; set; }
    public static List<FreakData.Character> Characters { get; set; }
    public static List<CharacterUpgrade> CharacterUpgrades { get; set; }
    public static List<FreakData.FreakItem> FreakItems { get; set; }

    public static FreakData.Vehicle LastActiveVehicle { get; set; }
    public static int LastActiveCharacter { get; set; }

    public static int LastActiveEpisode { get; set; }
    public static int LastActiveCheckpoint { get; set; }

    public static int CurrentActiveEpisode { get; set; }
    public static int CurrentActiveCheckpoint { get; set; }

    public static int Level;
    public static int Experience=0;

    public static int Credits { get; set; }
    public static int PremiumCredits { get; set; }

    public static int Fuel { get; set; }
    public static int MaxFuel { get; set; }
    public static DateTime LastRefuel { get; set; }

    // Amount of premium credit the player has purchased.
    public static int AmountOfPurchasedCurrency { get; set; }

    #region python services passed
    // key: gift pack name, value: gift pack
    public static Dictionary<string, GiftPack> Events { get; set; }

    public static int CurrentSigninDay { get; set; }
    public static int TotalSigninDay { get; set; }

    public static DateTime NextSignRefreshTime { get; set; }
    public static DateTime NextShareRewardRefreshTime { get; set; }
    public static DateTime NextInGameShareRewardRefreshTime { get; set; }
    public static DateTime NextOneYuanFullFuelRefreshTime { get; set; }
    public static bool NotRated { get; set; }
    public static DateTime NextRefreshSpinWheelTime { get; set; }
    public static int SpinCount { get; set; }
    #endregion

    /// <summary>
    /// NorvaVel lives apart from the Episodes list; every other episode maps to list index
    /// (enum value - 1), so the enum value 1 gives Episodes[0].
    /// </summary>
    public static FreakData.Episode GetEpisode(int episodeNumber)
    {
        // The int is narrowed to a byte before the enum cast, so only its low 8 bits count: 257 is
        // read as 1.
        switch (((Enums.Episode)(byte)episodeNumber))
        {
            case Enums.Episode.NorvaVel:
                return FreakEpisode;

            default:
                // episodeNumber must be at least 1 and no more than Episodes.Count; 0 gives index
                // -1 and the list throws.
                return Episodes[(byte)episodeNumber - 1];
        }
    }

    /// <summary>
    /// FreakEpisode must already be assigned; this sets Available and unlocks only its first
    /// checkpoint, leaving the rest as they were.
    /// </summary>
    public static void EnableNorvaVel()
    {
        FreakEpisode.Available = true;
        FreakEpisode.Checkpoints[0].Unlocked = true;
    }

    /// <summary>
    /// Backing field behind VehicleParts, so the setter can sort the list it stores.
    /// </summary>
    static List<VehiclePart> vehicleParts;
    public static List<VehiclePart> VehicleParts
    {
        get
        {
            return vehicleParts;
        }
        set
        {
            vehicleParts = value;
            // Sorts the whole list, indices 0 to Count - 1, with BellariaUtils.SortPartsByLevel
            // right after storing it; assigning null throws here, after the field has already been
            // set to null.
            BellariaUtils.SortPartsByLevel(ref vehicleParts, 0, vehicleParts.Count - 1);
        }
    }
    public static DateTime WontDieDisable { get; set; }
    public static List<bool> PackageBought { get; set; }
    public static DateTime SaveTime { get; set; }
}
