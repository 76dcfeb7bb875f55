namespace CALVENIA.CamAligner.Pages.AdasFLRFLC
{
    using System;
    using System.Windows.Controls;
    using Interfaces;

    /// <summary>
    /// This page is specifically for FLR And FLC.
    /// </summary>
    public partial class AdasFLRFLC_Page : UserControl, IPage
    {
        private bool _active;
        public AdasFLRFLC_Page()
        {
            this.InitializeComponent();

            this.DataContext = new AdasFLRFLC_ViewModel(this);
            this.ActiveChanged += OnActiveChanged;
        }

        /// <summary>
        /// Occurs when a page gets activated or deactivated.
        /// </summary>
        public event EventHandler<bool> ActiveChanged;
        
        /// <summary>
        /// Whether the Page is current active or not.
        /// </summary>
        public bool Active
        {
            get => _active;
            set
            {
                // Stored before ActiveChanged is raised, so the handler already sees the updated
                // Active. The event is raised on every set, including repeats.
                _active = value;
                ActiveChanged?.Invoke(this, value);
            }
        }
        

        /// <summary>
        /// This is async void, so the Active setter returns as soon as the view model call first
        /// awaits. Activation may still be running when the caller continues.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((AdasFLRFLC_ViewModel) DataContext).ActivateAsync();
            }
            else
            {
                await ((AdasFLRFLC_ViewModel) DataContext).DeActivateAsync();
            }
        }

        /// <inheritdoc />
        public UserControl Instance
        {
            get => this;
            set { } // No need to have a setter
        }
    }
}
