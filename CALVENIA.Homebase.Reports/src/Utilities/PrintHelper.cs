/*
 * Reads page sizes from the print system, prints lists of page visuals and exports them to PDF.
 * Initialize fills PrintableArea, used for the on-screen frames and scroll offsets, and
 * PrintableAreaMarginAdj, used as each rendered page's layout size. If reading them throws, it
 * falls back to fixed sizes, and it runs again whenever DefaultPrinter is set. PrintPages tries a
 * direct XPS print to the default printer and falls back to a print dialog on any exception.
 * Export writes the pages into an in-memory XPS package and converts that to a PDF file with
 * PdfSharp.Xps.
 */
using CALVENIA.Homebase.Reports.Models;
using Microsoft.Win32;
using PdfSharp.Xps;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;

namespace CALVENIA.Homebase.Reports.Utilities
{
    public partial class PrintHelper
    {
        /// <summary>
        /// Shared printer settings, whose PrinterName is what DefaultPrinter reads and writes.
        /// </summary>
        public static System.Drawing.Printing.PrinterSettings Printer_Settings = new System.Drawing.Printing.PrinterSettings();
        /// <summary>
        /// Sets the default printer
        /// </summary>
        /// <param name="Name">Name of the previously installed printer.</param>
        /// <returns>True on success, false on failure</returns>
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetDefaultPrinter(string Name);

        public static Size PrintableArea { get; set; }
        public static Size PrintableAreaMarginAdj { get; set; }

        public static void Initialize()
        {
            try
            {
                PrintableArea = GetPrintableArea();
                PrintableAreaMarginAdj = GetPrintableAreaMarginAdj();

            }
            catch (Exception)
            {

                // Fallback sizes used when either lookup throws. Here the margin-adjusted size is
                // 20 wider and 40 taller than the printable area.
                PrintableArea = new Size(800, 1000);
                PrintableAreaMarginAdj = new Size(820, 1040);
            }



        }

        private static Size GetPrintableArea()
        {
            // Queries the local print server's default queue with administrative access. If that
            // access or the lookup fails, the exception reaches Initialize, which then uses the
            // fallback sizes.
            var server = new System.Printing.LocalPrintServer(System.Printing.PrintSystemDesiredAccess.AdministrateServer);
            var capabilities = server.DefaultPrintQueue.GetPrintCapabilities();

            double width, height;
            if (capabilities.PageImageableArea != null)
            {
                // Width drops the horizontal origin from both sides, and height adds half the
                // vertical origin. For an extent of 700×1000 at origin 50×40, this gives 600×1020.
                width = capabilities.PageImageableArea.ExtentWidth - (capabilities.PageImageableArea.OriginWidth * 2);
                height = capabilities.PageImageableArea.ExtentHeight + (capabilities.PageImageableArea.OriginHeight / 2);
            }
            else
            {
                width = 800;
                height = 1000;
            }
            return new Size(width, height);
        }

        private static Size GetPrintableAreaMarginAdj()
        {

            // The dialog is created only to read its current queue and ticket, and it is never
            // shown.
            var dialog = new PrintDialog();
            var capabilities = dialog.PrintQueue.GetPrintCapabilities(dialog.PrintTicket);
            double width, height, originX, originY;

            if (capabilities.PageImageableArea != null)
            {
                width = capabilities.PageImageableArea.ExtentWidth;
                height = capabilities.PageImageableArea.ExtentHeight;
                originX = capabilities.PageImageableArea.OriginWidth;
                originY = capabilities.PageImageableArea.OriginHeight;
            }
            else
            {
                width = dialog.PrintableAreaWidth;
                height = dialog.PrintableAreaHeight;
                originX = 20;
                originY = 20;
            }

            // The origin is added on both sides of the extent. For an extent of 700×1000 at origin
            // 50×40, this gives 800×1080.
            return new Size(width + (originX * 2), height + (originY * 2));
        }


