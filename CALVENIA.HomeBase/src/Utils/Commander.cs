using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Utils;

/// <summary>
/// Base for objects that tie a control event to an ICommand. Subclasses undo that link in
/// Dispose(bool).
/// </summary>
public abstract class Commander : System.IDisposable
{
    /// <summary>
    ///     Action to be taken for the command. Connection between event and action.
    /// </summary>
    protected ICommand Command;

    protected Commander(ICommand command)
    {
        Command = command;
    }

    /// <summary>
    ///     Disconnects the commander.
    /// </summary>
    public static void Disconnect(Commander commander)
    {
        if (commander == null) return;

        commander.Dispose();
    }

    /// <summary>
    /// Dispose(bool) can run from Dispose() and again from this finalizer, so overrides must
    /// tolerate repeated calls.
    /// </summary>
    ~Commander()
    {
        Dispose(false);
    }

    public void Dispose()
    {
        Dispose(true);
    }

    protected virtual void Dispose(bool disposing)
    {
    }
}
