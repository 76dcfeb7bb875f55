/*
 * Runs a two-pass camber sensor calibration screen. A Stateless machine in queued mode moves from
 * Idle through a setup step and a measurement phase for each pass, and ends in a result state.
 * Button and reply events from an EventControl enter the machine as parameterised triggers. In
 * each measurement phase, readings are requested again and again until they settle. The correction
 * is then the negated mean of the two settled readings, and the tile handlers log a calibration
 * record and may send the new term to the unit. Activate must run before any trigger reaches a
 * measurement state, because it creates the EventControl those states use.
 */
using System;
using System.Windows;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.WPFUtilities;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.itrack2.Interfaces;
using System.ComponentModel;
using CALVENIA.itrack2.CalibrationData;
using CALVENIA.itrack2.Persistance;
using System.Windows.Threading;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using System.Diagnostics;
using CALVENIA.itrack2.ResourcePlayers;
using CALVENIA.Math;
using Stateless;

// ReSharper disable RedundantTypeArgumentsOfMethod

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for CalibrationCamber.xaml
    /// </summary>
    public partial class CalibrationCamber : Interfaces.IView, INotifyPropertyChanged
    {
        /// <summary>
        /// Reference reading for the settling check in UpdateValues. ChangeAnimation resets it to a
        /// far-off sentinel, so the first reading of a pass never counts as close.
        /// </summary>
        private double _oldValue;
        /// <summary>
        /// Number of readings in a row that stayed within 0.1 of the reference; a pass is approved
        /// once it exceeds 4.
        /// </summary>
        private int _counterApprovedValue;
        /// <summary>
        /// Side taken from the first OK button press. The second setup step only proceeds when the
        /// button comes from this same side.
        /// </summary>
        private EcSide _activeUnit;
        /// <summary>
        /// Settled reading from the first pass; with _camber2 it yields the correction in
        /// InitMeasurementDone.
        /// </summary>
        private double _camber1;
        private double _camber2;

        /// <summary>
        /// Calibration term the unit reports during the first pass. It is the old value shown to
        /// the user and the base for the new term.
        /// </summary>
        private double _calibrationValue;
        private double _calibrationDiff;
        private int _serialNumber;
        /// <summary>
        /// Set once a result has been computed; the home tile only logs a record when this is true.
        /// </summary>
        private bool _calibrationIsMade;
        /// <summary>
        /// Created fresh in Activate and disposed when the control is hidden, so it is null before
        /// the first Activate.
        /// </summary>
        private EventControl _ec;

        private StateMachine<States, Trigger> _stateMachine;
        /// <summary>
        /// Typed triggers that carry the event payloads into the internal transitions configured in
        /// SetupStateMachine.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase> _requestTrigger;
        private StateMachine<States, Trigger>.TriggerWithParameters<ButtonMessageModel> _buttonTrigger;

        /// <summary>
        /// Dynamic, so label members are resolved at runtime. The fallback texts after ?? cover
        /// labels that come back null.
        /// </summary>
        public dynamic Translate => Global.LanguageService.Translate;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name; blank names raise no event.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region props
        private bool _UseSimulator = false;

        public bool UseSimulator
        {
            get { return _UseSimulator; }
            set
            {
                _UseSimulator = value;
                OnPropertyChanged();
            }
        }


        private bool _CalibrationOK = false;

        public bool CalibrationOK
        {
            get { return _CalibrationOK; }
            set
            {
                _CalibrationOK = value;
                OnPropertyChanged();
            }
        }


        private string _CamberValue;

        public string CamberValue
        {
            get { return _CamberValue; }
            set
            {
                _CamberValue = value;
                OnPropertyChanged();
            }
        }


        private bool _CamberValueVisible = false;

        public bool CamberValueVisible
        {
            get { return _CamberValueVisible; }
            set
            {
                _CamberValueVisible = value;
                OnPropertyChanged();
            }
        }

        private bool _ResultVisible = false;

        public bool ResultVisible
        {
            get { return _ResultVisible; }
            set
            {
                _ResultVisible = value;
                OnPropertyChanged();
            }
        }

        private bool _MovieVisible = false;

        public bool MovieVisible
        {
            get { return _MovieVisible; }
            set
            {
                _MovieVisible = value;
                OnPropertyChanged();
            }
        }

        private CalibrationContainer.SceneEnum _CalibrationScene;

        public CalibrationContainer.SceneEnum CalibrationScene
        {
            get { return _CalibrationScene; }
            set
            {
                _CalibrationScene = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Display text for the old calibration term, separate from the numeric _oldValue used for
        /// settling.
        /// </summary>
        private string _OldValue;
        public string OldValue
        {
            get { return _OldValue; }
            set { _OldValue = value; OnPropertyChanged("OldValue"); }
        }

        private string _NewValue;
        public string NewValue
        {
            get { return _NewValue; }
            set { _NewValue = value; OnPropertyChanged("NewValue"); }
        }

        private string _StatusText;

        public string StatusText
        {
            get { return _StatusText; }
            set { _StatusText = value; OnPropertyChanged("StatusText"); }
        }

        private string _FirstValue;

        public string FirstValue
        {
            get { return _FirstValue; }
            set { _FirstValue = value; OnPropertyChanged("FirstValue"); }
        }

        private string _SecondValue;

        public string SecondValue
        {
            get { return _SecondValue; }
            set { _SecondValue = value; OnPropertyChanged("SecondValue"); }
        }

        private string _Calibration_difference;

        public string Calibration_difference
        {
            get { return _Calibration_difference; }
            set { _Calibration_difference = value; OnPropertyChanged("Calibration_difference"); }
        }
        #endregion props

        /// <summary>
        /// Queued firing means a Fire issued inside a transition handler runs after the current
        /// transition completes, not nested within it. Unhandled triggers are logged instead of
        /// raising Stateless's default exception, so stray buttons or replies in the wrong state
        /// are harmless.
        /// </summary>
        public CalibrationCamber()
        {
            InitializeComponent();

            _stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);

            _stateMachine.OnUnhandledTrigger(
                (state, trigger) => PrintUnhandledTrigger(state, trigger));

            SetupStateMachine();
        }
        private void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            string sOut = string.Format("Unhandled trigger in {0}, state = {1}, trigger = {2}", nameof(CalibrationCamber), state, trigger);
            Global.Logger.Debug(sOut);
        }

        /// <summary>
        /// Setup steps react to button messages and measurement states react to replies, each as
        /// internal transitions that do not leave the state. Every state except Idle returns to
        /// Idle on the Idle trigger. MeasurementDone accepts nothing else, so a new run needs Idle
        /// and then Init.
        /// </summary>
        private void SetupStateMachine()
        {
            _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
            _buttonTrigger = _stateMachine.SetTriggerParameters<ButtonMessageModel>(Trigger.ButtonMessage);

            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.SetupStep1);

            _stateMachine.Configure(States.SetupStep1)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.OkButtonPressed, States.MeasureCamberUnit1)
                .InternalTransition(_buttonTrigger, (ButtonMessageModel message, StateMachine<States, Trigger>.Transition t) => EnterSetupStep1(message));

            _stateMachine.Configure(States.MeasureCamberUnit1)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.CamberMeasurementDone, States.SetupStep2)
                .OnEntry(InitMeasureCamber)
                .InternalTransition(_requestTrigger, (RequestModelBase message, StateMachine<States, Trigger>.Transition t) => EnterMeasureCamber1(message));

            _stateMachine.Configure(States.SetupStep2)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.OkButtonPressed, States.MeasureCamberUnit2)
                .InternalTransition(_buttonTrigger, (ButtonMessageModel message, StateMachine<States, Trigger>.Transition t) => EnterSetupStep2(message));

            _stateMachine.Configure(States.MeasureCamberUnit2)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.CamberMeasurementDone, States.MeasurementDone)
                .OnEntry(InitMeasureCamber)
                .InternalTransition(_requestTrigger, (RequestModelBase message, StateMachine<States, Trigger>.Transition t) => EnterMeasureCamber2(message));

            _stateMachine.Configure(States.MeasurementDone)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(InitMeasurementDone);

        }

        private void OnEachStateTransition(StateMachine<States, Trigger>.Transition transition)
        {
            if (_stateMachine.State.Equals(transition.Destination))
            {
            }

            else
            {
                // ok, state changed
            }
        }


        /// <summary>
        /// Any button press chooses the active unit. The queued OkButtonPressed then enters
        /// MeasureCamberUnit1, whose entry action powers that unit on and asks for a reading.
        /// </summary>
        private void EnterSetupStep1(ButtonMessageModel message)
        {
            if (message is ButtonMessageModel bm)
            {
                _activeUnit = bm.Side;
                _stateMachine.Fire(Trigger.OkButtonPressed);
            }
        }

        /// <summary>
        /// A press from another side only shows a warning and the machine stays in SetupStep2, so
        /// both passes use the same measuring head.
        /// </summary>
        private void EnterSetupStep2(ButtonMessageModel message)
        {
            if (message is ButtonMessageModel bm)
            {
                if (!_activeUnit.Equals(bm.Side))
                {
                    ShowMeasuringHeadWarning();
                }
                else
                {
                    _stateMachine.Fire(Trigger.OkButtonPressed);
                }
            }
        }

        /// <summary>
        /// Entry action of both measurement states: power on the active unit, then request the
        /// first camber reading. Each reply arrives as a Message trigger.
        /// </summary>
        private void InitMeasureCamber()
        {
            _ec.Request(new RequestModelPowerOn(_activeUnit));
            _ec.Request(new RequestModelCalibrationCamber(_activeUnit));
        }

        /// <summary>
        /// Stores the reading, the unit's current term and its serial on every reply, so the values
        /// from the approving reply are the ones kept. An unsettled reading requests another,
        /// looping until UpdateValues approves. ChangeAnimation also resets the settling state
        /// before the second pass.
        /// </summary>
        private void EnterMeasureCamber1(RequestModelBase message)
        {
            if (message is RequestModelCalibrationCamber rm)
            {
                _camber1 = rm.Camber;
                _calibrationValue = rm.OldCalibrationTerm;
                _serialNumber = rm.Serial;

                if (UpdateValues(_camber1))
                {
                    ChangeAnimation(CalibrationContainer.SceneEnum.Camber2);
                    _stateMachine.Fire(Trigger.CamberMeasurementDone);
                }
                else
                {
                    _ec.Request(new RequestModelCalibrationCamber(_activeUnit));
                }
            }
        }

        /// <summary>
        /// Second pass: once it settles, the unit is powered off and the machine enters
        /// MeasurementDone, which computes the result.
        /// </summary>
        private void EnterMeasureCamber2(RequestModelBase message)
        {
            if (message is RequestModelCalibrationCamber rm)
            {
                _camber2 = rm.Camber;

                if (UpdateValues(_camber2))
                {
                    _ec.Request(new RequestModelPowerOff(_activeUnit));
                    _stateMachine.Fire(Trigger.CamberMeasurementDone);
                }
                else
                {
                    _ec.Request(new RequestModelCalibrationCamber(_activeUnit));
                }
            }
        }



        private void InitMeasurementDone()
        {
            // Negated mean of both passes. For example, readings 0.5 and 0.1 give -0.3, so an old
            // term of 1.00 becomes 0.70 mm/m.
            _calibrationDiff = -(_camber1 + _camber2) / 2;

            OldValue = _calibrationValue.ToString("f2") + " mm/m";
            NewValue = (_calibrationValue + _calibrationDiff).ToString("f2") + " mm/m";

            UseSimulator = false;
            MovieVisible = false;
            ResultVisible = true;
            CamberValueVisible = false;
            FirstValue = $"{_camber1:0.0}";
            SecondValue = $"{_camber2:0.0}";
            // Difference of the absolute readings; 0.5 and 0.1 display as 0.4.
            Calibration_difference = $"{System.Math.Abs(_camber1) - System.Math.Abs(_camber2):0.0}";

            // Strictly greater than 0.2, so a correction of exactly ±0.2 still gets the OK text.
            // CalibrationOK is set to true only in this branch, together with the recalibrate
            // text.
            if (System.Math.Abs(_calibrationDiff) > 0.2)
            {
                CalibrationOK = true;
                StatusText = Translate.Label_Recal ?? "Recommendations: Recalibrate again.";
            }
            else
            {
                StatusText = Translate.Label_CalOk ?? "Calibration is OK.";
            }
            _calibrationIsMade = true;

        }



        /// <summary>
        /// Each activation builds a new EventControl, shows the first scene and reads the simulator
        /// flag from the first communication head (false if none). It then fires Init, which is
        /// only permitted from Idle; from any other state Init is just logged.
        /// </summary>
        public void Activate()
        {
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.CalibrateCamber);
            _ec = new EventControl();
            _ec.OnButton += Ec_OnButton;
            _ec.OnRequest += Ec_OnRequest;

            ChangeAnimation(CalibrationContainer.SceneEnum.Camber1);

            UseSimulator = Global.CommunicationHead[0]?.Simulator ?? false;

            ResultVisible = false;
            CamberValueVisible = true;
            CalibrationOK = false;
            _calibrationIsMade = false;
            _stateMachine.Fire(Trigger.Init);

        }

        /// <summary>
        /// Exceptions from the state handlers are traced and swallowed, so they do not propagate
        /// back into the EventControl's event raising.
        /// </summary>
        private void Ec_OnButton(object sender, ButtonMessageModel e)
        {
            try
            {
                _stateMachine.Fire(_buttonTrigger, e);
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine($"Something Went wrong in Ec_OnButton: {ex.Message}");
            }
        }

        private void Ec_OnRequest(object sender, RequestModelBase e)
        {
            try
            {
                _stateMachine.Fire(_requestTrigger, e);
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine($"Something Went wrong in Ec_OnRequest: {ex.Message}");

            }
        }

        /// <summary>
        /// Starting a scene also restarts settling. With the -100000 sentinel, the next reading
        /// always becomes the new reference.
        /// </summary>
        private void ChangeAnimation(CalibrationContainer.SceneEnum scene)
        {
            CalibrationScene = scene;
            _counterApprovedValue = 0;
            _oldValue = -100000;
            MovieVisible = true;
        }

        private void HideAnimation()
        {
            MovieVisible = false;
        }

        /// <summary>
        /// The reference is not moved while readings stay close, so drift is measured against the
        /// first value, not the previous one. Trace: 1.00, 1.05, 0.98, 1.02, 1.09, 1.03. The first
        /// becomes the reference, the next five raise the counter to 5, and the sixth reading
        /// returns true. A reading 0.1 or more away restarts the count from that reading.
        /// </summary>
        private bool UpdateValues(double value)
        {
            bool approvedValue = false;
            HideAnimation();
            CamberValueVisible = true;
            CamberValue = $"{CALVENIA.Math.Angle.Format(value, AngleUnit.MilliInCh)} mm/m";

            if (System.Math.Abs(_oldValue - value) < 0.1)
            {
                _counterApprovedValue++;
                if (_counterApprovedValue > 4)
                    approvedValue = true;
            }
            else
            {
                _counterApprovedValue = 0;
                _oldValue = value;
            }
            return approvedValue;
        }

        /// <summary>
        /// Runs on the control's dispatcher so the dialog is created on its UI thread. Invoke
        /// blocks the calling thread until the delegate returns.
        /// </summary>
        private void ShowMeasuringHeadWarning()
        {
            this.Dispatcher.Invoke(() =>
            {
                string title = Global.LanguageService.Translate.String_WarningWrongMeasuringHead;
                object message = Global.LanguageService.Translate.String_UseSameMeasuringHead;
                string buttonText = Global.LanguageService.Translate.Dialog_WrongMeasuringHeadOK;

                CALVENIA.WPFUtilities.MessageBox msgBox = new CALVENIA.WPFUtilities.MessageBox(title, message, buttonText, "");
                msgBox.ShowModalDialog(msgBox.GetHandle(this));
            });
        }

        /// <summary>
        /// Leaving after a result logs a record with the old term and NaN as the new one. NaN skips
        /// sending anything to the unit and makes the logged difference NaN.
        /// </summary>
        private void HomeTile_Click(object sender, EventArgs e)
        {
            if (_calibrationIsMade)
            {
                WriteCamberCalibration(_calibrationValue, double.NaN);
            }
            MenuBase.ActivateMenu(MenuBase.MenuEnum.Calibration);
        }
        private void LeaveMenu()
        {
            Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Calibration));
        }

        /// <summary>
        /// New term is the old term plus the correction, rounded to two decimals. It is logged and
        /// then sent to the active unit.
        /// </summary>
        private void SaveTile_Click(object sender, EventArgs e)
        {
            double newValue = System.Math.Round(_calibrationValue + _calibrationDiff, 2);
            WriteCamberCalibration(_calibrationValue, newValue);
            LeaveMenu();
        }

        /// <summary>
        /// Logs a record and sends zero as the term.
        /// </summary>
        private void RestoreTile_Click(object sender, EventArgs e)
        {
            WriteCamberCalibration(_calibrationValue, 0);
            LeaveMenu();
        }

        /// <summary>
        /// Injects a Unit0 button message straight into the machine, bypassing EventControl; it
        /// acts like a real press in either setup step.
        /// </summary>
        private void SimButton_Click(object sender, EventArgs e)
        {
            _stateMachine.Fire(_buttonTrigger, new ButtonMessageModel(new ButtonMessage() { ReceivedSide = EcSide.Unit0, UnitId = 0 }));

        }

        /// <summary>
        /// Loads the stored calibration list, appends one record and saves it back. DiffValue is
        /// old minus new before rounding, while the stored old and new values are rounded to two
        /// decimals.
        /// </summary>
        private void WriteCamberCalibration(double oldValue, double newValue)
        {
            var data = new CALVENIA.itrack2.CalibrationData.Calibrationdata();
            data.Load();
            CalibrationData.Calibration newChange = new CalibrationData.Calibration()
            {
                CalibrationType = (int)EcCalibration.CambersensorOffset,
                DateTime = DateTime.Now,
                NewValue = System.Math.Round(newValue, 2),
                OldValue = System.Math.Round(oldValue, 2),
                DiffValue = oldValue - newValue,
                UnitSerialNumber = _serialNumber.ToString(),
                User = DbHandler.Instance.GetCurrentLoggedInEmployeeName(),
            };
            data.Items.Add(newChange);
            data.Save();
            if (!double.IsNaN(newValue))
                _ec.Request(new RequestModelCalibrationWriteCamber(_activeUnit, newValue));
        }

        /// <summary>
        /// Only hiding is handled here. Detaching and disposing stops further events, and Idle
        /// returns the machine to the state from which the next Activate can fire Init.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (((bool)e.NewValue) != true)
            {
                _ec.OnButton -= Ec_OnButton;
                _ec.OnRequest -= Ec_OnRequest;
                _ec.Dispose();
                _stateMachine.Fire(Trigger.Idle);
            }
        }

        /// <summary>
        /// States in the order a complete run passes through them.
        /// </summary>
        enum States
        {
            Idle, SetupStep1, MeasureCamberUnit1, SetupStep2, MeasureCamberUnit2, MeasurementDone
        }
        enum Trigger
        {
            Idle, Init, CamberMeasurementDone, Message, ButtonMessage, OkButtonPressed
        }


    }
}
