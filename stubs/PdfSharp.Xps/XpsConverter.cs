// A stand-in for PdfSharp.Xps (XpsConverter), which is not served: working, in its plainest form.
// The XPS is read with WPF's own XPS reader (System.Windows.Xps.Packaging); each fixed page of the
// chosen document is drawn by WPF into a bitmap, and that bitmap is placed on a PDF page of the
// same size by the served package PDFsharp. The pages are therefore pictures: the look is kept,
// but text is not selectable or searchable. A vector conversion (glyphs, paths, embedded fonts)
// is not done here.
using System;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Xps.Packaging;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace PdfSharp.Xps
{
    public static class XpsConverter
    {
        // Bitmap resolution is this many times WPF's 96 dpi.
        const double Scale = 2;

        public static void Convert(XpsModel.XpsDocument xpsDocument, string pdfFilename, int docIndex)
        {
            var uri = new Uri("pack://pdfsharp.xps." + Guid.NewGuid().ToString("N") + ".xps");
            PackageStore.AddPackage(uri, xpsDocument.Package);
            try
            {
                using (var xps = new System.Windows.Xps.Packaging.XpsDocument(xpsDocument.Package, CompressionOption.NotCompressed, uri.AbsoluteUri))
                using (var pdf = new PdfDocument())
                {
                    var paginator = xps.GetFixedDocumentSequence().References[docIndex].GetDocument(false).DocumentPaginator;
                    for (var i = 0; i < paginator.PageCount; i++)
                    {
                        using (var page = paginator.GetPage(i))
                        {
                            AddPage(pdf, page);
                        }
                    }
                    pdf.Save(pdfFilename);
                }
            }
            finally
            {
                PackageStore.RemovePackage(uri);
            }
        }

        static void AddPage(PdfDocument pdf, DocumentPage page)
        {
            var size = page.Size;
            if (page.Visual is UIElement element)
            {
                element.Measure(size);
                element.Arrange(new Rect(size));
                element.UpdateLayout();
            }

            var bitmap = new RenderTargetBitmap((int)Math.Ceiling(size.Width * Scale), (int)Math.Ceiling(size.Height * Scale),
                96 * Scale, 96 * Scale, PixelFormats.Pbgra32);
            var background = new DrawingVisual();
            using (var dc = background.RenderOpen())
            {
                dc.DrawRectangle(Brushes.White, null, new Rect(size));
            }
            bitmap.Render(background);
            bitmap.Render(page.Visual);

            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(new FormatConvertedBitmap(bitmap, PixelFormats.Bgr24, null, 0)));
            using (var png = new MemoryStream())
            {
                encoder.Save(png);
                png.Position = 0;

                var pdfPage = pdf.AddPage();
                // WPF measures in 1/96 inch, PDF in points (1/72 inch).
                pdfPage.Width = XUnit.FromPoint(size.Width * 72 / 96);
                pdfPage.Height = XUnit.FromPoint(size.Height * 72 / 96);
                using (var gfx = XGraphics.FromPdfPage(pdfPage))
                using (var image = XImage.FromStream(png))
                {
                    gfx.DrawImage(image, 0, 0, pdfPage.Width.Point, pdfPage.Height.Point);
                }
            }
        }
    }
}
