/// <summary>
/// Daily objective where the run must beat a time; Requirement is the target and Best the player's
/// best so far.
/// </summary>
public class FastTime : Objective
{
    #region ISerializable Members

    public FastTime()
    {
    }

    #endregion

    public float Requirement { get; set; }

    public float Best { get; set; }
}
