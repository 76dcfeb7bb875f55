// A stand-in for PdfSharp.Xps (PdfSharp.Xps.XpsModel.XpsDocument), which is not served: working.
// It holds the XPS package read from the caller's stream; XpsConverter turns it into a PDF.
using System.IO;
using System.IO.Packaging;

namespace PdfSharp.Xps.XpsModel
{
    public class XpsDocument
    {
        internal readonly Package Package;

        XpsDocument(Package package)
        {
            Package = package;
        }

        public static XpsDocument Open(Stream stream)
        {
            return new XpsDocument(Package.Open(stream, FileMode.Open, FileAccess.Read));
        }
    }
}
