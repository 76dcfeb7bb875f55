/*
 * Code-behind for the cam aligner settings page, which binds only the translation lookup through
 * an anonymous DataContext set before InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Controls.Settings.CamAligner
{
    public partial class WPFCamAlignerSettings : UserControl
    {
        public WPFCamAlignerSettings()
        {
            DataContext = new
            {
                Translation =ServiceManager.Services.Service<ILanguageService>().Translate,
            };
            InitializeComponent();
        }
    }
}
