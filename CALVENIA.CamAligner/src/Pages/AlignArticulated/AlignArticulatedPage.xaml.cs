/*
 * Hosts a page whose view model is activated or deactivated when its Active flag is set, passing
 * each change through the ActiveChanged event to the view model's async hooks.
 */
using CALVENIA.CamAligner.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Pages.AlignArticulated
{
    /// <summary>
    /// Interaction logic for AlignArticulatedPage.xaml
    /// </summary>
    public partial class AlignArticulatedPage : UserControl, IPage
    {
        public AlignArticulatedPage()
        {
            this.InitializeComponent();
            // Later handlers cast DataContext back to this view model type, so it must stay this
            // type for activation to work.
            this.DataContext = new AlignArticulatedPage_ViewModel();

            this.ActiveChanged += OnActiveChanged;
        }

        public event EventHandler<bool> ActiveChanged;
        private bool _active;
        public bool Active
        {
            get { return _active; }
            set
            {
                _active = value;
                // Raised on every set, even if the value is unchanged, so setting true again
                // re-runs activation.
                this.ActiveChanged?.Invoke(this, value);
            }
        }
        /// <summary>
        /// The Active setter does not wait for these async calls to finish.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((AlignArticulatedPage_ViewModel)this.DataContext).ActivateAsync();
            }
            else
            {
                await ((AlignArticulatedPage_ViewModel)this.DataContext).DeActivateAsync();
            }
        }

        /// <summary>
        /// Assignments are ignored, so the page always returns itself.
        /// </summary>
        public UserControl Instance { get => this; set { } }
    }
}
