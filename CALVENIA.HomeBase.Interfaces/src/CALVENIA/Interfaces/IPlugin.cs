namespace CALVENIA.Interfaces
{
    /// <summary>
    /// Marker of every pluggable component: PluginService loads the types of CALVENIA.*.dll that
    /// implement it. The members live in IPluginHomeBase and IService.
    /// </summary>
    public interface IPlugin
    {
    }
}
