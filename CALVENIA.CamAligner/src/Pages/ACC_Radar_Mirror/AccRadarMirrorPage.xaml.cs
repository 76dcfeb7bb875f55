using System;
using System.Windows.Controls;
using CALVENIA.CamAligner.Interfaces;

namespace CALVENIA.CamAligner.Pages.ACC_Radar_Mirror
{
    /// <summary>
    /// Interaction logic for AccRadarMirrorPage.xaml
    /// </summary>
    public partial class AccRadarMirrorPage : UserControl, IPage
    {
        private bool _active = false;

        /// <summary>
        /// Initializes an instance of the <see cref="AccRadarMirrorPage"/> class
        /// </summary>
        public AccRadarMirrorPage()
        {
            InitializeComponent();
            DataContext = new AccRadarMirrorPage_ViewModel();

            // The page handles its own event, so every Active assignment reaches the view model
            // even if no outside code subscribes.
            ActiveChanged += OnActiveChanged;
        }

        /// <summary>
        /// The event that is invoked when the page is activated or deactivated
        /// </summary>
        public event EventHandler<bool> ActiveChanged;

        /// <summary>
        /// Gets or sets the active state of the page
        /// </summary>
        public bool Active
        {
            get { return _active; }
            set
            {
                _active = value;
                // Raised on every set, even when the value is unchanged, so assigning the same
                // state twice activates or deactivates the view model twice.
                ActiveChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Called when the page's <see cref="Active"/> state is changed
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="wasActivated">weather the <see cref="Active"/> state was set or unset</param>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            // The handler is async void, so an exception from ActivateAsync or DeActivateAsync is
            // not returned to the code that set Active.
            if (wasActivated)
            {
                // This cast assumes DataContext is still the view model set in the constructor;
                // replacing DataContext with another type throws here.
                await ((AccRadarMirrorPage_ViewModel)this.DataContext).ActivateAsync();
            }
            else
            {
                await ((AccRadarMirrorPage_ViewModel)this.DataContext).DeActivateAsync();
            }
        }

        /// <summary>
        /// Gets the instance of the usercontrol.
        /// </summary>
        public UserControl Instance { get => this; set { } }
    }
}
