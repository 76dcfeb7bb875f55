/*
 * Gives CEF a new CustomProtocolSchemeHandler per request, ignoring all arguments.
 */
namespace CALVENIA.WPFUtilities.HtmlContainer
{
    using CefSharp;

    public class CustomProtocolSchemeHandlerFactory : ISchemeHandlerFactory
    {
        /// <summary>
        /// Same text as CefBrowserFactory.Scheme, which registration actually uses.
        /// </summary>
        public const string SchemeName = "homebase";

        public IResourceHandler Create(IBrowser browser, IFrame frame, string schemeName, IRequest request)
        {
            return new CustomProtocolSchemeHandler();
        }
    }
}
