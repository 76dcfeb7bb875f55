using System;
using System.Collections.Generic;
using System.Linq;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Utils;

namespace CALVENIA.HomeBase.Controls.Settings
{
    /// <summary>
    /// Interaction logic for WPFLicenses.xaml.
    /// </summary>
    public partial class WPFLicenses
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WPFLicenses"/> class.
        /// </summary>
        public WPFLicenses()
        {
            // The anonymous DataContext exposes the configuration and translations for bindings in
            // the XAML, and it must be set before InitializeComponent so those bindings resolve.
            DataContext = new
            {
                ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration,
                ServiceManager.Services.Service<ILanguageService>().Translate
            };

            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The button starts disabled until a row whose status allows registration is selected.
            buttonRegister.IsEnabled = false;
            // The first load reads the current license states without forcing a rescan.
            UpdatePluginList(false);
        }

        /// <summary>
        /// When shouldRescanLicenses is true, each license is checked again with a rescan rather
        /// than read as it stands; only the register path passes true.
        /// </summary>
        private void UpdatePluginList(bool shouldRescanLicenses)
        {
            // License checks run off the UI thread so the page stays responsive while every
            // plugin's licenses are examined.
            System.Threading.Tasks.Task.Run(() =>
            {
            
                var pluginService = ServiceManager.Services.Service<IPluginService>();
                // Each plugin adds one row per license it declares, so a plugin with three
                // licenses produces three rows, and a plugin with none produces no row.
                List<PluginInfo> pluginCollection = new List<PluginInfo>();
                
                foreach (object plugin in pluginService.GetPluginsOfType(typeof(ILicensedPlugin), false))
                {
                    // Natural Pattern through C#
                    // for the win!
                    var licensedPlugin = plugin as ILicensedPlugin;

                    // GetPluginsOfType may yield objects that do not implement ILicensedPlugin;
                    // those are skipped instead of failing the whole list.
                    if (licensedPlugin == null)
                        continue;

                    // Changed to work with new licensing.
                    // All licenses from this plugin
                    // will be available in the license
                    // content window.
                    pluginCollection.AddRange(
                        licensedPlugin.Licenses
                            .Select(licenseCriteria => LicenseManager.CheckLicense(licenseCriteria, shouldRescanLicenses))
                            .Select((licenseInfo, i) => new PluginInfo(licensedPlugin, licenseInfo, i)));
                }

                // The list is built on a worker thread, but ItemsSource must be set on the UI
                // thread, so the result is marshalled back through the Dispatcher at ContextIdle
                // priority.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {

                    listViewLicenses.ItemsSource = pluginCollection;
                }), System.Windows.Threading.DispatcherPriority.ContextIdle);
            });
        }

        private void buttonRegister_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // With SelectionMode Single there is at most one selected row; no row selected means
            // there is nothing to register.
            var selectedLicense = (PluginInfo)listViewLicenses.SelectedItem;

            if (selectedLicense == null)
                return;

            // Registration runs synchronously on the UI thread before the list is refreshed, so
            // the refresh sees its result.
            LicenseManager.DoModuleRegistration(selectedLicense.LicenseCriteria);

            // A license should have been registered.
            // Update this list to see what the new status is
            UpdatePluginList(true);
        }

        /// <summary>
        /// Determines if the plugin should be registered or not.
        /// </summary>
        /// <param name="licenseInfo">The license information.</param>
        /// <returns>If the license status indicates that the user should be able to register besed on the status.</returns>
        private bool CheckLicenseStatus(LicenseInformation licenseInfo)
        {
            // Unknown, Invalid, Demo and Expired licenses can be registered; a status that is
            // already settled, such as Permanent or Volatile, or one not listed, cannot.
            switch (licenseInfo.Status)
            {
                case LicenseStatusType.Unknown:
                    return true;
                    
                case LicenseStatusType.Invalid:
                    return true;
                
                case LicenseStatusType.ProductInvalid:
                    return false;
        
                case LicenseStatusType.VersionInvalid:
                    return false;

                case LicenseStatusType.Demo:
                    return true;
                
                case LicenseStatusType.Volatile:
                    return false;
                
                case LicenseStatusType.Permanent:
                    return false;
                
                case LicenseStatusType.Expired:
                    return true;

                case LicenseStatusType.Tampered:
                    return false;
                
                default:
                    return false;
            }
        }

        /// <summary>
        /// Helper class for object binding "settings".
        /// </summary>
        private class PluginInfo
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="PluginInfo"/> class.
            /// </summary>
            /// <param name="plugin">The plugin represented.</param>
            /// <param name="licenseStatus">The license status information.</param>
            /// <param name="licenseCriteriaIndex">The index of the license within the plugin's licenses.</param>
            public PluginInfo(ILicensedPlugin plugin, LicenseInformation licenseStatus, int licenseCriteriaIndex)
            {
                // The index comes from the Select over the plugin's Licenses, so it always matches
                // the license whose status was passed in.
                Name = plugin.Licenses[licenseCriteriaIndex].Caption;
                LicenseType = SetLicenseTypeString(licenseStatus);
                DaysLeft = licenseStatus.NumberOfDaysLeft;
                LicenseStatus = licenseStatus;
                ProductId = plugin.Licenses[licenseCriteriaIndex].ProductIdentifier;
                // The criteria are kept so the register button can hand exactly this license to
                // DoModuleRegistration.
                LicenseCriteria = plugin.Licenses[licenseCriteriaIndex];
            }
            
            /// <summary>
            /// Sets the license type string based upon the license status.
            /// </summary>
            /// <param name="licenseStatus">The license status.</param>
            /// <returns>The string representing the license status of this plugin to the user.</returns>
            private string SetLicenseTypeString(LicenseInformation licenseStatus)
            {
                var languageService = ServiceManager.Services.Service<ILanguageService>();
                // Maps each status to its translated caption for the license type column; an
                // unlisted status shows as an empty string.
                switch (licenseStatus.Status)
                {
                    case LicenseStatusType.Unknown:
                        return languageService.Translate.Unknown;

                    case LicenseStatusType.Invalid:
                        return languageService.Translate.Invalid; 
                
                    case LicenseStatusType.ProductInvalid:
                        return languageService.Translate.ProductInvalid;

                    case LicenseStatusType.VersionInvalid:
                        return languageService.Translate.VersionInvalid;

                    case LicenseStatusType.Demo:
                        return languageService.Translate.Demo;
                
                    case LicenseStatusType.Volatile:
                        return languageService.Translate.Volatile;
                
                    case LicenseStatusType.Permanent:
                        return languageService.Translate.Permanent;
                
                    case LicenseStatusType.Expired:
                        return languageService.Translate.Expired;
        
                    case LicenseStatusType.Tampered:
                        return languageService.Translate.Tampered;
                
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Gets the name.
            /// </summary>
            /// <value>The name.</value>
            public string Name { get; }

            /// <summary>
            /// Gets the license type.
            /// </summary>
            /// <value>The type of the license.</value>
            public string LicenseType { get; }

            /// <summary>
            /// Gets the days left.
            /// </summary>
            /// <value>The days left.</value>
            public int DaysLeft { get; }

            /// <summary>
            /// Gets the license status information.
            /// </summary>
            /// <value>The license status information.</value>
            public LicenseInformation LicenseStatus { get; }

            /// <summary>
            /// Gets the product id.
            /// </summary>
            /// <value>The product id.</value>
            public string ProductId { get; }

            public LicenseCriteria LicenseCriteria { get; }
        }

        private void listViewLicenses_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // When the selection is cleared, SelectedItem is null and the button keeps whatever
            // enabled state it had before.
            var infoSelected = listViewLicenses.SelectedItem as PluginInfo;
            if (infoSelected == null)
                return;

            // Registration is allowed only when the selected license's status lets the user
            // register, as decided by CheckLicenseStatus.
            buttonRegister.IsEnabled = CheckLicenseStatus(infoSelected.LicenseStatus);
        }

        private void UserControl_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // The help bookmark is set only on a change from hidden to visible; any other
            // transition, or values that are not bool, leave the help topic alone.
            if (!(e.NewValue is bool isVisible && e.OldValue is bool wasVisible) || !isVisible || wasVisible)
                return;

            ServiceManager.Services.Service<IHelpSystem>().SetBookmark(SettingsBookMark.Licenses);
        }
    }
}
