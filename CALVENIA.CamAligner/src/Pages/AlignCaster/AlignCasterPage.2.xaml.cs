/*
 * Hosts the caster alignment page: it sets its view model as DataContext and turns each set of
 * Active into an ActivateAsync or DeActivateAsync call on that view model.
 */
using CALVENIA.CamAligner.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Pages.AlignCaster
{
    /// <summary>
    /// Interaction logic for AlignCasterPage.xaml
    /// </summary>
    public partial class AlignCasterPage : UserControl, IPage
    {
        private bool _active;

        public AlignCasterPage()
        {
            InitializeComponent();
            DataContext = new AlignCasterPage_ViewModel();

            ActiveChanged += OnActiveChanged;
        }

        public event EventHandler<bool> ActiveChanged;

        public bool Active
        {
            get => _active;
            set
            {
                _active = value;
                // Raised on every set, even when the value is unchanged, so setting true twice
                // runs activation twice.
                ActiveChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Async void event handler; DataContext must still be the AlignCasterPage_ViewModel set in
        /// the constructor, or the cast throws.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((AlignCasterPage_ViewModel)DataContext).ActivateAsync();
                return;
            }

            await ((AlignCasterPage_ViewModel)DataContext).DeActivateAsync();
        }

        public System.Windows.Controls.UserControl Instance
        {
            get => this;
            set { }
        }
    }
}
