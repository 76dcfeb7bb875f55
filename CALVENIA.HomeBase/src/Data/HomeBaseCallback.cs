namespace CALVENIA.HomeBase.Data
{
    /// <summary>
    /// Identifies which thread has been used in the this functions event execution.
    /// </summary>
    public enum SyncThread
    {
        /// <summary>
        /// Main thread of program. Indicated by <see cref="System.Windows.Threading.Dispatcher.CheckAccess()"/>.
        /// </summary>
        MainThread,
        /// <summary>
        /// Background thread. Indicated by <see cref="System.Windows.Threading.Dispatcher.CheckAccess()"/>.
        /// </summary>
        BackgroundThread,
        /// <summary>
        /// Unknown but other than that of main thread or background thread. Used to identify instances in which
        /// the program has not yet been created or when the thread used has otherwise not been identified.
        /// </summary>
        UnknownThread
    };
    /// <summary>
    /// Represents action(s) to be taken for a command.
    /// </summary>
    /// <param name="sender">The <see cref="object"/>, which is generally a form field or text field.</param>
    public delegate void CommandActionHandler(object sender);
}
