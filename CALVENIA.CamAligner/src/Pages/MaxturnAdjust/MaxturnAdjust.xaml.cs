/*
 * WPF page control that creates its MaxturnAdjust_ViewModel as DataContext and forwards each
 * change of Active to the view model's ActivateAsync or DeActivateAsync.
 */
using System;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Pages.MaxturnAdjust
{
    /// <summary>
    /// Interaction logic for MaxturnAdjust.xaml
    /// </summary>
    public partial class MaxturnAdjust : UserControl, Interfaces.IPage
    {
        private bool _active;

        public MaxturnAdjust()
        {
            InitializeComponent();

            DataContext = new MaxturnAdjust_ViewModel();

            this.ActiveChanged += OnActiveChanged;
        }

        public event EventHandler<bool> ActiveChanged;

        public bool Active
        {
            get
            {
                return _active;
            }

            set
            {
                _active = value;
                ActiveChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Being async void, this handler lets the Active setter return before activation finishes,
        /// and exceptions from the awaited calls are not seen by the setter's caller.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((MaxturnAdjust_ViewModel)DataContext).ActivateAsync();
            }
            else
            {
                await ((MaxturnAdjust_ViewModel)DataContext).DeActivateAsync();
            }
        }

        /// <summary>
        /// The setter ignores assignments; Instance always returns this control.
        /// </summary>
        public UserControl Instance { get => this; set { } }
    }
}
