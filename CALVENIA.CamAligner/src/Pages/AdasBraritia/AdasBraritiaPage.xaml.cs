/*
 * Hosts a page whose view model is created in the constructor and set as its DataContext. Setting
 * Active raises ActiveChanged, which the page handles itself by awaiting the view model's
 * activation or deactivation.
 */
using CALVENIA.CamAligner.Interfaces;
using CALVENIA.CamAligner.Pages.AdasBraritia;
using System;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Pages.AdasBraritia
{
    /// <summary>
    /// Interaction logic for AdasBraritiaPage.xaml
    /// </summary>
    public partial class AdasBraritiaPage : UserControl, IPage
    {
        private bool _active;

        public AdasBraritiaPage()
        {
            InitializeComponent();
            DataContext = new AdasBraritiaPage_ViewModel();
            // The page subscribes to its own event, so each Active assignment reaches the view
            // model without outside wiring.
            ActiveChanged += OnActiveChanged;
        }

        public event EventHandler<bool> ActiveChanged;

        public bool Active
        {
            get => _active;
            set
            {
                _active = value;
                // Raised on every set, even when the value is unchanged.
                ActiveChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// The casts assume DataContext is still the view model from the constructor; any other
        /// object causes an InvalidCastException.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((AdasBraritiaPage_ViewModel)DataContext).ActivateAsync();
            }
            else
            {
                await ((AdasBraritiaPage_ViewModel)DataContext).DeActivateAsync();
            }
        }

        /// <summary>
        /// The setter ignores its value, so Instance always returns this control.
        /// </summary>
        public UserControl Instance
        {
            get => this;
            set
            {

            }
        }

    }
}
