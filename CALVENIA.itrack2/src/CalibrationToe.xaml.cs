/*
 * Runs a two-step toe calibration screen. A Stateless state machine in queued firing mode moves
 * through setup and measurement states as button and request messages arrive from an EventControl.
 * Activate builds the EventControl, subscribes the handlers and fires Init. Each measure state
 * requests a toe reading on entry and keeps asking until UpdateValues reports a stable value. The
 * first reading is used raw and the second is corrected by a distance-based compensation; both
 * feed the difference shown in MeasurementDone. The tiles write a calibration record and may send
 * a new value to the unit, and hiding the control tears down the EventControl and returns the
 * machine to Idle.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Threading;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Math;
using CALVENIA.WPFUtilities;
using CALVENIA.itrack2.CalibrationData;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Persistance;
using CALVENIA.itrack2.ResourcePlayers;
using Stateless;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for CalibrationToe.xaml
    /// </summary>
    public partial class CalibrationToe : Interfaces.IView, INotifyPropertyChanged
    {
        /// <summary>
        /// Reference reading for the stability check in UpdateValues. ChangeAnimation resets it to
        /// -100000 so that the first real reading becomes the new reference instead of counting as
        /// approved.
        /// </summary>
        private double _oldValue;
        /// <summary>
        /// Counts approved readings since the reference last moved. UpdateValues returns true once
        /// it exceeds 4.
        /// </summary>
        private int _counterApprovedValue;

        /// <summary>
        /// Side taken from the first button press in SetupStep1. Every later request targets it,
        /// and SetupStep2 requires the same side.
        /// </summary>
        private EcSide _activeUnit;

        /// <summary>
        /// Raw toe reading from the first stable measurement. The second reading below is also
        /// stored raw, and the compensation is applied wherever it is used.
        /// </summary>
        private double _toe1;
        private double _toe2;

        /// <summary>
        /// Taken only from the first measurement and used as 10/_totalDistance and
        /// 5/_totalDistance. Because these are double divisions, a zero distance gives infinity
        /// instead of throwing.
        /// </summary>
        private double _totalDistance;

        /// <summary>
        /// Calibration term the unit reported during the first measurement. It is the base for both
        /// the displayed and the saved new value.
        /// </summary>
        private double _calibrationValue;
        /// <summary>
        /// Equals 10/_totalDistance. For example, a distance of 2000 gives 0.005, which is
        /// subtracted from the second reading.
        /// </summary>
        private double _toeCompensation;
        private double _calibrationDiff;

        string _serialNumber;

        /// <summary>
        /// Set when MeasurementDone is entered and cleared by Activate. HomeTile_Click writes a
        /// record only while it is true.
        /// </summary>
        private bool _calibrationIsMade;

        private EventControl _ec;

        /// <summary>
        /// Queued firing means that a Fire call made inside a handler, such as EnterSetupStep1
        /// firing OkButtonPressed, runs after the current transition finishes instead of nesting
        /// inside it.
        /// </summary>
        private StateMachine<States, Trigger> _stateMachine;

        /// <summary>
        /// Parameterized triggers that carry the EventControl payloads into the internal
        /// transitions.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase> _requestTrigger;
        private StateMachine<States, Trigger>.TriggerWithParameters<ButtonMessageModel> _buttonTrigger;

        /// <summary>
        /// The normal path is Idle, SetupStep1, MeasureToeUnit1, SetupStep2, MeasureToeUnit2,
        /// MeasurementDone. A failed measurement returns to its own setup step, and Idle is
        /// reachable from every state.
        /// </summary>
        enum States
        {
            Idle,
            SetupStep1,
            MeasureToeUnit1,
            SetupStep2,
            MeasureToeUnit2,
            MeasurementDone
        }

        enum Trigger
        {
            Idle,
            Init,
            ToeMeasurementDone,
            ToeMeasurementFailed,
            Message,
            ButtonMessage,
            OkButtonPressed
        }

        private bool _UseSimulator = false;

        public ScaleIndicatorType ScaleIndicator
        {
            get { return Global.ScaleIndicator; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Blank names are dropped, so no event is raised. The setters below pass their names
        /// explicitly.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                var e = new PropertyChangedEventArgs(propertyName);
                PropertyChanged?.Invoke(this, e);
            }
        }

        /// <summary>
        /// InitMeasurementDone reads status labels from this object through dynamic member access.
        /// </summary>
        public object Translate
        {
            get { return Global.LanguageService.Translate; }
        }

        public bool UseSimulator
        {
            get { return _UseSimulator; }
            set
            {
                _UseSimulator = value;
                OnPropertyChanged("UseSimulator");
            }
        }

        private bool _CalibrationOK = false;

        /// <summary>
        /// InitMeasurementDone sets this to true only when the difference exceeds 0.2, which is the
        /// case where recalibration is recommended. Activate resets it.
        /// </summary>
        public bool CalibrationOK
        {
            get { return _CalibrationOK; }
            set
            {
                _CalibrationOK = value;
                OnPropertyChanged("CalibrationOK");
            }
        }

        private string _ToeValue;

        public string ToeValue
        {
            get { return _ToeValue; }
            set
            {
                _ToeValue = value;
                OnPropertyChanged("ToeValue");
            }
        }

        private bool _ToeValueVisible = false;

        public bool ToeValueVisible
        {
            get { return _ToeValueVisible; }
            set
            {
                _ToeValueVisible = value;
                OnPropertyChanged("ToeValueVisible");
            }
        }

        private bool _ResultVisible = false;

        public bool ResultVisible
        {
            get { return _ResultVisible; }
            set
            {
                _ResultVisible = value;
                OnPropertyChanged("ResultVisible");
            }
        }

        private bool _MovieVisible = false;

        public bool MovieVisible
        {
            get { return _MovieVisible; }
            set
            {
                _MovieVisible = value;
                OnPropertyChanged("MovieVisible");
            }
        }

        private CalibrationContainer.SceneEnum _CalibrationScene;

        /// <summary>
        /// Written through ChangeAnimation, which also restarts the stability check.
        /// </summary>
        public CalibrationContainer.SceneEnum CalibrationScene
        {
            get { return _CalibrationScene; }
            set
            {
                _CalibrationScene = value;
                OnPropertyChanged("CalibrationScene");
            }
        }

        private string _OldValue;

        public string OldValue
        {
            get { return _OldValue; }
            set
            {
                _OldValue = value;
                OnPropertyChanged("OldValue");
            }
        }

        private string _NewValue;

        public string NewValue
        {
            get { return _NewValue; }
            set
            {
                _NewValue = value;
                OnPropertyChanged("NewValue");
            }
        }

        private string _StatusText;

        public string StatusText
        {
            get { return _StatusText; }
            set
            {
                _StatusText = value;
                OnPropertyChanged("StatusText");
            }
        }

        private string _FirstValue;

        public string FirstValue
        {
            get { return _FirstValue; }
            set
            {
                _FirstValue = value;
                OnPropertyChanged("FirstValue");
            }
        }

        private string _SecondValue;

        public string SecondValue
        {
            get { return _SecondValue; }
            set
            {
                _SecondValue = value;
                OnPropertyChanged("SecondValue");
            }
        }

        private string _Calibration_difference;

        /// <summary>
        /// Holds the difference of the two readings' magnitudes for display, not the calibration
        /// difference that gets saved.
        /// </summary>
        public string Calibration_difference
        {
            get { return _Calibration_difference; }
            set
            {
                _Calibration_difference = value;
                OnPropertyChanged("Calibration_difference");
            }
        }

        /// <summary>
        /// The machine starts in Idle. Triggers with no transition from the current state are
        /// logged through PrintUnhandledTrigger instead of raising the library's exception.
        /// </summary>
        public CalibrationToe()
        {
            InitializeComponent();

            _stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);

            _stateMachine.OnUnhandledTrigger((state, trigger) => PrintUnhandledTrigger(state, trigger));

            SetupStateMachine();
        }

        private void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            string message = $"Unhandled trigger in {nameof(CalibrationToe)}, state = {state}, trigger = {trigger}";
            Global.Logger.Debug(message);
        }

        private void SetupStateMachine()
        {
            // Parameters must be registered before _requestTrigger and _buttonTrigger can be fired
            // with payloads.
            _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
            _buttonTrigger = _stateMachine.SetTriggerParameters<ButtonMessageModel>(Trigger.ButtonMessage);

            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.SetupStep1);

            // A button message is handled as an internal transition, so no entry or exit runs. Its
            // handler then queues OkButtonPressed to move on to measuring.
            _stateMachine.Configure(States.SetupStep1)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.OkButtonPressed, States.MeasureToeUnit1)
                .InternalTransition(_buttonTrigger, (message, t) => EnterSetupStep1(message));

            // On entry the first reading is requested. Each reply is handled internally and either
            // asks again or fires Done (to SetupStep2) or Failed (back to SetupStep1).
            _stateMachine.Configure(States.MeasureToeUnit1)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ToeMeasurementDone, States.SetupStep2)
                .Permit(Trigger.ToeMeasurementFailed, States.SetupStep1)
                .OnEntry(() => InitMeasureToe())
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureToe1(message));

            _stateMachine.Configure(States.SetupStep2)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.OkButtonPressed, States.MeasureToeUnit2)
                .InternalTransition(_buttonTrigger, (message, t) => EnterSetupStep2(message));

            _stateMachine.Configure(States.MeasureToeUnit2)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ToeMeasurementDone, States.MeasurementDone)
                .Permit(Trigger.ToeMeasurementFailed, States.SetupStep2)
                .OnEntry(() => InitMeasureToe())
                .InternalTransition(_requestTrigger, (message, t) => EnterMeasureToe2(message));

            // The final state accepts only Idle. Results are shown on entry, and the tiles act on
            // them afterwards.
            _stateMachine.Configure(States.MeasurementDone)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(() => InitMeasurementDone());
        }

        private void OnEachStateTransition(StateMachine<States, Trigger>.Transition transition)
        {
            if (_stateMachine.State == transition.Destination)
            {
            }
        }

        /// <summary>
        /// A null message fails the type test and is ignored. Otherwise the pressed side becomes
        /// the active unit for the rest of the run.
        /// </summary>
        private void EnterSetupStep1(ButtonMessageModel message)
        {
            if (message is ButtonMessageModel buttonMessage)
            {
                _activeUnit = buttonMessage.Side; // Do this to know which side is chosen 
                _stateMachine.Fire(Trigger.OkButtonPressed);
            }
        }


        /// <summary>
        /// If the side differs from step 1, a warning is shown and the machine stays in SetupStep2,
        /// waiting for a press on the original side.
        /// </summary>
        private void EnterSetupStep2(ButtonMessageModel message)
        {
            if (message is ButtonMessageModel buttonMessage)
            {
                if (_activeUnit != buttonMessage.Side)
                {
                    // we swapped side in the middle
                    ShowMeasuringHeadWarning(Global.LanguageService.Translate.String_WarningWrongMeasuringHead, Global.LanguageService.Translate.String_UseSameMeasuringHead);
                    return;
                }
                _stateMachine.Fire(Trigger.OkButtonPressed);
            }
        }

        /// <summary>
        /// The reply comes back through Ec_OnRequest as the Message trigger and is handled by the
        /// measure state's internal transition.
        /// </summary>
        private void InitMeasureToe()
        {
            _ec.Request(new RequestModelCalibrationToe(_activeUnit));
        }

        /// <summary>
        /// Replies of any other request type are ignored. A reading from a head not on the left
        /// side powers the unit off and sends the flow back to SetupStep1.
        /// </summary>
        private void EnterMeasureToe1(RequestModelBase message)
        {
            if (message is RequestModelCalibrationToe requestMessage)
            {
                if (requestMessage.ReceivedSide != EcSide.Left)
                {
                    ShowMeasuringHeadWarning(Global.LanguageService.Translate.String_MeasuringHeadWrongSide, Global.LanguageService.Translate.String_MeasuringHeadNotOnLeftSide);
                    _ec.Request(new RequestModelPowerOff(_activeUnit));
                    _stateMachine.Fire(Trigger.ToeMeasurementFailed);
                }
                else
                {
                    // Distance, compensation, old calibration term and serial number are captured
                    // only here. The second measurement reuses them.
                    _toe1 = requestMessage.Toe;
                    _totalDistance = requestMessage.TotalDistance;
                    _toeCompensation = 10 / _totalDistance;
                    _calibrationValue = requestMessage.OldCalibrationTerm;
                    _serialNumber = requestMessage.Serial.ToString();

                    // Once the value is stable, switching to the Toe2 scene also resets the
                    // stability counter and reference for the second run. Until then another
                    // reading is requested.
                    if (UpdateValues(_toe1))
                    {
                        ChangeAnimation(CalibrationContainer.SceneEnum.Toe2);
                        _ec.Request(new RequestModelPowerOff(_activeUnit));
                        _stateMachine.Fire(Trigger.ToeMeasurementDone);
                    }
                    else
                    {
                        _ec.Request(new RequestModelCalibrationToe(_activeUnit));
                    }
                }
            }
        }

        private void EnterMeasureToe2(RequestModelBase message)
        {
            if (message is RequestModelCalibrationToe requestMessage)
            {
                if (requestMessage.ReceivedSide != EcSide.Left)
                {
                    ShowMeasuringHeadWarning(Global.LanguageService.Translate.String_MeasuringHeadWrongSide, Global.LanguageService.Translate.String_MeasuringHeadNotOnLeftSide);
                    _ec.Request(new RequestModelPowerOff(_activeUnit));
                    _stateMachine.Fire(Trigger.ToeMeasurementFailed);
                }
                else
                {
                    _toe2 = requestMessage.Toe;

                    // The compensated value is both checked for stability and shown. For example,
                    // a raw 0.105 with a compensation of 0.005 is treated as 0.100.
                    if (UpdateValues(_toe2 - _toeCompensation))
                    {
                        _ec.Request(new RequestModelPowerOff(_activeUnit));
                        _stateMachine.Fire(Trigger.ToeMeasurementDone);
                    }
                    else
                    {
                        _ec.Request(new RequestModelCalibrationToe(_activeUnit));
                    }
                }
            }
        }

        /// <summary>
        /// The difference equals minus the mean of the first reading and the compensated second
        /// reading, because 5/d is half of 10/d. For example, toe1 = 0.3, toe2 = 0.1 and d = 2000
        /// give -0.2 + 0.0025 = -0.1975, so an old value of 1.00 shows a new value of 0.80.
        /// </summary>
        private void InitMeasurementDone()
        {
            _calibrationDiff = -0.5 * (_toe1 + _toe2) + 5 / _totalDistance;
            OldValue = _calibrationValue.ToString("f2") + " mm/m";
            NewValue = (_calibrationValue + _calibrationDiff).ToString("f2") + " mm/m";
            UseSimulator = false;
            MovieVisible = false;
            ToeValueVisible = false;
            ResultVisible = true;
            FirstValue = $"{_toe1:0.0}";
            SecondValue = $"{(_toe2 - _toeCompensation):0.0}";
            Calibration_difference = $"{(System.Math.Abs(_toe1) - System.Math.Abs(_toe2 - _toeCompensation)):0.0}";
            
            // Above 0.2 in magnitude, recalibration is recommended. Exactly 0.2 and below counts
            // as OK.
            if (System.Math.Abs(_calibrationDiff) > 0.2)
            {
                CalibrationOK = true;
                // The English fallback text is used only when the dynamic label lookup returns
                // null.
                StatusText = ((dynamic)Translate).Label_Recal ?? "Recommendations: Recalibrate again.";
            }
            else
            {
                StatusText = ((dynamic)Translate).Label_CalOk ?? "Calibration is OK.";
            }

            _calibrationIsMade = true;
        }

        /// <summary>
        /// Must run before any message arrives, because it creates the EventControl that every
        /// request uses. Init moves the machine from Idle to SetupStep1; from any other state it is
        /// only logged as unhandled.
        /// </summary>
        public void Activate()
        {
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.CalibrateToe);

            _ec = new EventControl();
            _ec.OnButton += Ec_OnButton;
            _ec.OnRequest += Ec_OnRequest;

            ChangeAnimation(CalibrationContainer.SceneEnum.Toe1);
            // The simulator flag follows the first communication head and is false when that head
            // is null.
            UseSimulator = Global.CommunicationHead[0]?.Simulator ?? false;
            ResultVisible = false;
            ToeValueVisible = true;
            CalibrationOK = false;

            _calibrationIsMade = false;

            _stateMachine.Fire(Trigger.Init);
        }

        /// <summary>
        /// Exceptions raised by the transition handlers are traced here and not passed back to the
        /// EventControl.
        /// </summary>
        void Ec_OnButton(object sender, ButtonMessageModel e)
        {
            try
            {
                _stateMachine.Fire(_buttonTrigger, e);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Something Went wrong in Ec_OnButton: " + ex.Message);
            }
        }

        void Ec_OnRequest(object sender, RequestModelBase e)
        {
            try
            {
                _stateMachine.Fire(_requestTrigger, e);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Something Went wrong in Ec_OnRequest: " + ex.Message);
            }
        }

        /// <summary>
        /// Restarts the stability check. With -100000 as the reference, the next reading fails the
        /// comparison and becomes the new reference.
        /// </summary>
        private void ChangeAnimation(CalibrationContainer.SceneEnum scene)
        {
            CalibrationScene = scene;
            _counterApprovedValue = 0;
            _oldValue = -100000;
            MovieVisible = true;
        }

        /// <summary>
        /// Dispatcher.Invoke runs the modal dialog on the UI thread and blocks the caller until the
        /// dialog is dismissed. After that, the active unit is powered off.
        /// </summary>
        private void ShowMeasuringHeadWarning(string title, object messageText)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                var messageBox = new CALVENIA.WPFUtilities.MessageBox(title, messageText, (string)Global.LanguageService.Translate.Dialog_WrongMeasuringHeadOK, "");
                messageBox.ShowModalDialog(messageBox.GetHandle(this));
            }));

            _ec.Request(new RequestModelPowerOff(_activeUnit));
        }

        /// <summary>
        /// ToeValue is refreshed on every call. Example: a reference of 0.50 followed by 0.55,
        /// 0.52, 0.58, 0.45 and 0.51 gives five approvals, so the last call returns true. Because
        /// magnitudes are compared, -0.50 also matches a reference of 0.50.
        /// </summary>
        public bool UpdateValues(double value)
        {
            bool ret = false;

            MovieVisible = false;

            ToeValue = Angle.Format(value, AngleUnit.Milimeters, false) + " mm/m";

            // A reading counts toward stability when the reference magnitude and the new
            // magnitude differ by less than 0.1. Otherwise the counter restarts and this reading becomes
            // the new reference. The reference does not move while readings are approved. True is
            // returned on the fifth approved reading, so at least six readings are needed.
            if (System.Math.Abs(System.Math.Abs(_oldValue) - System.Math.Abs(value)) < 0.1)
            {
                _counterApprovedValue++;

                if (_counterApprovedValue > 4) // Make sure we recive the signal 5 times!
                    ret = true;
            }
            else
            {
                _counterApprovedValue = 0;
                _oldValue = value;
            }

            return ret;
        }

        /// <summary>
        /// After a completed measurement, a record is written with NaN as the new value. This logs
        /// the visit but skips the write to the unit. The flow then returns to the calibration
        /// menu.
        /// </summary>
        private void HomeTile_Click(object sender, EventArgs e)
        {
            if (_calibrationIsMade)
            {
                WriteToeCalibration(System.Math.Round(_calibrationValue, 2), double.NaN);
            }

            MenuBase.ActivateMenu(MenuBase.MenuEnum.Calibration);
        }

        /// <summary>
        /// Menu changes are marshalled onto the UI thread.
        /// </summary>
        private void LeaveMenu()
        {
            Dispatcher.Invoke(new Action(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Calibration)));
        }

        private void SimButton_Click(object sender, EventArgs e)
        {
            _ec.SimulateButtonPressed();
        }

        /// <summary>
        /// The new value is the old term plus the calibration difference rounded to two places;
        /// with the example above, 1.00 becomes 0.80. It is both recorded and sent to the unit.
        /// </summary>
        private void SaveTile_Click(object sender, EventArgs e)
        {
            var newValue = System.Math.Round(_calibrationValue + _calibrationDiff, 2);
            WriteToeCalibration(_calibrationValue, newValue);

            LeaveMenu();
        }

        /// <summary>
        /// Records and sends 0 as the new calibration value.
        /// </summary>
        private void RestoreTile_Click(object sender, EventArgs e)
        {
            WriteToeCalibration(_calibrationValue, 0);

            LeaveMenu();
        }

        /// <summary>
        /// Existing data is loaded before the record is appended, so saving keeps earlier entries.
        /// DiffValue is computed from the unrounded inputs. The unit write goes to _activeUnit and
        /// is skipped only for NaN.
        /// </summary>
        private void WriteToeCalibration(double oldValue, double newValue)
        {
            Calibrationdata cData = new Calibrationdata();

            cData.Load();

            var calibration = new Calibration
            {
                CalibrationType = CalibrationType.Toe,
                DateTime = DateTime.Now,
                NewValue = System.Math.Round(newValue, 2),
                OldValue = System.Math.Round(oldValue, 2),
                DiffValue = oldValue - newValue,
                UnitSerialNumber = _serialNumber,
                User = DbHandler.Instance.GetCurrentLoggedInEmployeeName()
            };

            cData.Items.Add(calibration);
            cData.Save();

            if (!double.IsNaN(newValue))
                _ec.Request(new RequestModelCalibrationWriteToe(_activeUnit, newValue));
        }

        /// <summary>
        /// Only the hide transition acts here. Unsubscribing before Dispose stops late messages,
        /// and firing Idle resets the machine from any state (re-entering Idle if it is already
        /// there).
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!((bool)e.NewValue))
            {
                _ec.OnButton -= Ec_OnButton;
                _ec.OnRequest -= Ec_OnRequest;
                _ec.Dispose();

                _stateMachine.Fire(Trigger.Idle);
            }
        }
    }
}
