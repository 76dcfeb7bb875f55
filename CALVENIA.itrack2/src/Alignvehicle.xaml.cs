/*
 * Runs a vehicle alignment screen as a four-state machine: Idle, First, Wait and Live. Activate
 * creates an EventControl whose button and request events are passed into the machine as
 * parameterised triggers, then fires Init to enter First. In First, a button press from a side
 * other than Unit1 starts repeated toe requests, and ten valid Unit1 toe readings are averaged
 * into a reference value. Wait shows the rear scene until another such press restarts the requests
 * and moves to Live. Live shows, in a coloured label, the difference between the reference and
 * each new toe reading. Hiding the control returns the machine to Idle and disposes the
 * EventControl.
 */
using HelixToolkit.Wpf;
using CALVENIA.Communication.BluetoothCommunication;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.ResourcePlayers;
using Stateless;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using static CALVENIA.itrack2.ResourcePlayers.AlignVehicleHtmlContainer;

namespace CALVENIA.itrack2 {
    /// <summary>
    /// Interaction logic for Alignvehicle.xaml
    /// </summary>
    public partial class AlignVehicle : UserControl, Interfaces.IView, INotifyPropertyChanged {
        /// <summary>
        /// Created anew on each Activate and disposed when the control becomes hidden; it stays
        /// null until the first Activate.
        /// </summary>
        MeasureControl.EventControl _ec;

        /// <summary>
        /// Exposed for XAML bindings, which resolve against this control because it is its own
        /// DataContext.
        /// </summary>
        public object Translation => Global.LanguageService.Translate;

        #region state machine setup

        //states
        enum States { Idle, First, Wait, Live }

        // triggers (inputs
        enum Trigger { Idle, Init, Message, ButtonMessage, NextState }



        /// <summary>
        /// Created in the constructor with FiringMode.Queued, so a trigger fired inside an entry
        /// action or internal transition runs only after the current one finishes.
        /// </summary>
        StateMachine<States, Trigger> _stateMachine;
        /// <summary>
        /// These carry the RequestModelBase or ButtonMessageModel into the internal transitions.
        /// They are set in SetupStateMachine before any parameterised Fire.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase> _requestTrigger;
        private StateMachine<States, Trigger>.TriggerWithParameters<ButtonMessageModel> _buttonTrigger;
        /// <summary>
        /// Number of accepted Unit1 toe samples in First; InitFirst and InitWait reset it to zero.
        /// </summary>
        int _measCounter;
        /// <summary>
        /// Running sum of samples during First, replaced by their average once enough samples are
        /// in.
        /// </summary>
        double _leftToe1; // first toeMeasurement
        /// <summary>
        /// Latest toe reading in Live, compared against the average held in _leftToe1.
        /// </summary>
        double _leftToe2; // second toeMeasurement
        /// <summary>
        /// Read from the first communication head in Activate; false when there is none.
        /// </summary>
        bool Simulator = false;


        #endregion

        public ScaleIndicatorType ScaleIndicator => Global.ScaleIndicator;

        #region Properties




        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, and blank names raise no event.
        /// Every setter below raises the event even when the value is unchanged.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        bool _showNext = true;
        public bool ShowNext
        {
            get => _showNext;
            set
            {
                _showNext = value;
                OnPropertyChanged();
            }
        }

        bool _showNextIsEnabled = true;
        public bool ShowNextIsEnabled
        {
            get => _showNextIsEnabled;
            set
            {
                _showNextIsEnabled = value;
                OnPropertyChanged();
            }
        }

        bool _AlignVisible = false;
        public bool AlignVisible
        {
            get => _AlignVisible;
            set
            {
                _AlignVisible = value;
                OnPropertyChanged();
            }
        }




        /// <summary>
        /// Selects the vehicle view shown by the bound container: front in Idle and First, rear in
        /// Wait.
        /// </summary>
        AlignVehicleHtmlContainer.SceneEnum _Scene;
        public AlignVehicleHtmlContainer.SceneEnum Scene
        {
            get => _Scene;
            set
            {
                _Scene = value;
                OnPropertyChanged();
            }
        }

        string _LeftText;
        public string LeftText
        {
            get => _LeftText;
            set
            {
                _LeftText = value;
                OnPropertyChanged();
            }
        }

        string _RightText;
        public string RightText
        {
            get => _RightText;
            set
            {
                _RightText = value;
                OnPropertyChanged();
            }
        }

