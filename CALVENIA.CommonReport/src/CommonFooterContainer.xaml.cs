using System.Windows.Controls;

namespace CALVENIA.CommonReport
{
    /// <summary>
    /// The report page's common footer; it binds to the model that renders it.
    /// </summary>
    public partial class CommonFooterContainer : UserControl
    {
        public CommonFooterContainer()
        {
            InitializeComponent();
        }
    }
}
