/*
 * Hosts a WPF page that creates its own view model as DataContext and passes activation changes on
 * to it. Setting Active raises ActiveChanged, which the constructor wires to a handler that awaits
 * the view model's ActivateAsync or DeActivateAsync.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.CamAligner.Interfaces;

namespace CALVENIA.CamAligner.Pages.AdasAccRadarReference
{
    /// <summary>
    /// Interaction logic for AccRadarReferencePage.xaml
    /// </summary>
    public partial class AccRadarReferencePage : UserControl, IPage
    {
        public AccRadarReferencePage()
        {
            InitializeComponent();
            DataContext = new AccRadarReference_ViewModel();
            // Subscribing here means every later Active assignment, true or false, reaches the
            // view model.
            ActiveChanged += OnActiveChanged;
        }

        /// <summary>
        /// As an async void handler, it cannot be awaited by the Active setter, so the setter
        /// returns before activation or deactivation finishes.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((AccRadarReference_ViewModel)DataContext).ActivateAsync();
            }
            else
            {
                await ((AccRadarReference_ViewModel)DataContext).DeActivateAsync();
            }
        }

        public event EventHandler<bool> ActiveChanged;

        private bool _active;
        public bool Active
        {
            get { return _active; }
            set
            {
                _active = value;
                // Raised on every assignment, even an unchanged value, so setting true twice runs
                // ActivateAsync twice.
                ActiveChanged?.Invoke(this, value);
            }
        }

        public UserControl Instance
        {
            get { return this; }
            // The assigned value is discarded, so Instance always returns this page.
            set { }
        }
    }
}
