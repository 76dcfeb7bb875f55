/*
 * Code-behind for the settings container. It shows or hides plugin tabs based on demo licensing
 * and saves the configuration when settings close. Each time the control becomes visible, it
 * checks whether two named plugins run as demos and, for those, applies the HideDemoPlugins flag
 * to their tab items. The configuration is written through the configuration service both from
 * OnHideSettings and on Unloaded. Three read-only properties pick the brand-specific About tab by
 * comparing the configured Brand.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Utils;
using CALVENIA.Plugins;

namespace CALVENIA.HomeBase.Controls.Settings
{
    /// <summary>
    /// The user control for all of the settings
    /// </summary>
    public partial class WPFSettings
    {
        private readonly CALVENIA.HomeBase.Interfaces.IPluginService _pluginService;
        private readonly CALVENIA.HomeBase.Interfaces.IHomeBaseConfiguration _homeBaseConfiguration;
        private readonly CALVENIA.HomeBase.Interfaces.ILicensedPlugin _plugin;

        private LicenseInformation _licenseStatus;

        public WPFSettings()
        {
            _homeBaseConfiguration = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;
            _pluginService = ServiceManager.Services.Service<IPluginService>();

            this.DataContext = new
            {
                Translate = ServiceManager.Services.Service<ILanguageService>().Translate
            };

            InitializeComponent();
            // Subscribed in code so that tab visibility is re-evaluated every time the settings
            // become visible.
            IsVisibleChanged += OnIsVisibleChanged;
        }

        /// <summary>
        /// Tabs of plugins that are not in demo mode are left untouched. Only demo plugins follow
        /// HideDemoPlugins, and Collapsed removes the tab from the layout entirely.
        /// </summary>
        public void ChangeTabItemVisibility()
        {
            if (CheckForDemo("CALVENIA.itrack2"))
            {
                ITrackSettingsTabItem.Visibility = _homeBaseConfiguration.HideDemoPlugins ? Visibility.Collapsed : Visibility.Visible;
            }
            if (CheckForDemo("CALVENIA.CamAligner"))
            {
                CamAlignerSettingsTabItem.Visibility = _homeBaseConfiguration.HideDemoPlugins ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// The result comes from the first view whose demo check equals false (not demo) or true
        /// (demo). A plugin that is not found, is not an IPluginClient, or yields no such view
        /// counts as not demo.
        /// </summary>
        private bool CheckForDemo(string pluginName)
        {
            var license = ServiceManager.Services.Service<IPluginService>().GetPluginsOfType(typeof(IPluginClient), false);

            var plugin = _pluginService.FindPlugin(pluginName) as IPluginClient;

            if (plugin != null)
            {
                foreach (IPluginView view in plugin.PluginViews)
                {
                    if (LicenseManager.IsDemoFunctionality(plugin, view.Functionality, false) == false)
                    {
                        return false;
                    }
                    else if (LicenseManager.IsDemoFunctionality(plugin, view.Functionality, false) == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the hidden-to-visible transition triggers an update; non-bool values are
            // treated so that nothing happens.
            if (((e.NewValue as bool?) ?? false) && !((e.OldValue as bool?) ?? true))
            {
                ChangeTabItemVisibility();
            }
        }

        public void OnHideSettings()
        {
            // This saves changes made on the settings pages; Unloaded writes again, so both paths
            // save.
            ServiceManager.Services.Service<IConfigurationService>().Write();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ServiceManager.Services.Service<IConfigurationService>().Write();
        }

        #region Properties

        public Visibility AboutCalveniaVisibility
        {
            get
            {
                // The brand comparison trims and lowercases the configured value, so " CALVENIA "
                // matches; a null Brand throws.
                return ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.Brand.Trim().ToLower() == "calvenia" ?
                    Visibility.Visible :
                    Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Each brand property compares the normalized Brand against a different value, so at most
        /// one About tab is Visible. An unrecognized Brand collapses all three.
        /// </summary>
        public Visibility AboutGalbeTroVisibility
        {
            get
            {
                return ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.Brand.Trim().ToLower() == "galbetro" ?
                    Visibility.Visible :
                    Visibility.Collapsed;
            }
        }

        public Visibility AboutAlroVanVisibility
        {
            get
            {
                return ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.Brand.Trim().ToLower() == "alrovan" ?
                    Visibility.Visible :
                    Visibility.Collapsed;
            }
        }

        #endregion

    }
}
