namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Interaction logic for SteeringAngleContent.xaml
    /// </summary>
    public partial class SteeringAngleContent : System.Windows.Controls.UserControl
    {
        public SteeringAngleContent()
        {
            // Builds the Axle from the XAML; axleControl stays null until then.
            InitializeComponent();
        }
    }
}
