/*
 * Code-behind for the frame report's WPF user control; its constructor only loads the XAML-defined
 * layout through InitializeComponent.
 */
using CALVENIA.CommonReport;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.FrameReport
{
    /// <summary>
    /// Interaction logic for FrameReportContent.xaml
    /// </summary>
    public partial class FrameReportContent : UserControl
    {
        public FrameReportContent()
        {
            InitializeComponent();
        }
    }
}
