/*
 * Hosts the main page and passes its lifecycle to a view model that it creates and sets as the
 * data context before loading the XAML, so bindings resolve against it. Setting Active raises
 * ActiveChanged, which the page handles itself by awaiting the view model's activate or deactivate
 * method. Visibility changes and Reset are passed on directly.
 */
using System.Windows.Controls;
using CALVENIA.CamAligner.Interfaces;

namespace CALVENIA.CamAligner.Pages.MainPage
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : UserControl, IPage
    {
        #region Fields

        private readonly MainPage_ViewModel _viewModel;
        private bool _active;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MainPage"/> class.
        /// </summary>
        public MainPage()
        {
            this._viewModel = new MainPage_ViewModel();
            this.DataContext = this._viewModel;
            this.InitializeComponent();
            this.ActiveChanged += this.OnActiveChanged;
            IsVisibleChanged += this.MainPage_IsVisibleChanged;
        }

        private void MainPage_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            this._viewModel.VisibilityChanged((bool)e.NewValue);
        }

        public event System.EventHandler<bool> ActiveChanged;

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="MainPage"/> is active or not.
        /// </summary>
        public bool Active
        {
            get
            {
                return this._active;
            }
            set
            {
                this._active = value;
                // Raised on every assignment, even when the value is unchanged, so setting true
                // twice activates the view model twice.
                this.ActiveChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// The Active setter returns before activation finishes, since this async void handler is
        /// not awaited.
        /// </summary>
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

        /// <summary>
        /// The setter ignores assignments, so the page always exposes itself.
        /// </summary>
        public UserControl Instance { get => this; set { } }

        public void Reset()
        {
            this._viewModel.Reset();
        }
    }
}
