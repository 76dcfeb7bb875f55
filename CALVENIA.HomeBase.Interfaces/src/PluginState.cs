namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Enumeration PluginState<br/>
    /// Represents the various states of a plugin in the CALVENIA HomeBase system.
    /// </summary>
    public enum PluginState
    {
        /// <summary>
        /// Enum value None<br/>
        /// Indicates that the plugin has not been initialized yet.
        /// </summary>
        None,

        /// <summary>
        /// Enum value Started<br/>
        /// Indicates that the plugin has been started and is running.
        /// </summary>
        Started,

        /// <summary>
        /// Enum value Stopped<br/>
        /// Indicates that the plugin has been stopped and is not running.
        /// </summary>
        Stopped,

        /// <summary>
        /// Enum value Hidden<br/>
        /// Indicates that the plugin has been hidden from the user interface.
        /// </summary>
        Hidden,

        /// <summary>
        /// Enum value Shown<br/>
        /// Indicates that the plugin is visible in the user interface.
        /// </summary>
        Shown,

        // States the host sets (Running, Paused, Debugging, Loaded) and plugins handle.
        Running,
        Paused,
        Debugging,
        Loaded,
        Created,
        Closing,
        OrderDetailChanged,
        Closed,
        Visible = Shown,
    }
}
