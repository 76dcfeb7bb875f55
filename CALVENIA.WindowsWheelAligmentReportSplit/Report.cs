/*
 * Supplies the host with one report's metadata, icon, parameters and data source. UpdateData hands
 * Host to CreateReportParameters, keeps its data set and parameter list, and wraps the set's first
 * table in a named data source. GetReportParameters and GetReportDataSource return null until
 * UpdateData has run. ClearData disposes and clears only the data set; the data source and
 * parameters are kept.
 */
using System;
using System.Collections.Generic;

namespace CALVENIA.WindowsWheelAligmentReportSplit
{
	/// <summary>
	/// The report plug-in: the host sets Host and calls Initialize; UpdateData builds the report
	/// parameters and the axle data the report definition binds to.
	/// </summary>
	public class Report : CALVENIA.HomeBase.Interfaces.IWindowsReport
	{
		private CALVENIA.HomeBase.Interfaces.IPluginHost host;

		List<Microsoft.Reporting.WinForms.ReportParameter> reportParameters;
		System.Data.DataSet reportDataSet;
		Microsoft.Reporting.WinForms.ReportDataSource reportDataSource;

		public object Properties
		{
			get { return null; }
		}

		public void SaveSettings()
		{ }

		public void LoadSettings()
		{ }

		public System.Drawing.Icon PluginIcon
		{
			// The stream name must match the embedded resource's full manifest name. The 48x48
			// size asks the icon for its closest image.
			get { return new System.Drawing.Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CALVENIA.WindowsWheelAligmentReportSplit.Report.ico"), 48, 48); }
		}

		public void ClearData()
		{
			if (reportDataSet != null)
			{
				reportDataSet.Dispose();
				reportDataSet = null;
			}
		}

		/// <summary>
		/// The data set is read first: the parameters' twinsteer and parallelism flags are set
		/// while it is built.
		/// </summary>
		public void UpdateData(NORVEDEX.Logging.Core.ILogger logger)
		{
			// The builder reads Host as it is now, so Host has to be assigned before UpdateData
			// runs.
			CreateReportParameters create = new CreateReportParameters(this.Host);

			reportDataSet = create.CreateDataSet;
			reportParameters = create.GetReportParameters;
			this.reportDataSource = new Microsoft.Reporting.WinForms.ReportDataSource();
			// This name must match the dataset name used in the report definition, or the report
			// gets no rows.
			this.reportDataSource.Name = "ReportDataset_AxleData";
			// Only the first table is bound; any other tables in the set go unused.
			this.reportDataSource.Value = reportDataSet.Tables[0];
		}

		public string Name
		{
			get { return CALVENIA.ReportWheelAlignmentSplit.Resources.Strings.ReportCaption; }
		}

		public string Caption
		{
			get { return CALVENIA.ReportWheelAlignmentSplit.Resources.Strings.ReportCaption; }
		}

		public string Description
		{
			get { return CALVENIA.ReportWheelAlignmentSplit.Resources.Strings.Title; }
		}

		public string Author
		{
			get { return "CALVENIA AB"; }
		}

		public string Version
		{
			get { return string.Format("{0}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version); }
		}

		public CALVENIA.HomeBase.Interfaces.IPluginHost Host
		{
			get { return host; }
			set { host = value; }
		}

		public bool Initialize()
		{ return true; }

		public void Dispose()
		{ }

		public IEnumerable<Microsoft.Reporting.WinForms.ReportParameter> GetReportParameters
		{
			get { return reportParameters; }
		}

		public Microsoft.Reporting.WinForms.ReportDataSource GetReportDataSource
		{
			get { return reportDataSource; }
		}

		public string Identifier
		{
			get { return "WindowsWheelAligmentReportSplit"; }
		}

		public int SortNumber
		{
			get { return 2; }
		}
	}
}
