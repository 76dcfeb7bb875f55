/*
 * Page control that creates its own FloorReferencePage_ViewModel as data context and forwards
 * activation changes to it. Setting Active raises ActiveChanged, and the page's own handler,
 * subscribed in the constructor, calls the view model's ActivateAsync or DeActivateAsync.
 */
using CALVENIA.CamAligner.HtmlContainerUtils.FloorReference;
using CALVENIA.CamAligner.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Pages.FloorReference
{
    public partial class FloorReferencePage : UserControl, IPage
    {
        private bool _active;

        public FloorReferencePage()
        {
            InitializeComponent();
            this.DataContext = new FloorReferencePage_ViewModel();
            ActiveChanged += OnActiveChanged;
        }

        public event EventHandler<bool> ActiveChanged;



        public bool Active
        {
            get => _active;
            set
            {
                _active = value;
                // Raised on every set, even when the value is unchanged, so assigning true twice
                // activates the view model twice.
                ActiveChanged?.Invoke(this, value);
            }
        }

        public UserControl Instance
        {
            get => this;
            // The setter discards its value; the page always reports itself.
            set { }
        }

        /// <summary>
        /// async void because it is an event handler; the Active setter may return before the
        /// awaited view model call finishes.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await (this.DataContext as FloorReferencePage_ViewModel).ActivateAsync();
            }
            else
            {
                await (this.DataContext as FloorReferencePage_ViewModel).DeActivateAsync();
            }
        }
    }
}
