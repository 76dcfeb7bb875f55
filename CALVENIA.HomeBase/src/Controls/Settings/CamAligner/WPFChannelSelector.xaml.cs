/*
 * Wraps a numeric selector and a text block, exposing the selected channel as an int and a
 * write-only message.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Controls.Settings.CamAligner
{
    /// <summary>
    /// Interaction logic for WPFChannelSelector.xaml
    /// </summary>
    public partial class WPFChannelSelector : UserControl
    {
        /// <summary>
        /// The channel that was selected
        /// </summary>
        public int Channel
        {
            get => (int)Selector.Value;
            set => Selector.Value = value;
        }

        public string Message
        {
            set => MessageBox.Text = value;
        }

        public List<int> Channels
        {
            // Only the largest channel sets the selector's upper bound; an empty list makes Max
            // throw.
            set => Selector.MaxValue = value.Max();
        }

        public WPFChannelSelector()
        {
            InitializeComponent();
        }
    }
}
