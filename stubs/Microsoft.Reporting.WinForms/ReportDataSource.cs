// A stand-in for Microsoft.Reporting.WinForms.ReportDataSource, which is not served: plain.
// It holds the data set name a report binds to and the data (a DataTable) given for it.
namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }
}
