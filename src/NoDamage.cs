/// <summary>
/// Objective that adds no data of its own beyond the inherited Done flag.
/// </summary>
public class NoDamage : Objective
{
    #region ISerializable Members

    public NoDamage()
    {
    }

    #endregion
}
