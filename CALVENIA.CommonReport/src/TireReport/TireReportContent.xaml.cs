/*
 * Code-behind for the tire report content view: the constructor only loads its XAML layout, and
 * TireReportContentModel passes this type to its base as the view.
 */
#pragma warning disable CS1591

namespace CALVENIA.HomeBase.Reports.TireReport
{
    /// <summary>
    /// Interaction logic for TireReportContent.xaml
    /// </summary>
    public partial class TireReportContent : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        public TireReportContent()
        {
            InitializeComponent();
        }
    }
}

#pragma warning restore CS1591
