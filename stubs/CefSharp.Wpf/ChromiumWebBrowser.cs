// A plain stand-in for CefSharp.Wpf (Chromium browser control), which is not served: a blank control
// that holds the address and handlers it is given. No browser engine runs, so the browser never
// becomes initialized and what needs one fails as CefSharp does before initialization.
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class CefSettings : CefSettingsBase
    {
    }

    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        private const string NotInitialized = "Browser is not yet initialized. Use the IsBrowserInitializedChanged event and check the IsBrowserInitialized property to determine when the browser has been initialized.";

        public event EventHandler<LoadErrorEventArgs> LoadError;
        public event EventHandler<ConsoleMessageEventArgs> ConsoleMessage;
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;
        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;
        public event DependencyPropertyChangedEventHandler IsBrowserInitializedChanged;

        public bool IsBrowserInitialized => false;

        public bool CanExecuteJavascriptInMainFrame => false;

        public string Address { get; set; }

        public IDownloadHandler DownloadHandler { get; set; }

        public BrowserSettings BrowserSettings { get; set; }

        public JavascriptObjectRepository JavascriptObjectRepository { get; } = new JavascriptObjectRepository();

        public void Load(string url)
        {
            Address = url;
        }

        public IBrowserHost GetBrowserHost()
        {
            throw new Exception("IBrowser instance is null. Browser has likely not finished initializing or is in the process of disposing.");
        }

        public Task<JavascriptResponse> EvaluateScriptAsync(string script)
        {
            throw new Exception(NotInitialized);
        }
    }
}
