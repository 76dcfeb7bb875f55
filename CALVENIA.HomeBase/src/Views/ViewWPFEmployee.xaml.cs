using System.Windows.Controls;

namespace CALVENIA.HomeBase.Views
{
    /// <summary>
    /// Employee of the navigator (ViewEmployeeFlat); the flat view sets its view model as DataContext.
    /// </summary>
    public partial class ViewWPFEmployee : UserControl
    {
        public ViewWPFEmployee()
        {
            InitializeComponent();
        }
    }
}
