/*
 * Extends the command contract with an Execute overload that takes an item and an argument, and
 * declares matching handler delegates.
 */
using CALVENIA.Interfaces;

namespace CALVENIA.HomeBase.Interfaces
{
    public delegate void CommmandExecuteHandler(object sender);
    public delegate void CommmandExecuteExtHandler(object sender, object item, object arg);

    public interface ICommandExt : ICommand
    {
        void Execute(object sender, object item, object arg);
    }
}
