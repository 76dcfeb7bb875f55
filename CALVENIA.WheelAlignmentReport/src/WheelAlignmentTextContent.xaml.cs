/*
 * Has no logic beyond InitializeComponent, which builds the control's content from its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using VectorAxle;

namespace CALVENIA.WheelAlignmentReport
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
