namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Enumeration UpdateTimeEnum
    /// </summary>
    public enum UpdateTimeEnum
    {
        /// <summary>
        /// Value BeforeStart
        /// </summary>
        BeforeStart,

        /// <summary>
        /// Value AfterShutdown
        /// </summary>
        AfterShutdown
    }
}
