using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls.Settings.CamAligner
{
	/// <summary>
	/// A WPF implementation of a channel selector.
	/// </summary>
	public partial class WPFChannelSelector : UserControl
	{
		public int Channel { get => (int)Selector.Value; set => Selector.Value = value; }
		public string Message { set => MessageBox.Text = value; }
		/// <summary>
		/// Only the upper bound follows the list. Max throws on an empty list.
		/// </summary>
		public List<int> Channels { set => Selector.MaxValue = value.Max(); }

		/// <summary>
		/// Initializes the WPF Implementation
		/// </summary>
		public WPFChannelSelector()
		{
			InitializeComponent();
		}
	}
}
