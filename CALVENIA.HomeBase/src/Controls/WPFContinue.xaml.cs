/*
 * Continue view whose DataContext is a new ContinueViewModel, set before InitializeComponent so
 * bindings resolve against it from the start.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFContinue.xaml
    /// </summary>
    public partial class WPFContinue : UserControl
    {
        public WPFContinue()
        {
            DataContext = new ControlViewModels.ContinueViewModel();
            InitializeComponent();
        }
    }
}
