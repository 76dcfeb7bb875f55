/*
 * Keeps an ordered list of reports and turns them into one numbered run of pages. RenderPages sums
 * the page counts of the reports whose Display is set, then renders every report with a running
 * start number that only displayed reports advance. UpdatePageNumbers renumbers the already
 * rendered pages the same way when Display changes, without rendering again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace CALVENIA.Homebase.Reports.Models
{
    public class BookletModel
    {
        public List<ReportModel> Reports { get; } = new List<ReportModel>();


        public BookletModel()
        {

        }

        public BookletModel(params ReportModel[] reports)
        {
            foreach (var p in reports)
            {
                Reports.Add(p.Clone());
            }
        }


        public void AddReport(ReportModel report, out ReportModel clonedReport)
        {
            this.Reports.Add(clonedReport = report.Clone());
        }

        public PageModel[] RenderPages()
        {
            List<PageModel> pages = new List<PageModel>();

            // Calculate total page count
            int pageCount = 0;
            foreach (var r in Reports.Where(r => r.Display))
            {
                pageCount += r.GetPageCount();
            }

            // Add pages to booklet
            int number = 1;
            foreach (var report in Reports)
            {
                // Hidden reports are rendered and added too, and are passed the current number
                // without moving it. For displayed reports of 2 and 3 pages around a hidden one,
                // the starts are 1 and 3, and the hidden one is passed 3 as well.
                PageModel[] reportPages = report.RenderPages(number, pageCount);
                pages.AddRange(reportPages);
                if (report.Display) number += report.GetPageCount();
            }

            return pages.ToArray();
        }

        public PageModel[] GetRenderedPages()
        {
            return this.Reports.SelectMany(r => r.RenderedPages).ToArray();
        }

        internal void UpdatePageNumbers()
        {
            var pageCount = 0;
            var reports = this.Reports.Where(r => r.Display);
            foreach (var r in reports)
            {
                pageCount += r.GetPageCount();
            }

            // Numbers restart at 1 and count only the rendered pages of displayed reports, so
            // pages of hidden reports keep whatever numbers they already had.
            var pageNumber = 0;
            foreach (var r in reports)
            {
                foreach (var p in r.RenderedPages)
                {
                    p.PageNumber = ++pageNumber;
                    p.PageCount = pageCount;
                }
            }

        }



    }

}
