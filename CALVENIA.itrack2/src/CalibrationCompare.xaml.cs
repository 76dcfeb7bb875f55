/*
 * Runs a two-unit calibration check: toe and camber are read from one measuring unit, then from
 * the other, and their differences decide whether recalibration is recommended. Activate builds an
 * EventControl and fires Init. The EventControl's button and request events are fed into a queued
 * Stateless state machine, whose actions record the chosen side, request readings and move on once
 * UpdateValues has seen five settled toe readings in a row. The readings, the active side and the
 * settle counter are fields shared across states, and ChangeAnimation resets the counter between
 * units. Hiding the control disposes the EventControl and returns the machine to Idle.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.ResourcePlayers;
using CALVENIA.WPFUtilities;
using Stateless;
using Angle = CALVENIA.Math.Angle;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for CalibrationCompare.xaml
    /// </summary>
    public partial class CalibrationCompare : UserControl, IView, System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties
        public ScaleIndicatorType ScaleIndicator => Global.ScaleIndicator;
        #endregion

        /// <summary>
        /// Baseline toe reading for the settle test in UpdateValues. ChangeAnimation sets it to
        /// -100000, so a normal first reading fails the test and becomes the baseline.
        /// </summary>
        private double _oldValue = 00;

        /// <summary>
        /// Number of consecutive readings within 0.1 of the baseline; UpdateValues reports settled
        /// once this exceeds 4.
        /// </summary>
        private int _counterApprovedValue = 0;
        /// <summary>
        /// Side of the unit in use, taken from the button message. The toe/camber and power-off
        /// requests both target it, and EnterUnit2Setup rejects a press from this same side.
        /// </summary>
        private MeasureControl.EcSide _activeUnit;
        /// <summary>
        /// Last readings of the first (1) and second (2) unit; when a unit settles they are the
        /// values InitMeasurementDone compares.
        /// </summary>
        private double _toe1;
        private double _toe2;
        private double _camber1;
        private double _camber2;

        private EventControl _ec;
        /// <summary>
        /// Queued firing mode means a Fire issued inside an action, such as OkButtonPressed from
        /// EnterUnit1Setup, runs only after the current transition has finished instead of nesting
        /// inside it.
        /// </summary>
        private StateMachine<States, Trigger> _stateMachine;
        /// <summary>
        /// Parameterized forms of the Message and ButtonMessage triggers; the event handlers fire
        /// these so that the payload reaches the internal-transition actions.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase> _requestTrigger;
        private StateMachine<States, Trigger>.TriggerWithParameters<ButtonMessageModel> _buttonTrigger;


        private string _ToeValue;
        private bool _UseSimulator = false;
        private bool _MovieVisible = false;
        private bool _ToeValueVisible = false;
        private bool _ResultVisible = false;
        private string _ToeDifference;
        private string _CamberDifference;
        private string _StatusText;
        private ResourcePlayers.CalibrationContainer.SceneEnum _CalibrationScene;

        #region PropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Blank names are ignored. The setters below raise the event on every assignment, even
        /// when the value is unchanged.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion PropertyChanged

        #region Properties
        public bool UseSimulator { get => _UseSimulator; set { _UseSimulator = value; OnPropertyChanged(); } }
        public dynamic Translate { get => Global.LanguageService.Translate; }
        public bool MovieVisible { get => _MovieVisible; set { _MovieVisible = value; OnPropertyChanged(); } }
        public string ToeValue { get => _ToeValue; set { _ToeValue = value; OnPropertyChanged(); } }
        public bool ToeValueVisible { get => _ToeValueVisible; set { _ToeValueVisible = value; OnPropertyChanged(); } }
        public bool ResultVisible { get => _ResultVisible; set { _ResultVisible = value; OnPropertyChanged(); } }
        public string ToeDifference { get => _ToeDifference; set { _ToeDifference = value; OnPropertyChanged(); } }
        public string CamberDifference { get => _CamberDifference; set { _CamberDifference = value; OnPropertyChanged(); } }
        public string StatusText { get => _StatusText; set { _StatusText = value; OnPropertyChanged(); } }
        public ResourcePlayers.CalibrationContainer.SceneEnum CalibrationScene { get => _CalibrationScene; set { _CalibrationScene = value; OnPropertyChanged(); } }
        #endregion Properties


        #region Constructor
        public CalibrationCompare()
        {
            InitializeComponent();

            this._stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);
            // A trigger that the current state does not permit, for example a button press during
            // a measurement, is logged rather than thrown.
            this._stateMachine.OnUnhandledTrigger((state, trigger) => this.PrintUnhandledTrigger(state, trigger));
            this.SetupStateMachine();
        }

        private void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            var m = string.Format("Unhandled trigger in {0}, state = {1}, trigger = {2}", nameof(CalibrationCompare),
                state, trigger);
            Global.Logger.Debug(m);
        }

        private void SetupStateMachine()
        {
            this._requestTrigger = this._stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
            this._buttonTrigger = this._stateMachine.SetTriggerParameters<ButtonMessageModel>(Trigger.ButtonMessage);

            // Define State Machine's States (Transition) rules
            this._stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.SetupUnit1)
                ;

            // The setup states handle a button press as an internal transition. The state stays
            // the same until the action itself fires OkButtonPressed.
            this._stateMachine.Configure(States.SetupUnit1)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.OkButtonPressed, States.MeasureToeUnit1)
                .InternalTransition<ButtonMessageModel>(this._buttonTrigger, (message, t) => this.EnterUnit1Setup(message));

            // On entry the first reading is requested. Each reply arrives as Message and either
            // finishes the unit or requests another reading.
            this._stateMachine.Configure(States.MeasureToeUnit1)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ToeMeasurementDone, States.SetupUnit2)
                .OnEntry(() => this.InitMeasureToe())
                .InternalTransition<RequestModelBase>(this._requestTrigger, (message, t) => this.EnterMeasureToe1(message));

            this._stateMachine.Configure(States.SetupUnit2)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.OkButtonPressed, States.MeasureToeUnit2)
                .InternalTransition<ButtonMessageModel>(this._buttonTrigger, (message, t) => this.EnterUnit2Setup(message));

            this._stateMachine.Configure(States.MeasureToeUnit2)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ToeMeasurementDone, States.MeasurementDone)
                .OnEntry(() => this.InitMeasureToe())
                .InternalTransition<RequestModelBase>(this._requestTrigger, (message, t) => this.EnterMeasureToe2(message));

            // Every state, including this one, permits Idle, so hiding the control resets the
            // sequence from any point.
            this._stateMachine.Configure(States.MeasurementDone)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(() => this.InitMeasurementDone());
        }

        private void OnEachStateTransition(StateMachine<States, Trigger>.Transition transition)
        {
            if (this._stateMachine.State.Equals(transition.Destination))
            {
                return;
            }
        }
        #endregion Constructor

        #region State Machine Actions
        private void EnterUnit1Setup(ButtonMessageModel message)
        {
            if (message is ButtonMessageModel m)
            {
                this._activeUnit = m.Side;
                this._stateMachine.Fire(Trigger.OkButtonPressed); // Setup Measuring Unit completed - start measuring
            }
        }

        private void EnterUnit2Setup(ButtonMessageModel message)
        {
            if (message is ButtonMessageModel m)
            {
                // The two units must differ. A press on the side already measured shows a warning
                // and leaves SetupUnit2 waiting for the other side.
                if (m.Side == this._activeUnit)
                {
                    this.ShowMeasuringHeadWarning();
                }
                else
                {
                    this._activeUnit = m.Side;
                    this._stateMachine.Fire(Trigger.OkButtonPressed); // Setup Measuring Unit completed - start measuring
                }
            }
        }

        /// <summary>
        /// Called on entry to both measure states; the reply comes back through Ec_OnRequest as a
        /// Message trigger.
        /// </summary>
        private void InitMeasureToe()
        {
            this._ec.Request(new RequestModelToeCamber(this._activeUnit));
        }

        private void EnterMeasureToe1(RequestModelBase message)
        {
            // Replies of any other request type are ignored and no new request is sent.
            if (message is RequestModelToeCamber m)
            {
                this._toe1 = m.Toe;
                this._camber1 = m.Camber;

                // Polling continues until five consecutive readings settle. ChangeAnimation then
                // resets the counter and baseline, so the second unit starts its settle test from
                // scratch.
                if (this.UpdateValues(this._toe1))
                {
                    this._ec.Request(new RequestModelPowerOff(this._activeUnit));
                    this.ChangeAnimation(ResourcePlayers.CalibrationContainer.SceneEnum.Compare2);
                    this._stateMachine.Fire(Trigger.ToeMeasurementDone); // Toe measured - proceed to next measurement or evaluate
                }
                else
                {
                    this._ec.Request(new RequestModelToeCamber(this._activeUnit));
                }
            }
        }

        /// <summary>
        /// Same polling loop as EnterMeasureToe1, but it leaves the scene unchanged.
        /// </summary>
        private void EnterMeasureToe2(RequestModelBase message)
        {
            if (message is RequestModelToeCamber m)
            {
                this._toe2 = m.Toe;
                this._camber2 = m.Camber;

                if (this.UpdateValues(this._toe2))
                {
                    this._ec.Request(new RequestModelPowerOff(this._activeUnit));
                    this._stateMachine.Fire(Trigger.ToeMeasurementDone); // Toe measured - proceed to next measurement or evaluate
                }
                else
                {
                    this._ec.Request(new RequestModelToeCamber(this._activeUnit));
                }
            }
        }

        private void InitMeasurementDone()
        {
            this.UseSimulator = false;

            // Differences are formatted to two decimals. The pass test below uses their absolute
            // values, so the sign does not matter.
            this.ToeDifference = (this._toe1 - this._toe2).ToString("f2");
            this.CamberDifference = (this._camber1 - this._camber2).ToString("f2");
            var toeSmaller04 = System.Math.Abs(this._toe1 - this._toe2) < 0.4;
            var camberSmaller04 = System.Math.Abs(this._camber1 - this._camber2) < 0.4;

            this.MovieVisible = false;
            this.ToeValueVisible = false;
            this.ResultVisible = true;

            // Example: toe 0.25 and -0.10 differ by 0.35, which is below 0.4; camber 1.00 and 0.50
            // differ by 0.50, which is not; so only camber recalibration is recommended.
            if (toeSmaller04 & camberSmaller04)
            {
                // Translate is dynamic. When a label lookup returns null, the English fallback
                // text is shown.
                this.StatusText = this.Translate.Label_CalOk ?? "Calibration is OK.";
            }
            else
            {
                if (!toeSmaller04 & !camberSmaller04)
                {
                    this.StatusText = this.Translate.Label_RecalToeCamber ??
                                      "Recommendations: Calibrate toe and camber.";
                }
                else if (!toeSmaller04)
                {
                    this.StatusText = this.Translate.Label_RecalToe ?? "Recommendations: Calibrate toe.";
                }
                else if (!camberSmaller04)
                {
                    this.StatusText = this.Translate.Label_RecalCamber ??
                                      "Recommendations: Calibrate camber.";
                }
            }
        }

        #endregion

        #region IView
        public void Activate()
        {
            // Simulator mode follows the first communication head; when that entry is null it
            // stays off.
            this.UseSimulator = Global.CommunicationHead[0]?.Simulator ?? false;

            // A new EventControl is created on each activation; UserControl_IsVisibleChanged
            // unsubscribes and disposes it.
            this._ec = new EventControl();
            this._ec.OnRequest += this.Ec_OnRequest;
            this._ec.OnButton += this.Ec_OnButton;
            // This also resets the settle counter and baseline before the first unit is measured.
            this.ChangeAnimation(ResourcePlayers.CalibrationContainer.SceneEnum.Compare1);
            this.ResultVisible = false;
            this.ToeValueVisible = true;
            this._ec.UseSmallScales = false;
            this._ec.ScalesIsReversed = false;
            // Moves Idle to SetupUnit1. From any other state, Init is unhandled and only logged.
            this._stateMachine.Fire(Trigger.Init);
        }

        private void Ec_OnButton(object sender, ButtonMessageModel e)
        {
            try
            {
                // Exceptions thrown by state-machine actions are caught here and written to the
                // trace output, so they do not leave the EventControl's event.
                this._stateMachine.Fire(this._buttonTrigger, e);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Something Went wrong in Ec_OnButton: " + ex.Message);
            }
        }

        private void Ec_OnRequest(object sender, RequestModelBase e)
        {
            try
            {
                this._stateMachine.Fire(this._requestTrigger, e);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Something Went wrong in Ec_OnRequest: " + ex.Message);
            }
        }

        /// <summary>
        /// Switches the scene and resets the settle test. It is called at activation and after the
        /// first unit settles.
        /// </summary>
        private void ChangeAnimation(ResourcePlayers.CalibrationContainer.SceneEnum scene)
        {
            this.CalibrationScene = scene;
            this._counterApprovedValue = 0;
            this._oldValue = -100000;
            this.MovieVisible = true;
        }

        private void ShowMeasuringHeadWarning()
        {
            // Runs the dialog through the control's dispatcher and waits for the delegate to
            // return.
            this.Dispatcher.Invoke(() =>
            {
                var m = new CALVENIA.WPFUtilities.MessageBox(
                    (string)Global.LanguageService.Translate.String_WarningWrongMeasuringHead,
                    (object)Global.LanguageService.Translate.String_ChangeMeasuringHead,
                    (string)Global.LanguageService.Translate.Dialog_WrongMeasuringHeadOK,
                    "");

                m.ShowModalDialog(m.GetHandle(this));
            });
        }

        #endregion IView

        #region Update
        /// <summary>
        /// Every call also shows the reading as ToeValue and hides the movie. Once the count
        /// exceeds 4, later settled readings keep returning true.
        /// </summary>
        public bool UpdateValues(double value)
        {
            var result = false;
            this.MovieVisible = false;
            this.ToeValue = Angle.Format(value, Math.AngleUnit.Degree, false);
            // A reading counts as settled when ||old| - |new|| < 0.1. Only a failing reading
            // replaces the baseline and resets the count. Example: baseline 1.30, readings 1.25,
            // 1.28, 1.31, 1.27, 1.29 give a count of 5, so the result is true.
            if (System.Math.Abs(System.Math.Abs(this._oldValue) - System.Math.Abs(value)) < 0.1)
            {
                this._counterApprovedValue += 1;
                if (this._counterApprovedValue > 4) result = true;
            }
            else
            {
                //else, reset counter and save new value
                this._counterApprovedValue = 0;
                this._oldValue = value;
            }
            return result;
        }
        #endregion Update

        #region Events

        private void CalibrationMenuTile_Click(object sender, EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.Calibration);
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // On hide, the handlers are detached before the EventControl is disposed, and then
            // Idle is fired.
            if ((bool)e.NewValue == false)
            {
                this._ec.OnButton -= this.Ec_OnButton;
                this._ec.OnRequest -= this.Ec_OnRequest;
                this._ec.Dispose();
                this._stateMachine.Fire(Trigger.Idle);
            }
        }

        private void SimButton_Click(object sender, EventArgs e)
        {
            // In simulation the first press comes from the left and later presses from the right,
            // so the second unit passes the different-side check in EnterUnit2Setup.
            var side = this._stateMachine.IsInState(States.SetupUnit1) ? EcSide.Left : EcSide.Right;
            this._ec.SimulateButtonPressed(0, (int)side);
        }

        #endregion Events
    }
}