        public static void PrintPages(List<UserControl> pages)
        {
            try
            {
                // Any exception from the direct print falls back to letting the user pick a
                // printer in a dialog.
                PrintPagesUsingXpsDoc(pages, DefaultPrinter);
            }
            catch (Exception)
            {
                PrintPagesUsingDialog(pages);
            }
        }

        public static List<string> InstalledPrinters
        {
            get
            {
                // Lists local and connected queues and builds the list anew on each read, so every
                // DefaultPrinter check queries the print server again.
                var printerQuery = new System.Printing.LocalPrintServer().GetPrintQueues(new[] {
                    System.Printing.EnumeratedPrintQueueTypes.Local, System.Printing.EnumeratedPrintQueueTypes.Connections }).ToList();
                return printerQuery.Cast<System.Printing.PrintQueue>().Select(printer => printer.Name).ToList();
            }
        }
        public static string DefaultPrinter
        {
            get
            {
                try
                {
                    // Returns null when the stored name is empty, is not installed, or the lookup
                    // throws, so callers get either an installed printer's name or null.
                    var printerName = Printer_Settings.PrinterName;
                    return string.IsNullOrEmpty(printerName) || !InstalledPrinters.Contains(printerName)
                        ? null
                        : printerName;
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                // Blank or unknown names are ignored without notice. A known name becomes the
                // system default through winspool, is stored in both settings fields, and makes
                // Initialize re-read the page sizes. Pages rendered earlier keep their old size
                // until they are rendered again.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (InstalledPrinters.Contains(value))
                    {
                        PrintHelper.SetDefaultPrinter(value);
                        PrintHelper.Printer_Settings.DefaultPageSettings.PrinterSettings.PrinterName = value;
                        PrintHelper.Printer_Settings.PrinterName = value;
                        PrintHelper.Initialize();
                    }
                }
            }
        }




        /// <summary>
        /// A page left inside a Grid, as AddPageForXpsDoc places it, or inside a FixedPage from an
        /// earlier print, is taken out, since a visual can have only one parent.
        /// </summary>
        private static void RemoveFromEarlierPrint(UserControl page)
        {
            if (page.Parent is Grid oldGrid)
                oldGrid.Children.Remove(page);
            else if (page.Parent is FixedPage oldFixedPage)
                oldFixedPage.Children.Remove(page);
        }

        /// <summary>
        /// PageImageableArea must not be null here. A page left inside a Grid or a FixedPage from an
        /// earlier print is taken out first, since a visual can have only one parent.
        /// </summary>
        private static void AddPageForXpsDoc(UserControl page, FixedDocument fixedDocument, System.Printing.PrintCapabilities printCapabilities)
        {
            RemoveFromEarlierPrint(page);
            // Calculate the printable area
            var originWidth = printCapabilities.PageImageableArea.OriginWidth;
            var originHeight = printCapabilities.PageImageableArea.OriginHeight;
            var extentWidth = printCapabilities.PageImageableArea.ExtentWidth;
            var extentHeight = printCapabilities.PageImageableArea.ExtentHeight;

            // Create a FixedPage and apply the margins to it
            var fixedPage = new FixedPage
            {
                Width = fixedDocument.DocumentPaginator.PageSize.Width,
                Height = fixedDocument.DocumentPaginator.PageSize.Height,
                Margin = new Thickness(originWidth, originHeight, 0, 0)
            };

            // Create a box to contain the contents of the FixedPage(To "CanvasWithMargins")
            var container = new Grid
            {
                Width = extentWidth,
                Height = extentHeight
            };
            container.Children.Add(page);
            // Laying out the container sizes the page to the imageable extent. The FixedPage
            // itself takes the paginator's page size, and its top-left margin shifts the container
            // to the imageable origin.
            container.UpdateLayout();
            fixedPage.Children.Add(container);

            var pageContent = new PageContent();
            ((IAddChild)pageContent).AddChild(fixedPage);
            // Each page becomes its own FixedPage inside a PageContent, added in list order.
            fixedDocument.Pages.Add(pageContent);
        }

