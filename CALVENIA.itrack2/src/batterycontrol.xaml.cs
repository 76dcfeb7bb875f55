using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for BatteryControl.xaml
    /// </summary>
    public partial class BatteryControl : UserControl
    {
        public BatteryControl()
        {
            // Loads this control's markup from BatteryControl.xaml; no other setup follows.
            InitializeComponent();
        }
    }
}
