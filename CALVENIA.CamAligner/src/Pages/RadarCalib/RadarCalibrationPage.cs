/*
 * Code-behind for a WPF page whose DataContext is a RadarCalibration_ViewModel. Assigning Active
 * stores the flag and always raises ActiveChanged, whether or not the value changed. The page
 * handles its own event by awaiting ActivateAsync when activated and DeActivateAsync when
 * deactivated.
 */
using System;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Pages.RadarCalib
{
    /// <summary>
    /// Interaction logic for RadarCalibrationPage.xaml
    /// </summary>
    public partial class RadarCalibrationPage : UserControl, CALVENIA.CamAligner.Interfaces.IPage
    {
        private bool _active;

        public RadarCalibrationPage()
        {
            this.InitializeComponent();

            var viewModel = new RadarCalibration_ViewModel();

            // OnActiveChanged depends on DataContext staying a RadarCalibration_ViewModel, because
            // the cast fails for any other type.
            this.DataContext = viewModel;
            
            this.ActiveChanged += this.OnActiveChanged;
        }

        private async void OnActiveChanged(object sender, bool wasActivated)
        {
            if (wasActivated)
            {
                await ((RadarCalibration_ViewModel)this.DataContext).ActivateAsync();
            }
            else
            {
                await ((RadarCalibration_ViewModel)this.DataContext).DeActivateAsync();
            }
        }

        public event EventHandler<bool> ActiveChanged;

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
        /// Writes are ignored, and reads always give this page.
        /// </summary>
        public UserControl Instance { get => this; set { } }
    }
}
