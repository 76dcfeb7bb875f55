namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Enumeration SyncAutoTransferStatusType
    /// </summary>
    public enum SyncAutoTransferStatusType
    {
        /// <summary>
        /// Value None
        /// </summary>
        None = 0,

        /// <summary>
        /// Value Closed
        /// </summary>
        Closed = 1,

        /// <summary>
        /// Value All
        /// </summary>
        All = 2,
    }
}
