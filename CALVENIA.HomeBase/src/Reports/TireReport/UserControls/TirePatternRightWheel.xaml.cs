/*
 * Code-behind for the right-wheel tire pattern view: the constructor only loads the XAML layout
 * and adds no logic.
 */
using System.Windows.Controls;
#pragma warning disable CS1591

namespace CALVENIA.HomeBase.Reports.TireReport.UserControls
{
    /// <summary>
    /// Interaction logic for TirePatternRightWheel.xaml
    /// </summary>
    public partial class TirePatternRightWheel
    {
        public TirePatternRightWheel()
        {
            InitializeComponent();
        }
    }
}

#pragma warning restore CS1591
