namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Represents the result code of a tread scan operation.
    /// </summary>
    public enum ScanResult
    {
        /// <summary>
        /// Due to the scan result has discovered within 24 hours max life of <see cref="TreadLifeType.TWI"/>.
        /// </summary>
        Due,
        /// <summary>
        /// No scanning has happended yet.
        /// </summary>
        None,
        /// <summary>
        /// Unknown error occurred.
        /// </summary>
        Unknown,
        /// <summary>
        /// Device is moved too fast.
        /// </summary>
        TooFast,
        /// <summary>
        /// Device is moved too slow.
        /// </summary>
        TooSlow,
        /// <summary>
        /// Too less treaddata is retrived.
        /// </summary>
        TooLittleData,
        Success,
        Retry,
        Failed,
        Forwards,
        Backwards,
        DontMoveOff,
        Disconneced
    }
}
