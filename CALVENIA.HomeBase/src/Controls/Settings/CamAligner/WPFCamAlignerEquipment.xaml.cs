/*
 * Code-behind for the cam aligner equipment settings page: it binds the configured equipment and
 * the translation lookup through an anonymous DataContext, and points the help system at this
 * page's bookmark when its visibility changes.
 */
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Controls.Settings.CamAligner
{
    public partial class WPFCamAlignerEquipment : UserControl
    {
        private readonly IPluginService _pluginService;

        public WPFCamAlignerEquipment()
        {
            _pluginService = ServiceManager.Services.Service<IPluginService>();

            DataContext = new
            {
                Equipment = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.Equipment,
                Translation = ServiceManager.Services.Service<ILanguageService>().Translate,
            };
            IsVisibleChanged += OnIsVisibleChanged;
            InitializeComponent();
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Returns only on a change from visible to hidden, so becoming visible is what sets
            // the bookmark.
            if (e.OldValue is bool && (bool)e.OldValue && e.NewValue is bool && !(bool)e.NewValue) return;

            ServiceManager.Services.Service<IHelpSystem>().SetBookmark(SettingsBookMark.CamAligner_Equipment);
        }
    }
}
