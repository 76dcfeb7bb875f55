/*
 * Binds the workflow settings page to the configuration, the translations and an admin flag, and
 * sets the workflow help bookmark each time the page becomes visible.
 */
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls.Settings.ITrack
{
    /// <summary>
    /// Interaction logic for WPFITrackWorkflow.xaml
    /// </summary>
    public partial class WPFITrackWorkflow : UserControl
    {
        public WPFITrackWorkflow()
        {
            DataContext = new
            {
                _config = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration,
                _translation = ServiceManager.Services.Service<ILanguageService>().Translate,
                _admin = ServiceManager.Services.Service<ICommandService>().OrderSubject.CurrentLoggedInEmployee.IsAdmin
            };

            InitializeComponent();
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is bool newValue && e.OldValue is bool oldValue && newValue && !oldValue)
            {
                ServiceManager.Services.Service<Interfaces.IHelpSystem>().SetBookmark(Interfaces.SettingsBookMark.ItrackII_WorkFlow);
            }
        }
    }
}
