/*
 * Builds the details report: the constructor stores the display flag, labels the header with the
 * translated information title, and adds one page made of that header, the footer and a new
 * details content model.
 */
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Homebase.Reports.Models;

namespace CALVENIA.HomeBase.Reports.DetailsReport
{
    internal class DetailsReportModel : ReportModel
    {
        public DetailsReportModel(
            CustomHeaderModel header,
            FooterModel footer,
            bool display) : base(ReportTypes.HB_DETAILS)
        {
            this.Display = display;

            dynamic translation = ServiceManager.Services.Service<ILanguageService>().Translate;
            // Translate is dynamic, so Title_Information is resolved only at run time and the
            // compiler does not check that it exists.
            header.ReportType = translation.Title_Information;
            this.AddPage(
                new PageModel(
                    header,
                    footer,
                    new DetailsReportContentModel()
                ));
        }
    }
}
