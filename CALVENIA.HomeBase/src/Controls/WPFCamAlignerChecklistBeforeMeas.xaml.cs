/*
 * Checklist page for the step before a measurement, taking part in order navigation through
 * INavigable. Its DataContext is an anonymous object exposing only the language service's
 * Translate. It is assigned before InitializeComponent, so bindings resolve against it as soon as
 * the components load. In the code here, the order subject and navigation parent are only stored,
 * and Active only records its value.
 */
using System.Windows.Controls;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFCamAlignerChecklistBeforeMeas.xaml
    /// </summary>
    public partial class WPFCamAlignerChecklistBeforeMeas : UserControl, INavigable
    {
        private NewOrderNavigationViewModel _navigationParent;
        private Data.OrderSubject _orderSubject;

        public bool ShowCommandBar { get { return true; } }
        private bool active = false;
        public WPFCamAlignerChecklistBeforeMeas()
        {
            DataContext = new
            {
                Translation = ServiceManager.Services.Service<ILanguageService>().Translate
            };
            InitializeComponent();
        }

        public IOrderSubject OrderSubject
        {
            // The cast throws if the subject is not a Data.OrderSubject.
            set => _orderSubject = (Data.OrderSubject)value;
        }

        public bool Active
        {
            get => active;
            set
            {
                if(active == value) { return; }
                else
                {
                    active = value;
                }
            }
        }

        public INavigable NavigationParent
        {
            set
            {
                // Only a NewOrderNavigationViewModel is kept as the parent; any other value is
                // ignored.
                if (value is NewOrderNavigationViewModel nv)
                {
                    _navigationParent = nv;
                }
            }
        }
    }
}
