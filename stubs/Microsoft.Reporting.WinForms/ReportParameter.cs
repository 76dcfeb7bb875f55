// A stand-in for Microsoft.Reporting.WinForms.ReportParameter, which is not served: plain.
// It holds the name and value a report plug-in hands to the viewer.
using System.Collections.Specialized;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values.Add(value);
        }

        public string Name { get; set; }

        public StringCollection Values { get; } = new StringCollection();
    }
}
