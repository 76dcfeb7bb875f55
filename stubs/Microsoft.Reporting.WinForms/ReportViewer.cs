// A stand-in for Microsoft.Reporting.WinForms (the ReportViewer control), which is not served:
// renderer, plain. A plain control that renders nothing; the callers only create it.
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
    }
}
