using System.Windows.Controls;

namespace CALVENIA.HomeBase.Views
{
    /// <summary>
    /// Order of the navigator (ViewOrderFlat); the flat view sets its view model as DataContext.
    /// </summary>
    public partial class ViewWPFOrder : UserControl
    {
        public ViewWPFOrder()
        {
            InitializeComponent();
        }
    }
}