        string _CenterText;
        public string CenterText
        {
            get => _CenterText;
            set
            {
                _CenterText = value;
                OnPropertyChanged();
            }
        }

        bool _LeftArrow = false;
        public bool LeftArrow
        {
            get => _LeftArrow;
            set
            {
                _LeftArrow = value;
                OnPropertyChanged();
            }
        }

        bool  _RightArrow = false;
        public bool RightArrow
        {
            get => _RightArrow;
            set
            {
                _RightArrow = value;
                OnPropertyChanged();
            }
        }


        bool _PressButtonLeftVisible = false;
        public bool PressButtonLeftVisible
        {
            get => _PressButtonLeftVisible;
            set
            {
                _PressButtonLeftVisible = value;
                OnPropertyChanged();
            }
        }








        #endregion

     

        /// <summary>
        /// Stateless calls this for triggers the current state does not accept, so they are logged
        /// at debug level instead of throwing. For example, a button press while Idle ends up here.
        /// </summary>
        private void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            var message = $"Unhandled trigger in MeasureTrailerMenu, state = {state}, trigger = {trigger}";
            Global.Logger.Debug(message);
        }



    

        #region startup stuff

        public AlignVehicle()
        {
            // Set before InitializeComponent so the bindings in the XAML resolve against this
            // control's properties.
            this.DataContext = this;

            InitializeComponent();

            _stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);
            _stateMachine.OnUnhandledTrigger((state, trigger) => PrintUnhandledTrigger(state, trigger));
            SetupStateMachine();

            // Toe2Label stays hidden until Live receives its first toe result.
            Dispatcher.Invoke(() =>
            {
                Toe2Label.Content = "";
                Toe2Label.Visibility = Visibility.Hidden;
            });
        }


        private void SetupStateMachine()
        {
            // Must run before Configure uses the two parameterised triggers in InternalTransition.
            _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
            _buttonTrigger = _stateMachine.SetTriggerParameters<ButtonMessageModel>(Trigger.ButtonMessage);

            // Idle accepts Idle as a reentry, so hiding the control while already idle still runs
            // EnterIdle. Init moves the machine to First.
            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.First)
               
                .OnEntry(() => EnterIdle());


            // Button and request messages are internal transitions here, so InitFirst does not
            // rerun and the counter and sum keep their values between messages.
            _stateMachine.Configure(States.First)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.Wait)
                 .OnEntry(() => InitFirst())
                .InternalTransition(_buttonTrigger, (message, t) => FirstButtonPress(message))
                .InternalTransition(_requestTrigger, (_message, t) => FirstMeasure(_message));



            // Wait handles only button messages; toe results arriving in this state are unhandled
            // and only logged.
            _stateMachine.Configure(States.Wait)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.NextState, States.Live)
#pragma warning disable CS0618 // Type or member is obsolete
                .OnEntry(() => InitWait())
                .InternalTransition(_buttonTrigger, (message, t) => WaitButton(message));
#pragma warning restore CS0618 // Type or member is obsolete

            // Live has no NextState. It is left through Idle, or by LiveButton switching to the
            // setup menu.
            _stateMachine.Configure(States.Live)
                .Permit(Trigger.Idle, States.Idle)
#pragma warning disable CS0618 // Type or member is obsolete
                .OnEntry(() => InitLive())
                .InternalTransition(_buttonTrigger, (message, t) => LiveButton(message))
