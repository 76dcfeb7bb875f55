using CALVENIA.Metadata;

namespace CALVENIA.HomeBase.Data
{
    /// <summary>
    /// Represents the method that executes a command
    /// </summary>
    /// <param name="sender">Source of the command</param>
    public delegate void CommandActionHandler(object sender);
}
