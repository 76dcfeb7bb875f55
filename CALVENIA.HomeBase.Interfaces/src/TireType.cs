namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Enumeration TireType<br/> 
    /// Represents the types of tires used in the CALVENIA HomeBase system.
    /// </summary>
    public enum TireType
    {
        /// <summary>
        /// Enum value Winter<br/> 
        /// Indicates tires designed for winter conditions.
        /// </summary>
        Winter,

        /// <summary>
        /// Enum value Summer<br/> 
        /// Indicates tires designed for summer conditions.
        /// </summary>
        Summer,

        /// <summary>
        /// Tractor or truck tyres, which the tread reader scans as such (033 TreadReaderService).
        /// </summary>
        TractorOrTruck,
    }
}
