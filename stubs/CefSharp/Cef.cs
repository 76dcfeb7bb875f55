// A plain stand-in for CefSharp (Chromium browser core), which is not served: it holds the settings
// it is given and starts no browser engine.
using System.Collections.Generic;

namespace CefSharp
{
    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// The settings are ignored and this always returns true; CefSharp's Initialize starts
        /// Chromium with them and can fail.
        /// </summary>
        public static bool Initialize(CefSettingsBase settings)
        {
            IsInitialized = true;
            return true;
        }

        public static string GetMimeType(string extension)
        {
            switch ((extension ?? string.Empty).TrimStart('.').ToLowerInvariant())
            {
                case "html": case "htm": return "text/html";
                case "js": return "text/javascript";
                case "css": return "text/css";
                case "png": return "image/png";
                case "jpg": case "jpeg": return "image/jpeg";
                case "svg": return "image/svg+xml";
                case "json": return "application/json";
                default: return "application/octet-stream";
            }
        }
    }

    public static class CefSharpSettings
    {
        public static bool WcfEnabled { get; set; }
    }

    public enum LogSeverity
    {
        Default = 0,
        Fatal = 4
    }

    public abstract class CefSettingsBase
    {
        private readonly List<CefCustomScheme> _schemes = new List<CefCustomScheme>();

        public LogSeverity LogSeverity { get; set; }

        public void RegisterScheme(CefCustomScheme scheme)
        {
            _schemes.Add(scheme);
        }
    }

    public class CefCustomScheme
    {
        public string SchemeName { get; set; }
        public ISchemeHandlerFactory SchemeHandlerFactory { get; set; }
    }

    public class BrowserSettings
    {
        public BrowserSettings(bool autoDispose = false)
        {
        }

        public string DefaultEncoding { get; set; }
    }
}
