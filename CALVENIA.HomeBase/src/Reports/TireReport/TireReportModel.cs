/*
 * Builds the tire report. It sets the translated tire title on the shared header, then creates one
 * TireReportContentModel for each axle of every frame under the current order's first order
 * detail. It then packs those blocks four to a page. The report ends up with no pages when the
 * order has no detail or no axles are found. Display records whether the report should be shown in
 * the GUI.
 */
#pragma warning disable CS1591

using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.cs;
using CALVENIA.Homebase.Reports.Models;
using System.Collections.Generic;
using System.Linq;

namespace CALVENIA.HomeBase.Reports.TireReport
{
    internal class TireReportModel : ReportModel
    {
        public TireReportModel(CustomHeaderModel header, FooterModel footer, bool display) : base(ReportTypes.Tire)
        {
            // Set if the tire report should be displayed in the gui
            Display = display;
            header.ReportType = ServiceManager.Services.Service<ILanguageService>().Translate.ReportTireTitle;
            IOrderSubject orderSubject = ServiceManager.Services.Service<ICommandService>().OrderSubject;
            IHomeBaseConfiguration configuration = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;

            // Only the first order detail of the current order is used; any other details are
            // ignored.
            var order = orderSubject.Orders.Find(orderSubject.CurrentOrderId);
            var orderDetail = orderSubject.OrderDetails.FindByOrder(order.OrderId).FirstOrDefault();
            // An order with no details gets no pages.
            if (orderDetail == null)
                return;
            var contentModelList = new List<TireReportContentModel>();
            int count = 0;

            // Use for each Frame
            foreach (var frame in orderSubject.Frames.FindFrames(orderDetail.OrderDetailId, 0))
            {
                foreach (var axle in orderSubject.Axles.FindAxles(frame.FrameId))
                {
                    var content = new TireReportContentModel(axle);
                    count++;
                    // Add axle and data to list
                    contentModelList.Add(content);
                }
            }

            // Do something if there are tires
            if (contentModelList.Count == 0)
                return;
            else
            {
                // Every page gets the same header and footer objects, so the title set above
                // appears on each page.
                var page = new PageModel(header, footer);
                // Add list content to pages
                int contents = 0;
                foreach (var cm in contentModelList)
                {
                    page.AddContent(cm);
                    contents++;
                    // Four blocks fill a page. For example, nine axles give pages of 4, 4 and 1.
                    if (contents == 4)
                    {
                        this.AddPage(page);
                        page = new PageModel(header, footer);
                        contents = 0;
                    }
                }
                // Add last page if contents are not 0
                if (contents > 0)
                {
                    this.AddPage(page);
                }
            }
        }
    }
}

#pragma warning restore CS1591
