/*
 * Shows the cam aligner equipment settings by binding the XAML to the equipment configuration, the
 * full configuration and the translation source, all taken from ServiceManager. When the control
 * is hidden, it points the help system bookmark at the cam aligner equipment settings entry.
 */
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls.Settings.CamAligner
{
    /// <summary>
    /// Interaction logic for WPFCamAlignerEquipment.xaml
    /// </summary>
    public partial class WPFCamAlignerEquipment : UserControl
    {
        private readonly IPluginService _pluginService;

        public WPFCamAlignerEquipment()
        {
            _pluginService = ServiceManager.Services.Service<IPluginService>();
            // Anonymous type properties are read-only, so bindings can read these three objects
            // but not replace them.
            DataContext = new
            {
                Configuration = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.Equipment,
                Translation = ServiceManager.Services.Service<ILanguageService>().Translate,
                Settings = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration,
            };
            IsVisibleChanged += OnIsVisibleChanged;
            InitializeComponent();
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to hidden sets the bookmark; becoming visible does nothing here.
            if (e.OldValue is bool oldVisible && e.NewValue is bool newVisible && !newVisible)
            {
                ServiceManager.Services.Service<IHelpSystem>().SetBookmark(
                    SettingsBookMark.CAM_ALIGNER_EQUIPMENT_SETTINGS);
            }
        }
    }
}
