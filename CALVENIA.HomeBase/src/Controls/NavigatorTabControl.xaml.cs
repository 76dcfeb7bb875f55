/*
 * A WPF user control that hosts a tree view and switches which kind of node it lists. Each of five
 * button handlers sets a help-system bookmark, sets the view model's header to the matching
 * radio-button value, then tells the tree view to change to the matching node type. The write-only
 * properties pass the order subject, view manager and active flag straight through to the tree
 * view.
 */
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Views;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for NavigatorTabControl.xaml
    /// </summary>
    public partial class NavigatorTabControl : UserControl
    {
        /// <summary>
        /// The view model is assigned as DataContext before InitializeComponent, so the XAML
        /// bindings find it when they are created.
        /// </summary>
        public NavigatorTabControl()
        {
            DataContext = _model = new NavigatorTabControlViewModel();
            InitializeComponent();
        }

        private OrderSubject _orderSubject;

        /// <summary>
        /// Write-only: the value is kept in the field and also handed to the tree view.
        /// </summary>
        public OrderSubject OrderSubject
        {
            set
            {
                _orderSubject = value;
                calveniaTreeView.OrderSubject = _orderSubject;
            }
        }

        /// <summary>
        /// Write-only with no backing field, so the value cannot be read back from this control.
        /// </summary>
        public ViewManager ViewManager
        {
            set => calveniaTreeView.ViewManager = value;
        }

        public bool Active
        {
            set => calveniaTreeView.Active = value;
        }

        private NavigatorViewTypes _navigatorViewType;

        private NavigatorTabControlViewModel _model;

        public enum NavigatorViewTypes
        {
            Orders,
            Configuration
        }

        /// <summary>
        /// All five handlers follow this same order. A new button needs its own bookmark, a header
        /// value and a NodeTypes value that name the same view.
        /// </summary>
        private void buttonOrder_Click(object sender, RoutedEventArgs e)
        {
            ServiceManager.Services.Service<Interfaces.IHelpSystem>().SetBookmark(Interfaces.HomebaseBookMark.Navigator_Order);
            _model.Header = NavigatorTabControlViewModel.NavigatorRadioButton.Orders;
            calveniaTreeView.ChangeView(NodeTypes.Order);
        }

        private void buttonVehicle_Click(object sender, RoutedEventArgs e)
        {
            ServiceManager.Services.Service<Interfaces.IHelpSystem>().SetBookmark(Interfaces.HomebaseBookMark.Navigator_Vehicle);
            _model.Header = NavigatorTabControlViewModel.NavigatorRadioButton.Vehicle;
            calveniaTreeView.ChangeView(NodeTypes.Vehicle);
        }

        private void buttonEmployee_Click(object sender, RoutedEventArgs e)
        {
            ServiceManager.Services.Service<Interfaces.IHelpSystem>().SetBookmark(Interfaces.HomebaseBookMark.Navigator_Employee);
            _model.Header = NavigatorTabControlViewModel.NavigatorRadioButton.Employee;
            calveniaTreeView.ChangeView(NodeTypes.Employee);
        }

        private void buttonCustomer_Click(object sender, RoutedEventArgs e)
        {
            ServiceManager.Services.Service<Interfaces.IHelpSystem>().SetBookmark(Interfaces.HomebaseBookMark.Navigator_Customer);
            _model.Header = NavigatorTabControlViewModel.NavigatorRadioButton.Customer;
            calveniaTreeView.ChangeView(NodeTypes.Customer);
        }

        private void buttonDeletedOrder_Click(object sender, RoutedEventArgs e)
        {
            ServiceManager.Services.Service<Interfaces.IHelpSystem>().SetBookmark(Interfaces.HomebaseBookMark.Navigator_DeletedOrder);
            _model.Header = NavigatorTabControlViewModel.NavigatorRadioButton.DeletedOrders;
            calveniaTreeView.ChangeView(NodeTypes.DeletedOrder);
        }

        /// <summary>
        /// Delegates entirely to the tree view, which holds the event subscriptions.
        /// </summary>
        internal void UnBindEvents()
        {
            calveniaTreeView.UnbindEvents();
        }
    }
}