#pragma warning restore CS0618 // Type or member is obsolete
                .InternalTransition(_requestTrigger, (_message, t) => LiveMeasure(_message));
        }

        /// <summary>
        /// Activation of UserControl, get EventControl
        /// </summary>
        public void Activate()	
        {
            // Init is accepted only from Idle, so the control must have been hidden, which fires
            // Idle, before it is activated again.
            DataContext = this;
            
            Simulator = Global.CommunicationHead.FirstOrDefault()?.Simulator ?? false;

            //setup the help for this control
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.None);
            // A fresh EventControl for each activation; UserControl_IsVisibleChanged removes its
            // handlers and disposes it.
            _ec = new MeasureControl.EventControl();
            _ec.OnButton += Ec_OnButton;
            _ec.OnRequest += Ec_OnRequest;

            ShowNext = true;
            ShowNextIsEnabled = true;
            // Moves Idle to First, which runs InitFirst.
            _stateMachine.Fire(Trigger.Init);
        }

        /// <summary>
        /// Entry action of Idle: resets the view to the front scene and hides the live toe result.
        /// </summary>
        private void EnterIdle()
        {
            Dispatcher.Invoke(() =>
            {
                Toe2Label.Visibility = Visibility.Hidden;
            });

            Scene = SceneEnum.VehicleFront;
        }

        #endregion


        #region first part of the state machine
        /// <summary>
        /// Entry action of First: clears the sample count and sum so the new average starts from
        /// zero.
        /// </summary>
        private void InitFirst()
        {
            Dispatcher.Invoke(() =>
            {
                Toe2Label.Visibility = Visibility.Hidden;
            });

            _measCounter = 0;
            _leftToe1 = 0;
            Scene = SceneEnum.VehicleFront;
            AlignVisible = true;
            PressButtonLeftVisible = true;
        

        }


        /// <summary>
        /// Internal transition in First. A press reported from Unit1 is ignored. Any other side
        /// starts repeated toe requests for that side with target validation off, disables Next and
        /// hides the press prompt.
        /// </summary>
        private void FirstButtonPress(ButtonMessageModel message)
        {
            if (message.Side == EcSide.Unit1)
                return;

            if (message is ButtonMessageModel model)
            {
                _ec.RepeatRequest(
                    new RequestModelToe(model.Side)
                    {
                        TargetValidation = false
                    });
            }

            ShowNextIsEnabled = false;
            PressButtonLeftVisible = false;
        }

        /// <summary>
        /// Internal transition in First for request results; only RequestModelToe results are used.
        /// </summary>
        private void FirstMeasure(RequestModelBase message)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            var mess = message as RequestModelToe;
#pragma warning restore CS0618 // Type or member is obsolete
            if (mess != null)
            {
                // In simulator mode the move to Wait is requested on the first toe result. With
                // queued firing it runs after this method returns, so the sample below is still
                // counted.
                if (Simulator)
                {
                    _stateMachine.Fire(Trigger.NextState);
                }
                // Only Unit1 readings that are numbers count. NaN readings and readings from other
                // sides leave the counter and the sum untouched.
                if ((mess.ReceivedSide == EcSide.Unit1)
                  && !double.IsNaN(mess.Toe)
                  )
                {
                    _measCounter += 1;
                    _leftToe1 += mess.Toe;
                }

                // After the tenth valid sample the sum becomes the average; for example, 10
                // samples summing to 12.5 give 1.25. Repeating then stops and the machine moves to
                // Wait.
                if (_measCounter > 9)
                {
                    _leftToe1 /= _measCounter;
                    _ec.AbortRepeat();
                    _stateMachine.Fire(Trigger.NextState);
                }
            }
        }
        #endregion

        #region second part of the state machine
        /// <summary>
        /// Entry action of Wait: switches to the rear scene, shows the press prompt and re-enables
        /// Next.
        /// </summary>
        private void InitWait()
        {
            _measCounter = 0;

            AlignVisible = true;
            PressButtonLeftVisible = true;
            ShowNextIsEnabled = true;

            Scene = SceneEnum.VehicleRear;
        }

        /// <summary>
        /// Internal transition in Wait. As in First, Unit1 presses are ignored. Another side queues
        /// the move to Live and restarts repeated toe requests for that side, and their results
        /// then reach LiveMeasure.
        /// </summary>
        private void WaitButton(ButtonMessageModel message)
        {
            if (message.Side == EcSide.Unit1)
                return;
            if (message is ButtonMessageModel model)
            {
                _stateMachine.Fire(Trigger.NextState); 
                   _ec.RepeatRequest(
                    new RequestModelToe(model.Side)
                    {
                        TargetValidation = false
                    });
            }
            PressButtonLeftVisible = false;
        }
        #endregion

        #region third part of the state machine
        /// <summary>
        /// Entry action of Live: hides Next, leaving a button press or the home and previous tiles
        /// as the ways out.
        /// </summary>
        private void InitLive()
        {
            ShowNext = false;
        }

        /// <summary>
        /// Any button press in Live, from either side, leaves this screen for the setup menu.
        /// </summary>
        private void LiveButton(ButtonMessageModel message)
        {
            LeaveMenu();
        }

        /// <summary>
        /// Each toe result in Live, from any side, replaces _leftToe2 and redraws the label on the
        /// label's dispatcher.
        /// </summary>
        private void LiveMeasure(RequestModelBase message)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            var mess = message as RequestModelToe;
