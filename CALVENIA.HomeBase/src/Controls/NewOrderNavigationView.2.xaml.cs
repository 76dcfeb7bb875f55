/*
 * A navigation control for new orders whose view model is built from an order subject, and which
 * ClearResources later switches off.
 */
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.Controls.ControlViewModels;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for NewOrderNavigationView.xaml
    /// </summary>
    public partial class NewOrderNavigationView
    {
        #region Constructor
        /// <summary>
        /// Empty constructor
        /// </summary>
        public NewOrderNavigationView()
        {
            // No view model is created here, so DataContext stays whatever the XAML or the
            // enclosing element supplies.
            InitializeComponent();
        }
        /// <summary>
        /// Initialize the view model
        /// </summary>
        public NewOrderNavigationView(Data.OrderSubject orderSubject)
        {
            InitializeComponent();
            DataContext = new NewOrderNavigationViewModel(orderSubject);
        }
        #endregion

        public void ClearResources()
        {
            // Any other DataContext, including null, makes this call do nothing.
            if(DataContext is NewOrderNavigationViewModel)
            {
                ((NewOrderNavigationViewModel)DataContext).Active = false;
            }
        }
    }
}
