/*
 * Holds a named, tagged command. Execute raises the Action event, and changing IsEnabled raises
 * EnableChanged only when the value actually changes. Connector subscribes to EnableChanged to
 * keep a UI item's Enabled state in step, and it feeds UI events into Execute. Both Execute
 * overloads do nothing when no Action handler is attached.
 */
using System;
using System.Windows.Forms;
using CALVENIA.HomeBase.Outlook;

namespace CALVENIA.HomeBase.Utils
{
	public class CommandExt : CALVENIA.HomeBase.Interfaces.ICommandExt, CALVENIA.HomeBase.Interfaces.ICommand
	{
		private bool _isEnabled = true;

		public bool IsEnabled
		{
			get { return _isEnabled; }
			set
			{
				// Assigning the current value again raises no event, so listeners see only real
				// transitions.
				if (_isEnabled != value)
				{
					_isEnabled = value;
					if (this.EnableChanged != null)
					{
						this.EnableChanged(this, new EnableChangedEventArgs(_isEnabled));
					}
				}
			}
		}

		private object _tag;

		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		private string _name;

		public string Name {
            get { return _name; }
            set { _name = value; }
		}
		
		public delegate void EnableChangedEventHandler(object sender, EnableChangedEventArgs e);

		public class EnableChangedEventArgs : EventArgs
		{
			private bool _isEnabled;

			public bool IsEnabled { get { return _isEnabled; } }

			public EnableChangedEventArgs(bool isEnabled)
			{
				_isEnabled = isEnabled;
			}
		}

		public virtual event EnableChangedEventHandler EnableChanged;

		public delegate void ActionEventHandler(object sender, object item, object arg);

		public virtual event ActionEventHandler Action;

		public CommandExt()
		{
		}

		public void Execute(object sender, object item, object arg)
		{
			if (this.Action != null)
			{
				this.Action(sender, item, arg);
			}
		}

		/// <summary>
		/// This form passes null for item and arg, so Action handlers must accept both as null.
		/// </summary>
		public void Execute(object sender)
		{
			if (this.Action != null)
			{
				this.Action(sender, null, null);
			}
		}
	}
}
