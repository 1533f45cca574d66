/*
 * Plain serializable containers for one save snapshot. SerializablePlayerData gathers currencies,
 * fuel, progression indices, tutorial flags, refresh timestamps, stats and lists of owned
 * vehicles, characters, items, episodes, gift-pack events and vehicle parts. SerializableVehicle
 * copies the fields of one FreakData.Vehicle, and SerializableVehiclePart stores a part's level
 * and code as plain ints.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SerializablePlayerData
{
    #region Basic Data
    public int Level;
    public int Experience;
    public int Credits;
    public int PremiumCredits;
    public int Fuel;
    public int MaxFuel;
    public int CurrentSigninDay {get; set; }
    public int TotalSigninDay { get; set; }
    public int SpinCount { get; set; }
    public int CheckpointProgression;
    /// <summary>
    /// CheckpointProgression and EpisodeProgression are plain ints. Nothing here keeps them in
    /// range.
    /// </summary>
    public int EpisodeProgression;
    #endregion
    #region Tutorial Data
    public bool TutorialCompleted;
    public bool ShopTutorialComplete;
    public bool ComposeTutorialComplete;
    public bool CharacterTutorialCompleted;
    public bool AchievementTutorialCompleted;
    #endregion
    #region Misc
    public bool Paid;
    public bool UnlimitedFuel;
    public SerializableVehicle LastActiveVehicle;
    public int LastActiveCharacter;
    public int CurrentActiveEpisode;
    public int CurrentActiveCheckpoint;
    public DateTime LastRefuel;
    public DateTime NextSignRefreshTime { get; set; }
    public DateTime NextShareRewardRefreshTime { get; set; }
    public DateTime NextInGameShareRewardRefreshTime { get; set; }
    public DateTime NextRefreshSpinTime { get; set; }
    public DateTime SaveTime { get; set; }
    public DateTime WontDieDisable { get; set; }
    public DateTime NextOneYuanFullFuelRefreshTime { get; set; }
    public Stats Stats;
    #endregion
    #region Containers
    /// <summary>
    /// No list here has an initializer, and the empty constructor assigns none, so each stays null
    /// until a caller sets it.
    /// </summary>
    public List<bool> PackageBought;
    public List<Reclaim> Reclaims;
    public List<SerializableVehicle> BoughtVehicles;
    public List<SerializableCharater> BoughtCharacters;
    public List<SerializableFreakItem> BoughtFreakItems;
    public List<SerializableEpisode> Episodes;
    public SerializableEpisode FreakEpisode;
    public List<SerializableGiftPack> Events;
    public List<SerializableVehiclePart> VehicleParts;
    #endregion

    /// <summary>
    /// The parameterless constructor lets a serializer create an empty instance and then fill its
    /// members.
    /// </summary>
    public SerializablePlayerData() { }

}

[Serializable]
public class SerializableVehicle
{
    public Enums.Vehicle Type { get; set; }
    public bool Bought { get; set; }
    public int TopSpeedUpgrades { get; set; }
    public int TireUpgrades { get; set; }
    public int SuspensionUpgrades { get; set; }
    public int SpinUpgrades { get; set; }
    public int GraphicLevel { get; set; }
    public int Level { get; set; }
    
    public SerializableVehicle() { }

    /// <summary>
    /// Takes a snapshot of the vehicle's values at construction. Later changes to the vehicle are
    /// not reflected.
    /// </summary>
    public SerializableVehicle(FreakData.Vehicle vehicle)
    {
        Type = vehicle.Type;
        Bought = vehicle.Bought;
        TopSpeedUpgrades = vehicle.TopSpeedUpgrades;
        SpinUpgrades = vehicle.SpinUpgrades;
        SuspensionUpgrades = vehicle.SuspensionUpgrades;
        TireUpgrades = vehicle.TireUpgrades;
        GraphicLevel = vehicle.GraphicLevel;
        // The level is stored as an int, so reading it back needs the matching cast.
        Level = (int)vehicle.Level;
    }
}
[Serializable]
public class SerializableVehiclePart
{
    public int partLevel;
    /// <summary>
    /// These are plain ints. VehiclePart's int constructor casts each one through byte when
    /// rebuilding a part, so only the low eight bits survive.
    /// </summary>
    public int partCode;

    public SerializableVehiclePart()
    {    }
}
