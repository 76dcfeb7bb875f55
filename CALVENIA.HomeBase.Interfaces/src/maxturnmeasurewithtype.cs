namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Enumeration MaxturnMeasureWithType<br/>
    /// Represents the type of measurement used to calculate maximum turn angle.
    /// </summary>
    public enum MaxturnMeasureWithType
    {
        /// <summary>
        /// Enum value Camber<br/>
        /// Measures the maximum turn angle using camber.
        /// </summary>
        Camber,

        /// <summary>
        /// Enum value Toe<br/>
        /// Measures the maximum turn angle using toe.
        /// </summary>
        Toe,

        /// <summary>
        /// Enum value Turntables<br/>
        /// Measures the maximum turn angle using turntables.
        /// </summary>
        Turntables,
    }
}
