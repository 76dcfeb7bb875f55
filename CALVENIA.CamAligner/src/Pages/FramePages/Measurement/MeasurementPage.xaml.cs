/*
 * Hosts the measurement view with a freshly created view model as its data context, and forwards
 * the page's Active flag to that view model. Setting Active raises ActiveChanged, and the page
 * handles its own event by activating or deactivating the view model asynchronously.
 */
using CALVENIA.CamAligner.Interfaces;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Pages.FramePages.Measurement
{
    /// <summary>
    /// Interaction logic for MeasurementPage.xaml
    /// </summary>
    public partial class MeasurementPage : UserControl, IPage
    {
        private readonly MeasurementPage_ViewModel _viewModel;

        /// <summary>
        /// Constructor for Creation of MeasurementPage
        /// </summary>
        public MeasurementPage()
        {
            // The view model is assigned as DataContext before InitializeComponent, so the XAML
            // bindings resolve against it from the first load.
            this._viewModel = new MeasurementPage_ViewModel();
            this.DataContext = this._viewModel;
            this.InitializeComponent();
            this.ActiveChanged += this.OnActiveChanged;
        }

        public event System.EventHandler<bool> ActiveChanged;


        private bool _active;

        public bool Active
        {
            get => this._active;
            set
            {
                this._active = value;
                // The event is raised on every assignment, even when the value is unchanged, so
                // setting true twice activates the view model twice.
                this.ActiveChanged?.Invoke(this, value);
            }
        }

        private async void OnActiveChanged(object sender, bool e)
        {
            if (e)
            {
                await this._viewModel.ActivateAsync();
            }
            else
            {
                await this._viewModel.DeActivateAsync();
            }
        }

        #region Spares

        /// <summary>
        /// The setter discards its value, so Instance always returns this page.
        /// </summary>
        public UserControl Instance { get => this; set { } }

        #endregion
    }
}
