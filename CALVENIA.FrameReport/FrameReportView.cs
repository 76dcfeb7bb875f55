/*
 * Exposes the frame report to the plugin host as a view whose ViewControl is a one-element array
 * of FrameReportModel. StartView and UpdateView rebuild that model with fresh header and footer
 * models. This replaces the placeholder created by the constructor.
 */
using CALVENIA.CommonReport;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CALVENIA.FrameReport
{
    class FrameReportView : IPluginView
    {
        private FrameReportModel[] _viewControl;


        #region Properties
        public string SystemType { get; } = "";

        public PluginFunctionality Functionality { get; } = PluginFunctionality.Report | PluginFunctionality.ProgramInterface;

        public string Caption => Global.Translation.ReportFrameTitle;

        public Bitmap Image => null;
        public Bitmap Image64 => null;

        public object ViewControl
        {
            get => _viewControl;
            // Assignments are ignored; only UpdateView replaces the report model.
            set { }
        }

        /// <summary>
        /// Reading IsStarted always throws.
        /// </summary>
        public bool IsStarted => throw new NotSupportedException();
        #endregion

        public FrameReportView()
        {
            _viewControl = new FrameReportModel[] {
                new FrameReportModel(Homebase.Reports.Models.ReportTypes.Frame)
            };
        }

        public List<CalibrationModel> GetCalibrations(params string[] ids) => new List<CalibrationModel>();

        public void StartView()
        {
            UpdateView();
        }

        /// <summary>
        /// There is nothing to stop; the last built report stays in place.
        /// </summary>
        public void StopView()
        {
        }

        public void UpdateView()
        {
            var headerModel = new CommonHeaderModel(Global.ServiceManager, typeof(CommonHeaderContainer), false);
            var footerModel = new CommonFooterModel(Global.ServiceManager, typeof(CommonFooterContainer));

            // A new array is assigned each time, so a caller holding the previous ViewControl
            // keeps the old report.
            _viewControl = new FrameReportModel[] {
                new FrameReportModel(headerModel, footerModel, true)
            };
        }
    }
}
