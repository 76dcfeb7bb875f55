namespace CALVENIA.SerialInterface
{
    /// <summary>
    /// A port handed out by IPortManagerService; callers cast it to the kind they asked for.
    /// </summary>
    public interface IPort
    {
    }
}
