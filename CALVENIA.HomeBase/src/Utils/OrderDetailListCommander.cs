/*
 * Runs a Command whenever a selection in an OrderDetailList is double-clicked, with this commander
 * as sender. No Enabled value is copied at construction, and the enable-change override is empty,
 * so the list's state never follows the command.
 */
using System.Windows.Forms;
using System.Data;
using CALVENIA.HomeBase.Outlook;

namespace CALVENIA.HomeBase.Utils
{
	public class OrderDetailListCommander : Commander
	{
		private CALVENIA.HomeBase.Outlook.OrderDetailList m_item;

		protected OrderDetailListCommander(CALVENIA.HomeBase.Outlook.OrderDetailList item, Command command) : base(command)
		{
			m_item = item;
			m_item.SelectionDoubleClicked += new CALVENIA.HomeBase.Outlook.ExpandableList.SelectionDoubleClickedEventHandler(HandleUIEvent);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_item.SelectionDoubleClicked -= new CALVENIA.HomeBase.Outlook.ExpandableList.SelectionDoubleClickedEventHandler(HandleUIEvent);
			}
			base.Dispose(disposing);
		}

		protected override void HandleEnableChangedEvent(object sender, Command.EnableChangedEventArgs e)
		{
		}

		/// <summary>
		/// The double-clicked row is dropped, and Execute receives only the commander.
		/// </summary>
		private void HandleUIEvent(DataRowView dr)
		{
			_command.Execute(this);
		}
		
		public static OrderDetailListCommander Connect(CALVENIA.HomeBase.Outlook.OrderDetailList item, Command command)
		{
			return new OrderDetailListCommander(item, command);
		}
	}
}
