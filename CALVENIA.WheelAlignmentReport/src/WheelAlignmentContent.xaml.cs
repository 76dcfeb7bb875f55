namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Interaction logic for WheelAlignmentContent.xaml
    /// </summary>
    public partial class WheelAlignmentContent : System.Windows.Controls.UserControl
    {
        public WheelAlignmentContent()
        {
            // Loads the XAML layout, only an empty Grid, into this control.
            InitializeComponent();
        }
    }
}
