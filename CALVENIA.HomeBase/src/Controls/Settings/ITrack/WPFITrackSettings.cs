/*
 * Holds two settings pages. WPFITrackSettings binds only the translations. WPFEquipment binds the
 * equipment configuration. When it unloads, it copies the centre line tool choice into the
 * Bluetooth service's distance-laser switch, and it sets a help bookmark when it becomes visible.
 */
using CALVENIA.HomeBase.Services;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls.Settings.ITrack
{
    /// <summary>
    /// Interaction logic for WPFITrackSettings.xaml
    /// </summary>
    public partial class WPFITrackSettings : UserControl
    {
        public WPFITrackSettings()
        {
            DataContext = new
            {
                _translation = ServiceManager.Services.Service<CALVENIA.HomeBase.Interfaces.ILanguageService>().Translate
            };

            InitializeComponent();
        }
    }

    public partial class WPFEquipment : UserControl
    {
        public WPFEquipment()
        {
            DataContext = new
            {
                _sv = ServiceManager.Services.Service<Interfaces.IConfigurationService>().HomeBaseConfiguration.Equipment,
                _translation = ServiceManager.Services.Service<CALVENIA.HomeBase.Interfaces.ILanguageService>().Translate
            };

            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The distance laser is disabled exactly when no centre line tool is configured. Doing
            // this on unload applies whatever was changed on this page once the user leaves it.
            ServiceManager.Services.Service<Interfaces.IBluetoothService>().DisableDistanceLaser = !ServiceManager.Services.Service<Interfaces.IConfigurationService>().HomeBaseConfiguration.Equipment.CentreLineTool;
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // All three checks must hold, so the bookmark is set only on the change from hidden to
            // visible.
            if (e.NewValue is bool newTag && e.OldValue is bool oldTag && newTag && !oldTag)
            {
                ServiceManager.Services.Service<Interfaces.IHelpSystem>().SetBookmark(Interfaces.SettingsBookMark.ItrackII_Equipment);
            }
        }
    }
}
