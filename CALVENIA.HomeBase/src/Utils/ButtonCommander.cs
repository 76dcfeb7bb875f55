/*
 * Binds a WinForms Button to an ICommand: the button takes the command's enabled state once, each
 * click runs the command with this commander as its argument, and disposing detaches the click
 * handler.
 */
using System;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Utils
{
    public class ButtonCommander : Commander
    {
        private readonly Button _item;

        protected ButtonCommander(Button item, ICommand command) : base(command)
        {
            _item = item;
            _item.Enabled = command.IsEnabled;
            _item.Click += HandleUiEvent;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only explicit disposal unhooks the handler, which drops the button's reference
                // to this commander.
                _item.Click -= HandleUiEvent;
            }

            base.Dispose(disposing);
        }

        private void HandleUiEvent(object sender, EventArgs e)
        {
            Command.Execute(this);
        }

        public static ButtonCommander Connect(Button item, ICommand command)
        {
            return new ButtonCommander(item, command);
        }
    }
}
