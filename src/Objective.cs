/// <summary>
/// Base for objectives. Subclasses add their own data, and all of them share the Done flag.
/// </summary>
public abstract class Objective
{
    #region ISerializable Members

    protected Objective()
    {
    }

    #endregion

    public bool Done { get; set; }
}
