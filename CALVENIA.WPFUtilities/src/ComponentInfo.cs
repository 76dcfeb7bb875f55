/// <summary>
/// Summary description for ComponentInfo
/// </summary>
public class ComponentInfo
{
    #region Public properties and methods
    /// <summary>
    /// The constructor sets no state, so every instance is identical and carries no component data
    /// yet.
    /// </summary>
    public ComponentInfo()
    {
    }
    #endregion
}
