namespace CALVENIA.WPFUtilities.HtmlContainer
{
    /// <summary>
    /// Download Handler for downloading files
    /// </summary>
    public class DownloadHandler : CefSharp.IDownloadHandler
    {
        /// <summary>
        /// Determines if the file can be downloaded
        /// </summary>
        public bool CanDownload(CefSharp.IWebBrowser chromiumWebBrowser, CefSharp.IBrowser browser, string url, string requestMethod)
        {
            // all files extension can be downloaded
            return true;
        }

        /// <summary>
        /// Event handling code after starting a download.
        /// </summary>
        /// <param name="chromiumWebBrowser">browser</param>
        /// <param name="browser">browser</param>
        /// <param name="downloadItem">downloadItem</param>
        /// <param name="callback">callback</param>
        public void OnBeforeDownload(
            CefSharp.IWebBrowser chromiumWebBrowser,
            CefSharp.IBrowser browser,
            CefSharp.DownloadItem downloadItem,
            CefSharp.IBeforeDownloadCallback callback)
        {
            // Continue only while the item is valid and the callback is not disposed; otherwise
            // the download is left without an answer.
            if (downloadItem.IsValid && !callback.IsDisposed)
            {
                // True asks for the save dialog, prefilled with the suggested file name, so every
                // download goes where the user picks.
                callback.Continue(downloadItem.SuggestedFileName, true);
            }
        }

        /// <summary>
        /// OnDownloadUpdated event handling code.
        /// </summary>
        /// <param name="chromiumWebBrowser">browser</param>
        /// <param name="browser">browser</param>
        /// <param name="downloadItem">downloadItem</param>
        /// <param name="callback">callback</param>
        public void OnDownloadUpdated(
            CefSharp.IWebBrowser chromiumWebBrowser,
            CefSharp.IBrowser browser,
            CefSharp.DownloadItem downloadItem,
            CefSharp.IDownloadItemCallback callback)
        {
        }
    }
}
