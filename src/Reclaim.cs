/// <summary>
/// Pairs an achievement type with a level; both start at their default values.
/// </summary>
public class Reclaim
{
    public Enums.Achievement AchievementType { get; set; }
    public int Level { get; set; }

    public Reclaim()
    {
    }
}
