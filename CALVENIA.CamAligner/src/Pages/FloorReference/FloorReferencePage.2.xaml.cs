/*
 * A user control page that creates its own FloorReferencePage_ViewModel as DataContext. It turns
 * every write to Active into an ActiveChanged event. The page handles that event itself by
 * activating or deactivating the view model asynchronously.
 */
using CALVENIA.CamAligner.Interfaces;
using CALVENIA.CamAligner.HtmlContainerUtils.FloorReference;
using System.Windows;
using System.Windows.Controls;
using System;

namespace CALVENIA.CamAligner.Pages.FloorReference
{
    public partial class FloorReferencePage : UserControl, IPage
    {
        private bool _active;

        public FloorReferencePage()
        {
            InitializeComponent();
            DataContext = new FloorReferencePage_ViewModel();
            ActiveChanged += OnActiveChanged;
        }

        public event EventHandler<bool> ActiveChanged;

        public bool Active
        {
            get => _active;
            set
            {
                // The event fires on every assignment, even when the value is unchanged, so
                // setting true twice activates the view model twice.
                _active = value;
                ActiveChanged?.Invoke(this, value);
            }
        }

        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                // DataContext is cast on each call, so it must still hold the
                // FloorReferencePage_ViewModel set in the constructor.
                await ((FloorReferencePage_ViewModel)DataContext).ActivateAsync();
            }
            else
            {
                await ((FloorReferencePage_ViewModel)DataContext).DeActivateAsync();
            }
        }

        public UserControl Instance
        {
            get => this;

            // Assignments are discarded, and the getter always returns this page.
            set { }
        }
    }
}
