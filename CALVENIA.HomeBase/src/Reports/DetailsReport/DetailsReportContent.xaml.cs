/*
 * Code-behind for a WPF user control whose constructor only loads the layout defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase;
using CALVENIA.WPFUtilities;
using CALVENIA.Utilities;

namespace CALVENIA.HomeBase.Reports.DetailsReport
{
    /// <summary>
    /// Interaction logic for DetailsReportContent.xaml
    /// </summary>
    public partial class DetailsReportContent : UserControl
    {
        #region constructor
        public DetailsReportContent()
        {
            // Must run before any named XAML element is used.
            this.InitializeComponent();
        }
        #endregion
    }
}
