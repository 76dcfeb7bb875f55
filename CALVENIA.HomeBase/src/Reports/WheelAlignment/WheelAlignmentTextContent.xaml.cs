/*
 * A WPF user control whose code only loads its XAML layout. Its content and behaviour are defined
 * in that markup.
 */
using System.Windows;
using System.Windows.Controls;
using VectorAxle;

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    /// <summary>
    /// Interaction logic for WheelAlignmentTextContent.xaml
    /// </summary>
    public partial class WheelAlignmentTextContent : UserControl
    {
        public WheelAlignmentTextContent()
        {
            InitializeComponent();
        }
    }
}
