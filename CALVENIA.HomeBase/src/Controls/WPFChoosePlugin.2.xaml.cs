/*
 * Code-behind for a WPF user control whose constructor only loads its XAML; its UserControl_Loaded
 * handler has an empty body, so loading the control does no further work.
 */
using CALVENIA.HomeBase.Controls.Pages;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using Prism.Events;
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
