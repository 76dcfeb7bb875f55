/*
 * Code-behind for a page that creates its own view model and passes activation changes on to it.
 * Setting Active raises ActiveChanged, and the page's own handler then awaits ActivateAsync or
 * DeActivateAsync on the view model.
 */
using CALVENIA.CamAligner.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Pages.TurnCasterKPI
{
    /// <summary>
    /// Interaction logic for TurnCasterKpiPage.xaml
    /// </summary>
    public partial class TurnCasterKpiPage : UserControl, IPage
    {
        public TurnCasterKpiPage()
        {
            InitializeComponent();

            DataContext = new TurnCasterKpiPage_ViewModel();
            
            ActiveChanged += OnActiveChanged;
        }

        private bool _active;
        public event System.EventHandler<bool> ActiveChanged;
        public bool Active
        {
            get 
            {
                return _active;   
            }
            set
            {
                _active = value;
                
                // The event fires on every assignment, even when the value is unchanged, so the
                // view model can be activated twice in a row.
                ActiveChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Casts DataContext each time, so this only works while DataContext is still the view
        /// model set in the constructor.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((TurnCasterKpiPage_ViewModel)DataContext).ActivateAsync();
            }
            else
            {
                await ((TurnCasterKpiPage_ViewModel)DataContext).DeActivateAsync();
            }
        }

        public UserControl Instance
        {
            get
            {
                return this;
            }
            // Assignments are ignored, and the getter always returns this page.
            set
            {
            }
        }
    }
}
