/// <summary>
/// Lifetime play counters, saved with the player data. A value type: callers copy it out of
/// PlayerProgression.Stats, change the copy and write it back.
/// </summary>
public struct Stats
{
    public float OverallGametime;
    public float AirTime;
    public float MetersTravelled;

    public int FrontFlips;
    public int BackFlips;
    public int Deaths;
    public int TakeHit;
    public int BoostUsed;
    public int LevelStar;
    public int CharacterCount;
    public int ChargeCount;
    public int MaxLevelCount;
    public int LevelComplete;
    public int ThreeStar;
    public int ChargeValue;
    public int MaxUpgrade;
    public int FreakStuffCount;
    public int ComposeCount;
    public int SPartCount;
}
