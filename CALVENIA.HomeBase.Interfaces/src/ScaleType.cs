namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Enumeration ScaleType<br/>
    /// Represents the types of scales used in the system.
    /// Indicates This is pretty much obsolete. <see cref="Plugins.SystemSettings"/>
    /// </summary>
    public enum ScaleType
    {
        /// <summary>
        /// Enum value FirstGeneration<br/>
        /// Indicates that the scale is the first generation type.
        /// </summary>
        FirstGeneration,

        /// <summary>
        /// Enum value SecondGeneration<br/>
        /// Indicates that the scale is the second generation type.
        /// </summary>
        SecondGeneration
    }
}
