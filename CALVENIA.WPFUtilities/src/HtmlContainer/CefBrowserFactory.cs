namespace CALVENIA.WPFUtilities.HtmlContainer
{
    using CefSharp;
    using CefSharp.Wpf;
    using System.Windows;
    using System.Windows.Media;

    public class CefBrowserFactory
    {
        internal const string Scheme = "homebase";

        internal static readonly string Protocol = $"{Scheme}://";

        internal const string ResourceUriReplaceKey = "/resourceBasePath/";

        public static void Initialize()
        {
            var settings = new CefSharp.Wpf.CefSettings();

            settings.RegisterScheme(new CefCustomScheme()
            {
                SchemeName = Scheme,
                SchemeHandlerFactory = new CustomProtocolSchemeHandlerFactory()
            });

            settings.LogSeverity = LogSeverity.Fatal;

            CefSharp.CefSharpSettings.WcfEnabled = true;

            // Cef can only be initialized once per process, so later calls skip this and drop the
            // settings built above.
            if (Cef.IsInitialized == false)
            {
                Cef.Initialize(settings);
            }
        }

        internal static ChromiumWebBrowser CreateBrowserInstance()
        {
            // Each browser calls Initialize, so Cef is ready before the first ChromiumWebBrowser
            // is constructed.
            Initialize();

            var browser = new ChromiumWebBrowser()
            {
                UseLayoutRounding = true,
                SnapsToDevicePixels = true
            };

            browser.BrowserSettings = new CefSharp.BrowserSettings(false) { DefaultEncoding = "UTF-8" };
            // Legacy binding lets page scripts use registered objects without calling bind from
            // script first.
            browser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;

            var uiElem = browser as UIElement;
            if (uiElem != null)
            {
                // Nearest neighbour scaling keeps the rendered page bitmap from being blurred by
                // WPF resampling.
                RenderOptions.SetBitmapScalingMode(uiElem, BitmapScalingMode.NearestNeighbor);
            }

            // OnNewBrowserInitialized works around a bug that will make the Template get corrupted
            // as soon as IsBrowserInitialized is set using callback.ExecuteAsync. Attaching to
            // this property changing event allows ExecuteAsync to normally change the
            // IsBrowserInitializedProperty, in the middle of the construction of this
            // ChromiumWebBrowser method.
            browser.IsBrowserInitializedChanged += OnNewBrowserInitialized;

            return browser;
        }

        /// <summary>
        /// This event is invoked before our IsBrowserInitializedProperty dependency property
        /// has been set (in the constructor code). We will detach the event once the property
        /// is set, otherwise OnBrowserInitialized is invoked twice, but setting the initial
        /// value on our IsBrowserInitializedProperty (i.e. using OnPropertyChanged or if we
        /// are listening when the property changes to true.
        /// </summary>
        private static void OnNewBrowserInitialized(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to true detaches the handler, so this runs once per browser.
            if (e.NewValue is bool isInitialized && isInitialized)
            {
                // Explictly detach this event as OnBrowserInitialized is then called twice
                // once from us setting the initial value for our IsBrowserInitializedProperty]
                // here and then once we've fully constructed the core browser.
                if (sender is ChromiumWebBrowser browser)
                    browser.IsBrowserInitializedChanged -= OnNewBrowserInitialized;
            }
        }
    }
}
