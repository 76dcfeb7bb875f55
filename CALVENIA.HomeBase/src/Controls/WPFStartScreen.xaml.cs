using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFStartScreen.xaml
    /// </summary>
    public partial class WPFStartScreen : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the start screen class
        /// </summary>
        public WPFStartScreen()
        {
            // The view model is assigned before InitializeComponent so bindings in the XAML
            // resolve against it when the tree is built.
            DataContext = new StartScreenViewModel();
          

            InitializeComponent();
            
        }

    }
}
