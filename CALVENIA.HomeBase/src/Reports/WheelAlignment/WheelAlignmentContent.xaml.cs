/*
 * A WPF user control whose code only loads its XAML layout. All of its content and behaviour come
 * from that markup.
 */
using System.Windows;
using System.Windows.Controls;
using VectorAxle;
using CALVENIA.HomeBase.Reports;

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    /// <summary>
    /// Interaction logic for WheelAlignmentContent.xaml
    /// </summary>
    public partial class WheelAlignmentContent: UserControl
    {
        public WheelAlignmentContent()
        {
            InitializeComponent();
        }
    }
}
