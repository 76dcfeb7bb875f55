/*
 * A navigation page that always asks for the command bar, keeps an active flag that nothing else
 * reacts to, and stores the order subject and navigation parent it is given; its data context
 * exposes the language service's Translate delegate to the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Controls.ControlViewModels;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFITrackChecklistBeforeMeas.xaml
    /// </summary>
    public partial class WPFITrackChecklistBeforeMeas : UserControl, INavigable
    {
        NewOrderNavigationViewModel _navigationParent;
        OrderSubject _orderSubject;

        public bool ShowCommandBar
        {
            get { return true; }
        }

        bool active = false;
        public WPFITrackChecklistBeforeMeas()
        {
            // Set before InitializeComponent, so the bindings already find Translate when the XAML
            // loads.
            DataContext = new { Translate = ServiceManager.Services.Service<ILanguageService>().Translate };
            InitializeComponent();
        }

        public IOrderSubject OrderSubject
        {
            // A direct cast: any other IOrderSubject throws InvalidCastException, while null is
            // stored as is.
            set { _orderSubject = (OrderSubject)value; }
        }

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
                // A parent of any other type is ignored, so the previous one is kept.
                if (value is NewOrderNavigationViewModel)
                {
                    _navigationParent = value as NewOrderNavigationViewModel;
                }
            }
        }
    }
}
