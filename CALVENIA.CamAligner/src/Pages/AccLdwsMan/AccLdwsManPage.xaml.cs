/*
 * Hosts a page whose activation is forwarded to its view model: setting Active raises
 * ActiveChanged, and the page's own handler awaits ActivateAsync or DeActivateAsync on the view
 * model it created as DataContext.
 */
using CALVENIA.CamAligner.Interfaces;
using System;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Pages.AccLdwsMan
{
    /// <summary>
    /// Interaction logic for AccLdwsManPage.xaml
    /// </summary>
    public partial class AccLdwsManPage : UserControl, IPage
    {
        private bool _active;

        public AccLdwsManPage()
        {
            InitializeComponent();
            DataContext = new AccLdwsManPage_ViewModel();
            ActiveChanged += OnActiveChanged;
        }

        public bool Active
        {
            get { return _active; }

            set
            {
                _active = value;
                // Raised on every set, even with an unchanged value, so setting true twice runs
                // ActivateAsync twice.
                ActiveChanged?.Invoke(this, value);
            }
        }

        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((AccLdwsManPage_ViewModel)DataContext).ActivateAsync();
            }
            else
            {
                await ((AccLdwsManPage_ViewModel)DataContext).DeActivateAsync();
            }
        }
        public event EventHandler<bool> ActiveChanged;

        /// <summary>
        /// The setter discards assignments.
        /// </summary>
        public UserControl Instance { get => this; set { } }
    }
}
