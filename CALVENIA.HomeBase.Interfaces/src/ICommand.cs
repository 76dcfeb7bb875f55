/*
 * Extends System.Windows.Input.ICommand, named in full because this type shares its name, with
 * enable state, tag and name.
 */
using System.Windows.Input;

namespace CALVENIA.HomeBase.Interfaces
{
    public interface ICommand : System.Windows.Input.ICommand
    {
        bool IsEnabled { get; set; }
        object Tag { get; set; }
        string Name { get; set; }

        void Enable(bool enable, string pluginName);
    }
}
