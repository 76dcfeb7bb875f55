using CALVENIA.Interfaces;

namespace CALVENIA.SerialInterface
{
    /// <summary>
    /// Service that hands out one port object per instance name.
    /// </summary>
    public interface IPortManagerService : IService
    {
        string[] GetPorts();

        IPort GetPort(object parent, string name);
    }
}
