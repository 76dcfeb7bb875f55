using System.Windows.Controls;

namespace CALVENIA.CommonReport
{
    /// <summary>
    /// The report page's common header; it binds to the model that renders it.
    /// </summary>
    public partial class CommonHeaderContainer : UserControl
    {
        public CommonHeaderContainer()
        {
            InitializeComponent();
        }
    }
}
