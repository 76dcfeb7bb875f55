/*
 * Page control that implements IPage by exposing an Active flag. Each time Active is set, the
 * ActiveChanged event fires, and the page's own handler activates or deactivates its
 * AdasFLRFLC_ViewModel. The page passes itself to the view model as the constructor argument.
 */
using System.Windows.Controls;
using CALVENIA.CamAligner.Interfaces;

namespace CALVENIA.CamAligner.Pages.AdasFLRFLC
{
    /// <summary>
    /// Interaction logic for AdasFLSLPOS_Page.xaml
    /// </summary>
    public partial class AdasFLSLPOS_Page : UserControl, IPage
    {
        private bool _active;

        public AdasFLSLPOS_Page()
        {
            this.InitializeComponent();
            this.DataContext = new AdasFLRFLC_ViewModel( this );
            this.ActiveChanged += this.OnActiveChanged;
        }

        // Interface methods and properties ===============================
        public event System.EventHandler<bool> ActiveChanged;

        public bool Active
        {
            get => this._active;
            set
            {
                // The event is raised on every assignment, even when the value does not change, so
                // the view model can be activated twice.
                this._active = value;
                this.ActiveChanged?.Invoke( this, value );
            }
        }

        #region Event handlers

        /// <summary>
        /// Async void: the setter returns before activation finishes, and exceptions here are not
        /// seen by the caller of Active.
        /// </summary>
        private async void OnActiveChanged( object sender, bool wasActivated )
        {
            if ( wasActivated )
            {
                await ( (AdasFLRFLC_ViewModel)this.DataContext ).ActivateAsync();
            }
            else
            {
                await ( (AdasFLRFLC_ViewModel)this.DataContext ).DeActivateAsync();
            }
        }

        #endregion Event handlers

        public UserControl Instance
        {
            get => this;
            // The setter ignores its value; Instance always returns this page.
            set { }
        }
    }
}
