/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    public partial class SteeringAngleContent : UserControl
    {
        public SteeringAngleContent()
        {
            InitializeComponent();
        }
    }
}
