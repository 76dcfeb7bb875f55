/*
 * Wraps a WPF page around an AdasFLRFLC_ViewModel and passes changes of its Active flag on to that
 * view model's activate or deactivate call.
 */
using System;
using System.Windows.Controls;
using CALVENIA.CamAligner.Interfaces;

namespace CALVENIA.CamAligner.Pages.AdasFLRFLC
{
    /// <summary>
    /// Interaction logic for AdasFLSLPOS_Page.xaml
    /// </summary>
    public partial class AdasFLSLPOS_Page : UserControl, IPage
    {
        public AdasFLSLPOS_Page()
        {
            InitializeComponent();

            // OnActiveChanged casts DataContext back to this view model type, so replacing it
            // breaks activation.
            DataContext = new AdasFLRFLC_ViewModel(this);

            ActiveChanged += OnActiveChanged;
        }

        public event EventHandler<bool> ActiveChanged;

        private bool _active;
        public bool Active 
        {
            get => _active;
            set
            {
                // Each set raises ActiveChanged, even when the value has not changed.
                _active = value;

                ActiveChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Assignments are ignored; it always returns this page.
        /// </summary>
        public UserControl Instance { get => this; set { } }

        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
                await ((AdasFLRFLC_ViewModel)DataContext).ActivateAsync();
            else
                await ((AdasFLRFLC_ViewModel)DataContext).DeActivateAsync();
        }
    }
}
