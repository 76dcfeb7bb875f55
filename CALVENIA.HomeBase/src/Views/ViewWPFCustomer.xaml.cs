using System.Windows.Controls;

namespace CALVENIA.HomeBase.Views
{
    /// <summary>
    /// Customer of the navigator (ViewCustomerFlat); the flat view sets its view model as DataContext.
    /// </summary>
    public partial class ViewWPFCustomer : UserControl
    {
        public ViewWPFCustomer()
        {
            InitializeComponent();
        }
    }
}
