/*
 * Builds the tiles for choosing a plugin view and reacts when one is picked. The parameterized
 * constructor asks the plugin service for IPluginClient plugins and adds one tile per view that is
 * licensed and not a hidden demo view. All of these tiles share one StartPlugin command, and each
 * tile's parameter carries its plugin and view. StartPlugin either runs the order's plugin command
 * at once or, when continuing is allowed, hands the choice to the navigation parent. Active
 * enables or disables that parent's forward command. SafeHBitmapHandle deletes the GDI bitmaps
 * created for tile icons.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Utils;
using CALVENIA.HomeBase.Views;
using CALVENIA.Plugins;
using CALVENIA.WPFUtilities;
using Windows8Color = CALVENIA.Utilities.Windows8Color;
using Command = CALVENIA.WPFUtilities.Command;
using Microsoft.Win32.SafeHandles;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    public class ChoosePluginViewModel : ViewModelBase, INavigable
    {
        /// <summary>
        /// Set only by StartPlugin on the continue path. While it is null, activating this view
        /// disables the parent's forward command.
        /// </summary>
        PluginViewChangeModel _chosenPluginViewChangeModel;
        /// <summary>
        /// Resolved from the service manager the first time StartPlugin or BackToOrder needs it.
        /// </summary>
        ICommandService _cmdService;
        readonly bool _canContinue;
        readonly bool _backToStartScreen;
        bool _active;
        readonly Thickness _margin = new Thickness(15);

        /// <summary>
        /// Assigned through NavigationParent, and only when the value passed in is a
        /// NewOrderNavigationViewModel.
        /// </summary>
        NewOrderNavigationViewModel _navigationParent;

        public ObservableCollection<Tile> Tiles { get; set; } = new ObservableCollection<Tile>();

        /// <summary>
        /// Adds three fixed coloured tiles that have captions but no command. It then loads the
        /// named assembly, and only if that assembly object can be used as an IPluginClient does it
        /// put its Image64 on the first tile.
        /// </summary>
        public ChoosePluginViewModel()
        {
            _configuration = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;
            Language = ServiceManager.Services.Service<ILanguageService>().Translate;
            // Each colour is rebuilt from the R, G and B components of a Windows8Color. The brush
            // is therefore fully opaque.
            Tiles.Add(new Tile
            {
                Caption = "public constructor 1",
                Background = new SolidColorBrush(Color.FromRgb(Windows8Color.GetColor(Windows8Color.Windows8Colors.Green).R,
                                                               Windows8Color.GetColor(Windows8Color.Windows8Colors.Green).G,
                                                               Windows8Color.GetColor(Windows8Color.Windows8Colors.Green).B)),
                Margin = _margin
            });
            Tiles.Add(new Tile
            {
                Caption = "public constructor 2",
                Background = new SolidColorBrush(Color.FromRgb(Windows8Color.GetColor(Windows8Color.Windows8Colors.Red).R,
                                                               Windows8Color.GetColor(Windows8Color.Windows8Colors.Red).G,
                                                               Windows8Color.GetColor(Windows8Color.Windows8Colors.Red).B)),
                Margin = _margin
            });
            Tiles.Add(new Tile
            {
                Caption = "public constructor 3",
                Background = new SolidColorBrush(Color.FromRgb(Windows8Color.GetColor(Windows8Color.Windows8Colors.Yellow).R,
                                                               Windows8Color.GetColor(Windows8Color.Windows8Colors.Yellow).G,
                                                               Windows8Color.GetColor(Windows8Color.Windows8Colors.Yellow).B)),
                Margin = _margin
            });
            var assembly = Assembly.Load("CALVENIA.TireManagment");
            var instance = (IPluginClient)assembly.CreateInstance("IPluginClient");
            var dummy = assembly as IPluginClient;
            if (dummy == null)
                return;
            // GetHbitmap creates a GDI bitmap handle. Wrapping it with ownsHandle true means
            // DeleteObject runs when the using block ends, after the BitmapSource has been built
            // from it.
            var hBitmap = dummy.Image64.GetHbitmap();
            using (var handle = new SafeHBitmapHandle(hBitmap, true))
                Tiles[0].Icon = Imaging.CreateBitmapSourceFromHBitmap(handle.DangerousGetHandle(), IntPtr.Zero, new Int32Rect(0, 0, dummy.Image64.Width, dummy.Image64.Height),
                                                                      BitmapSizeOptions.FromWidthAndHeight(dummy.Image64.Width, dummy.Image64.Height));
            
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor above, not to this one
        /// with its defaults. CheckPluginToLoad can run before the flags are stored, because
        /// StartPlugin reads _canContinue only when a tile is clicked.
        /// </summary>
        public ChoosePluginViewModel(bool canContinue = false, bool backToStartScreen = false)
        {
            _configuration = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;
            Language = ServiceManager.Services.Service<ILanguageService>().Translate;
            CheckPluginToLoad();

            CommandBackToOrder = new Command(BackToOrder, true);
            _canContinue = canContinue;
            _backToStartScreen = backToStartScreen;
        }

        public Command CommandBackToOrder { get; private set; }
        public event EventHandler OnBack;

        /// <summary>
        /// On activation with a parent and no plugin chosen, the parent's forward command is
        /// disabled until a tile is picked. On deactivation, that command is re-enabled if it is
        /// off.
        /// </summary>
        public bool Active
        {
            get { return _active; }
            set
            {
                _active = value;
                if (_active && _navigationParent != null && _chosenPluginViewChangeModel == null)
                    _navigationParent.CommandGoForward.IsEnabled = false;
                if (_active == false && _navigationParent != null)
                    if (!_navigationParent.CommandGoForward.IsEnabled)
                        _navigationParent.CommandGoForward.IsEnabled = true;
            }
        }

        /// <summary>
        /// This is a write-only property. A value of any other INavigable type is ignored, and the
        /// earlier parent is kept.
        /// </summary>
        public INavigable NavigationParent
        {
            set
            {
                var navi = value as NewOrderNavigationViewModel;
                if (navi != null)
                    _navigationParent = navi;
            }
        }

        public bool ShowCommandBar
        {
            get { return true; }
        }

        /// <summary>
        /// A single Command instance serves every tile. Its CommandParameter, a
        /// PluginViewChangeModel, tells StartPlugin which plugin and view were picked.
        /// </summary>
        void CheckPluginToLoad()
        {
            PluginCollection plugins = ServiceManager.Services.Service<IPluginService>().GetPluginsOfType(typeof (IPluginClient), false);
            Command c = new Command(StartPlugin, true);

            foreach (IPluginClient pluginClient in plugins)
            {
                foreach (IPluginView pluginView in pluginClient.PluginViews)
                {
                    // Views whose functionality is not licensed get no tile. The explicit cast
                    // throws InvalidCastException if a client does not implement ILicensedPlugin.
                    if (LicenseManager.IsFunctionalityEnabled((ILicensedPlugin)pluginClient, pluginView.Functionality, false) == false)
                        continue;

                    // Demo views are skipped only when the configuration's HideDemoPlugins is
                    // true.
                    if (LicenseManager.IsDemoFunctionality(pluginClient, pluginView.Functionality, false) == true && _configuration.HideDemoPlugins == true)
                        continue;

                    Tile t = new Tile
                    {
                        Caption = pluginView.Caption,
                        Command = c,
                        CommandParameter = new PluginViewChangeModel(pluginClient, pluginView),
                        Margin = new Thickness(30, 140, 20, 140)
                    };
                    using (var handle = new SafeHBitmapHandle(pluginView.Image.GetHbitmap(), true))
                        t.Icon = Imaging.CreateBitmapSourceFromHBitmap(handle.DangerousGetHandle(), IntPtr.Zero, new Int32Rect(0, 0, pluginView.Image.Width, pluginView.Image.Height),
                                                                       BitmapSizeOptions.FromWidthAndHeight(pluginView.Image.Width, pluginView.Image.Height));
                    // Unlike the fixed tiles, this brush copies the plugin's TileColor including
                    // its alpha channel.
                    t.Background = new SolidColorBrush(Color.FromArgb(pluginClient.TileColor.A, pluginClient.TileColor.R, pluginClient.TileColor.G, pluginClient.TileColor.B));
                    Tiles.Add(t);
                }
            }
        }
        /// <summary>
        /// Any parameter that is not a PluginViewChangeModel is ignored.
        /// </summary>
        void StartPlugin(object plugin)
        {
            var pluginViewChangeModel = plugin as PluginViewChangeModel;
            if (pluginViewChangeModel == null)
                return;

            if (!_canContinue)
            {
                if (_cmdService == null)
                {
                    _cmdService = ServiceManager.Services.Service<ICommandService>();
                }
                _cmdService?.OrderSubject.CmdMgr.CommandPlugin.Execute(plugin);
            }
            else
            {
                if (_navigationParent != null)
                {
                    // The chained assignment stores the same model on the parent and locally.
                    // Because the local copy is no longer null, Active no longer disables forward
                    // for this choice.
                    _navigationParent.PluginViewChangeModel = _chosenPluginViewChangeModel = pluginViewChangeModel;
                }
            }
        }

        void BackToOrder()
        {
            if (_cmdService == null)
                _cmdService = ServiceManager.Services.Service<ICommandService>();

            var subject = _cmdService.OrderSubject as OrderSubject;
            // If the constructor's backToStartScreen was true, listeners are notified through
            // OnBack. Otherwise the "OrderFlat" view is activated directly.
            if (_backToStartScreen)
                FireOnBack();
            else
                ViewNavigator.CenterViewManager.ActivateView("OrderFlat", ViewMode.None);
        }

        void FireOnBack()
        {
            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a null invocation.
            var handler = OnBack;
            handler?.Invoke(this, EventArgs.Empty);
        }

        IHomeBaseConfiguration _configuration { get; set; }
        public object Language { get; set; }
    }

    /// <summary>
    /// Owns a GDI object handle and releases it through gdi32's DeleteObject. Handle values 0 and
    /// -1 count as invalid and are never released.
    /// </summary>
    public class SafeHBitmapHandle : SafeHandleZeroOrMinusOneIsInvalid
    {

        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        [System.Security.SecurityCritical]
        public SafeHBitmapHandle(IntPtr preexistingHandle, bool ownsHandle)
            : base(ownsHandle)
        {
            SetHandle(preexistingHandle);
        }

        protected override bool ReleaseHandle()
        {
            // The result of DeleteObject is returned as the release result, so a failed delete is
            // reported as a failed release.
            return DeleteObject(handle);
        }
    }
}
