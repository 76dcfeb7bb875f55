using System.Collections.Generic;
using System.Linq;

namespace CALVENIA.Homebase.Reports.Models
{
    /// <summary>
    /// A report made up of pages
    /// </summary>
    public class ReportModel
    {
        private List<PageModel> _pages = new List<PageModel>();
        /// <summary>
        /// The report type
        /// </summary>
        public ReportTypes ReportType { get; }
        /// <summary>
        /// Indicates whether the report is available
        /// </summary>
        public bool IsAvailable { get; set; } = false;
        /// <summary>
        /// Indicates whether the report has data or not
        /// </summary>
        public bool HasData
        {
            get
            {
                // The report has data once at least one page has been added.
                return _pages.Count > 0;
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="reportType"></param>
        public ReportModel(ReportTypes reportType)
        {
            this.ReportType = reportType;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pages"></param>
        public ReportModel(params PageModel[] pages)
        {
            foreach (PageModel page in pages)
            {
                // A null entry in pages fails here, because Clone is called on it.
                this._pages.Add(page.Clone());
            }
        }
        /// <summary>
        /// Display this report?  (Should the report be print previewed in a window?)
        /// </summary>
        public bool Display { get; set; } = false;
        /// <summary>
        /// The rendered pages.
        /// This should be set after calling the <see cref="RenderPages(int, int)"/> method
        /// </summary>
        public PageModel[] RenderedPages { get; set; } = null;
        /// <summary>
        /// Adds the given page to the report
        /// </summary>
        /// <param name="page"></param>
        public void AddPage(PageModel page)
        {
            this._pages.Add(page.Clone());
        }
        /// <summary>
        /// Get the number of pages in this report.
        /// <br></br>
        /// Used within the report software
        /// </summary>
        /// <returns></returns>
        public int GetPageCount()
        {
            return this._pages.Count;
        }
        /// <summary>
        /// Renders the pages of this report and returns them in an array
        /// </summary>
        /// <param name="startPage"></param>
        /// <param name="pageCount"></param>
        /// <returns></returns>
        public PageModel[] RenderPages(int startPage = -1, int pageCount = -1)
        {
            int page = 1;
            int cnt = this._pages.Count;
            if (startPage > -1)
            {
                page = startPage;
            }
            if (pageCount > -1)
            {
                cnt = pageCount;
            }

            List<PageModel> pages = new List<PageModel>();

            // The stored pages themselves are rendered and returned, not copies, so a later render
            // overwrites the numbers of pages an earlier call handed out.
            foreach (PageModel pg in this._pages)
            {
                pg.SetReportModel(this);
                pg.RenderPage(page++, cnt, this.Display);
                pages.Add(pg);
            }
            this.RenderedPages = pages.ToArray();
            return this.RenderedPages;
        }
        /// <summary>
        /// Creates a copy of this object
        /// </summary>
        /// <returns></returns>
        public ReportModel Clone()
        {
            // A shallow copy shares the same page list, so pages added to the copy also appear in
            // this report.
            return (ReportModel)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// The kinds of report
    /// </summary>
    public enum ReportTypes
    {
        Combined,
        Separate,
        Text,
        Frame,
        Tire,
        Comments,
        Calibration,
        None,
        // The same kinds under the names other callers use (033's booklet lists them in this order).
        General = Combined, GraphicsOnly = Combined, Report = Combined,
        OrderScale = Separate, SeparateReport = Separate, Individual = Separate,
        WayOfWork = Text, TextOnly = Text, Detail = Text,
        Signature = Frame,
        CrossBeam = Tire,
        WheelRoundout = Comments, HB_DETAILS = Comments,
        Guide = Calibration, HB_CALIBRATION = Calibration,
        Undefined = None
    }
}
