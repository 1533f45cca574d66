/*
 * Data holder types whose fields largely match PlayerProgression. BaseData's constructor supplies
 * a new player's starting values, while the Serializable classes keep a reduced state for
 * characters, episodes, checkpoints, freak items and gift packs, each keyed by an ID, index or
 * name. GhostCarData pairs position and rotation lists, and PlayerData has no members.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FreakData;
using System.Linq;

public class BaseData
{
    /// <summary>
    /// Start values: level 1, 5000 credits, fuel 10 of 10, base characters, episodes and items from
    /// BellariaUtils, and empty vehicle, reclaim, event and part lists. LastActiveVehicle stays
    /// null, and LastDailyChallenge, NextInGameShareRewardRefreshTime, NextRefreshSpinTime,
    /// WontDieDisable and SaveTime keep DateTime's default minimum.
    /// </summary>
    public BaseData()
    {
        Level = 1;
        Experience = 0;
        Credits = 5000;
        PremiumCredits = 0;
        this.Stats = default(Stats);
        Fuel = 10;
        MaxFuel = 10;
        LastRefuel = DateTime.Now;
        CurrentActiveEpisode = 0;
        CurrentActiveCheckpoint = 0;
        this.Vehicles = new List<Vehicle>();
        this.Characters = BellariaUtils.CreateBaseCharacters();
        this.Episodes = BellariaUtils.CreateBaseEpisodes();
        this.NorvaVelEpisode = new NorvaVel();
        this.FreakItems = BellariaUtils.CreateFreakItems();
        this.Reclaims = new List<Reclaim>();
        this.Events = new Dictionary<string, GiftPack>();
        CurrentSigninDay = 0;
        TotalSigninDay = 0;
        DateTime now = DateTime.Now;
        // Today's midnight, so each of the three refresh times is at or before the moment of
        // creation; an object created at 14:30 holds 00:00 of that day.
        NextSignRefreshTime = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
        NextShareRewardRefreshTime = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
        NextOneYuanFullFuelRefreshTime = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
        // Sets this class's vehicleParts property, not PlayerProgression's private field of the
        // same name.
        vehicleParts = new List<VehiclePart>();
        PackageBought = new List<bool>() { false, false, false, false, false, false };
    }

    /// <summary>
    /// NorvaVel is kept outside Episodes here too, as a new NorvaVel instance.
    /// </summary>
    public Episode NorvaVelEpisode;

    public List<Vehicle> Vehicles { get; set; }
    public List<FreakData.Character> Characters { get; set; }
    public List<Episode> Episodes { get; set; }
    public List<FreakItem> FreakItems { get; set; }
    public List<Reclaim> Reclaims { get; set; }
    public Vehicle LastActiveVehicle { get; set; }
    public int LastActiveCharacter { get; set; }
    public int CurrentActiveEpisode { get; set; }
    public int CurrentActiveCheckpoint { get; set; }

    public int Level;
    public int Experience;
    public int Credits;
    public int PremiumCredits;
    public Stats Stats { get; set; }
    public int Fuel;
    public int MaxFuel;
    public bool TutorialCompleted;
    public bool ShopTutorialCompleted;
    public bool ComposeTutorialCompleted;
    public bool CharacterTutorialCompleted;
    public bool AchievementTutorialCompleted;
    public bool UnlimitedFuel;
    public bool Paid;
    public DateTime LastRefuel;
    public DateTime LastDailyChallenge;
    public Dictionary<string, GiftPack> Events { get; set; }
    public int CurrentSigninDay { get; set; }
    public int TotalSigninDay { get; set; }
    public DateTime NextSignRefreshTime { get; set; }
    public DateTime NextShareRewardRefreshTime { get; set; }
    public DateTime NextInGameShareRewardRefreshTime { get; set; }
    /// <summary>
    /// Named differently from PlayerProgression's NextRefreshSpinWheelTime.
    /// </summary>
    public DateTime NextRefreshSpinTime { get; set; }
    public int SpinCount { get; set; }
    public List<VehiclePart> vehicleParts { get; set; }
    public List<bool> PackageBought { get; set; }
    public DateTime WontDieDisable { get; set; }
    public DateTime SaveTime { get; set; }
    public DateTime NextOneYuanFullFuelRefreshTime { get; set; }

}
/// <summary>
/// A character's ID, bought flag, level and experience; name, description and price are not held.
/// </summary>
public class SerializableCharater
{
    public Enums.Character ID { get; set; }
    public bool Bought { get; set; }
    public int CurrentLevel { get; set; }
    public int CurrentExp {get; set;}
}
public class SerializableEpisode
{
    public Enums.Episode ID;
    public List<SerializableCheckpoint> Checkpoints;
    public float EndlessScore;
}
/// <summary>
/// The progress fields of CheckpointData plus its Index. Objectives, rewards and the boss and
/// random-part flags are absent here; CheckpointData.Init builds them from its tables.
/// </summary>
public class SerializableCheckpoint
{
    public int Index;
    public bool Unlocked;
    public float BestTime;
    public int ObjectivesCompleted;
}
/// <summary>
/// FreakItem's changing state keyed by ID; Price and MaxCount are not held.
/// </summary>
public class SerializableFreakItem
{
    public Enums.FreakItem ID { get; set; }
    public int Count { get; set; }
    public bool Bought { get; set; }
    public bool Enabled { get; set; }
}
public class GhostCarData
{
    public List<BellariaVector3> Positions;
    public List<BellariaQuaternion> Rotations;
}

/// <summary>
/// Stores the data of a gift pack.
/// </summary>
public class SerializableGiftPack
{
    // Name for finding from json data (not intended to change in language)
    public string name { get; set; }
    // Serial id for sorting and use as prefab path (eg: prefabs/1)
    public int id { get; set; }
    // How many time can a gift pack render.
    public int maxReclaim { get; set; }
    // How many times has a gift pack been rendered.
    public int reclaimed { get; set; }
    // Until the gift packs become available from this time.
    public DateTime startTime { get; set; }
    // Until the gift packs become unavailable from this time.
    public DateTime endTime { get; set; }
    // Cyclic group.
    public int cycle { get; set; }
    // Cycle start time.
    public DateTime cycleStartTime { get; set; }
    // Cycle end time.
    public DateTime cycleEndTime { get; set; }
}
public class PlayerData
{
    public PlayerData()
    {

    }
}
