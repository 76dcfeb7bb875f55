using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Data
{
    /// <summary>
    /// Specifies the current thread when action is performed
    /// </summary>
    public enum SyncThread
    {
        /// <summary>
        /// The main user interface thread that constructed the current command is being used
        /// </summary>
        MainThread,
        /// <summary>
        /// The background thread that commands execute on is being used
        /// </summary>
        BackgroundThread,
        /// <summary>
        /// The thread is unknown (shouldn't be used)
        /// </summary>
        UnknownThread
    }
}
