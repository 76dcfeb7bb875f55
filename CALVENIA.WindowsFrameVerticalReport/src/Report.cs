/*
 * Exposes the vertical frame report as a host plugin. The host sets Host, calls UpdateData to
 * build the parameters and data source through CreateReportParameters, and then reads them from
 * GetReportParameters and GetReportDataSource. Until UpdateData has run, both getters return null,
 * and ClearData releases the dataset afterwards. The other members return fixed identity values
 * such as identifier, captions, icon, author and version.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Utilities;
using Microsoft.Reporting.WinForms;
using System.Drawing;
using System.Reflection;

namespace CALVENIA.WindowsFrameVerticalReport
{
    class Report : IWindowsReport
    {
        #region Member variables

        IPluginHost host;
        List<ReportParameter> reportParameters;
        DataSet reportDataSet;
        ReportDataSource reportDataSource;

        #endregion

        #region Properties

        /// <summary>
        /// Creates a set of Parameters for the report.
        /// </summary>
        public IEnumerable<ReportParameter> GetReportParameters
        {
            get
            {
                return reportParameters;
            }
        }

        ReportViewer reportViewer = new ReportViewer();
        /// <summary>
        /// Creates a dataset for the report.
        /// </summary>
        public ReportDataSource GetReportDataSource
        {
            get
            {
                return reportDataSource;
            }
        }
        #endregion

        #region IPlugin Members

        //Identifier
        public string Identifier
        {
            get { return "WindowsFrameVerticalReport"; }
        }

        //SortNumber
        public int SortNumber
        {
            get { return 7; }
        }

        //Properties
        public object Properties
        {
            get { return null; }
        }

        //SaveSettings
        public void SaveSettings()
        { }

        //LoadSettings
        public void LoadSettings()
        { }

        //PluginIcon
        public Icon PluginIcon
        {
            get
            {
                // The icon is read from the embedded resource on every access, and the stream is
                // closed once the Icon is built. The Size argument requests the image nearest 48
                // by 48 in the icon file.
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("CALVENIA.WindowsFrameVerticalReport.Report.ico"))
                {
                    return new Icon(stream, new System.Drawing.Size(48, 48));
                }
            }
        }

        //ClearData
        public void ClearData()
        {
            // Resetting the field to null makes a second call do nothing.
            if (reportDataSet != null)
            {
                reportDataSet.Dispose();
                reportDataSet = null;
            }
        }

        //UpdateData
        public void UpdateData(NORVEDEX.Logging.Core.ILogger logger)
        {

            // Get the order det
            CreateReportParameters createReportParameters = new CreateReportParameters(this.Host);
            // Host must be set before this runs, since CreateReportParameters loads the current
            // order through it in its constructor.
            ReportDataSource reportDataSourceTmp = new ReportDataSource();
            reportDataSet = new DataSet();
            reportDataSource = new ReportDataSource();

            // Get the report parameters
            reportParameters = new List<ReportParameter>(createReportParameters.CreateParameters());

            // Get the dataset
            reportDataSet = createReportParameters.CreateDataset();

            // Get the report data source
            reportDataSource.Name = "DataSetVerticalFrame";
            // The name must match the dataset name used in the report definition. Tables[0] is the
            // first table of the dataset returned by CreateDataset.
            reportDataSource.Value = reportDataSet.Tables[0];
        }

        #endregion

        #region IPluginReport Members

        //Name
        public string Name
        {
            // Name, Caption and Description all return the same localized caption string.
            get { return Resources.Strings.ReportCaption; }
        }

        //Caption
        public string Caption
        {
            get { return Resources.Strings.ReportCaption; }
        }

        //Description
        public string Description
        {
            get { return Resources.Strings.ReportCaption; }
        }

        //Author
        public string Author
        {
            get { return "CALVENIA AB"; }
        }

        //Version
        public string Version
        {
            get
            {
                System.Version version = Assembly.GetExecutingAssembly().GetName().Version;

                // Formatting goes through Version.ToString, which prints every component the
                // version defines, for example 1.0.0.0.
                return String.Format("{0}", version);
            }
        }

        #endregion

        #region IPluginHomeBase Members

        //Host
        public IPluginHost Host
        {
            get
            {
                return host;
            }
            set
            {
                host = value;
            }
        }

        //Initialize
        public bool Initialize()
        {
            // Always reports success; no setup work is done here.
            return true;
        }

        #endregion

        #region IDisposable Members

        //Dispose
        public void Dispose()
        {
            //None yet
        }

        #endregion


    }
}
