/*
 * A Windows Forms menu item that carries one extra object of any type, stored and returned
 * unchanged through TagObject.
 */
using System.Windows.Forms;

namespace CALVENIA.HomeBase
{
	public class MenuItemCriteria : MenuItem
	{
		public MenuItemCriteria()
		{
			InitializeComponent();
		}

		private object _tag;
		public object TagObject
		{
			get { return _tag; }
			set { _tag = value; }
		}

		private void InitializeComponent()
		{

		}
	}
}
