/*
 * Code-behind for a WPF page that owns a MAN_RadarPage_ViewModel as its DataContext and forwards
 * page activation to it. Setting Active stores the value and raises ActiveChanged every time, even
 * when the value is unchanged. The page's own handler then awaits ActivateAsync or DeActivateAsync
 * on the view model.
 */
using System;
using System.Windows.Controls;
using CALVENIA.CamAligner.Interfaces;
using CallaRio.CameraController.Controller.Enums;
using CallaRio.CameraController.Math.Core.Structs;

namespace CALVENIA.CamAligner.Pages.MAN_Radar
{
    /// <summary>
    /// Interaction logic for MAN_RadarPage.xaml
    /// </summary>
    public partial class MAN_RadarPage : UserControl, IPage
    {
        private bool _active;

        public MAN_RadarPage()
        {
            this.InitializeComponent();

            // OnActiveChanged casts DataContext to this type, so replacing it with another object
            // makes the next Active change throw InvalidCastException.
            this.DataContext = new MAN_RadarPage_ViewModel();

            this.ActiveChanged += this.OnActiveChanged;
        }

        public bool Active
        {
            get { return this._active; }
            set
            {
                this._active = value;
                this.ActiveChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// This handler is async void, so exceptions from the view model calls do not reach the
        /// Active setter.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((MAN_RadarPage_ViewModel)this.DataContext).ActivateAsync();
            }
            else
            {
                await ((MAN_RadarPage_ViewModel)this.DataContext).DeActivateAsync();
            }
        }

        public event EventHandler<bool> ActiveChanged;

        /// <summary>
        /// The setter discards its value; the getter always returns this page.
        /// </summary>
        public UserControl Instance { get => this; set { } }

    }
}
