using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CALVENIA.Homebase.Reports.Utilities
{
    public partial class PrintHelper
    {
        /// <summary>
        /// Prints the pages without a dialog to the named queue, through an XPS document writer.
        /// Throws when the printer is not found (a null name included), so PrintPages falls back
        /// to the dialog.
        /// </summary>
        public static void PrintPagesUsingXpsDoc(List<UserControl> pages, string printerName)
        {
            var printQueue = new System.Printing.LocalPrintServer().GetPrintQueue(printerName);
            var ticket = printQueue.DefaultPrintTicket;
            var printCapabilities = printQueue.GetPrintCapabilities(ticket);

            var fixedDocument = new FixedDocument();
            fixedDocument.DocumentPaginator.PageSize = new Size(
                ticket.PageMediaSize?.Width ?? printCapabilities.PageImageableArea.ExtentWidth,
                ticket.PageMediaSize?.Height ?? printCapabilities.PageImageableArea.ExtentHeight);
            foreach (var page in pages)
            {
                AddPageForXpsDoc(page, fixedDocument, printCapabilities);
            }

            System.Printing.PrintQueue.CreateXpsDocumentWriter(printQueue).Write(fixedDocument, ticket);
        }
    }
}
