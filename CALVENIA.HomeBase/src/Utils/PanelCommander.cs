/*
 * Runs a Command when a Panel is double-clicked, passing this commander as sender. Unlike the
 * LinkLabel and MenuItem commanders, it never sets the panel's Enabled, so enable changes leave
 * the panel as it is.
 */
using System;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Utils
{
	public class PanelCommander : Commander
	{
		private Panel m_item;

		protected PanelCommander(Panel item, Command command) : base(command)
		{
			m_item = item;
			m_item.DoubleClick += new EventHandler(HandleUIEvent);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_item.DoubleClick -= new EventHandler(HandleUIEvent);
			}
			base.Dispose(disposing);
		}

		protected override void HandleEnableChangedEvent(object sender, Command.EnableChangedEventArgs e)
		{
		}

		private void HandleUIEvent(object sender, EventArgs e)
		{
			_command.Execute(this);
		}
		
		public static PanelCommander Connect(Panel item, Command command)
		{
			return new PanelCommander(item, command);
		}
	}
}
