// A plain stand-in for CefSharp (Chromium browser core), which is not served: the interfaces and
// argument types that callers implement or receive.
using System;

namespace CefSharp
{
    /// <summary>
    /// Empty here, while CefSharp's IWebBrowser declares the browser's members, such as Address and
    /// Load.
    /// </summary>
    public interface IWebBrowser
    {
    }

    public interface IBrowser
    {
    }

    public interface IFrame
    {
    }

    public interface IBrowserHost
    {
        void Find(string searchText, bool forward, bool matchCase, bool findNext);
    }

    public interface IRequest
    {
        string Url { get; }
    }

    public interface ICallback : IDisposable
    {
        void Continue();
    }

    public enum CefReturnValue
    {
        Cancel = 0,
        Continue = 1
    }

    public interface IResourceHandler
    {
    }

    public interface ISchemeHandlerFactory
    {
        IResourceHandler Create(IBrowser browser, IFrame frame, string schemeName, IRequest request);
    }

    public interface IDownloadHandler
    {
        bool CanDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, string url, string requestMethod);
        void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback);
        void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback);
    }

    public interface IBeforeDownloadCallback
    {
        bool IsDisposed { get; }
        void Continue(string downloadPath, bool showDialog);
    }

    public interface IDownloadItemCallback
    {
    }

    public class DownloadItem
    {
        public bool IsValid { get; set; }
        public string SuggestedFileName { get; set; }
    }

    public class JavascriptResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }

    public class LoadingStateChangedEventArgs : EventArgs
    {
        public bool IsLoading { get; set; }
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
    }

    public class ConsoleMessageEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// Only None exists here; CefSharp's CefErrorCode lists Chromium's network error codes as well.
    /// </summary>
    public enum CefErrorCode
    {
        None = 0
    }

    public class LoadErrorEventArgs : EventArgs
    {
        public CefErrorCode ErrorCode { get; set; }
        public string ErrorText { get; set; }
    }
}
