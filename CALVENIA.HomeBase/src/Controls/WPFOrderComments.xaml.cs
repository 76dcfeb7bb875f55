/*
 * Comment editor for the current order, bound to itself through DataContext. OnShowComments
 * fetches the current order from the command service's order subject and copies its comments into
 * Comments. OnHideComments writes the edited text back onto the order fetched by the last
 * OnShowComments, or by the constructor, and saves it with Orders.Update.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFOrderComments.xaml
    /// </summary>
    public partial class WPFOrderComments : UserControl, INotifyPropertyChanged
    {
        private string _comments;
        private Interfaces.IOrderSubject _orderSubject;
        private cs.Order _currOrder;
        public event PropertyChangedEventHandler PropertyChanged;
        public WPFOrderComments()
        {
            InitializeComponent();
            DataContext = this;
            _orderSubject = ServiceManager.Services.Service<ICommandService>().OrderSubject;
            // The order is also looked up at construction, so OnHideComments has an order to write
            // to even before any OnShowComments call.
            _currOrder = _orderSubject.Orders.Find(_orderSubject.CurrentOrderId);
        }

        public object Translation => ServiceManager.Services.Service<ILanguageService>().Translate;
        public string Comments
        {
            get => _comments;
            set
            {
                _comments = value;
                // Raising the notification lets bound controls show text loaded by OnShowComments.
                OnPropertyChanged();
            }
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        public void OnShowComments()
        {
            // The order is looked up again on each show, so a change of current order since the
            // last lookup is picked up.
            _currOrder = _orderSubject.Orders.Find(_orderSubject.CurrentOrderId);
            Comments = _currOrder.Comments;
        }

        public void OnHideComments()
        {
            // Comments are copied onto the order object before Update, so the saved record carries
            // the edited text.
            _currOrder.Comments = Comments;
            _orderSubject.Orders.Update(_currOrder);

        }
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
