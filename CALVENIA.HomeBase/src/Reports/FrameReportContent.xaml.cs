/*
 * Code-behind for a WPF user control whose layout lives entirely in its XAML; the class adds no
 * logic of its own.
 */
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Reports
{
    /// <summary>
    /// Interaction logic for FrameReportContent.xaml
    /// </summary>
    public partial class FrameReportContent : UserControl
    {
        public FrameReportContent()
        {
            // Loads the XAML markup, and named elements stay unset until this runs.
            InitializeComponent();
        }
    }
}
