/*
 * Shows basic settings bound to an anonymous object holding the shared configuration, the
 * translation data and the list of languages.
 */
using CALVENIA.HomeBase.Data;
using System.Windows.Controls;
using System.Linq;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Controls.ControlViewModels;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFBasicSettings.xaml
    /// </summary>
    public partial class WPFBasicSettings
    {
        public WPFBasicSettings()
        {
            InitializeComponent();
            // The values are read once here, and Languages is copied into a list, so languages
            // added to the service later are not shown.
            DataContext = new
            {
                HomeBaseConfiguration = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration,
                Translate = ServiceManager.Services.Service<ILanguageService>().Translate,
                Languages = ServiceManager.Services.Service<ILanguageService>().Languages.ToList()
            };
        }
    }
}
