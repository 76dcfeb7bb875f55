/*
 * Runs commands by name, optionally with a parameter, and exposes its ICommandManager and a
 * settable IOrderSubject.
 */
using CALVENIA.Interfaces;

namespace CALVENIA.HomeBase.Interfaces
{
    public interface ICommandService : IService, IPlugin
    {
        IOrderSubject OrderSubject { get; set; }

        ICommandManager CmdMgr { get; }

        void Execute(string command);
        void Execute(string command, object parameter);
        string[] GetCommandNames();
    }
}
