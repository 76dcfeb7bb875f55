/*
 * WPF page that installs its own view model as DataContext and forwards activation to it:
 * assigning Active raises ActiveChanged, whose handler awaits the view model's ActivateAsync or
 * DeActivateAsync.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.CamAligner.Interfaces;
using CALVENIA.CamAligner.HtmlContainerUtils.RunoutNormal;

namespace CALVENIA.CamAligner.Pages.RunoutNormal {

    public partial class RunoutNormalCalibrationPage : UserControl, IPage {

        private bool _active;

        public event EventHandler<bool> ActiveChanged;

        public bool Active {
            get => _active;
            // Raises ActiveChanged on every assignment, even an unchanged value, so repeated true
            // calls ActivateAsync again.
            set {
                _active = value;
                ActiveChanged?.Invoke (this, value);
            }
        }

        public UserControl Instance { get => this; set { } }

        public RunoutNormalCalibrationPage () {
            InitializeComponent ();

            DataContext = new RunoutNormalCalibrationPage_ViewModel ();

            ActiveChanged += OnActiveChanged;
        }

        /// <summary>
        /// The handler casts DataContext, so replacing it with another type throws; being async
        /// void, the Active setter returns before this work finishes.
        /// </summary>
        private async void OnActiveChanged (object sender, bool wasActivated) {
            if (wasActivated)
                await ((RunoutNormalCalibrationPage_ViewModel)DataContext).ActivateAsync ();
            else
                await ((RunoutNormalCalibrationPage_ViewModel)DataContext).DeActivateAsync ();
        }


    }

}
