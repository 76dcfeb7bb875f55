/*
 * Lets a page host switch this control on and off through IPage. Setting Active raises
 * ActiveChanged, and the constructor subscribes a handler that calls the view model's activate or
 * deactivate method.
 */
using CALVENIA.CamAligner.HtmlContainerUtils;
using CALVENIA.CamAligner.HtmlContainerUtils.RunoutClassic;
using CALVENIA.CamAligner.Interfaces;
using CALVENIA.WPFUtilities;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Pages.RunoutClassic {
    /// <summary>
    /// Interaction logic for RunoutClassicCalibrationPage.xaml
    /// </summary>
    public partial class RunoutClassicCalibrationPage : UserControl, IPage {

        public event EventHandler<bool> ActiveChanged; // iPage event

        private bool _active;
        /// <summary>
        /// The setter raises ActiveChanged on every assignment, even an unchanged value, so setting
        /// true twice activates the view model twice.
        /// </summary>
        public bool Active { // iPage state
            get { return _active; }
            set {
                _active = value;
                ActiveChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Always returns this control; assignments are ignored.
        /// </summary>
        public UserControl Instance {
            get => this;
            set { }
        }

        public RunoutClassicCalibrationPage() {
            InitializeComponent();
            // The handler casts DataContext back to this view model type, so replacing it with
            // another type makes that cast throw.
            this.DataContext = new RunoutClassicCalibrationPage_ViewModel();

            // iPage Methods
            ActiveChanged += OnActiveChanged;
        }

        /// <summary>
        /// Being async void, the Active setter returns without waiting for activation or
        /// deactivation to finish.
        /// </summary>
        private async void OnActiveChanged(object sender, bool wasActivated) {
            if (wasActivated) {
                await ((RunoutClassicCalibrationPage_ViewModel)DataContext).ActivateAsync();
            }
            else {
                await ((RunoutClassicCalibrationPage_ViewModel)DataContext).DeActivateAsync();
            }
        }

    }
}
