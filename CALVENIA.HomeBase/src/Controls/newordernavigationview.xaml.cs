/*
 * Navigation view for a new order. The constructor taking an OrderSubject gives it a
 * NewOrderNavigationViewModel as DataContext; the parameterless constructor sets no DataContext
 * itself. ClearResources deactivates that view model.
 */
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.Data;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for NewOrderNavigationView.xaml
    /// </summary>
    public partial class NewOrderNavigationView : UserControl
    {
        public NewOrderNavigationView()
        {
            InitializeComponent();
        }
        public NewOrderNavigationView(OrderSubject orderSubject)
        {
            InitializeComponent();
            DataContext = new NewOrderNavigationViewModel(orderSubject);
        }
        /// <summary>
        /// Deactivates the viewmodel of this view.
        /// </summary>
        public void ClearResources()
        {

            // If the DataContext is not a NewOrderNavigationViewModel, nothing happens.
            if (DataContext is NewOrderNavigationViewModel viewModel)
            {
                viewModel.Active = false;
            }
        }
    }
}
