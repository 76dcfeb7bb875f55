/*
 * Runs a diagnostics screen that reads two receiver units' IDs and then runs receiver, service or
 * deviation tests on them. A Stateless state machine drives it. Each state's entry action sends
 * requests through an EventControl. Each reply comes back through Ec_OnRequest as the
 * parameterised Message trigger, and the current state's internal transition handles it. When a
 * handler has enough data it fires the next trigger, moving from the ID phase to Default, or from
 * a test's unit 1 phase to unit 2 and back to Default. Activate must run before any trigger needs
 * _ec, and hiding the control disposes _ec and returns the machine to Idle.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Stateless;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.MeasureControl;
using System.Diagnostics;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for DiagnoseMenu.xaml
    /// </summary>
    public partial class DiagnoseMenu : UserControl, Interfaces.IView, INotifyPropertyChanged
    {
        /// <summary>
        /// Selects which of the two result panels ShowResultView makes visible.
        /// </summary>
        private enum ResultView
        {
            Receiver,
            Service,
            None
        }
        /// <summary>
        /// The flow is Idle, then GetReciever1Id, then GetReciever2Id, then Default. From Default
        /// one test runs and each test ends back in Default. Service and Deviation run in two
        /// phases, the second phase for the second unit.
        /// </summary>
        internal enum States
        {
            Idle,
            GetReciever1Id,
            GetReciever2Id,
            Default,
            RecieverTest1,
            RecieverTest2,
            Service,
            ServiceUnit2,
            Deviation,
            DeviationUnit2
        }
        /// <summary>
        /// Message carries a RequestModelBase reply through _requestTrigger. Idle is permitted from
        /// every state and returns the machine to Idle.
        /// </summary>
        internal enum Trigger
        {
            Idle,
            Init,
            GetReciever1IdCompleted,
            MeasurementDone,
            ReceiverTest1TileClicked,
            ReceiverTest2TileClicked,
            ServiceTileClicked,
            DeviationTileClicked,
            ServiceUnit1Completed,
            DeviationUnit1Completed,
            ButtonMessage,
            Message
        }

        /// <summary>
        /// A new instance is created on each Activate and disposed when the control is hidden, so
        /// it is null until Activate first runs.
        /// </summary>
        private EventControl _ec;
        private readonly StateMachine<States, Trigger> _stateMachine;
        /// <summary>
        /// Typed wrapper for Trigger.Message. It is created in SetupStateMachine before any
        /// InternalTransition uses it, and Ec_OnRequest fires it with each reply.
        /// </summary>
        private StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase> _requestTrigger;

        /// <summary>
        /// Scratch values shared by the reply handlers and overwritten by each reply. The two
        /// distances persist between receiver tests until a new distance reply replaces them.
        /// </summary>
        private int _serialNumber;
        private double _toe;
        private double _frontDistance;
        private double _rearDistance;
        private EcSide _side;
        /// <summary>
        /// Names the unit whose Service or Deviation phase is running. The Init methods set these
        /// and the Enter handlers read them to label result rows.
        /// </summary>
        private string _activeReceiverId;
        private EcSide _activeUnit;

        public object Translation => Global.LanguageService.Translate;


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, and blank names raise no event.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private string _Receiver1ID;
        public string Receiver1ID
        {
            get => _Receiver1ID;
            set
            {
                _Receiver1ID = value;
                OnPropertyChanged();
            }
        }
        private string _Receiver2ID;
        public string Receiver2ID
        {
            get => _Receiver2ID;
            set
            {
                _Receiver2ID = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Set true on entering Default and false when a test starts.
        /// </summary>
        private bool _IsMeasurementDone;
        public bool IsMeasurementDone
        {
            get => _IsMeasurementDone;
            set
            {
                _IsMeasurementDone = value;
                OnPropertyChanged();
            }
        }
        public DiagnoseMenu()
        {
            InitializeComponent();

            // In Queued mode, a Fire called from inside a handler waits until the current
            // transition finishes. This lets the reply handlers fire the next trigger from within
            // an internal transition.
            _stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);
            // Triggers a state does not accept are logged rather than thrown. Late or out-of-order
            // replies therefore only produce a debug line.
            _stateMachine.OnUnhandledTrigger((state, trigger) => PrintUnhandledTrigger(state, trigger));
            SetupStateMachine();
        }
        private void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            var s = $"Unhandled trigger in {nameof(DiagnoseMenu)}, state = {state}, trigger = {trigger}";
            Global.Logger.Debug((s ?? ""));
        }
        private void SetupStateMachine()
        {
            _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
            // Re-entering Idle is allowed, and Idle has no entry action, so hiding an already idle
            // control changes nothing. Init is accepted only from Idle.
            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.GetReciever1Id);

            // The entry action sends the request, and the reply is handled as an internal
            // transition, so OnEntry is not run again.
            _stateMachine.Configure(States.GetReciever1Id)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.GetReciever1IdCompleted, States.GetReciever2Id)
                .OnEntry(InitGetReciever1Id)
                .InternalTransition(_requestTrigger, (message, t) => EnterGetRecieverIds(message));

            _stateMachine.Configure(States.GetReciever2Id)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.MeasurementDone, States.Default)
                .OnEntry(InitGetReciever2Id)
                .InternalTransition(_requestTrigger, (message, t) => EnterGetRecieverIds(message));

            // Default has no internal transition for Message, so any reply arriving here is logged
            // as unhandled.
            _stateMachine.Configure(States.Default)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ReceiverTest1TileClicked, States.RecieverTest1)
                .Permit(Trigger.ReceiverTest2TileClicked, States.RecieverTest2)
                .Permit(Trigger.ServiceTileClicked, States.Service)
                .Permit(Trigger.DeviationTileClicked, States.Deviation)
                .OnEntry(InitDefault);

            // Both receiver tests share EnterRecieverTest and differ only in the unit their entry
            // action asks.
            _stateMachine.Configure(States.RecieverTest1)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.MeasurementDone, States.Default)
                .OnEntry(InitRecieverTest1)
                .InternalTransition(_requestTrigger, (message, t) => EnterRecieverTest(message));

            _stateMachine.Configure(States.RecieverTest2)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.MeasurementDone, States.Default)
                .OnEntry(InitRecieverTest2)
                .InternalTransition(_requestTrigger, (message, t) => EnterRecieverTest(message));

            // Service covers unit 1, then ServiceUnit2 covers unit 2, and only then does it return
            // to Default. Deviation below has the same two-phase shape.
            _stateMachine.Configure(States.Service)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ServiceUnit1Completed, States.ServiceUnit2)
                .OnEntry(InitService)
                .InternalTransition(_requestTrigger, (message, t) => EnterService(message));

            _stateMachine.Configure(States.ServiceUnit2)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.MeasurementDone, States.Default)
                .OnEntry(InitServiceUnit2)
                .InternalTransition(_requestTrigger, (message, t) => EnterService(message));

            _stateMachine.Configure(States.Deviation)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.DeviationUnit1Completed, States.DeviationUnit2)
                .OnEntry(InitDeviation)
                .InternalTransition(_requestTrigger, (message, t) => EnterDeviation(message));

            _stateMachine.Configure(States.DeviationUnit2)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.MeasurementDone, States.Default)
                .OnEntry(InitDeviationUnit2)
                .InternalTransition(_requestTrigger, (message, t) => EnterDeviation(message));
        }







        /// <summary>
        /// The reply arrives later as a Message trigger and is handled by EnterGetRecieverIds.
        /// </summary>
        private void InitGetReciever1Id()
        {
            _ec.Request(new RequestModelBase[]
            {
                new RequestModelUnitInfo(EcSide.Unit0)
            });
        }
        private void InitGetReciever2Id()
        {
            _ec.Request(new RequestModelBase[]
            {
                new RequestModelUnitInfo(EcSide.Unit1)
            });
        }
        /// <summary>
        /// Traced case: a Unit0 reply while in GetReciever1Id stores the serial and moves to
        /// GetReciever2Id, whose entry asks Unit1. The Unit1 reply then moves to Default. A reply
        /// for the unit a state does not expect fires a trigger that state does not permit, so it
        /// is only logged. Other message types are ignored.
        /// </summary>
        private void EnterGetRecieverIds(RequestModelBase message)
        {
            if (message is RequestModelUnitInfo unitInfo)
            {
                if (unitInfo.ReceivedSide == EcSide.Unit0)
                {
                    Receiver1ID = unitInfo.Serial;
                    // The state change itself is queued and runs after this handler returns, as
                    // set up by Queued mode.
                    _stateMachine.Fire(Trigger.GetReciever1IdCompleted);
                }
                else if (unitInfo.ReceivedSide == EcSide.Unit1)
                {
                    Receiver2ID = unitInfo.Serial;
                    _stateMachine.Fire(Trigger.MeasurementDone);
                }

            }
        }
        private void InitDefault()
        {
            IsMeasurementDone = true;
        }

        /// <summary>
        /// Sends three separate requests. Only the RequestModelReceiverTest reply ends the test, so
        /// unit info and distance fill the panel only if their replies arrive before it.
        /// </summary>
        private void InitRecieverTest1()
        {
            ClearReciverTest();
            _ec.Request(new RequestModelBase[]
            {
                new RequestModelUnitInfo(EcSide.Unit0)
            });
            _ec.Request(new RequestModelBase[]
            {
                new RequestModelDistance(EcSide.Unit0){TargetValidation = false}
            });
            _ec.Request(new RequestModelBase[]
            {
                new RequestModelReceiverTest(EcSide.Unit0){TargetValidation = false} //receive receivertest values 
            });
            IsMeasurementDone = false;
        }
        private void InitRecieverTest2()
        {
            ClearReciverTest();
            _ec.Request(new RequestModelBase[]
            {
                new RequestModelUnitInfo(EcSide.Unit1)
            });
            _ec.Request(new RequestModelBase[]
            {
                new RequestModelDistance(EcSide.Unit1){TargetValidation = false}
            });
            _ec.Request(new RequestModelBase[]
            {
                new RequestModelReceiverTest(EcSide.Unit1){TargetValidation = false} //receive receivertest values 
            });
            IsMeasurementDone = false;
        }
        /// <summary>
        /// Shared by both receiver test states and dispatched on the reply's runtime type. The
        /// receiver test reply finalises the panel, powers the unit off and returns to Default.
        /// </summary>
        private void EnterRecieverTest(RequestModelBase message)
        {
            switch (message)
            {
                case RequestModelUnitInfo unitInfo:
                    if (message is RequestModelUnitInfo)
                    {
                        _side = unitInfo.ReceivedSide;
                        receiverTestResult.SwVersion = unitInfo.Version;
                        // A non-numeric serial makes Convert.ToInt32 throw FormatException.
                        // Ec_OnRequest catches and logs it, and the rest of this case is skipped.
                        // A null serial converts to 0.
                        _serialNumber = Convert.ToInt32(unitInfo.Serial);
                        receiverTestResult.SerialNumber = unitInfo.Serial;
                    }
                    break;
                case RequestModelDistance distance:
                    if (message is RequestModelDistance)
                    {
                        _frontDistance = distance.FrontDistance;
                        _rearDistance = distance.RearDistance;
                    }
                    break;
                case RequestModelReceiverTest receiverTest:
                    if (message is RequestModelReceiverTest)
                    {
                        // The side comes from the test reply's Side, not ReceivedSide, and it
                        // decides how the reflex counts below are mapped.
                        _side = receiverTest.Side;
                        _toe = receiverTest.Toe;

                        // NaN shows as "- - -"; otherwise one decimal, e.g. 12.34 becomes "12.3".
                        receiverTestResult.ToeValue = double.IsNaN(_toe) ? "- - -" : _toe.ToString("f1");
                        receiverTestResult.Side = _side;
                        // Uses the last stored distances, which are 0 before the first distance
                        // reply and otherwise come from an earlier reply.
                        receiverTestResult.FrontDistance = double.IsNaN(_frontDistance) ? "- - -" : _frontDistance.ToString("f1");
                        receiverTestResult.RearDistance = double.IsNaN(_rearDistance) ? "- - -" : _rearDistance.ToString("f1");
                        // Left maps rear to the right receiver's approved bins and front to the
                        // left's, and Right swaps them. Any other side leaves the empty strings
                        // set by ClearReciverTest.
                        if (_side == EcSide.Left)
                        {
                            receiverTestResult.RearReflexes = $"{receiverTest.AppBinsRightReceiver}";
                            receiverTestResult.FrontReflexes = $"{receiverTest.AppBinsLeftReceiver}";
                        }
                        else if (_side == EcSide.Right)
                        {
                            receiverTestResult.RearReflexes = $"{receiverTest.AppBinsLeftReceiver}";
                            receiverTestResult.FrontReflexes = $"{receiverTest.AppBinsRightReceiver}";
                        }
                        // The unit reported in the reply is powered off before the state returns
                        // to Default.
                        _ec.Request(new RequestModelBase[]
                        {
                            new RequestModelPowerOff(_side)
                        });
                        _stateMachine.Fire(Trigger.MeasurementDone);
                    }
                    break;
            }
        }


        /// <summary>
        /// Results are cleared only here, at the start of the unit 1 phase, so both units' rows end
        /// up in one list.
        /// </summary>
        private void InitService()
        {
            serviceResult.ClearResults();
            _activeReceiverId = Receiver1ID;
            _activeUnit = EcSide.Unit0;
            IsMeasurementDone = false;

            _ec.Request(new RequestModelBase[]
            {
                new RequestModelReceiverTest(EcSide.Unit0){TargetValidation = false} //receive receivertest values 
            });
            // EnterService matches only RequestModelReceiverTest, so the reply to this distance
            // request is ignored.
            _ec.Request(new RequestModelBase[]
            {
                new RequestModelDistance(EcSide.Unit0){TargetValidation = false},
            });
        }
        /// <summary>
        /// This phase does not clear serviceResult, so unit 2 rows are added after unit 1's.
        /// </summary>
        private void InitServiceUnit2()
        {
            _activeReceiverId = Receiver2ID;
            _activeUnit = EcSide.Unit1;
            _ec.Request(new RequestModelBase[]
            {
                new RequestModelReceiverTest(EcSide.Unit1){TargetValidation = false} //receive receivertest values 
            });
            _ec.Request(new RequestModelBase[]
            {
                new RequestModelDistance(EcSide.Unit1){TargetValidation = false},
            });
        }
        /// <summary>
        /// Shared by both service phases. _activeReceiverId labels each row, e.g. "1234: Total Hits
        /// Right Receiver", and _activeUnit tags which unit it belongs to.
        /// </summary>
        private void EnterService(RequestModelBase message)
        {
            if (message is RequestModelReceiverTest receiverTest)
            {
                _serialNumber = Convert.ToInt32(_activeReceiverId);
                receiverTestResult.SerialNumber = _activeReceiverId;
                _side = receiverTest.ReceivedSide;
                _toe = receiverTest.Toe;
                serviceResult.AddResult($"{_serialNumber}: Total Hits Right Receiver", receiverTest.TotHitsRightReceiver, _activeUnit);
                serviceResult.AddResult($"{_serialNumber}: Total Bins Right Receiver", receiverTest.TotBinsRightReceiver, _activeUnit);
                serviceResult.AddResult($"{_serialNumber}: Approved Bins Right Receiver", receiverTest.AppBinsRightReceiver, _activeUnit);
                serviceResult.AddResult($"{_serialNumber}: Total Hits In Approved Bins Right Receiver", receiverTest.TotAppHitsRightReceiver, _activeUnit);
                serviceResult.AddResult($"{_serialNumber}: Total Hits Left Receiver", receiverTest.TotHitsLeftReceiver, _activeUnit);
                serviceResult.AddResult($"{_serialNumber}: Total Bins Left Receiver", receiverTest.TotBinsLeftReceiver, _activeUnit);
                serviceResult.AddResult($"{_serialNumber}: Approved Bins Left Receiver", receiverTest.AppBinsLeftReceiver, _activeUnit);
                serviceResult.AddResult($"{_serialNumber}: Total Hits In Approved Bins Left Receiver", receiverTest.TotAppHitsLeftReceiver, _activeUnit);
                _ec.Request(new RequestModelBase[]
                {
                    new RequestModelPowerOff(_side)
                });

                // The current state decides the next step: after unit 1 it starts unit 2, and
                // after unit 2 it returns to Default.
                if (_stateMachine.State == States.Service)
                    _stateMachine.Fire(Trigger.ServiceUnit1Completed);
                else if (_stateMachine.State == States.ServiceUnit2)
                    _stateMachine.Fire(Trigger.MeasurementDone);
            }
        }
        /// <summary>
        /// Clears the shared result list and makes unit 1, with the first receiver ID, the active
        /// unit before requesting its deviation test.
        /// </summary>
        private void InitDeviation()
        {
            serviceResult.ClearResults();
            _activeReceiverId = Receiver1ID;
            _activeUnit = EcSide.Unit0;
            IsMeasurementDone = false;
            _ec.Request(new RequestModelBase[]
            {
                new RequestModelDeviationTest(EcSide.Unit0){TargetValidation = false}
            });
        }


        private void InitDeviationUnit2()
        {
            _activeReceiverId = Receiver2ID;
            _activeUnit = EcSide.Unit1;
            _ec.Request(new RequestModelBase[]
            {
                new RequestModelDeviationTest(EcSide.Unit1){TargetValidation = false}
            });
        }
        /// <summary>
        /// An invalid deviation result is recorded as NaN instead of its value. Like the service
        /// test, it powers the unit off and advances by checking the current state.
        /// </summary>
        private void EnterDeviation(RequestModelBase message)
        {
            if (message is RequestModelDeviationTest deviationTest)
            {
                _serialNumber = Convert.ToInt32(_activeReceiverId);
                receiverTestResult.SerialNumber = _activeReceiverId;
                _side = deviationTest.ReceivedSide;
                receiverTestResult.Side = _side;
                var deviation = deviationTest.IsValid ? deviationTest.Deviation : double.NaN;
                serviceResult.AddResult($"{_serialNumber}: Standard deviation Toe", deviation, _activeUnit);
                _ec.Request(new RequestModelBase[]
                {
                    new RequestModelPowerOff(_side)
                });
                if (_stateMachine.State == States.Deviation)
                    _stateMachine.Fire(Trigger.DeviationUnit1Completed);
                else if (_stateMachine.State == States.DeviationUnit2)
                    _stateMachine.Fire(Trigger.MeasurementDone);
            }
        }

        #region Interface IView
        /// <summary>
        /// Writes the transition's destination, source, reentry flag and trigger to the console.
        /// When the current state equals the destination, both are printed as one line.
        /// </summary>
        private void OnEachStateTransition(StateMachine<States, Trigger>.Transition transition)
        {
            Console.WriteLine("--------------------------- new transition ---------------------------");
            if (_stateMachine.State.Equals(transition.Destination))
            {
                Console.WriteLine("StateMachine.OnStateChange -> Transition Destination/Current State: " + transition.Destination);
            }
            else
            {
                Console.WriteLine("StateMachine.OnStateChange -> Current State: " + _stateMachine.State);
                Console.WriteLine("StateMachine.OnStateChange -> Transition Destination: " + transition.Destination);
            }
            Console.WriteLine("StateMachine.OnStateChange -> Transition Source: " + transition.Source);
            Console.WriteLine("StateMachine.OnStateChange -> Transition IsReentry: " + transition.IsReentry);
            Console.WriteLine("StateMachine.OnStateChange -> Transition Trigger: " + transition.Trigger);
        }
        /// <summary>
        /// _ec must be created and subscribed before Init fires, because GetReciever1Id's entry
        /// action immediately sends a request through it and its reply must reach Ec_OnRequest.
        /// Init is accepted only from Idle.
        /// </summary>
        public void Activate()
        {
            viewBase.ShowBattery = false;
            viewBase.ShowBeforeAfter = false;

            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.Diagnose);

            ClearReciverTest();
            _ec = new EventControl();
            _ec.OnRequest += Ec_OnRequest;
            _stateMachine.Fire(Trigger.Init);
        }
        /// <summary>
        /// Every reply becomes a Message trigger for the current state. Exceptions thrown by the
        /// handlers, such as a failed serial conversion, are written to Trace and swallowed, and
        /// the state does not advance.
        /// </summary>
        private void Ec_OnRequest(object sender, RequestModelBase e)
        {
            try
            {
                _stateMachine.Fire(_requestTrigger, e);
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"Something Went wrong in Ec_OnRequest: {ex.Message}");
            }
        }
        #endregion
        /// <summary>
        /// Resets every receiver panel field to empty, with the side set to Left, so the values of
        /// a previous test are not shown.
        /// </summary>
        private void ClearReciverTest()
        {
            receiverTestResult.Side = EcSide.Left;
            receiverTestResult.SideText = String.Empty;
            receiverTestResult.SerialNumber = "";
            receiverTestResult.FrontReflexes = "";
            receiverTestResult.RearReflexes = "";
            receiverTestResult.FrontDistance = String.Empty;
            receiverTestResult.RearDistance = String.Empty;
            receiverTestResult.ToeValue = "";
            receiverTestResult.SwVersion = "";
        }

        #region Buttons
        private void SetupTile_Click(object sender, EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.Setup);
        }
        private void CompareTile_Click(object sender, EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.CalibrationCompare);
        }
        /// <summary>
        /// The panel is shown and cleared even when the machine is not in Default. In that case the
        /// trigger is only logged as unhandled.
        /// </summary>
        private void ReceiverTest1Tile_Click(object sender, EventArgs e)
        {
            ShowResultView(ResultView.Receiver);
            ClearReciverTest();
            _stateMachine.Fire(Trigger.ReceiverTest1TileClicked);
        }
        private void ReceiverTest2Tile_Click(object sender, EventArgs e)
        {
            ShowResultView(ResultView.Receiver);
            ClearReciverTest();
            _stateMachine.Fire(Trigger.ReceiverTest2TileClicked);
        }
        /// <summary>
        /// The service panel is not cleared here, because InitService clears it when the transition
        /// is accepted.
        /// </summary>
        private void ServiceTile_Click(object sender, EventArgs e)
        {
            ShowResultView(ResultView.Service);
            _stateMachine.Fire(Trigger.ServiceTileClicked);
        }
        private void DeviationTile_Click(object sender, EventArgs e)
        {
            ShowResultView(ResultView.Service);
            _stateMachine.Fire(Trigger.DeviationTileClicked);
        }
        #endregion

        #region ResultPanel
        /// <summary>
        /// Shows the result panel for the given view and hides the other one.
        /// </summary>
        /// <param name="menu">The result panel to show (Receiver/Service/None)</param>
        private void ShowResultView(ResultView menu)
        {
            // Hidden, unlike Collapsed, keeps the panel's layout space in WPF.
            switch (menu)
            {
                case ResultView.Receiver:
                    receiverTestResult.Visibility = Visibility.Visible;
                    serviceResult.Visibility = Visibility.Hidden;
                    break;
                case ResultView.Service:
                    receiverTestResult.Visibility = Visibility.Hidden;
                    serviceResult.Visibility = Visibility.Visible;
                    break;
                case ResultView.None:
                    receiverTestResult.Visibility = Visibility.Hidden;
                    serviceResult.Visibility = Visibility.Hidden;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Setup happens in Activate, so only the hidden case is handled here. It unsubscribes
        /// before disposing _ec, then fires Idle, which every state accepts.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (((bool)e.NewValue) == false)
            {
                ClearReciverTest();
                ShowResultView(ResultView.None);
                _ec.OnRequest -= Ec_OnRequest;
                _ec.Dispose();
                _stateMachine.Fire(Trigger.Idle);
            }
        }



    }
}