        public static void PrintPagesUsingDialog(List<UserControl> pages)
        {

            // create a printer dialog to allow a user to select a printer
            var dialog = new PrintDialog();
            // Cancelling the dialog prints nothing.
            if (dialog.ShowDialog() != true) return;


            var pq = dialog.PrintQueue;
            var pt = dialog.PrintTicket;
            // Capabilities are read for the ticket the user chose, so the imageable area matches
            // the selected printer and paper.
            var pc = pq.GetPrintCapabilities(pt);

            // create a FixedDocument to contain the pages
            var fixedDocument = new FixedDocument();
            foreach (var page in pages)
            {
                AddPageForPrintDialog(page, fixedDocument, pc, pt);
            }

            // send fixedDocument to the printer
            dialog.PrintDocument(fixedDocument.DocumentPaginator, "Printing FixedDocument");
        }
        private static void AddPageForPrintDialog(UserControl page, FixedDocument fixedDocument, System.Printing.PrintCapabilities pc, System.Printing.PrintTicket ticket)
        {
            RemoveFromEarlierPrint(page);
            // Get the available printable area
            var capabilities = pc.PageImageableArea;

            // Because the dialog path runs inside PrintPages' catch block, this exception reaches
            // PrintPages' caller and stops the whole print.
            if (capabilities == null)
            {
                throw new InvalidOperationException("No printable area.");
            }

            // The page is laid out at the imageable extent, then fixed to that size and placed at
            // the imageable origin. The sheet is sized from the ticket's media size, or from the
            // extent when the ticket gives none.
            page.Measure(new Size(capabilities.ExtentWidth, capabilities.ExtentHeight));
            page.Arrange(new Rect(new Point(0, 0), new Size(capabilities.ExtentWidth, capabilities.ExtentHeight)));
            page.UpdateLayout();

            var fixedPage = new FixedPage
            {
                Width = ticket.PageMediaSize?.Width ?? capabilities.ExtentWidth,
                Height = ticket.PageMediaSize?.Height ?? capabilities.ExtentHeight,
            };

            page.Width = capabilities.ExtentWidth;
            page.Height = capabilities.ExtentHeight;
            // These attached offsets put the page's top-left corner at the imageable origin of the
            // sheet.
            FixedPage.SetLeft(page, capabilities.OriginWidth);
            FixedPage.SetTop(page, capabilities.OriginHeight);
            fixedPage.Children.Add(page);

            // Add the page
            var pageContent = new PageContent();
            ((IAddChild)pageContent).AddChild(fixedPage);
            fixedDocument.Pages.Add(pageContent);
        }
        public static void ExportPagesToPdf(List<UserControl> pages)
        {
            var dlg = new SaveFileDialog();
            dlg.Filter = "PDF|*.pdf";
            dlg.Title = "Export as PDF";
            // The dialog's result is not checked, so an empty FileName is what signals that no
            // file was chosen.
            dlg.ShowDialog();
            if (dlg.FileName == "")
                return;


            var ms = new MemoryStream();
            // The XPS package lives only in this memory stream. It is closed before conversion, so
            // its parts are written to the stream first.
            var package = Package.Open(ms, FileMode.Create);
            using (var doc = new XpsDocument(package))
            {
                var writer = XpsDocument.CreateXpsDocumentWriter(doc);
                // The collator writes each page visual as its own XPS page within one batch.
                var collator = writer.CreateVisualsCollator();
                collator.BeginBatchWrite();
                foreach (var page in pages)
                {
                    collator.Write(page);
                }
                collator.EndBatchWrite();
            }
            package.Close();
            // The in-memory package is opened with PdfSharp.Xps's own XPS model and converted into
            // the file chosen in the dialog.
            PdfSharp.Xps.XpsModel.XpsDocument xpsDocument = PdfSharp.Xps.XpsModel.XpsDocument.Open(ms);
            PdfSharp.Xps.XpsConverter.Convert(xpsDocument, dlg.FileName, 0);
        }
    }
}
