/*
 * Wraps one of HomeBase's own report kinds in the IPluginView shape the report screen expects from
 * a plug-in. ViewControl hands out the ReportModel array that the constructor seeds and UpdateView
 * rebuilds. StartView rebuilds it too, and each rebuild marks every model available only if it has
 * data at that moment.
 */
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Reports;
using CALVENIA.HomeBase.Services;
using CALVENIA.Plugins.Enums;
using System.Collections.Generic;
using System.Drawing;

namespace CALVENIA.HomeBase.Controls.Report
{
    /// <summary>
    /// HomeBase's own report of one kind, handed to the report screen as a report plug-in's view is: ViewControl holds
    /// its ReportModel[], built from the current order by UpdateView (the models the older Controls.WPFReport builds).
    /// A report with pages is available, as the plug-ins' wheel alignment report is.
    /// </summary>
    internal class BuiltInReportView : IPluginView
    {
        private readonly ReportTypes _reportType;
        private ReportModel[] _reports;

        public BuiltInReportView(ReportTypes reportType)
        {
            _reportType = reportType;
            // This placeholder of the requested kind stays until UpdateView replaces it with the
            // concrete report models.
            _reports = new[] { new ReportModel(reportType) };
        }

        public string Caption
        {
            get
            {
                // The translation is dynamic, so each member is looked up only at run time.
                dynamic translation = ServiceManager.Services.Service<ILanguageService>().Translate;
                switch (_reportType)
                {
                    case ReportTypes.Combined: return translation.Report_Combined;
                    case ReportTypes.Separate: return translation.Report_Separate;
                    case ReportTypes.Text: return translation.Report_TextAlignment;
                    case ReportTypes.Frame: return translation.Report_Frame;
                    case ReportTypes.Tire: return translation.Report_Tire;
                    case ReportTypes.Comments: return translation.Report_Details;
                    // Any report type not listed above gets the calibration caption, and
                    // UpdateView falls back to the calibration report in the same way.
                    default: return translation.Report_Calibration;
                }
            }
        }
        public string SystemType { get; } = "";
        public Bitmap Image => null;
        public Bitmap Image64 => null;
        /// <summary>
        /// Values assigned from outside are ignored, and the array changes only in UpdateView.
        /// </summary>
        public object ViewControl { get => _reports; set { } }
        public bool IsStarted => true;
        public PluginFunctionality Functionality { get; } = PluginFunctionality.Report;

        public void StartView() => UpdateView();
        public void StopView() { }
        /// <summary>
        /// Returns a new empty list, whatever ids are passed.
        /// </summary>
        public List<CalibrationModel> GetCalibrations(params string[] ids) => new List<CalibrationModel>();

        public void UpdateView()
        {
            // One header and one footer instance are made per rebuild and shared by all models
            // created in that call.
            var header = new CustomHeaderModel(typeof(HeaderContainer));
            var footer = new CustomFooterModel(typeof(FooterContainer));
            switch (_reportType)
            {
                case ReportTypes.Combined:
                case ReportTypes.Separate:
                    // Both combined and separate get two pages, first without steering and then
                    // with steering, and each keeps the requested report type.
                    _reports = new ReportModel[] {
                        new Reports.WheelAlignment.WheelAlignmentReportModel(header, footer, _reportType, steering: false, display: true),
                        new Reports.WheelAlignment.WheelAlignmentReportModel(header, footer, _reportType, steering: true, display: true) };
                    break;
                case ReportTypes.Text:
                    // The text report is built as a wheel alignment report of type Detail.
                    _reports = new ReportModel[] { new Reports.WheelAlignment.WheelAlignmentReportModel(header, footer, ReportTypes.Detail, steering: false, display: true) };
                    break;
                case ReportTypes.Frame:
                    _reports = new ReportModel[] { new Reports.WheelAlignment.FrameReportModel(header, footer, display: true) };
                    break;
                case ReportTypes.Tire:
                    _reports = new ReportModel[] { new Reports.TireReport.TireReportModel(header, footer, display: true) };
                    break;
                case ReportTypes.Comments:
                    _reports = new ReportModel[] { new Reports.DetailsReport.DetailsReportModel(header, footer, display: true) };
                    break;
                default:
                    _reports = new ReportModel[] { new Reports.Calibration.CalibrationReportModel(header, footer, display: true) };
                    break;
            }
            // A model without data is marked unavailable.
            foreach (ReportModel report in _reports)
                report.IsAvailable = report.HasData;
        }
    }
}
