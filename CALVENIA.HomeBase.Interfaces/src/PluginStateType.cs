namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// The order of values follows the plugin's run from start to finish.
    /// </summary>
    public enum PluginStateType
    {
        /// <summary>
        /// Started.
        /// </summary>
        Started,
        /// <summary>
        /// Busy. Denote that the plugin should not be useds
        /// </summary>
        Busy,
        /// <summary>
        /// Waiting. The plugin denotes that a report is ready to be viewred.
        /// </summary>
        Waiting,
        /// <summary>
        /// Done. The plugin has finnished execution.
        /// </summary>
        Done,
        Closed,
        Visible
    };
}
