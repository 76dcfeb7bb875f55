/*
 * Page that passes its Active flag on to its view model. Setting Active raises ActiveChanged, and
 * the page's own handler then awaits either the view model's activation or its deactivation. The
 * view model is created once and stored as DataContext. The handler casts DataContext back to that
 * type, so assigning a DataContext of another type breaks it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.CamAligner.Interfaces;

namespace CALVENIA.CamAligner.Pages.CameraFieldCalibration
{
    /// <summary>
    /// Interaction logic for CameraFieldCalibrationPage.xaml
    /// </summary>
    public partial class CameraFieldCalibrationPage : UserControl, IPage
    {

        private bool _active;
        
        public CameraFieldCalibrationPage()
        {

            this.InitializeComponent();

            this.DataContext = new CameraFieldCalibrationPage_ViewModel();

            ActiveChanged += OnActiveChanged;
        }

        public event EventHandler<bool> ActiveChanged;

        public bool Active
        {
            get => this._active;
            set
            {
                // The event fires on every set, even when the value is unchanged, so setting true
                // twice runs activation twice.
                this._active = value;
                this.ActiveChanged?.Invoke(this, value);
            }
        }

        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((CameraFieldCalibrationPage_ViewModel)this.DataContext).ActivateAsync();
            }
            else
            {
                await ((CameraFieldCalibrationPage_ViewModel)this.DataContext).DeActivateAsync();
            }
        }

        /// <summary>
        /// The setter ignores its value, so Instance always returns this page.
        /// </summary>
        public UserControl Instance { get => this; set { } }
    }
}
