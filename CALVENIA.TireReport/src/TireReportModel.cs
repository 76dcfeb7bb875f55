/*
 * Builds the tire report for the current order. The full constructor sets the header title, takes
 * the order's first detail, creates one content model per axle across all of that detail's frames,
 * and packs them four to a page. The constructor that takes only a report type builds a report
 * with no pages.
 */
using System.Linq;
using CALVENIA.CommonReport;
using CALVENIA.Homebase.Reports.Models;

namespace CALVENIA.TireReport
{
    class TireReportModel : ReportModel
    {
        public TireReportModel(ReportTypes reportType) : base(reportType)
        {
        }

        public TireReportModel(CommonHeaderModel header, FooterModel footer, bool display)
            : base(ReportTypes.Tire)
        {
            // Display and IsAvailable are set before the early returns below, so they keep their
            // values even when no pages are added.
            Display = display;

            var Translation = Global.Translation;
            header.ReportType = Translation.ReportTireTitle;

            var orderSubject = Global.OrderSubject;
            var order = orderSubject.Orders.Find(orderSubject.CurrentOrderId);
            // Uses only the first detail of the order; an order with none gets no pages.
            var orderDetail = orderSubject.OrderDetails.FindByOrder(order.OrderId).FirstOrDefault();
            if (orderDetail == null)
                return;
            // IsAvailable looks only at the first frame, while the pages below cover the axles of
            // all frames.
            IsAvailable = HasTireData(orderDetail.OrderDetailId);

            var tireContents = new System.Collections.Generic.List<TireReportContentModel>();
            foreach (var frame in orderSubject.Frames.FindFrames(orderDetail.OrderDetailId))
            {
                foreach (var axle in orderSubject.Axles.FindAxles(frame.FrameId))
                {
                    tireContents.Add(new TireReportContentModel(axle));
                }
            }

            // A detail with no axles adds no pages, so no empty page with only a header and footer
            // is added.
            if (tireContents.Count == 0)
                return;

            // A page is closed at every fourth axle, and any partial page is added after the loop.
            // For example, 6 axles give one page of 4 and one page of 2. Eight axles give two full
            // pages and leave i at 0, so no empty page follows.
            var page = new PageModel(header, footer);
            int i = 0;
            foreach (var tireData in tireContents)
            {
                page.AddContent(tireData);
                i++;
                if (i == 4)
                {
                    AddPage(page);
                    page = new PageModel(header, footer);
                    i = 0;
                }
            }

            if (i > 0)
                AddPage(page);
        }

        /// <summary>
        /// Same check as Global.HasTireData, on the detail the pages use: only the first frame
        /// counts, and the result is true if any wheel has a tire.
        /// </summary>
        private bool HasTireData(int orderDetailId)
        {
            var frames = Global.OrderSubject.Frames.FindFrames(orderDetailId);
            if (frames == null || frames.Length == 0)
                return false;

            var axles = Global.OrderSubject.Axles.FindAxles(frames[0].FrameId);
            if (axles == null)
                return false;

            foreach (var axle in axles)
            {
                var wheels = Global.OrderSubject.Wheels.FindWheels(axle.AxleId);
                foreach (var wheel in wheels)
                {
                    if (Global.OrderSubject.Tires.FindTires(wheel.WheelId).Length > 0)
                        return true;
                }
            }

            return false;
        }
    }
}
