/*
 * Keeps a ToolStripButton in step with an ICommand. The button starts with the command's enabled
 * state and follows each CanExecuteChanged it raises. On click, it runs the command with the
 * clicked button when that button is a Utilities.ToolButton.
 */
using System;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Utils
{
    public class ToolBarButtonCommander:Commander
    {
       

        public ToolStripButton Button;

        public ToolBarButtonCommander(ToolStripButton button,ICommand command)
            : base(command)
        {
            Button = button;
            Button.Enabled = command.IsEnabled;
            command.CanExecuteChanged += Command_CanExecuteChanged;
            Button.Click += new EventHandler(Button_Click);
        }

        void Button_Click(object sender, EventArgs e)
        {
            // A click from a button that is not a Utilities.ToolButton fails the cast and runs
            // nothing.
            Utilities.ToolButton tb =sender as Utilities.ToolButton;
            if (tb != null)
            {
                Command.Execute(tb);
            }
        }

        void Command_CanExecuteChanged(object sender, EventArgs e)
        {
            // The command is read from the event's sender, so a sender that is not an ICommand
            // leaves Enabled unchanged.
            ICommand command = sender as ICommand;
            if (command != null)
                Button.Enabled=command.IsEnabled;
        }

        private void HandleUiEvent(object sender, EventArgs e)
        {
            Command.Execute(sender);
        }

        protected override void Dispose(bool disposing)
        {
            // Button_Click is removed whether or not disposing is true.
            if (Button != null)
            {
                Button.Click -= Button_Click;
            }
            if (disposing)
            {
                Button.Click -= HandleUiEvent;
            }
            
            base.Dispose(disposing);
        }

        public static ToolBarButtonCommander Connect(ToolStripButton button, ICommand command)
        {
            return new ToolBarButtonCommander(button, command);
        }
    }
}