#pragma warning restore CS0618 // Type or member is obsolete
            if (mess != null)
            {
                _leftToe2 = mess.Toe;
                    Toe2Label.Dispatcher.Invoke(() =>
                {
                    Toe2Label.Visibility = Visibility.Visible;

                    // A NaN in either value shows a red placeholder instead of a number.
                    if (double.IsNaN(_leftToe1)
                       || double.IsNaN(_leftToe2))
                    {
                        Toe2Label.Foreground = new SolidColorBrush(Colors.Red);
                        Toe2Label.Content = "---";
                    }
                    else
                    {
                        // Difference from the First average; for example, 1.30 minus 1.00 gives
                        // 0.30, shown in dark orange as 0.3.
                        var result = (_leftToe1 - _leftToe2);

                        // Colour by magnitude: green below 0.25, dark orange from 0.25 up to but
                        // not including 0.5, red at 0.5 or more.
                        if (System.Math.Abs(result) < 0.5 && System.Math.Abs(result) >= 0.25)
                            Toe2Label.Foreground = new SolidColorBrush(Colors.DarkOrange);
                        else if (System.Math.Abs(result) < 0.25)
                            Toe2Label.Foreground = new SolidColorBrush(Colors.Green);
                        else
                            Toe2Label.Foreground = new SolidColorBrush(Colors.Red);

                        // One decimal place, so 0.24 shows as 0.2 in green while 0.26 shows as 0.3
                        // in orange.
                        Toe2Label.Content = result.ToString("f1");
                    }
                });
            }
        }
        #endregion

        /// <summary>
        /// Clean up moved to MeasureThisAxle
        /// </summary>
        private void LeaveMenu()
        {
            // Runs on the control's dispatcher, both for tile clicks and for LiveButton, which is
            // reached from an EventControl event.
            Dispatcher.Invoke(() =>
            {
                Cursor = Cursors.Arrow;
                MenuBase.ActivateMenu(MenuBase.MenuEnum.Setup);
            });
        }

        #region TileEvents
        /// <summary>
        /// Return to the setup menu, no change to trailer camera settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HomeTile_Click(object sender, EventArgs e)
        {
            //this cannot be called in Task, as camera setting and file storage neess to be across threads!
            LeaveMenu();
        }

        /// <summary>
        /// Exits the Alignvehicle menu and goes back to the Setupmenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrevTile_Click(object sender, EventArgs e)
        {
            //this cannot be called in Task as camera setting and file storage neess to be across threads!
            LeaveMenu();
        }

        /// <summary>
        /// Goes to the next part of the alignment
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NextTile_Click(object sender, EventArgs e)
        {
            // Asks the EventControl to simulate a button press with arguments 0 and 0, instead of
            // firing a trigger directly.
            _ec.SimulateButtonPressed(0, 0);
        }


        #endregion

        #region requesting events

        /// <summary>
        /// Passes each request result to the state machine as the Message trigger. Any exception
        /// from the handlers is caught and only written to the console.
        /// </summary>
        private void Ec_OnRequest(object sender, RequestModelBase e)
        {
            try
            {
#pragma warning disable CS0618 // Type or member is obsolete
                _stateMachine.Fire(_requestTrigger, e);
#pragma warning restore CS0618 // Type or member is obsolete
            }
            catch (Exception)
            {
                Console.WriteLine("Something Went wrong in Ec_OnRequest");
            }
        }

        /// <summary>
        /// Passes button messages on as the ButtonMessage trigger, with the same exception handling
        /// as Ec_OnRequest.
        /// </summary>
        private void Ec_OnButton(object sender, ButtonMessageModel e)
        {
            try
            {
#pragma warning disable CS0618 // Type or member is obsolete
                _stateMachine.Fire(_buttonTrigger, e);
#pragma warning restore CS0618 // Type or member is obsolete
            }
            catch (Exception)
            {
                Console.WriteLine("Something Went wrong in Ec_OnButton");
            }
        }







        /// <summary>
        /// Event trigered when form is set to not visible.  Usefull for cleaning up.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // On hiding, the machine returns to Idle first, and then the EventControl is detached
            // and disposed, so a later Activate starts from Idle with a new one.
            if ((bool)e.NewValue == false)
            {
                _stateMachine.Fire(Trigger.Idle);
                _ec.OnRequest -= Ec_OnRequest;
                _ec.OnButton -= Ec_OnButton;
                _ec.Dispose();
            }
        }


        #endregion




    }
}
