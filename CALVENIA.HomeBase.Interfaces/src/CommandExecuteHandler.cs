namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Defines a delegate used when executing any registered command.
    /// </summary>
    /// <param name="sender"></param>
    public delegate void CommandExecuteHandler(object sender);
}
