/*
 * Binds a WinForms MenuItem to an ICommand. It copies the command's enabled state once, and on
 * each click runs the command with the object given to Connect rather than the menu item or the
 * event's sender.
 */
using System;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Utils
{
    public class MenuItemCommanderSpecial : Commander
    {
        private readonly MenuItem _item;
        private readonly object _sender;
        protected MenuItemCommanderSpecial(MenuItem item, ICommand command, object sender)
            : base(command)
        {
            _item = item;
            _item.Enabled = command.IsEnabled;
            _item.Click += HandleUiEvent;
            _sender = sender;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _item.Click -= HandleUiEvent;
            }

            base.Dispose(disposing);
        }

        private void HandleUiEvent(object sender, EventArgs e)
        {
            // The event's own sender is ignored; _sender is whatever Connect received, null
            // included.
            Command.Execute(_sender);
        }

        public static MenuItemCommanderSpecial Connect(MenuItem item, ICommand command, object sender)
        {
            return new MenuItemCommanderSpecial(item, command, sender);
        }
    }
}
