/*
 * Ties the frame hub's IPage activation to its view model: setting Active raises ActiveChanged,
 * and the page's own handler turns that into the view model's ActivateAsync or DeActivateAsync.
 */
using System;
using System.Windows.Controls;
using CALVENIA.CamAligner.Interfaces;

namespace CALVENIA.CamAligner.Pages.FramePages.MainPage
{
    /// <summary>
    /// The frame measurement hub (key "frameMain"): the frame drawing and its values.
    /// </summary>
    public partial class MainPage : UserControl, IPage
    {
        private readonly MainPage_ViewModel _viewModel;
        private bool _active;

        public bool Active
        {
            get => _active;
            set
            {
                _active = value;
                ActiveChanged?.Invoke(this, value);
            }
        }

        public event EventHandler<bool> ActiveChanged;

        public MainPage()
        {
            // The view model exists and is the DataContext before InitializeComponent runs, unlike
            // the ADAS pages, which set it afterwards.
            _viewModel = new MainPage_ViewModel();
            DataContext = _viewModel;
            InitializeComponent();
            ActiveChanged += OnActiveChanged;
        }

        /// <summary>
        /// async void: Active's setter does not wait for the view model to finish activating or
        /// deactivating.
        /// </summary>
        private async void OnActiveChanged(object sender, bool e)
        {
            if (e)
            {
                await _viewModel.ActivateAsync();
            }
            else
            {
                await _viewModel.DeActivateAsync();
            }
        }

        public UserControl Instance { get => this; set { } }
    }
}
