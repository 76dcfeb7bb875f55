/*
 * Hosts the AdasFLRFLC page and gives its view model a reference to the page. Each assignment to
 * Active raises ActiveChanged, and the page's own handler turns that into an awaited activate or
 * deactivate call on that view model.
 */
using CALVENIA.CamAligner.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Pages.AdasFLRFLC
{
    /// <summary>
    /// Interaction logic for AdasFLRFLC_Page.xaml
    /// </summary>
    public partial class AdasFLRFLC_Page : UserControl, IPage
    {
        private bool _active;

        #region CTORs

        public AdasFLRFLC_Page()
        {
            InitializeComponent();
            DataContext = new AdasFLRFLC_ViewModel(this);
            // Subscribing here means every Active assignment reaches the view model, even one that
            // repeats the current value, since the setter does no equality check.
            ActiveChanged += OnActiveChanged;
        }

        #endregion

        #region On Active Changed

        public event System.EventHandler<bool> ActiveChanged;

        public bool Active
        {
            get { return _active; }
            set
            {
                _active = value;
                ActiveChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Being async void, this handler lets the Active setter return as soon as the view model's
        /// task first yields, so activation may still be running afterwards.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((AdasFLRFLC_ViewModel)DataContext).ActivateAsync();
            }
            else
            {
                await ((AdasFLRFLC_ViewModel)DataContext).DeActivateAsync();
            }
        }

        /// <summary>
        /// Always returns this page; assignments are ignored.
        /// </summary>
        public UserControl Instance { get => this; set { } }

        #endregion
    }
}
