/*
 * Assembles the frame report for the current order, sharing the given header and footer across all
 * pages. It adds one page for each frame of the order's first detail that has data, then decides
 * whether the report is available.
 */
using System.Linq;
using CALVENIA.CommonReport;
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.FrameReport
{
    class FrameReportModel : ReportModel
    {
        private int frameOrderDetailId;
        /// <summary>
        /// Passes only the report type to the base and adds no pages. FrameReportView uses it as a
        /// placeholder before its first UpdateView.
        /// </summary>
        public FrameReportModel(Homebase.Reports.Models.ReportTypes reportType) : base(reportType)
        {

        }
        public FrameReportModel(CommonHeaderModel header, FooterModel footer, bool display) : base(Homebase.Reports.Models.ReportTypes.Frame)
        {
            this.Display = display;

            header.ReportType = Global.Translation.ReportFrameTitle;

            var orderSubject = Global.OrderSubject;
            var order = orderSubject.Orders.Find(orderSubject.CurrentOrderId);
            // Uses the first detail; an order with no details gets no pages.
            var orderDetail = orderSubject.OrderDetails.FindByOrder(order.OrderId).FirstOrDefault();
            if (orderDetail == null)
            {
                this.IsAvailable = false;
                return;
            }
            frameOrderDetailId = orderDetail.OrderDetailId;
            var frames = orderSubject.Frames.FindFrames(orderDetail.OrderDetailId, 0);
            foreach (Frame frame in frames)
            {
                var content = new FrameReportContentModel(frame);
                // Frames whose content model ended up without a render model are skipped rather
                // than shown as empty pages.
                if (content.HasData)
                {
                    this.AddPage(new PageModel(header, footer, new ContentModel[] { content }));
                }
            }

            //Frame report is only available if there is any data.
            this.IsAvailable = HasFrameData();
        }

        /// <summary>
        /// Checks only that the detail's first frame has stored points, not whether any page was
        /// added above. Availability and page count are therefore decided separately.
        /// </summary>
        private bool HasFrameData()
        {
            // Uses the same detail as the constructor.
            var odid = frameOrderDetailId;
            var frames = Global.OrderSubject.Frames.FindFrames(odid, 0);
            if (frames == null || frames.Length == 0) return false;
            var points = Global.OrderSubject.FramePoints.FindByFrame(frames[0].FrameId);
            if (points == null || points.Length == 0) return false;
            return true;
        }
    }
}
