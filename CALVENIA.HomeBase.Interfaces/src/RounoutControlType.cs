namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Enumeration RounoutControlType<br/>
    /// Represents the control types for runout control in the CALVENIA HomeBase system.
    /// Indicates This is pretty much obsolete. <see cref="Plugins.SystemSettings"/>
    /// </summary>
    public enum RounoutControlType
    {
        /// <summary>
        /// Enum value PC<br/>
        /// The runout control type is PC-based.
        /// </summary>
        PC,

        /// <summary>
        /// Enum value MeasuringUnit<br/>
        /// The runout control type is based on the measuring unit.
        /// </summary>
        MeasuringUnit
    }
}
