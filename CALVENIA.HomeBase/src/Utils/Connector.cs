/*
 * Binds one UI object to a CommandExt. The constructor copies the command's enabled state onto
 * most object kinds and subscribes to the object's activation event. Each activation calls Execute
 * with the Connector as sender, the object as item, and the event args or the double-clicked row
 * as arg. Later enable changes come back through HandleEnableChangedEvent, which updates a
 * Control, ToolBarButton or MenuItem. Object types without a branch cause the constructor to
 * throw.
 */
using System;
using System.Windows.Forms;
using CALVENIA.HomeBase.Outlook;
using System.Data;

namespace CALVENIA.HomeBase.Utils
{
	public class Connector
	{
		protected object _item;

		public object Item
		{
			get { return _item; }
			set { _item = value; }
		}

		protected CommandExt _command;

		public CommandExt Command
		{
			get { return _command; }
			set { _command = value; }
		}

		protected virtual void HandleEnableChangedEvent(object sender, CommandExt.EnableChangedEventArgs e)
		{
			if (_item is Control)
			{
				(_item as Control).Enabled = e.IsEnabled;
			}
			else if (_item is ToolBarButton)
			{
				(_item as ToolBarButton).Enabled = e.IsEnabled;
			}
			else if (_item is MenuItem)
			{
				(_item as MenuItem).Enabled = e.IsEnabled;
			}
		}

		protected Connector(object item, CommandExt command)
		{
			_item = item;
			_command = command;

			// Subscribed for every item type; the handler above updates Controls as well as
			// MenuItem and ToolBarButton items, which are not Controls.
			_command.EnableChanged += new CommandExt.EnableChangedEventHandler(HandleEnableChangedEvent);
			// Type tests run in this order, so the first matching branch wins; the Panel and
			// OrderDetailList branches set no initial Enabled value.
			if (item is ToolBarButton)
			{
				(item as ToolBarButton).Enabled = command.IsEnabled;
				(item as ToolBarButton).Parent.ButtonClick += new ToolBarButtonClickEventHandler(HandleButtonEvent);
			}
			else if (item is MenuItem)
			{
				(item as MenuItem).Enabled = command.IsEnabled;
				(item as MenuItem).Click += new EventHandler(HandleMenuItemEvent);
			}
			else if (item is LinkLabel)
			{
				(item as LinkLabel).Enabled = command.IsEnabled;
				(item as LinkLabel).Click += new EventHandler(HandleLinkLableEvent);
			}
			else if (item is Panel)
			{
				(item as Panel).DoubleClick += new EventHandler(HandlePanelDoubleClickEvent);
			}
			else if (item is Button)
			{
				(item as Button).Enabled = command.IsEnabled;
				(item as Button).Click += new EventHandler(HandleButtonClickEvent);
			}
			else if (item is OrderDetailList)
			{
				(item as OrderDetailList).SelectionDoubleClicked += new ExpandableList.SelectionDoubleClickedEventHandler(HandleOrderDetailListSelectionDoubleClickedEvent);
			}
			else
			{
				throw new Exception("No support for this object type in Connector class");
			}
		}

		/// <summary>
		/// The event subscriptions hold references to the new Connector, so it stays alive while
		/// the command or the UI object does, even if the caller discards the result.
		/// </summary>
		public static Connector Connect(object item, CommandExt command)
		{
			return new Connector(item, command);
		}

		private void HandleButtonEvent(object sender, ToolBarButtonClickEventArgs e)
		{
			// The parent ToolBar raises ButtonClick for all of its buttons, so only clicks on this
			// connector's button run the command.
			if (_item == e.Button)
			{
				_command.Execute(this, _item, e);
			}
		}
		
		private void HandleMenuItemEvent(object sender, EventArgs e)
		{
			_command.Execute(this, _item, e);
		}
		
		private void HandleLinkLableEvent(object sender, EventArgs e)
		{
			_command.Execute(this, _item, e);
		}

		private void HandlePanelDoubleClickEvent(object sender, EventArgs e)
		{
			_command.Execute(this, _item, e);
		}

		private void HandleButtonClickEvent(object sender, EventArgs e)
		{
			_command.Execute(this, _item, e);
		}

		/// <summary>
		/// The double-clicked row is passed as arg in place of an EventArgs.
		/// </summary>
		private void HandleOrderDetailListSelectionDoubleClickedEvent(DataRowView dr)
		{
			_command.Execute(this, _item, dr);
		}
	}
}
