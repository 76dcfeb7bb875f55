using System.Windows.Controls;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for CentreLineToolControl.xaml
    /// </summary>
    public partial class CentreLineToolControl : UserControl
    {
        public CentreLineToolControl()
        {
            // Builds the XAML layout; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
