/*
 * The report view that the plugin exposes. It starts with a placeholder TireReportModel that has
 * no pages. StartView and UpdateView replace it with a report built from a new header and footer
 * for the current order. ViewControl always returns a one-element array, and its setter discards
 * whatever is assigned.
 */
using CALVENIA.CommonReport;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CALVENIA.TireReport
{
    class TireReportView : IPluginView
    {
        public string SystemType { get; } = "";
        public PluginFunctionality Functionality { get; } = PluginFunctionality.Tool | PluginFunctionality.View;
        TireReportModel[] _viewControl;

        public TireReportView()
        {
            _viewControl = new TireReportModel[] { new TireReportModel(Homebase.Reports.Models.ReportTypes.Tire) };
        }

        public string Caption => Global.Translation.ReportTireTitle;

        public Bitmap Image => null;
        public Bitmap Image64 => null;

        public object ViewControl { get => _viewControl; set { } }

        /// <summary>
        /// Reading IsStarted throws NotImplementedException.
        /// </summary>
        public bool IsStarted => throw new NotImplementedException();

        public List<CalibrationModel> GetCalibrations(params string[] ids)
        {
            return new List<CalibrationModel>();
        }

        public void StartView()
        {
            UpdateView();
        }

        public void StopView()
        {

        }

        public void UpdateView()
        {
            // A new header and footer are built on every update, so each refresh reflects the
            // order that is current at that moment.
            var header = new CommonHeaderModel(Global.ServiceManager, typeof(CommonHeaderContainer), false);
            var footer = new CommonFooterModel(Global.ServiceManager, typeof(CommonFooterContainer));
            _viewControl = new TireReportModel[] { new TireReportModel(header, footer, true) };
        }
    }
}
