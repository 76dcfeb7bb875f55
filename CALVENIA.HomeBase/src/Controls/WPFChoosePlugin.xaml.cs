/*
 * Code-behind for the plugin selection view. It only builds the XAML-defined components, and its
 * Loaded handler does nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFChoosePlugin.xaml
    /// </summary>
    public partial class WPFChoosePlugin : UserControl
    {
        public WPFChoosePlugin()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
           
            
        }
    }
}
