/*
 * Wraps an AlignCasterPage_ViewModel as a page that other code shows and toggles through IPage.
 * Setting Active fires ActiveChanged, and the page has subscribed to that event itself, so each
 * assignment makes the view model activate or deactivate.
 */
using CALVENIA.CamAligner.HtmlContainerUtils.Adjust;
using CALVENIA.CamAligner.Interfaces;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Pages.AlignCaster
{
    public partial class AlignCasterPage : IPage
    {
        private bool _active;

        public AlignCasterPage()
        {
            InitializeComponent();
            DataContext = new AlignCasterPage_ViewModel();
            ActiveChanged += OnActiveChanged;
        }

        /// <summary>
        /// Raised By <see cref="Active"/> whenever it is changed
        /// </summary>
        public event System.EventHandler<bool> ActiveChanged;

        public bool Active
        {
            get => _active;
            set
            {
                // The event fires on every assignment, even when the value is the same, so
                // assigning true twice calls ActivateAsync twice.
                _active = value;
                ActiveChanged?.Invoke( this, value );
            }
        }

        /// <summary>
        /// This is async void, so the caller doesn't wait for activation to finish, and an
        /// exception from the view model isn't returned to the setter.
        /// </summary>
        private async void OnActiveChanged( object sender, bool wasActivated )
        {
            if ( wasActivated )
                await ( (AlignCasterPage_ViewModel)DataContext ).ActivateAsync();
            else
                await ( (AlignCasterPage_ViewModel)DataContext ).DeActivateAsync();
        }

        public UserControl Instance
        {
            get => this;
            // Instance always returns this page, and anything assigned to it is ignored.
            set { }
        }
    }
}
