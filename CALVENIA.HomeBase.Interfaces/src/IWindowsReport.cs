/*
 * Describes a report plugin that supplies WinForms report parameters, a report data source, an
 * identifier string and an integer sort number.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;

using CALVENIA.Interfaces;

namespace CALVENIA.HomeBase.Interfaces
{
    public interface IWindowsReport : IPluginReport, IPluginHomeBase, IPlugin
    {
        IEnumerable<ReportParameter> GetReportParameters { get; }
        ReportDataSource GetReportDataSource { get; }
        string Identifier { get; }
        int SortNumber { get; }
    }
}
