/*
 * Hosts the ADAS selection view as a page and passes its activation on to the view model. Setting
 * Active raises ActiveChanged, and the page's own handler awaits ActivateAsync or DeActivateAsync
 * on the AdasSelectionPage_ViewModel that the constructor created as DataContext.
 */
using CALVENIA.CamAligner.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Pages.Adas
{
    /// <summary>
    /// Interaction logic for AdasSelectionPage.xaml
    /// </summary>
    public partial class AdasSelectionPage : UserControl, IPage
    {
        private bool _isActive;

        public event EventHandler<bool> ActiveChanged;

        public AdasSelectionPage()
        {
            InitializeComponent();
            
            DataContext = new AdasSelectionPage_ViewModel();

            ActiveChanged += OnActiveChanged;
        }

        /// <summary>
        /// async void handler, so callers are not told when activation finishes. DataContext must
        /// still be the view model created in the constructor, or the cast throws.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((AdasSelectionPage_ViewModel)DataContext).ActivateAsync();
            }
            else
            {
                await ((AdasSelectionPage_ViewModel)DataContext).DeActivateAsync();
            }
        }

        public bool Active
        {
            get => _isActive;
            set
            {
                _isActive = value;
                // Raised on every set, even when the value does not change, so setting true twice
                // runs ActivateAsync twice.
                ActiveChanged?.Invoke(this, value);
            }
        }

        public UserControl Instance
        {
            get => this;
            set
            {
                /// Read only
            }
        }
    }
}
