/*
 * WPF page control that creates and owns its view model and relays activation to it: setting
 * Active raises ActiveChanged, which the constructor wires to OnActiveChanged, which awaits the
 * view model's ActivateAsync or DeActivateAsync.
 */
using System.Windows.Controls;
using System;
using CALVENIA.CamAligner.Interfaces;

namespace CALVENIA.CamAligner.Pages.ToeCamber
{
    /// <summary>
    /// Interaction logic for ToeCamberPage.xaml
    /// </summary>
    public partial class ToeCamberPage : UserControl, IPage
    {
        public ToeCamberPage()
        {
            InitializeComponent();
            // OnActiveChanged casts DataContext back to this type, so replacing DataContext with
            // another object makes that cast throw.
            this.DataContext = new ToeCamberPage_ViewModel();
            ActiveChanged += OnActiveChanged;
        }

        public event EventHandler<bool> ActiveChanged;
        private bool _active;
        public bool Active
        {
            get
            {
                return _active;
            }
            set
            {
                _active = value;
                // Raised on every assignment, even when the value is unchanged.
                ActiveChanged?.Invoke(this, value);
            }
        }

        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((ToeCamberPage_ViewModel)DataContext).ActivateAsync();
            }
            else
            {
                await ((ToeCamberPage_ViewModel)DataContext).DeActivateAsync();
            }
        }
        /// <summary>
        /// Returns this control, and any value assigned is ignored.
        /// </summary>
        public UserControl Instance { get => this; set { } }
    }
}
