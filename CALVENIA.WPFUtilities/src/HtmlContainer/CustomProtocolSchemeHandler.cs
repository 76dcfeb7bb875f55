/*
 * Serves requests on the custom scheme from WPF application resources. The request URL is
 * rewritten into a pack URI, and the resource stream is handed to the base handler. The MIME type
 * comes from the original path's file extension, and any failure cancels the request.
 */
namespace CALVENIA.WPFUtilities.HtmlContainer
{
    using CefSharp;
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Resources;

    public class CustomProtocolSchemeHandler : ResourceHandler
    {

        private const string BasePathProtocol = "pack://application:,,,/";
        private const string ResourceUriReplaceValue = ";component/";

        //<inheritdoc />
        public override CefReturnValue ProcessRequestAsync(IRequest request, ICallback callback)
        {
            var uri = new Uri(request.Url);
            var fileExtension = Path.GetExtension(uri.AbsolutePath);

            Uri resourceUri = new Uri(request.Url
                .Replace(CefBrowserFactory.Protocol, BasePathProtocol)
                .Replace(CefBrowserFactory.ResourceUriReplaceKey, ResourceUriReplaceValue), UriKind.Absolute);

            try
            {
                StreamResourceInfo streamInfo = Application.GetResourceStream(resourceUri);
                Stream = streamInfo.Stream;
                MimeType = Cef.GetMimeType(fileExtension);
                callback.Continue();
                return CefReturnValue.Continue;
            }
            catch (Exception exception)
            {
                // Any exception while loading, such as an unresolvable resource, is logged and the
                // request is cancelled instead of continued.
                Console.WriteLine("Cef#CustomResourceHandler failed " + exception.Message);
                callback.Dispose();
                return CefReturnValue.Cancel;
            }
        }
    }
}
