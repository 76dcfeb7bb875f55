namespace Calvenia.CommandManagement
{
    /// <summary>
    /// Enum used to determine the status of a command execution.
    /// </summary>
    public enum CommandStatus : int
    {
        /// <summary>
        /// The command has not executed yet
        /// </summary>
        NotExecuted = 0,
        /// <summary>
        /// The command has executed successfully
        /// </summary>
        Executed,
        /// <summary>
        /// The command has thrown an exception and failed
        /// </summary>
        ExecuteFailed,
        /// <summary>
        /// No documentation comment is given for this member; its meaning is set by whatever code
        /// uses it.
        /// </summary>
        Error
    }
}
