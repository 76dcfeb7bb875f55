/*
 * Code-behind for a WPF checklist page that takes part in order navigation through INavigable. The
 * DataContext is an anonymous object exposing the language service's Translate member, and it is
 * set before InitializeComponent so the XAML can bind to Translate as it loads. The order and the
 * navigation parent arrive through write-only setters and are kept in private fields.
 */
using CALVENIA.CommuncationPlugins.Controls;
using CALVENIA.CommuncationPlugins.Controls.ControlViewModels;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CallaRio.CameraController.Adapter.Controls;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFCamAlignerChecklistBeforeMeas.xaml
    /// </summary>
    public partial class WPFCamAlignerChecklistBeforeMeas : UserControl, INavigable
    {
        private NewOrderNavigationViewModel _navigationParent = null;
        private OrderSubject _orderSubject = null;

        public WPFCamAlignerChecklistBeforeMeas()
        {
            DataContext = new { Translate = ServiceManager.Services.Service<ILanguageService>().Translate };
            InitializeComponent();
        }

        public bool ShowCommandBar => true;

        /// <summary>
        /// The cast needs the concrete OrderSubject class; any other IOrderSubject implementation
        /// throws InvalidCastException.
        /// </summary>
        public IOrderSubject OrderSubject { set => _orderSubject = (OrderSubject)value; }

        private bool active = false;
        public bool Active
        {
            get { return active; }
            set
            {
                if (active != value)
                {
                    active = value;
                }
            }
        }

        public INavigable NavigationParent
        {
            set
            {
                // Only a NewOrderNavigationViewModel is kept; any other value, null included,
                // leaves the earlier parent in place.
                NewOrderNavigationViewModel navParent = value as NewOrderNavigationViewModel;
                if (navParent != null)
                {
                    _navigationParent = navParent;
                }
            }
        }
    }
}
