/*
 * Exposes the frame centerline report as a host plugin, with fixed identity values, captions from
 * resources, an embedded icon and the data a ReportViewer needs. UpdateData builds the report
 * parameters and dataset from the host through CreateReportParameters and wraps the first table as
 * the data source named DataSetCenterline. ClearData releases the dataset, and Host must be
 * assigned before UpdateData runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.IO;

using Microsoft.Reporting.WinForms;

using System.Data;

using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.WindowsFrameCenterlineReport
{
    class Report : IWindowsReport
    {
        #region Fields
        IPluginHost host;
        ReportViewer reportViewer = new ReportViewer();
        List<ReportParameter> reportParameters;
        DataSet reportDataSet;
        ReportDataSource reportDataSource;
        #endregion

        #region Properties

        public IEnumerable<ReportParameter> GetReportParameters
        {
            get
            {
                return reportParameters;
            }
        }

        public ReportDataSource GetReportDataSource
        {
            get
            {
                return reportDataSource;
            }
        }
        #endregion

        public string Identifier
        {
            get { return "WindowsFrameCenterlineReport"; }
        }

        public int SortNumber
        {
            get { return 5; }
        }

        public object Properties
        {
            get { return null; }
        }

        public void SaveSettings() { }
        public void LoadSettings() { }

        /// <summary>
        /// A new Icon is read from the embedded resource on every access, asking for the 48 × 48
        /// image.
        /// </summary>
        public System.Drawing.Icon PluginIcon
        {
            get
            {
                using (System.IO.Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                    "CALVENIA.WindowsFrameCenterlineReport.Report.ico"))
                {
                    return new System.Drawing.Icon(stream, 16 * 3, 16 * 3);
                }
            }
        }

        /// <summary>
        /// Repeated calls do nothing once the dataset is null; parameters and reportDataSource are
        /// left as they are, the data source still pointing at the disposed dataset's table.
        /// </summary>
        public void ClearData()
        {
            if (reportDataSet != null)
            {
                reportDataSet.Dispose();
                reportDataSet = null;
            }
        }
        public void UpdateData(NORVEDEX.Logging.Core.ILogger logger)
        {
            CreateReportParameters reportParameter = new CreateReportParameters(this.Host);
            reportDataSet = new DataSet();
            this.reportDataSource = new ReportDataSource();

            // Because of the as cast, reportParameters becomes null when CreateParameters returns
            // anything other than a List<ReportParameter>.
            reportParameters = reportParameter.CreateParameters() as List<ReportParameter>;
            reportDataSet = reportParameter.CreateDataset();
            // The local report binds data by dataset name, so this string has to match the dataset
            // declared in the report definition; Tables[0] requires the created dataset to hold at
            // least one table.
            this.reportDataSource.Name = "DataSetCenterline";
            this.reportDataSource.Value = reportDataSet.Tables[0];
        }

        public string Name
        {
            get
            {
                return Resources.Strings.ReportCaption;
            }
        }

        public string Caption
        {
            get
            {
                return Resources.Strings.ReportCaption;
            }
        }

        public string Description
        {
            get
            {
                return Resources.Strings.ReportCaption;
            }
        }

        public string Author
        {
            get
            {
                return "CALVENIA AB";
            }
        }

        public string Version
        {
            get
            {
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format("{0}", version);
            }
        }

        public IPluginHost Host
        {
            get { return host; }
            set { host = value; }
        }

        /// <summary>
        /// Always reports success; no setup is done here.
        /// </summary>
        public bool Initialize()
        {
            return true;
        }

        public void Dispose() { }
    }
}
