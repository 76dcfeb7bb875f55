/*
 * Ties a MenuItem to a Command. It mirrors the command's enabled state on the item and runs the
 * command on each Click, with this commander as sender.
 */
using System;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Utils
{
	public class MenuItemCommander : Commander
	{
		private MenuItem m_item;

		protected MenuItemCommander(MenuItem item, Command command) : base(command)
		{
			m_item = item;
			m_item.Enabled = command.IsEnabled;			
			m_item.Click += new EventHandler(HandleUIEvent);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Detaching here stops later menu clicks from calling into this commander.
				m_item.Click -= new EventHandler(HandleUIEvent);
			}
			base.Dispose(disposing);
		}

		protected override void HandleEnableChangedEvent(object sender, Command.EnableChangedEventArgs e)
		{
			m_item.Enabled = e.IsEnabled;			
		}

		private void HandleUIEvent(object sender, EventArgs e)
		{
			_command.Execute(this);
		}
		
		public static MenuItemCommander Connect(MenuItem item, Command command)
		{
			return new MenuItemCommander(item, command);
		}
	}
}
