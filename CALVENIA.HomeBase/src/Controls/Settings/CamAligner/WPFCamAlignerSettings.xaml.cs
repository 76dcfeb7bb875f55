/*
 * Hosts a settings view whose data context exposes only the language service's Translate method,
 * named HB, for its XAML bindings.
 */
using System.Windows;
using System.Windows.Controls;
using CALVENIA.Math;
using CALVENIA.Utilities;

namespace CALVENIA.HomeBase.Controls.Settings.CamAligner
{
    /// <summary>
    /// Interaction logic for CamAlignerSettings.xaml
    /// </summary>
    public partial class WPFCamAlignerSettings : UserControl
    {
        public WPFCamAlignerSettings()
        {
            // The data context is set before InitializeComponent, so it is already present when
            // the XAML content is built.
            DataContext = new
            {
                HB = Services.ServiceManager.Services.Service<Interfaces.ILanguageService>().Translate
            };
            InitializeComponent();
        }
    }
}
