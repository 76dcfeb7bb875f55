/*
 * Gives the control a data context built from the configuration and language services, which it
 * looks up once, at construction, through the service manager.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using The = CALVENIA.HomeBase.Services.ServiceManager;

namespace CALVENIA.HomeBase.Controls {
    /// <summary>
    /// Interaction logic for WPFBasicSettings.xaml
    /// </summary>
    public partial class WPFBasicSettings : UserControl {
        public WPFBasicSettings() {
            this.InitializeComponent();

            // The anonymous object's property names are what the XAML bindings must use, and
            // ToList fixes the languages as they are at construction, so the control does not see
            // later changes.
            this.DataContext = new {
                Configuration = The.Services.Service<IConfigurationService>().HomeBaseConfiguration,
                Translate = The.Services.Service<ILanguageService>().Translate,
                Languages = The.Services.Service<ILanguageService>().Languages.ToList()
            };
        }
    }
}
