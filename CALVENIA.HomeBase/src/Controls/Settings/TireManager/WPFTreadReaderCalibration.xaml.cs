/*
 * A WPF control that lets the user calibrate the connected tread reader and start its firmware
 * update, with each step shown in the _InfoBoxWithImage dialog. The constructor gets the tread
 * reader service, subscribes to its connection, calibration and firmware events, seeds the
 * bindable properties and binds the control to itself. Service events are passed to the Dispatcher
 * before they touch properties or the dialog. The private _state field records which flow is
 * running. For calibration, a click creates a new request id and wires the dialog's OK and Cancel
 * handlers. OK sends the request, and the reply is matched by id before it is logged and the
 * handlers are removed.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using CALVENIA.HomeBase.Windows;
using CALVENIA.HomeBase.Controls.Settings.TireManager.Calibration;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Interfaces;
using System.Runtime.CompilerServices;

namespace CALVENIA.HomeBase.Controls.Settings.TireManager
{
    /// <summary>
    /// Interaction logic for WPFTreadReaderCalibration.xaml
    /// </summary>
    public partial class WPFTreadReaderCalibration : UserControl, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Raw unit name. The ConnectedUnit getter shows a translated placeholder instead when this
        /// is empty.
        /// </summary>
        private string _connectedUnit;

        private bool _isUnitConnected;

        private ITreadReaderService _treadReaderService;

        private VersionInfoResponseMessage _versionInfo;

        private bool _showVersionInfo;

        /// <summary>
        /// Id of the calibration request in flight. Any CalibrationDone reply whose RequestId
        /// string differs from it is ignored.
        /// </summary>
        private Guid _requestId;

        private int _batteryLevel;

        /// <summary>
        /// Current flow. _InfoBoxWithImage_OkClicked acts only while this is Calibration.
        /// </summary>
        private States _state;

        /// <summary>
        /// Backing field for FirmwareUpdate. Setting it to true through the property also schedules
        /// the update prompt.
        /// </summary>
        private bool _firmwareUpdate;
        #endregion

        public WPFTreadReaderCalibration()
        {
            _treadReaderService = ServiceManager.Services.Service<ITreadReaderService>();
            _treadReaderService.ConnectionStatus += _treadReaderService_ConnectionStatus;
            _treadReaderService.CalibrationDone += _treadReaderService_CalibrationDone;
            _treadReaderService.FirmwareUpdateDone += _treadReaderService_FirmwareUpdateDone;

            // The ConnectedUnit setter checks the service's IsConnected itself, so its result does
            // not depend on IsUnitConnected being set first.
            IsUnitConnected = _treadReaderService.IsConnected;
            ConnectedUnit = _treadReaderService.SelectedUnit;
            if (IsUnitConnected)
            {
                ShowVersionInfo = true;
                VersionInfo = _treadReaderService.VersionInfo;

                // A true value here queues ProceedWithFirmwareUpdate on the dispatcher, so the
                // update question can appear as soon as the control loads.
                FirmwareUpdate = _treadReaderService.FirmwareUpdateAvailable;
            }

            // Bindings resolve against this control's own properties, including Translation.
            DataContext = this;

            _state = States.Idle;
            
            InitializeComponent();
        }

        /// <summary>
        /// Fetches the language service on every access and returns its dynamic Translate object.
        /// Members such as String_NoUnitConnected are resolved by name at run time.
        /// </summary>
        public dynamic Translation
        {
            get
            {
                return ServiceManager.Services.Service<ILanguageService>().Translate;
            }
        }

        public string ConnectedUnit
        {
            get
            {
                // Checks the live connection each time. A stored name such as "TR-1" still shows
                // the placeholder once the service reports it is disconnected.
                if (string.IsNullOrEmpty(_connectedUnit) || !_treadReaderService.IsConnected)
                {
                    return Translation.String_NoUnitConnected;
                }
                else
                {
                    return _connectedUnit;
                }
            }
            set
            {
                // While disconnected, the value passed in is dropped and an empty name is stored.
                if (!_treadReaderService.IsConnected)
                {
                    _connectedUnit = string.Empty;
                }
                else
                {
                    _connectedUnit = value;
                }
                OnPropertyChanged(nameof(ConnectedUnit));
            }
        }

        public bool IsUnitConnected
        {
            get
            {
                return _isUnitConnected;
            }
            set
            {
                _isUnitConnected = value;
                OnPropertyChanged(nameof(IsUnitConnected));
            }
        }

        public bool ShowVersionInfo
        {
            get
            {
                return _showVersionInfo;
            }
            set
            {
                _showVersionInfo = value;
                OnPropertyChanged(nameof(ShowVersionInfo));
            }
        }

        public VersionInfoResponseMessage VersionInfo
        {
            get
            {
                return _versionInfo;
            }
            set
            {
                _versionInfo = value;
                OnPropertyChanged(nameof(VersionInfo));
            }
        }

        public bool FirmwareUpdate
        {
            get
            {
                return _firmwareUpdate;
            }
            set
            {
                _firmwareUpdate = value;

                // InvokeAsync runs the prompt after this setter has returned and raised its change
                // notification, not inside the setter. Setting false does not stop an update that
                // is already running.
                if(_firmwareUpdate)
                {
                    Dispatcher.InvokeAsync(() =>
                        {
                            ProceedWithFirmwareUpdate();
                        });
                }
                OnPropertyChanged(nameof(FirmwareUpdate));
            }
        }

        #region Events
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Every property change is queued on the dispatcher. A connect requests the battery, shows
        /// version info and may trigger the firmware prompt through FirmwareUpdate. A disconnect
        /// only hides version info.
        /// </summary>
        private async void _treadReaderService_ConnectionStatus(object sender, bool e)
        {
            Dispatcher.InvokeAsync(async () =>
                {
                    ConnectedUnit = _treadReaderService.SelectedUnit;
                    IsUnitConnected = e;
                    if (e)
                    {
                        _treadReaderService.GetBattery();
                        ShowVersionInfo = true;
                        VersionInfo = _treadReaderService.VersionInfo;

                        FirmwareUpdate = _treadReaderService.FirmwareUpdateAvailable;
                    }
                    else
                    {
                        ShowVersionInfo = false;
                    }
                });
        }
        
        #region Helper
        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call makes this a no-op when nothing is bound.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region UI Elements

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Leaves unless both values are bool. After that, the help bookmark is set on any
            // visibility change, whether the control was shown or hidden.
            if (!(e.NewValue is bool &&  e.OldValue is bool))
            {
                return;
            }
            bool newValue = (bool)e.NewValue;
            bool oldValue = (bool)e.OldValue;
            ServiceManager.Services.Service<IHelpSystem>().SetBookmark(SettingsBookMark.TireManager_Calibration);
        }


        private void buttonFwUpgrade_Click(object sender, RoutedEventArgs e)
        {
            ProceedWithFirmwareUpdate();
        }

        /// <summary>
        /// The update flag and the service connection are checked before the user is asked. Any
        /// exception thrown in this method is caught and discarded.
        /// </summary>
        private void ProceedWithFirmwareUpdate()
        {
            try
            {
                if (!FirmwareUpdate)
                {
                    return;
                }

                if (!_treadReaderService.IsConnected)
                {
                    return;
                }


                BitmapImage imageQuestionFwUpdate = new BitmapImage(new Uri("../../../Resources/sign_warning.png", UriKind.Relative));
                // A true result from Show leads into the update path. Any other result closes the
                // box and resets _state to Idle.
                if (_InfoBoxWithImage.Show(Translation.Updatefirmware_question, Translation.Dialog_FirmwareUpdate, InfoBoxButton.OKCancel, imageQuestionFwUpdate, false, true, false, true))
                {
                    if (!_treadReaderService.BatteryLow)
                    {
                        // Checks the bindable IsUnitConnected, which the connection handler keeps
                        // up to date, after the question and the battery check.
                        if (!IsUnitConnected)
                        {
                            return;
                        }
                        // Set before UpdateFirmware. _treadReaderService_FirmwareUpdateDone later
                        // resets it to Idle and replaces the progress box.
                        _state = States.FirmwareUpdate;
                        _treadReaderService.UpdateFirmware();
                        _InfoBoxWithImage.Close();
                        BitmapImage gearWheels = new BitmapImage(new Uri("../../../Images/gearwheel.png", UriKind.Relative));
                        // InfoBoxButton.None leaves the user no button, so this box stays open
                        // until FirmwareUpdateDone updates it.
                        _InfoBoxWithImage.Show(Translation.Dialog_FirmwareUpdateInProcess, Translation.Dialog_FirmwareUpdate, InfoBoxButton.None, gearWheels, false, true, true);
                    }
                    else
                    {
                        _InfoBoxWithImage.Close();
                        BitmapImage batteryLow = new BitmapImage(new Uri("../../../Images/batt1.png", UriKind.Relative));
                        _InfoBoxWithImage.Show(Translation.Dialog_FirmwareUpdateBatteryTooLow, Translation.Dialog_FirmwareUpdate, InfoBoxButton.OK, batteryLow);
                        _state = States.Idle;
                    }
                }
                else
                {
                    _InfoBoxWithImage.Close();
                    _state = States.Idle;
                }
            }
            catch (Exception)
            {}
        }

        private async void buttonCalibrate_Click(object sender, RoutedEventArgs e)
        {
            // Each click creates a fresh id, so a late reply from an earlier calibration cannot
            // complete this one.
            _state = States.Calibration;
            _requestId = Guid.NewGuid();

            #region Startup Calibration Dialog
            // These handlers are removed by ClearInfoBoxEventHandlers on Cancel or when the result
            // arrives.
            _InfoBoxWithImage.CancelClicked += IBox_CancelClicked;
            _InfoBoxWithImage.OkClicked += _InfoBoxWithImage_OkClicked;
            BitmapImage imageStartCal = new BitmapImage(new Uri("../../../Images/TreadReaderCalibration.png", UriKind.Relative));
            // The next step, sending the request, runs from _InfoBoxWithImage_OkClicked.
            _InfoBoxWithImage.Show(Translation.Dialog_TRCalibrationInfoText, Translation.Calibration, InfoBoxButton.NextCancel, imageStartCal, false, false);
            #endregion
        }

        private void _InfoBoxWithImage_OkClicked(object sender, EventArgs e)
        {
            // Runs only while a calibration is pending. The result handler sets the state back to
            // Idle.
            if (_state == States.Calibration)
            {
                #region Set Infobox to "Calibration Mode"
                BitmapImage imageIsCalibrating = new BitmapImage(new Uri("../../../Images/TreadReaderCalibrating.png", UriKind.Relative));
                _InfoBoxWithImage.Update(Translation.Dialog_TRCalibratingInfoText, Translation.Calibration, InfoBoxButton.Cancel, imageIsCalibrating);
                #endregion

                // The id is sent as a string, and _treadReaderService_CalibrationDone compares the
                // reply with the same string form.
                _treadReaderService.Calibrate(_requestId.ToString());
            }
        }

        private void IBox_CancelClicked(object sender, EventArgs e)
        {
            _InfoBoxWithImage.Close();
            ClearInfoBoxEventHandlers();
        }

        #endregion
        /// <summary>
        /// The calibration is stored before the UI is touched. Example: a matching reply with
        /// Result true shows the done text followed by the Success text, with the success image and
        /// an OK button.
        /// </summary>
        private void _treadReaderService_CalibrationDone(object sender, CalibrationResponseMessage e)
        {
            if (e.RequestId != _requestId.ToString())
                return;

            // UnitSerialNumber comes from the ConnectedUnit getter. If the unit is no longer
            // connected, the placeholder text is recorded instead.
            TreadReaderCalibration calibration =  new TreadReaderCalibration()
            {
                DateTime = DateTime.Now,
                UnitSerialNumber = ConnectedUnit,
                Success = e.Result
            };

            CalibrationDataHandler.AddCalibration(calibration);


            // Invoke waits for the UI update to finish, so ClearInfoBoxEventHandlers runs after
            // the final dialog has been shown.
            Dispatcher.Invoke(() =>
            {
                calibrationLogs.AddCalibrationLog(calibration);

                _state = States.Idle;
                string messageText = string.Format("{0} {1}", Translation.Dialog_TRCalibrationDoneInfoText, (e.Result ? Translation.Success : Translation.Failure));
                string imageFile = e.Result ? "../../../Images/TreadReaderCalibrationSuccess.png" : "../../../Images/TreadReaderCalibrationFailed.png";

                BitmapImage caliImageFinishe = new BitmapImage(new Uri(imageFile, UriKind.Relative));
                _InfoBoxWithImage.Update(messageText, Translation.Calibration, InfoBoxButton.OK, caliImageFinishe);
            });
            ClearInfoBoxEventHandlers();
        }

        /// <summary>
        /// Unlike CalibrationDone there is no request check, so every completion updates the dialog
        /// and resets the state.
        /// </summary>
        private void _treadReaderService_FirmwareUpdateDone(object sender, bool e)
        {
            this.Dispatcher.InvokeAsync(() =>
            {
                string messageText = e ? Translation.Dialog_FirmwareUpdateSuccessful : Translation.Dialog_FirmwareUpdateFailed;
                string imageFile = e ? "../../../Images/OkGreen.png" : "../../../Images/ErrorRed.png";

                BitmapImage imageFinishFwUpdate = new BitmapImage(new Uri(imageFile, UriKind.Relative));
                _InfoBoxWithImage.Update(messageText, Translation.Dialog_FirmwareUpdate, InfoBoxButton.OK, imageFinishFwUpdate);
                _state = States.Idle;
            });
        }

        /// <summary>
        /// Detaches one subscription of each handler added in buttonCalibrate_Click. Detaching a
        /// handler that is not attached does nothing, so repeated calls are fine.
        /// </summary>
        private void ClearInfoBoxEventHandlers()
        {
            _InfoBoxWithImage.CancelClicked -= IBox_CancelClicked;
            _InfoBoxWithImage.OkClicked -= _InfoBoxWithImage_OkClicked;
        }

        /// <summary>
        /// States of the control. Idle is the resting state, and the other two mark a calibration
        /// or a firmware update in progress.
        /// </summary>
        enum States
        {
            Idle,
            Calibration,
            FirmwareUpdate
        }
    }
}
