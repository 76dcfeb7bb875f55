/*
 * Hosts the multi-roll view, with its view model as DataContext, and passes each activation change
 * on to that view model: setting Active raises ActiveChanged, and the handler subscribed in the
 * constructor awaits ActivateAsync or DeActivateAsync.
 */
using CALVENIA.CamAligner.Interfaces;
using System.Windows.Controls;
namespace CALVENIA.CamAligner.Pages.MultiRoll
{
    /// <summary>
    /// Interaction logic for MultiRollPage.xaml
    /// </summary>
    public partial class MultiRollPage : UserControl, IPage
    {
        private bool _active;

        public MultiRollPage()
        {
            this.InitializeComponent();
            this.DataContext = new MultiRollPage_ViewModel();
            ActiveChanged += OnActiveChanged;
        }

        public event System.EventHandler<bool> ActiveChanged;

        /// <summary>An axle of the selection list hands itself to its Click, as the list's items expect.</summary>
        private void AxleItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The sender's DataContext must be an AxleTypeBase or the cast throws; a null Click is
            // skipped.
            var item = (WPFUtilities.AxleTypeBase)((System.Windows.FrameworkElement)sender).DataContext;
            item.Click?.Invoke(item);
        }

        public bool Active
        {
            get => this._active;
            set
            {
                // Every assignment raises ActiveChanged, including one that repeats the current
                // value.
                this._active = value;
                ActiveChanged?.Invoke(this, value);
            }
        }

        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((MultiRollPage_ViewModel)this.DataContext).ActivateAsync();
            }
            else
            {
                await ((MultiRollPage_ViewModel)this.DataContext).DeActivateAsync();
            }
        }

        /// <summary>
        /// Assignments to Instance are ignored; it always returns this page.
        /// </summary>
        public UserControl Instance { get => this; set { } }
    }
}
