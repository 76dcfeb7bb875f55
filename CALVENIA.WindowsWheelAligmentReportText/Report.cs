/*
 * Supplies a wheel alignment report plugin for a WinForms ReportViewer host. UpdateData builds a
 * data set and report parameters through CreateReportParameters from the current Host, then wraps
 * the first table as the report's data source. The host must set Host before calling UpdateData,
 * and GetReportParameters and GetReportDataSource return null until UpdateData has run. ClearData
 * disposes the data set so a later UpdateData can rebuild it.
 */
using System;
using System.Collections.Generic;
using CALVENIA.Utilities;

namespace CALVENIA.WindowsWheelAligmentReportText
{
	public class Report : CALVENIA.HomeBase.Interfaces.IWindowsReport
	{
		private CALVENIA.HomeBase.Interfaces.IPluginHost host;

		#region Data Members
		Microsoft.Reporting.WinForms.ReportViewer reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();

		/// <summary>
		/// Filled by UpdateData, which replaces these three fields on each call.
		/// </summary>
		List<Microsoft.Reporting.WinForms.ReportParameter> reportParameters;
		System.Data.DataSet reportDataSet;
		Microsoft.Reporting.WinForms.ReportDataSource reportDataSource;
		#endregion

		#region Interface Implementation
		public Report()
		{ }
		#region IPluginReport Implementation
		#region IPluginReportProperties Functions
		public object Properties
		{
			get { return null; }
		}
		public void SaveSettings()
		{ throw new NotImplementedException(); }
		public void LoadSettings()
		{ throw new NotImplementedException(); }
		#endregion

		#region IPluginReport Implementation
		public System.Drawing.Icon PluginIcon
		{
			get
			{
				// The manifest resource name must match the embedded icon's full name, and the 48
				// by 48 size picks that image from the icon file.
				return new System.Drawing.Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CALVENIA.WindowsWheelAligmentReportText.Report.ico"), 48, 48);
			}
		}
		public void ClearData()
		{
			// The null check lets ClearData run repeatedly or before any UpdateData without error.
			if (reportDataSet != null)
			{
				reportDataSet.Dispose();
				reportDataSet = null;
			}
		}
        public void UpdateData(NORVEDEX.Logging.Core.ILogger logger)
        {
            // The current Host is passed in, so it must be assigned before this call.
            CreateReportParameters create = new CreateReportParameters(this.Host);

            reportDataSet = create.CreateDataSet;
            reportParameters = create.GetReportParameters;
            this.reportDataSource = new Microsoft.Reporting.WinForms.ReportDataSource();
            // ReportViewer binds a data source to the report dataset with this same name, so the
            // two names must match.
            this.reportDataSource.Name = "ReportDataset_AxleData";
            // Only the first table of the built data set reaches the report.
            this.reportDataSource.Value = reportDataSet.Tables[0];
        }
        public string Name
        {
            get { throw new NotImplementedException(); }
        }

        public string Caption
        {
            get { return CALVENIA.ReportLimits.Resources.Strings.ReportTitle; }
        }

        public string Description
        {
            get { throw new NotImplementedException(); }
        }

        public string Author
        {
            get { throw new NotImplementedException(); }
        }

        public string Version
        {
            get 
            {
                Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format("{0}", ver);
            }
        }

        public CALVENIA.HomeBase.Interfaces.IPluginHost Host
        {
            get { return host; }
            set { host = value; }
        }

        public bool Initialize()
        { return true; }

        public void Dispose()
        { throw new NotImplementedException(); }
        #endregion

        public IEnumerable<Microsoft.Reporting.WinForms.ReportParameter> GetReportParameters
        {
            get { return reportParameters; }
        }

        public Microsoft.Reporting.WinForms.ReportDataSource GetReportDataSource
        {
            get { return reportDataSource; }
        }
        #endregion

        #region IWindowsReport Implementation
        public string Identifier
        {
            get { return "WindowsWheelAligmentReportText"; }
        }
        public int SortNumber
        {
            get { return 3; }
        }
        #endregion
        #endregion
    }
}
