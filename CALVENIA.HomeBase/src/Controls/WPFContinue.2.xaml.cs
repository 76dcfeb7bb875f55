/*
 * A continue control backed by a ContinueViewModel.
 */
using CALVENIA.HomeBase.Controls.ControlViewModels;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFContinue.xaml
    /// </summary>
    public partial class WPFContinue
    {
        public WPFContinue()
        {
            // The view model is set before InitializeComponent loads the XAML.
            DataContext = new ContinueViewModel();
            InitializeComponent();
        }
    }
}
