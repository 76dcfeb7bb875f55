namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// A plugin client whose views are reports; the report window lists the views of every loaded one.
    /// </summary>
    public interface IReportPluginClient : IPluginClient
    {
    }
}
