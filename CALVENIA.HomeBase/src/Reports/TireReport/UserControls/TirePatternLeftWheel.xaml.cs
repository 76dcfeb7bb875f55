/*
 * Code-behind for the left-wheel tire pattern view: the constructor only loads the XAML layout and
 * adds no logic.
 */
using System.Windows.Controls;

#pragma warning disable CS1591

namespace CALVENIA.HomeBase.Reports.TireReport.UserControls
{
    /// <summary>
    /// Interaction logic for TirePatternLeftWheel.xaml
    /// </summary>
    public partial class TirePatternLeftWheel
    {
        public TirePatternLeftWheel()
        {
            InitializeComponent();
        }
    }
}

#pragma warning restore CS1591
