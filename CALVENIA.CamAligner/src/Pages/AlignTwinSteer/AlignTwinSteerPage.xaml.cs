namespace CALVENIA.CamAligner.Pages.AlignTwinSteer
{
    using System;
    using System.Windows.Controls;
    using CALVENIA.CamAligner.Interfaces;

    /// <summary>
    /// The alignment content
    /// </summary>
    public partial class AlignTwinSteerPage : IPage
    {
        /// <summary>
        /// Backing field for <see cref="Active"/>
        /// </summary>
        private bool _active;

        /// <summary>
        /// Initializes a new instance of the <see cref="AlignTwinSteerPage"/> class
        /// </summary>
        public AlignTwinSteerPage()
        {
            InitializeComponent();
            // The view model is created once per page instance, and OnActiveChanged relies on
            // DataContext staying this type; replacing DataContext with another type makes the
            // cast throw.
            this.DataContext = new AlignTwinSteerPage_ViewModel();
            // Subscribed after DataContext is set, so the first activation always finds a view
            // model.
            this.ActiveChanged += this.OnActiveChanged;
        }

        #region IPage

        /// <summary>
        /// Occurs when the active page changes
        /// </summary>
        public event EventHandler<bool> ActiveChanged;

        /// <summary>
        /// Gets/Sets the flag that indicates whether or not the page is active
        /// </summary>
        public bool Active
        {
            get => _active;
            set
            {
                // No equality check: setting the same value again raises ActiveChanged again and
                // reruns activation or deactivation.
                _active = value;
                ActiveChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Raised when <see cref="Active"/> changes
        /// </summary>
        /// <param name="sender">The evented object</param>
        /// <param name="wasActivated">A flag that indicates the page had been activated</param>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            // async void: an exception from either call cannot be awaited by the caller and
            // surfaces on the dispatcher, and a quick toggle can start deactivation before
            // activation finishes.
            if (wasActivated)
            {
                await ((AlignTwinSteerPage_ViewModel)this.DataContext).ActivateAsync();
            }
            else
            {
                await ((AlignTwinSteerPage_ViewModel)this.DataContext).DeActivateAsync();
            }
        }

        /// <summary>
        /// Gets/sets the instance
        /// </summary>
        public UserControl Instance { get => this; set { _ = value; } }
        #endregion
    }
}
