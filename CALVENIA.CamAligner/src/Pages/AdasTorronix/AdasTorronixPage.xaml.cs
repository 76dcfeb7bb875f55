/*
 * Hosts the ADAS Torronix view model behind IPage: setting Active raises ActiveChanged, and the
 * page's own handler turns that into the view model's ActivateAsync or DeActivateAsync.
 */
using CALVENIA.CamAligner.Interfaces;
using System;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Pages.AdasTorronix
{
    /// <summary>
    /// The page of AdasTorronixPage_ViewModel, which drives it as the other ADAS pages are driven.
    /// </summary>
    public partial class AdasTorronixPage : UserControl, IPage
    {
        private bool _active;

        public AdasTorronixPage()
        {
            InitializeComponent();
            DataContext = new AdasTorronixPage_ViewModel();
            // Subscribing here means every Active set reaches the view model, even one that
            // repeats the current value, since the setter does not compare.
            ActiveChanged += OnActiveChanged;
        }

        public event EventHandler<bool> ActiveChanged;

        public bool Active
        {
            get => _active;
            set
            {
                _active = value;
                ActiveChanged?.Invoke(this, value);
            }
        }

        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
                await ((AdasTorronixPage_ViewModel)DataContext).ActivateAsync();
            else
                await ((AdasTorronixPage_ViewModel)DataContext).DeActivateAsync();
        }

        public UserControl Instance
        {
            get => this;
            // The setter ignores its value; the page always hands out itself.
            set { }
        }
    }
}
