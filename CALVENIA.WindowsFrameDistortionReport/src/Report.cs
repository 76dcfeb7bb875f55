/*
 * Exposes the frame distortion report as a host plugin. The host sets Host and then calls
 * UpdateData. UpdateData uses CreateReportParameters to build the parameter list and the dataset,
 * and wraps the dataset's first table in a data source named DataSetDistortion. The two Get
 * properties return null until UpdateData has run. ClearData disposes only the dataset, while the
 * parameters and data source keep their last values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

using CALVENIA.WindowsFrameDistortionReport.Resources;
using CALVENIA.HomeBase.Interfaces;
using Microsoft.Reporting.WinForms;

namespace CALVENIA.WindowsFrameDistortionReport
{
    internal class Report : IWindowsReport
    {
        private IPluginHost host;
        private ReportViewer reportViewer = new ReportViewer();
        private List<ReportParameter> reportParameters;
        private DataSet reportDataSet;
        private ReportDataSource reportDataSource;

        #region IPluginReport Members

        public IEnumerable<ReportParameter> GetReportParameters
        {
            get
            {
                return this.reportParameters;
            }
        }
        public ReportDataSource GetReportDataSource
        {
            get
            {
                return this.reportDataSource;
            }
        }
        
        #endregion

        #region IPluginHomeBase Members

        public string Identifier
        {
            get
            {
                // Fixed identifier and sort position reported to the host.
                return "WindowsFrameDistortionReport";
            }
        }

        public int SortNumber
        {
            get
            {
                return 6;
            }
        }

        public object Properties
        {
            get
            {
                return null;
            }
        }

        public void SaveSettings()
        {
        }

        public void LoadSettings()
        {
        }

        public Icon PluginIcon
        {
            get
            {
                // Each access opens the embedded icon resource and builds a new Icon at the 48 by
                // 48 size; the stream is closed once the Icon has been constructed.
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("CALVENIA.WindowsFrameDistortionReport.Report.ico"))
                {
                    return new Icon(stream, 48, 48);
                }
            } 
        }

        public void ClearData()
        {
            // Setting the field to null after disposing makes a repeated ClearData call do
            // nothing. UpdateData assigns a new dataset afterwards.
            if (this.reportDataSet != null)
            {
                this.reportDataSet.Dispose();
                this.reportDataSet = null;
            }
        }
        public void UpdateData(NORVEDEX.Logging.Core.ILogger logger)
        {
            // Host must be set first, because the CreateReportParameters constructor reads the
            // current order and detail ids from it and loads all data at once.
            CreateReportParameters crp = new CreateReportParameters(this.Host);
            ReportDataSource rds = new ReportDataSource();
            reportDataSet = new DataSet();
            reportDataSource = new ReportDataSource();
            this.reportParameters = crp.CreateParameters().ToList<ReportParameter>();

            this.reportDataSet  = crp.CreateDataset();

            // The data source gets this name and the dataset's first table, the one CreateDataset
            // filled with one or two rows.
            this.reportDataSource.Name = "DataSetDistortion";
            this.reportDataSource.Value = reportDataSet.Tables[0];
        }
        public string Name
        {
            get
            {
                return Strings.ReportCaption;
            }
        }

        public string Caption
        {
            get
            {
                return Strings.ReportCaption;
            }
        }

        public string Description
        {
            get
            {
                return Strings.ReportCaption;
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
                // The assembly version is returned in the major.minor.build.revision text form of
                // Version.ToString.
                Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return String.Format("{0}", version);
            }
        }

        public IPluginHost Host
        {
            get
            {
                return this.host; 
            }
            set
            {
                this.host = value;
            }
        }

        public bool Initialize()
        {
            return true;
        }

        public void Dispose()
        {
        }
        #endregion
    }
}
