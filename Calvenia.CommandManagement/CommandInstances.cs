using System.Collections.Generic;
using System.Windows.Forms;

namespace Calvenia.CommandManagement
{
    /// <summary>
    /// The controls that trigger a command: each follows the command's Enabled state and
    /// executes the command when clicked.
    /// </summary>
    public class CommandInstances
    {
        private readonly Command _command;
        private readonly List<Control> _items = new List<Control>();

        internal CommandInstances(Command command)
        {
            _command = command;
        }

        public void Add(object[] items)
        {
            foreach (Control control in items)
            {
                _items.Add(control);
                control.Enabled = _command.Enabled;
                control.Click += (sender, e) => _command.Execute();
            }
        }

        internal void Enable(bool enabled)
        {
            foreach (Control control in _items)
            {
                control.Enabled = enabled;
            }
        }
    }
}
