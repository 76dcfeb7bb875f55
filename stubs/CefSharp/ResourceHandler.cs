// A plain stand-in for CefSharp (Chromium browser core), which is not served: a resource handler
// holds the stream and MIME type a request is answered with.
using System.IO;

namespace CefSharp
{
    public class ResourceHandler : IResourceHandler
    {
        public Stream Stream { get; set; }

        public string MimeType { get; set; }

        public virtual CefReturnValue ProcessRequestAsync(IRequest request, ICallback callback)
        {
            callback.Continue();
            return CefReturnValue.Continue;
        }
    }
}
