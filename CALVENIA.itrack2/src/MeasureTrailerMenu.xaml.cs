/*
 * Drives the trailer measuring page. A Stateless state machine leads the operator through these
 * steps: trailer-bar setup, head alignment, trailer-bar levelling, per-axle wheel readings, a roll
 * of the vehicle, a second pass of wheel readings in reverse order and a final trailer-bar check.
 * It then computes and stores the results. Activate must run after SetAxleList, because Init sizes
 * the measured-vehicle store from the axle list. Head replies and button presses arrive through
 * EventControl's OnRequest and OnButton events and are fired as parameterised triggers, so each
 * state's internal transition handles its own reply and fires NextState or PreviousState itself.
 * Bound properties switch the HTML scenes and head markers, and hiding the control fires Idle and
 * disposes the EventControl.
 */
namespace CALVENIA.itrack2 {
  /*
  * Measure Trailer Maintool
  */
  using CALVENIA.HomeBase.cs;
  using CALVENIA.HomeBase.Interfaces;
  using CALVENIA.itrack2.Extensions;
  using CALVENIA.itrack2.MeasureControl;
  using CALVENIA.itrack2.MeasureControl.RequestModels;
  using CALVENIA.itrack2.Menus;
  using CALVENIA.itrack2.Persistance;
  using CALVENIA.itrack2.ResourcePlayers;
  using CALVENIA.itrack2.dialogs;
  using CALVENIA.Math;
  using Stateless;

  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Windows.Controls;

  /*
   * Interaction logic for MeasureTrailerMenu.xaml
   */
  public partial class MeasureTrailerMenu : UserControl, Interfaces.IView, INotifyPropertyChanged {
    #region IView

    public ScaleIndicatorType ScaleIndicator { get { return Global.ScaleIndicator; } }

    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Blank names are ignored, so a caller passing an empty string raises no event; the setters
    /// below pass their own names explicitly.
    /// </summary>
    public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = "") {
      if(!String.IsNullOrWhiteSpace(propertyName)) {
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    public object Translate { get { return Global.LanguageService.Translate; } }
    /// <summary>
    /// Reports only the first communication head's simulator flag.
    /// </summary>
    public bool Simulator { get { return Global.CommunicationHead[0].Simulator; } }

    /// <summary>
    /// Each setter below stores the value and raises PropertyChanged with its own name even when
    /// the value is unchanged, so the XAML bindings refresh on every assignment.
    /// </summary>
    public bool ShowOKButton {
      get {
        return _ShowOKButton;
      }
      set {
        _ShowOKButton = value;
        OnPropertyChanged("ShowOKButton");
      }
    }


    public Global.MeasurementMode MeasureMode {
      get {
        return _MeasureMode;
      }
      set {
        _MeasureMode = value;
        OnPropertyChanged("MeasureMode");
      }
    }

    public bool PressButtonLeftVisible {
      get {
        return _PressButtonLeftVisible;
      }
      set {
        _PressButtonLeftVisible = value;
        OnPropertyChanged("PressButtonLeftVisible");
      }
    }

    public ResourcePlayers.PressButtonHtmlContainer.SceneType PressButtonLeftScene {
      get {
        return _PressButtonLeftScene;
      }
      set {
        _PressButtonLeftScene = value;
        OnPropertyChanged("PressButtonLeftScene");
      }
    }

    public bool PressButtonRightVisible {
      get {
        return _PressButtonRightVisible;
      }
      set {
        _PressButtonRightVisible = value;
        OnPropertyChanged("PressButtonRightVisible");
      }
    }

    public ResourcePlayers.PressButtonHtmlContainer.SceneType PressButtonRightScene {
      get {
        return _PressButtonRightScene;
      }
      set {
        _PressButtonRightScene = value;
        OnPropertyChanged("PressButtonRightScene");
      }
    }

    public bool RollVisible {
      get {
        return _RollVisible;
      }
      set {
        _RollVisible = value;
        OnPropertyChanged("RollVisible");
      }
    }

    public ResourcePlayers.RollHtmlContainer.SceneEnum RollScene {
      get {
        return _RollScene;
      }
      set {
        _RollScene = value;
        OnPropertyChanged("RollScene");
      }
    }

    /// <summary>
    /// Formatted roll distance written by UpdateRoll; an empty string clears the display.
    /// </summary>
    public String Distance {
      get {
        return _Distance;
      }
      set {
        _Distance = value;
        OnPropertyChanged("Distance");
      }
    }

    public bool AxlesVisible {
      get {
        return _AxlesVisible;
      }
      set {
        _AxlesVisible = value;
        OnPropertyChanged("AxlesVisible");
      }
    }

    public bool TrailerVisible {
      get {
        return _TrailerVisible;
      }
      set {
        _TrailerVisible = value;
        OnPropertyChanged("TrailerVisible");
      }
    }

    public ResourcePlayers.TrailerHtmlContainer.SceneEnum TrailerScene {
      get {
        return _TrailerScene;
      }
      set {
        _TrailerScene = value;
        OnPropertyChanged("TrailerScene");
      }
    }

    public ResourcePlayers.TrailerHtmlContainer.ArrowType TrailerArrow {
      get {
        return _TrailerArrow;
      }
      set {
        _TrailerArrow = value;
        OnPropertyChanged("TrailerArrow");
      }
    }

    /// <summary>
    /// Formatted trailer-bar camber difference written by UpdateValueTrailerbar; Activate and
    /// ShowTrailerbar reset it to empty.
    /// </summary>
    public String TrailerValue {
      get {
        return _TrailerValue;
      }
      set {
        _TrailerValue = value;
        OnPropertyChanged("TrailerValue");
      }
    }

    public bool TrailerConnectZoomVisible {
      get {
        return _TrailerConnectZoomVisible;
      }
      set {
        _TrailerConnectZoomVisible = value;
        OnPropertyChanged("TrailerConnectZoomVisible");
      }
    }
    #endregion
    #endregion

    #region Members

    #region State machine
    /*
     * State machine for measuring
     * Idle is the starting point
     *
     * Idle -> Setup -> AlignMeasureHeads -> LevelTrailerBar -> TrailerBarOffset -> BeforeRoll -> Roll -> AfterRoll
     *      -> TrailerBarSetupAfter -> TrailerBarCamberAfter -> TrailerBarOffsetAfter -> Done -> Idle
     *
     * AlignMeasureHeads returns to Setup when the heads are not aligned.
     */
    internal enum States {
      Idle,
      AlignMeasureHeads,
      Setup,
      LevelTrailerBar,
      TrailerBarOffset,
      BeforeRoll,
      Roll,
      AfterRoll,
      TrailerBarSetupAfter,
      TrailerBarCamberAfter,
      TrailerBarOffsetAfter,
      Done
    }

    /// <summary>
    /// Idle is fired when the control is hidden and is permitted in every state. Message and
    /// ButtonMessage carry a parameter and are fired only through _requestTrigger and
    /// _buttonTrigger.
    /// </summary>
    public enum Trigger {
      Idle,
      Init,
      Message,
      ButtonMessage,
      PreviousState,
      NextState,
      OkPressed
    }

    StateMachine<States, Trigger> _stateMachine;

    /// <summary>
    /// Parameterised wrappers created in SetupStateMachine: head replies go through the first, head
    /// button presses through the second.
    /// </summary>
    StateMachine<States, Trigger>.TriggerWithParameters<RequestModelBase> _requestTrigger;
    StateMachine<States, Trigger>.TriggerWithParameters<ButtonMessageModel> _buttonTrigger;

    /// <summary>
    /// Wheel diameters below this many millimetres make UpdateRoll show the plain distance from the
    /// start instead of steering towards a half-turn target.
    /// </summary>
    const int MIN_DIAMETER = 100;

    /// <summary>
    /// Largest left-minus-right front distance difference, either way, that AreMeasureHeadsAligned
    /// accepts. For example, 2.0 against 1.0 differs by 1.0 and fails.
    /// </summary>
    const double DISTANCE_TOLERANCE = 0.7;

    #endregion

    List<AxleCriteria> _axles;
    OrderDetail _orderDetail;
    MeasuredVehicleValues _measuredVehicle;
    TrailerCalculations _calculations;

    /// <summary>
    /// Overwritten from the database in Activate.
    /// </summary>
    int _wheelDiameter = 1000; // In mm
    /// <summary>
    /// Per-side wheel counters. They are 0 before the trailer-bar offset reading, count up to the
    /// axle count plus one before the roll, count back down to 1 after it, and are set to -1 when
    /// the control is hidden.
    /// </summary>
    int _currentLeftWheel = 0;
    int _currentRightWheel = 0;
    /// <summary>
    /// Number of axles sharing the first axle's frame id; SaveValues computes it and Calculate
    /// reuses it.
    /// </summary>
    int _lastAxleFrame1 = 0;
    /// <summary>
    /// Subtracted from the wheel counters by the simulator buttons: 0 before the roll, 1 from the
    /// roll on.
    /// </summary>
    int _simAxelAfterOffset = 0;

    /// <summary>
    /// NaN means UpdateRoll has not yet seen a valid distance to measure the roll from.
    /// </summary>
    double _startDistance = Double.NaN;
    /// <summary>
    /// _rollStarted is set once movement beyond 0.15 is seen, and _forward records its direction.
    /// _stop keeps the stop scene and buttons from being reapplied on every reading.
    /// </summary>
    bool _rollStarted = false;
    bool _stop = false;
    bool _forward = false;

    /// <summary>
    /// Side of the last before-roll reading; the roll distance is polled from this side.
    /// </summary>
    EcSide _lastMeasuredSide = EcSide.Unknown;
    /// <summary>
    /// Indexed [RollType, SideType]. Only the BeforeRoll row is written here, and NaN means no
    /// reading yet, which AreMeasureHeadsAligned treats as not aligned.
    /// </summary>
    double[,] _measuredTrailerbarFrontDistance = new double[2, 2] { { Double.NaN, Double.NaN }, { Double.NaN, Double.NaN } };

    EventControl _ec;
    dialogs.HeadsNotAligned _headsNotAlignedDlg = null;

    bool _ShowOKButton;
    Global.MeasurementMode _MeasureMode;
    bool _PressButtonLeftVisible = false;
    PressButtonHtmlContainer.SceneType _PressButtonLeftScene = PressButtonHtmlContainer.SceneType.WheelAdapter;
    bool _PressButtonRightVisible = false;
    PressButtonHtmlContainer.SceneType _PressButtonRightScene = PressButtonHtmlContainer.SceneType.WheelAdapter;
    bool _RollVisible = false;
    RollHtmlContainer.SceneEnum _RollScene;
    String _Distance;
    bool _AxlesVisible = false;
    bool _TrailerVisible = false;
    TrailerHtmlContainer.SceneEnum _TrailerScene;
    TrailerHtmlContainer.ArrowType _TrailerArrow = TrailerHtmlContainer.ArrowType.Hide;
    String _TrailerValue;
    bool _TrailerConnectZoomVisible = false;
    #endregion

    #region Constructor

    public MeasureTrailerMenu() {
      this.InitializeComponent();
      // Immediate firing lets handlers fire NextState or PreviousState from inside an internal
      // transition and have the new state entered before that handler returns.
      _stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Immediate);

      // Replaces Stateless' default exception for an unpermitted trigger with a debug log entry,
      // so an OK press during BeforeRoll, for example, is simply ignored.
      _stateMachine.OnUnhandledTrigger((state, trigger) => PrintUnhandledTrigger(state, trigger));
      SetupStateMachine();
    }

    void PrintUnhandledTrigger(States state, Trigger trigger) {
      string text = "Unhandled trigger in MeasureTrailerMenu, state = " + state.ToString() + ", trigger = " + trigger.ToString();
      Global.Logger.Debug(text);
    }

    void SetupStateMachine() {
      // Setup Triggers
      _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
      _buttonTrigger = _stateMachine.SetTriggerParameters<ButtonMessageModel>(Trigger.ButtonMessage);

      // Idle re-enters itself, so hiding the control while already idle is accepted.
      _stateMachine.Configure(States.Idle)
        .PermitReentry(Trigger.Idle)
        .Permit(Trigger.Init, States.Setup)
        .OnEntry(() => EnterIdle());

      _stateMachine.Configure(States.Setup)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.OkPressed, States.AlignMeasureHeads)
        .PermitIf(_buttonTrigger, States.AlignMeasureHeads)
        .OnEntry(() => EnterSetup());

      // Entering issues one distance request. Its reply, arriving as Message, decides between
      // LevelTrailerBar and a return to Setup.
      _stateMachine.Configure(States.AlignMeasureHeads)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.NextState, States.LevelTrailerBar)
        .Permit(Trigger.PreviousState, States.Setup)
        .OnEntry(() => InitAlignMeasureHeads())
        .InternalTransition(_requestTrigger, (message, t) => EnterAlignMeasureHeads(message));

      _stateMachine.Configure(States.LevelTrailerBar)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.OkPressed, States.TrailerBarOffset)
        .PermitIf(_buttonTrigger, States.TrailerBarOffset)
        .OnEntry(() => InitLevelTrailerBar())
        .InternalTransition(_requestTrigger, (message, t) => EnterLevelTrailerBar(message));

      _stateMachine.Configure(States.TrailerBarOffset)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.NextState, States.BeforeRoll)
        .OnEntry(() => InitTrailerBarOffset())
        .InternalTransition(_requestTrigger, (message, t) => EnterTrailerBarOffset(message));

      // BeforeRoll stays put for presses and replies. It leaves only through NextState, fired once
      // both sides have measured every axle.
      _stateMachine.Configure(States.BeforeRoll)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.NextState, States.Roll)
        .OnEntry(() => InitBeforeRoll())
        .InternalTransition(_buttonTrigger, (message, t) => EnterBeforeRollButton(message))
        .InternalTransition(_requestTrigger, (message, t) => EnterBeforeRoll(message));

      // Roll keeps a repeating distance request running; a head button press ends it.
      _stateMachine.Configure(States.Roll)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.NextState, States.AfterRoll)
        .PermitIf(_buttonTrigger, States.AfterRoll)
        .OnEntry(() => InitRoll())
        .InternalTransition(_requestTrigger, (message, t) => EnterRoll(message));

      // Entering from a button press runs both InitAfterRoll and EnterAfterRollButton, so the
      // press that ends the roll also requests a wheel reading on that side. Later presses use the
      // internal transition.
      _stateMachine.Configure(States.AfterRoll)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.NextState, States.TrailerBarSetupAfter)
        .OnEntry(() => InitAfterRoll())
        .OnEntryFrom(_buttonTrigger, (message, t) => EnterAfterRollButton(message))
        .InternalTransition(_buttonTrigger, (message, t) => EnterAfterRollButton(message))
        .InternalTransition(_requestTrigger, (message, t) => EnterAfterRoll(message));

      _stateMachine.Configure(States.TrailerBarSetupAfter)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.OkPressed, States.TrailerBarCamberAfter)
        .PermitIf(_buttonTrigger, States.TrailerBarCamberAfter)
        .OnEntry(() => InitTrailerBarSetupAfter());

      _stateMachine.Configure(States.TrailerBarCamberAfter)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.OkPressed, States.TrailerBarOffsetAfter)
        .PermitIf(_buttonTrigger, States.TrailerBarOffsetAfter)
        .OnEntry(() => InitTrailerBarCamberAfter())
        .InternalTransition(_requestTrigger, (message, t) => EnterTrailerBarCamberAfter(message)); ;

      _stateMachine.Configure(States.TrailerBarOffsetAfter)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.NextState, States.Done)
        .OnEntry(() => InitTrailerBarOffsetAfter())
        .InternalTransition(_requestTrigger, (message, t) => EnterTrailerBarOffsetAfter(message));

      // Done is normally left by InitDone leaving the menu; the hide handler's Idle then resets
      // the machine.
      _stateMachine.Configure(States.Done)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.NextState, States.Idle)
        .OnEntry(() => InitDone());

      _stateMachine.OnTransitioned(OnEachStateTransition);
    }

    void OnEachStateTransition(StateMachine<States, Trigger>.Transition transition) {
      Console.WriteLine("--------------------------- new transition ---------------------------");
      if(_stateMachine.State.Equals(transition.Destination)) {
        Console.WriteLine("StateMachine.OnStateChange -> Transition Destination/Current State: " + transition.Destination.ToString());
      }
      else {
        Console.WriteLine("StateMachine.OnStateChange -> Current State: " + _stateMachine.State.ToString());
        Console.WriteLine("StateMachine.OnStateChange -> Transition Destination: " + transition.Destination.ToString());
      }
      Console.WriteLine("StateMachine.OnStateChange -> Transition Source: " + transition.Source.ToString());
      Console.WriteLine("StateMachine.OnStateChange -> Transition IsReentry: " + transition.IsReentry.ToString());
      Console.WriteLine("StateMachine.OnStateChange -> Transition Trigger: " + transition.Trigger.ToString());
    }


    #region OnEntry
    void EnterIdle() {
    }

    void EnterSetup() {
      ShowTrailerbar();
    }

    void InitAlignMeasureHeads() {
      // One-shot request for both heads' distances; EnterAlignMeasureHeads handles the reply.
      _ec.Request(new RequestModelDistanceBoth());
    }

    /// <summary>
    /// Only the first item of each CalculateDistance pair is kept, as the before-roll front
    /// distance for that side. A reply of any other type still runs the check on the stored values.
    /// </summary>
    void EnterAlignMeasureHeads(RequestModelBase message) {
      if(message is RequestModelDistanceBoth m) {
        (double, double) leftDistance = _measuredVehicle.CalculateDistance(m.LeftFrontDistance, m.LeftRearDistance);
        (double, double) rightDistance = _measuredVehicle.CalculateDistance(m.RightFrontDistance, m.RightRearDistance);
        _measuredTrailerbarFrontDistance[(int)(RollType.BeforeRoll), (int)(SideType.LeftSide)] = leftDistance.Item1;
        _measuredTrailerbarFrontDistance[(int)(RollType.BeforeRoll), (int)(SideType.RightSide)] = rightDistance.Item1;
      }

      // When the heads are not aligned, the machine returns to Setup, which shows the trailer bar
      // and OK tile again. Any dialog from the check has already closed by then.
      if(AreMeasureHeadsAligned()) {
        _stateMachine.Fire(Trigger.NextState);
      }
      else {
        _stateMachine.Fire(Trigger.PreviousState);
      }

    }

    void InitLevelTrailerBar() {
      // Repeats the camber request so the trailer-bar value updates live until OK.
      // InitTrailerBarOffset then stops the repetition.
      _ec.RepeatRequest(new RequestModelCamberBoth());
    }

    void EnterLevelTrailerBar(RequestModelBase message) {
      if(message is RequestModelCamberBoth m) {
        // With reversed scales the reported sides are swapped before taking left minus right.
        double left = _orderDetail.ScalesIsReverse ? m.RightCamber : m.LeftCamber;
        double right = _orderDetail.ScalesIsReverse ? m.LeftCamber : m.RightCamber;
        UpdateValueTrailerbar(left - right);
      }
    }

    void InitTrailerBarOffset() {
      // The camber repetition is stopped before the single toe/camber/offset request, so the reply
      // handled in this state is the offset reading.
      _ec.AbortRepeat();
      _ec.Request(new RequestModelToeCamberOffsetBoth());
    }

    void EnterTrailerBarOffset(RequestModelBase message) {
      if(message is RequestModelToeCamberOffsetBoth m) {
        _measuredVehicle.SetMeasuredWheels(m, false);
        // Both counters move from 0 to 1 after this reading, so the per-axle readings in
        // BeforeRoll count on from 1.
        _currentLeftWheel++;
        _currentRightWheel++;
        _stateMachine.Fire(Trigger.NextState);
      }
    }

    void InitBeforeRoll() {
      // Hiding OK means the sequence from here on moves only by head button presses and replies.
      SetHeadToFrontAxle();
      ShowOKButton = false;
    }

    void EnterBeforeRollButton(ButtonMessageModel message) {
      // The pattern test here only filters out null.
      if(message is ButtonMessageModel m) {
        _ec.Request(new RequestModelToeCamberOffset(m.Side));
      }
    }

    void EnterBeforeRoll(RequestModelBase message) {
      if(message is RequestModelToeCamberOffset m) {
        // false stores the value as a before-roll reading. When the result reports DataReplaced,
        // the counters and markers are left unchanged.
        MeasuredVehicleValues.SetMeasureResult result = _measuredVehicle.SetMeasuredWheel(m, false);
        EcSide side = result.SaveSideIsLeft ? EcSide.Left : EcSide.Right;
        // Recorded before the DataReplaced check, so a replaced reading still selects the side
        // later polled during the roll.
        _lastMeasuredSide = side;

        if(result.DataReplaced) {
          return;
        }

        // Example with 3 axles: a side's counter starts at 1. Readings take it to 2 (marker moves
        // 1→2) and 3 (marker moves 2→3). The third reading reaches 4, the axle count plus one,
        // where the marker is hidden instead.
        if(side == EcSide.Right) {
          _currentRightWheel++;
          if(_currentRightWheel == _axles.Count + 1) {
            this.Axlelist.Dispatcher.Invoke(() => {
              this.Axlelist.HideRightHead();
            });
          }
          else {
            MoveRightHead(_currentRightWheel - 1, _currentRightWheel);
          }
        }
        else {
          _currentLeftWheel++;

          if(_currentLeftWheel == _axles.Count + 1) {
            this.Axlelist.Dispatcher.Invoke(() => {
              this.Axlelist.HideLeftHead();
            });
          }
          else {
            MoveLeftHead(_currentLeftWheel - 1, _currentLeftWheel);
          }
        }

        // Moves to Roll only when both sides have reached the end; the sides may be measured in
        // any interleaving.
        if(_currentRightWheel == _axles.Count + 1 && _currentLeftWheel == _axles.Count + 1) {
          _stateMachine.Fire(Trigger.NextState);
        }
      }
    }

    void InitRoll() {
      // From the roll on, simulated button presses use the counter minus 1 as the axle number.
      _simAxelAfterOffset = 1;

      this.AxlesVisible = false;
      this.TrailerVisible = false;
      this.RollScene = RollHtmlContainer.SceneEnum.Roll;
      this.RollVisible = true;
      // Distance is polled from the side measured last, with TargetValidation switched off for
      // these readings.
      _ec.RepeatRequest(new RequestModelDistance(_lastMeasuredSide) { TargetValidation = false });
    }

    void EnterRoll(RequestModelBase message) {
      if(message is RequestModelDistance m) {
        (double, double) distance = _measuredVehicle.CalculateDistance(m.FrontDistance, m.RearDistance);
        // Only the first item of the CalculateDistance pair drives the roll display.
        UpdateRoll(distance.Item1);
      }
    }

    void InitAfterRoll() {
      // Stops the roll distance polling before the after-roll wheel readings.
      _ec.AbortRepeat();
      ShowAxlelistAfterRoll();
    }

    void EnterAfterRollButton(ButtonMessageModel message) {
      if(message is ButtonMessageModel m) {
        _ec.Request(new RequestModelToeCamberOffset(m.Side));
      }
    }

    void EnterAfterRoll(RequestModelBase message) {
      if(message is RequestModelToeCamberOffset m) {
        // true stores the value as an after-roll reading. The counters now count down, mirroring
        // BeforeRoll.
        MeasuredVehicleValues.SetMeasureResult result = _measuredVehicle.SetMeasuredWheel(m, true);
        EcSide side = result.SaveSideIsLeft ? EcSide.Left : EcSide.Right;

        if(result.DataReplaced) {
          return;
        }

        // Example with 3 axles: a counter enters at 4. Readings take it to 3 (marker 3→2), then 2
        // (marker 2→1), then 1, where the marker is hidden. Once both sides are at 1, the machine
        // moves on to the trailer-bar checks.
        if(side == EcSide.Right) {
          _currentRightWheel--;
          if(_currentRightWheel == 1) {
            this.Axlelist.Dispatcher.Invoke(() => {
              this.Axlelist.HideRightHead();
            });
          }
          else {
            MoveRightHead(_currentRightWheel, _currentRightWheel - 1);
          }
        }
        else {
          _currentLeftWheel--;
          if(_currentLeftWheel == 1) {
            this.Axlelist.Dispatcher.Invoke(() => {
              this.Axlelist.HideLeftHead();
            });
          }
          else {
            MoveLeftHead(_currentLeftWheel, _currentLeftWheel - 1);
          }
        }

        if(_currentRightWheel == 1 && _currentLeftWheel == 1) {
          _stateMachine.Fire(Trigger.NextState);
        }
      }
    }

    void InitTrailerBarSetupAfter() {
      ShowTrailerbar();
    }

    void InitTrailerBarCamberAfter() {
      // Same live camber display as LevelTrailerBar, repeated until OK is pressed.
      _ec.RepeatRequest(new RequestModelCamberBoth());
    }

    void EnterTrailerBarCamberAfter(RequestModelBase message) {
      if(message is RequestModelCamberBoth m) {
        double left = _orderDetail.ScalesIsReverse ? m.RightCamber : m.LeftCamber;
        double right = _orderDetail.ScalesIsReverse ? m.LeftCamber : m.RightCamber;
        UpdateValueTrailerbar(left - right);
      }
    }

    void InitTrailerBarOffsetAfter() {
      _ec.AbortRepeat();
      _ec.Request(new RequestModelToeCamberOffsetBoth());
    }

    void EnterTrailerBarOffsetAfter(RequestModelBase message) {
      if(message is RequestModelToeCamberOffsetBoth m) {
        // Stored as after-roll trailer-bar values; the counters are not touched here.
        _measuredVehicle.SetMeasuredWheels(m, true);
        _stateMachine.Fire(Trigger.NextState);
      }
    }

    void InitDone() {
      ShowOKButton = false;
      // The heads are powered off before the results are computed and saved.
      _ec.Request(new RequestModelPowerOff(EcSide.Both));
      // A failure while saving is written to the console and shown in a message box on the UI
      // thread; the menu is left either way.
      try {
        SaveValues();
      }
      catch(Exception ex) {
        Console.WriteLine("Something Went wrong in SaveValues: " + ex.Message);
        this.Dispatcher.Invoke(() => System.Windows.MessageBox.Show(ex.Message));
      }
      this.RollScene = RollHtmlContainer.SceneEnum.None;
      LeaveMenu();
    }

    /// <summary>
    /// Resets all four front distances to NaN. The loops use enum values as indexes, so RollType
    /// and SideType values must stay within 0 and 1 to fit the 2×2 array.
    /// </summary>
    void ClearTrailerBarDistance() {
      foreach(int roll in Enum.GetValues(typeof(RollType))) {
        foreach(int side in Enum.GetValues(typeof(SideType))) {
          _measuredTrailerbarFrontDistance[roll, side] = Double.NaN;
        }
      }
    }
    #endregion

    #endregion

    #region Public
    /// <summary>
    /// Must be called before Activate, since Init sizes the measured-vehicle store from this list.
    /// The field holds the same list reference that the caller passed in.
    /// </summary>
    public void SetAxleList(List<AxleCriteria> axleList) {

      this.Axlelist.Clear();
      _axles = axleList;
      axleList.AddToITrackAxleList(false, this.Axlelist);
      this.UpdateLayout();
    }
    public void Activate() {
      // The current order is read first; its ScalesIsReverse flag is used throughout the run.
      _orderDetail = DbHandler.Instance.CurrentOrderDetail;
      this.TrailerArrow = TrailerHtmlContainer.ArrowType.Hide;
      this.TrailerValue = "";
      if(DbHandler.Instance.GetVehicleType() != (int)VehicleTypes.Trailer) {
        this.TrailerConnectZoomVisible = false;
      }

      // In simulation only, reversal is applied on both simulated heads here, and the EventControl
      // flag below is set to false. With real heads, the EventControl carries the order's flag
      // instead.
      if(_orderDetail.ScalesIsReverse && Global.CommunicationHead[0].Simulator) {
        // Set simulate recersed for both scales
        Global.CommunicationHead[0].ScalesIsReverse = true;
        Global.CommunicationHead[1].ScalesIsReverse = true;
      }
      _wheelDiameter = DbHandler.Instance.GetWheelDiameter();
      HomeBase.cs.Frame frame = DbHandler.Instance.GetCurrentFrame(false);
      // A frame whose HorsiontalRef is above DbHandler.NoValue selects After_Adjustement; a
      // missing frame or no value selects Before_Adjustement. SaveValues later saves under this
      // mode.
      if(frame != null && frame.HorsiontalRef > DbHandler.NoValue) {
        this.MeasureMode = Global.MeasurementMode.After_Adjustement;
      }
      else {
        this.MeasureMode = Global.MeasurementMode.Before_Adjustement;
      }

      // A new EventControl is created on each activation; the hide handler unsubscribes and
      // disposes it.
      _ec = new EventControl();
      Init();


      _ec.UseSmallScales = false;
      if(Global.CommunicationHead[1].Simulator) {
        _ec.ScalesIsReversed = false;
      }
      else {
        _ec.ScalesIsReversed = _orderDetail.ScalesIsReverse;
      }
      _ec.OnButton += Ec_OnButton;
      _ec.OnRequest += Ec_OnRequest;
      _ec.SimSet(-2d, 1d);

      // Power-on is requested before Init is fired, so Setup starts with the heads switched on.
      _ec.Request(new RequestModelPowerOn(EcSide.Both));

      _stateMachine.Fire(Trigger.Init);
    }

    void Init() {
      ClearTrailerBarDistance();
      _simAxelAfterOffset = 0;
      // Sized as the axle count plus one, the same bound at which BeforeRoll stops counting.
      int numberOfMeasuredWheels = _axles.Count + 1;
      _measuredVehicle = new MeasuredVehicleValues(numberOfMeasuredWheels, _orderDetail.ScalesIsReverse);

      _startDistance = Double.NaN;
      _rollStarted = false;
      _stop = false;
      _forward = false;
      _currentLeftWheel = 0;
      _currentRightWheel = 0;
      _lastMeasuredSide = EcSide.Unknown;
      Global.CommunicationHead[0].SimAxleNo = 0;
      Global.CommunicationHead[1].SimAxleNo = 0;
    }

    /// <summary>
    /// Exceptions are caught here because nothing can await this async void handler; they are only
    /// written to the console.
    /// </summary>
    async void Ec_OnRequest(object sender, RequestModelBase e) {
      try {
        await _stateMachine.FireAsync(_requestTrigger, e);
      }
      catch {
        Console.WriteLine("Something Went wrong in Ec_OnRequest");
      }
    }

    /// <summary>
    /// Same pattern for head button presses, fired through _buttonTrigger.
    /// </summary>
    async void Ec_OnButton(object sender, ButtonMessageModel e) {
      try {
        await _stateMachine.FireAsync(_buttonTrigger, e);
      }
      catch {
        Console.WriteLine("Something Went wrong in Ec_OnButton");
      }
    }

    /// <summary>
    /// Both move helpers block until the axle list's Dispatcher has run the move, so the marker is
    /// updated before the handler fires any trigger.
    /// </summary>
    void MoveRightHead(int oldPos, int newPos) {
      this.Axlelist.Dispatcher.Invoke(() => {
        this.Axlelist.MoveRightHead(oldPos, newPos);
      });
    }

    void MoveLeftHead(int oldPos, int newPos) {
      this.Axlelist.Dispatcher.Invoke(() => {
        this.Axlelist.MoveLeftHead(oldPos, newPos);
      });
    }

    /// <summary>
    ///  Save values
    /// </summary>
    void SaveValues() {
      // offset stays 0, so the first axle's values anchor frame 1.
      int offset = 0;
      // Values are sorted by distance before TrailerCalculations is built from them.
      _measuredVehicle.SortValuesByDistance();

      _calculations = new TrailerCalculations(_measuredVehicle);

      _lastAxleFrame1 = 0;
      // Counts every axle whose FrameCriteriaId equals the first axle's, wherever it sits; the
      // code below treats the first _lastAxleFrame1 entries as frame 1.
      int frame = _axles[0].FrameCriteriaId;
      foreach(AxleCriteria a in _axles) {
        if(a.FrameCriteriaId == frame) {
          _lastAxleFrame1++;
        }
      }

      // Takes half the right-minus-left toe at index 0, minus the same at the last frame-1 index,
      // then divides by 1000. Example: right 4 and left 2 at index 0 give 1; right 1 and left 1 at
      // the last index give 0; so frontToe is 0.001.
      double frontToe = ((_measuredVehicle.GetRightToe(true, offset) - _measuredVehicle.GetLeftToe(true, offset)) / 2 -
                           (_measuredVehicle.GetRightToe(true, _lastAxleFrame1 - 1) - _measuredVehicle.GetLeftToe(true, _lastAxleFrame1 - 1)) / 2) /
                        1000d;

      // Scales the tangent of that angle by a fixed factor; for frontToe 0.001 this gives about
      // 0.0015.
      double measuredDistance = 1.5067499876022339 * Math.Tan(frontToe);

      _calculations.CalculateCenterLinesFrame1(offset, _lastAxleFrame1, measuredDistance);

      // Trailers with more than one frame-1 axle use the overload with a start index of offset +
      // 1; every other case uses the two-argument overload.
      if(DbHandler.Instance.GetVehicleType() == (int)VehicleTypes.Trailer && _lastAxleFrame1 > 1) {
        _calculations.CalculateCenterLinesFrame2(offset + 1, _lastAxleFrame1, _axles.Count);
      }
      else {
        _calculations.CalculateCenterLinesFrame2(_lastAxleFrame1, _axles.Count);
      }

      Calculate(this.MeasureMode == Global.MeasurementMode.After_Adjustement);
    }

    /// <summary>
    /// Merges the new calculations into the axles and wheels the database already holds for the
    /// first frame's number under this mode, then saves them frame by frame.
    /// </summary>
    void Calculate(bool isAfter) {
      List<Wheel> lwheels = null;
      List<Wheel> rwheels = null;
      List<double> slopes = new List<double>();

      int axleIx = 0;

      List<FrameCriteria> frames = DbHandler.Instance.GetCriteriaFrames();

      // Nulls from the database become empty lists, so every axle is then appended as new.
      List<Axle> axles = DbHandler.Instance.GetAxlesAndWheels(out lwheels, out rwheels, isAfter, frames[0].FrameNumber);
      if(axles == null) axles = new List<Axle>();
      if(lwheels == null) lwheels = new List<Wheel>();
      if(rwheels == null) rwheels = new List<Wheel>();

      foreach(AxleCriteria a in _axles) {
        Wheel wheel = lwheels.GetWheel(axleIx);
        Wheel rightWheel = rwheels.GetWheel(axleIx);
        int axleIndex = axleIx + 1;
        Axle axle = axles.GetAxle(axleIx, a);

        _calculations.CalculateLeftWheel(wheel, axleIndex, _lastAxleFrame1);
        // A wheel with a positive WheelId replaces the entry at the same index; any other wheel is
        // appended. This keeps lwheels in _axles order; the right wheels and axles follow the same
        // rule.
        if(wheel.WheelId > 0)
          lwheels[axleIx] = wheel;
        else
          lwheels.Add(wheel);

        _calculations.CalculateRightWheel(rightWheel, axleIndex, _lastAxleFrame1);
        if(rightWheel.WheelId > 0)
          rwheels[axleIx] = rightWheel;
        else
          rwheels.Add(rightWheel);

        _calculations.CalculateAxleAndWheels(axle, wheel, rightWheel, DbHandler.Instance.CurrentOrderDetail.SinglesidedSteerbox, DbHandler.Instance.IsRightHandDrive());
        if(axle.AxleId > 0)
          axles[axleIx] = axle;
        else
          axles.Add(axle);

        axleIx++;
      }

      // Save per frame
      List<Axle> measuredAxleList = new List<Axle>();
      int axle2Ix = 0;
      // axle2Ix runs across all frames, so the wheel lists must be in the order in which the
      // frames return their saved axles.
      foreach(FrameCriteria f in frames) {
        double parallelism = 0;
        slopes.Clear();

        List<Axle> axleList = new List<Axle>();
        // parallelism can come back NaN, in which case nothing is saved for it below.
        axleList = _calculations.CalculateFrame(f, axles, _lastAxleFrame1 - 1, out parallelism);
        measuredAxleList.Clear();
        measuredAxleList = DbHandler.Instance.SaveAxles(axleList, isAfter, f.FrameNumber);
        foreach(Axle a in measuredAxleList) {
          DbHandler.Instance.SaveWheels(a.AxleId, lwheels[axle2Ix], rwheels[axle2Ix]);
          axle2Ix++;
        }

        if(f.FrameNumber == 1)
          DbHandler.Instance.SaveCenterLine(f.FrameNumber, _calculations.CenterLineAfterRollFrame1);
        else
          DbHandler.Instance.SaveCenterLine(f.FrameNumber, _calculations.CenterLineAfterRollFrame2);

        // Set on every frame iteration, always to frame 1's center line.
        Global.CenterLine = _calculations.CenterLineAfterRollFrame1;


        // Not always a parallelism values ...
        if(!Double.IsNaN(parallelism)) {
          DbHandler.Instance.SaveParallelism(f.FrameNumber, isAfter, parallelism);
        }

      }

      _calculations.PrintDebugToFile("MeasureTrailerBarTool.csv");

      // Save empty wheels
      if(!isAfter) {
        // On a before-adjustment run where nothing is yet stored under the true flag for the first
        // frame, placeholder axles and wheels are saved under that flag.
        IEnumerable<Axle> saveList = DbHandler.Instance.GetAxles(true, frames[0].FrameNumber);
        if(saveList == null || saveList.Count() == 0) {
          List<Axle> axleList = new List<Axle>();
          lwheels.Clear();
          rwheels.Clear();

          foreach(AxleCriteria ac in _axles) {
            Wheel wheel = new Wheel();
            Wheel wheel2 = new Wheel();
            DbHandler.Instance.NoMeasureWheel(ref wheel);
            DbHandler.Instance.NoMeasureWheel(ref wheel2);
            lwheels.Add(wheel);
            rwheels.Add(wheel2);

            Axle axle = new Axle();
            DbHandler.Instance.NoMeasureAxle(ref axle);
            axle.AxleNumber = ac.AxleNumber;
            axle.AxleType = ac.AxleType;
            axle.Driven = ac.Driven;
            axleList.Add(axle);
            axleIx++;
          }

          axle2Ix = 0;
          foreach(FrameCriteria f in frames) {
            List<Axle> axleSave = new List<Axle>();
            // Frame 1 takes the first _lastAxleFrame1 placeholders and frame 2 the rest; any other
            // frame number gets an empty list.
            if(f.FrameNumber == 1) {
              // First frame has the frontaxle
              for(axleIx = 0; axleIx < _lastAxleFrame1; axleIx++) {
                axleSave.Add(axleList[axleIx]);
              }
            }

            if(f.FrameNumber == 2) {
              // Second frame has the rear axles
              for(axleIx = _lastAxleFrame1; axleIx < axleList.Count; axleIx++) {
                axleSave.Add(axleList[axleIx]);
              }
            }

            measuredAxleList.Clear();
            measuredAxleList = DbHandler.Instance.SaveAxles(axleSave, true, f.FrameNumber);
            foreach(Axle a in measuredAxleList) {
              DbHandler.Instance.SaveWheels(a.AxleId, lwheels[axle2Ix], rwheels[axle2Ix]);
              axle2Ix++;
            }
          }
        }
      }
    }

    /// <summary>
    /// Rebuilds the axle list and shows each side's marker at counter minus 1, which is where
    /// BeforeRoll left it; at this point the counters hold the axle count plus one.
    /// </summary>
    void ShowAxlelistAfterRoll() {
      this.RollVisible = false;
      this.Distance = "";
      this.Axlelist.Dispatcher.Invoke(() => {
        this.Axlelist.Clear();
        _axles.AddToITrackAxleList(false, this.Axlelist);
        this.UpdateLayout();
        this.Axlelist.ShowLeftHead(_currentLeftWheel - 1);
        this.Axlelist.ShowRightHead(_currentRightWheel - 1);
      });

      this.AxlesVisible = true;
      PressButtonLeftVisible = true;
      PressButtonRightVisible = true;
    }

    /// <summary>
    /// value is left minus right camber. It is divided by 1000 before RadiansToDegrees, so it is
    /// treated as thousandths of a radian. Beyond ±5.41 in those units an arrow shows the
    /// direction: 6.0 shows Up, -6.0 shows Down, and 3.0 shows no arrow.
    /// </summary>
    void UpdateValueTrailerbar(double value) {
      this.TrailerValue = Lenght.Format(Angle.RadiansToDegrees(value / 1000), Global.HomeBaseConfiguration.UnitLenght, 2);
      if(value > 5.41) {
        this.TrailerArrow = TrailerHtmlContainer.ArrowType.Up;
      }
      else if(value < -5.41) {
        this.TrailerArrow = TrailerHtmlContainer.ArrowType.Down;
      }
      else {
        this.TrailerArrow = TrailerHtmlContainer.ArrowType.Hide;
      }
    }

    /// <summary>
    /// Shows the trailerbar page.
    /// </summary>
    void ShowTrailerbar() {
      this.AxlesVisible = false;
      this.PressButtonRightVisible = false;
      this.Distance = "";
      this.RollVisible = false;
      this.TrailerVisible = true;
      this.PressButtonLeftScene = PressButtonHtmlContainer.SceneType.TrailerBar;
      this.PressButtonLeftVisible = false;

      // Trailers get the sight scene and the zoom overlay. Other vehicle types get the kingpin
      // scene, and the zoom flag stays as Activate set it.
      if(DbHandler.Instance.GetVehicleType() == (int)VehicleTypes.Trailer) {
        this.TrailerScene = TrailerHtmlContainer.SceneEnum.Sight;
        this.TrailerConnectZoomVisible = true;
      }
      else {
        this.TrailerScene = TrailerHtmlContainer.SceneEnum.Kingpin;
      }
      this.TrailerValue = "";
      // OK is the way forward out of each trailer-bar state.
      this.ShowOKButton = true;
    }

    /// <summary>
    /// Called for each polled distance during the roll. The first valid reading becomes the start,
    /// and NaN readings only show "---".
    /// </summary>
    void UpdateRoll(double distance) {
      if(Double.IsNaN(distance)) {
        this.Distance = "---";
      }
      else if(Double.IsNaN(_startDistance)) {
        _startDistance = distance;
      }
      else if(!_rollStarted) {
        // Motion beyond 0.15 either way starts the roll. Small wheels just switch to the distance
        // scene. Otherwise a falling distance counts as forward and a rising one as backward, with
        // the arrow scenes swapped when the scales are reversed.
        if(_wheelDiameter < MIN_DIAMETER && Math.Abs(_startDistance - distance) > 0.15) {
          _rollStarted = true;
          this.RollScene = RollHtmlContainer.SceneEnum.Distance;
        }
        else if(_startDistance - distance > 0.15) {
          _rollStarted = true;
          _forward = true;
          if(_orderDetail.ScalesIsReverse) {
            this.RollScene = RollHtmlContainer.SceneEnum.Backward;
          }
          else {
            this.RollScene = RollHtmlContainer.SceneEnum.Forward;
          }
        }
        else if(distance - _startDistance > 0.15) {
          _rollStarted = true;
          _forward = false;
          if(_orderDetail.ScalesIsReverse) {
            this.RollScene = RollHtmlContainer.SceneEnum.Forward;
          }
          else {
            this.RollScene = RollHtmlContainer.SceneEnum.Backward;
          }
        }
      }
      else if(_wheelDiameter >= MIN_DIAMETER) {
        // The target is half a wheel circumference from the start, in metres for a diameter in mm:
        // 1000 mm gives 1000·π/2000 ≈ 1.571, so rolling forward from 3.0 the target is about
        // 1.429.
        double rollLength = ((double)_wheelDiameter * Math.PI) / (2 * 1000);
        double targetDistance = _startDistance + (_forward ? -rollLength : rollLength);
        // delta is the remaining offset from the target. For a forward roll the display sign is
        // flipped, so the same physical remainder shows with the same sign in either direction.
        double delta = distance - targetDistance;
        this.Distance = Lenght.Format(_forward ? delta : -delta, Global.HomeBaseConfiguration.UnitLenght, 2);

        // min/max roll distance = 10 cm -> tolerans of 1 cm ->
        // tjek på start stop = 9 til 11 cm
        double tempStop = 0.1;
        // Example: rolling forward to target 1.429, a reading of 1.50 gives delta 0.071, inside
        // 0.1. Stop shows and both press buttons appear once. Between 0.1 and 0.11 the scene is
        // left as it is, so a reading hovering at the border does not toggle it.
        if(Math.Abs(delta) < tempStop) {
          if(!_stop) {
            _stop = true;
            this.RollScene = RollHtmlContainer.SceneEnum.Stop;
            this.PressButtonRightVisible = true;
            this.PressButtonLeftVisible = true;
          }
        }
        // delta below -0.11 shows Backward (Forward with reversed scales). For a forward roll this
        // means it went past the target; for a backward roll the target is not yet reached. Either
        // way the stop is re-armed.
        if(delta < -(tempStop + 0.01)) {
          _stop = false;
          if(_orderDetail.ScalesIsReverse) {
            this.RollScene = RollHtmlContainer.SceneEnum.Forward;
          }
          else {
            this.RollScene = RollHtmlContainer.SceneEnum.Backward;
          }
        }
        // delta above 0.11 shows Forward (Backward with reversed scales). For a forward roll the
        // target is not yet reached; for a backward roll it went past the target.
        if(delta > (tempStop + 0.01)) {
          _stop = false;
          if(_orderDetail.ScalesIsReverse) {
            this.RollScene = RollHtmlContainer.SceneEnum.Backward;
          }
          else {
            this.RollScene = RollHtmlContainer.SceneEnum.Forward;
          }
        }
      }
      else {
        // For small wheels only the distance rolled from the start is shown, with no target.
        this.Distance = Lenght.Format(Math.Abs(distance - _startDistance), Global.HomeBaseConfiguration.UnitLenght, 2);
      }
    }

    /// <summary>
    /// Switches from the trailer scene to the axle view for BeforeRoll, with both wheel-adapter
    /// press buttons visible.
    /// </summary>
    void SetHeadToFrontAxle() {
      this.TrailerVisible = false;
      this.RollVisible = false;
      this.Distance = "";
      this.TrailerConnectZoomVisible = false;
      this.AxlesVisible = true;
      this.Dispatcher.Invoke(() => {
        this.Axlelist.ShowLeftHead(0);
        this.Axlelist.ShowRightHead(1);
      });
      this.PressButtonLeftScene = PressButtonHtmlContainer.SceneType.WheelAdapter;
      this.PressButtonRightScene = PressButtonHtmlContainer.SceneType.WheelAdapter;
      this.PressButtonLeftVisible = true;
      this.PressButtonRightVisible = true;
    }


    #region ui events
    /// <summary>
    /// Measure left axle
    /// </summary>
    private void LeftSimButton_Click(object sender, EventArgs e) {
      // With reversed scales the left simulator button presses the right head, using the right
      // counter. The axle number sent is the counter minus _simAxelAfterOffset.
      if(_orderDetail.ScalesIsReverse) {
        _ec.SimulateButtonPressed(_currentRightWheel - _simAxelAfterOffset, (int)(EcSide.Right));
      }
      else {
        _ec.SimulateButtonPressed(_currentLeftWheel - _simAxelAfterOffset, (int)(EcSide.Left));
      }
    }

    /// <summary>
    /// Measure right axle
    /// </summary>
    private void RightSimButton_Click(object sender, EventArgs e) {
      // Mirror of the left button: with reversed scales it presses the left head with the left
      // counter.
      if(_orderDetail.ScalesIsReverse) {
        _ec.SimulateButtonPressed(_currentLeftWheel - _simAxelAfterOffset, (int)(EcSide.Left));
      }
      else {
        _ec.SimulateButtonPressed(_currentRightWheel - _simAxelAfterOffset, (int)(EcSide.Right));
      }
    }

    private void OK_Tile_Click(object sender, EventArgs e) {
      // Logged and ignored in states that do not permit OkPressed.
      _stateMachine.Fire(Trigger.OkPressed);
    }

    private void HomeTile_Click(object sender, EventArgs e) {
      LeaveMenu();
    }
    #endregion
    #endregion

    #region Private

    void LeaveMenu() {
      // Undoes the simulator reversal that Activate set, before switching menus.
      if(Global.CommunicationHead[0].Simulator) {
        Global.CommunicationHead[0].ScalesIsReverse = false;
        Global.CommunicationHead[1].ScalesIsReverse = false;
      }
      // Dispatched to the UI thread because callers include state-machine handlers and the dialog
      // path.
      this.Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Main));
    }

    private bool AreMeasureHeadsAligned() {
      int rollType = (int)(RollType.BeforeRoll);
      bool result = false;
      // A missing reading on either side counts as not aligned, and no dialog is shown.
      if(Double.IsNaN(_measuredTrailerbarFrontDistance[rollType, (int)(SideType.LeftSide)]) || Double.IsNaN(_measuredTrailerbarFrontDistance[rollType, (int)SideType.RightSide])) {
        return false;
      }
      // Left minus right above 0.7 tells the dialog to show the left head, or the right with
      // reversed scales; below -0.7 shows the opposite head. Example: 2.0 and 1.0 differ by 1.0,
      // so the left head is shown.
      if((_measuredTrailerbarFrontDistance[rollType, (int)SideType.LeftSide] - _measuredTrailerbarFrontDistance[rollType, (int)SideType.RightSide]) > DISTANCE_TOLERANCE) {
        bool showLeftHead = !_orderDetail.ScalesIsReverse;
        ShowHeadsNotAlignedDialog(showLeftHead);
      }
      else if((_measuredTrailerbarFrontDistance[rollType, (int)SideType.LeftSide] - _measuredTrailerbarFrontDistance[rollType, (int)SideType.RightSide]) < -DISTANCE_TOLERANCE) {
        bool showLeftHead = _orderDetail.ScalesIsReverse;
        ShowHeadsNotAlignedDialog(showLeftHead);
      }
      else {
        result = true;
      }
      return result;
    }

    /// <summary>
    /// The modal dialog runs synchronously on the UI thread, so the caller's PreviousState fires
    /// only after it closes. A false result leaves the menu, and the machine still returns to Setup
    /// afterwards.
    /// </summary>
    void ShowHeadsNotAlignedDialog(bool showLeftHead) {
      this.Dispatcher.Invoke(() => {
        _headsNotAlignedDlg = new HeadsNotAligned();
        if(!_headsNotAlignedDlg.IsActive) {
          if(showLeftHead) {
            _headsNotAlignedDlg.LeftHead();
          }
          else {
            _headsNotAlignedDlg.RightHead();
          }
          bool? dialogResult = _headsNotAlignedDlg.ShowDialog();
          if(dialogResult == false) {
            LeaveMenu();
          }

          _headsNotAlignedDlg.Close();
        }
      }
      );
    }

    #endregion

    /// <summary>
    /// Release all communications
    /// </summary>
    private void UserControl_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e) {
      // Only hiding is handled. The machine is sent to Idle, the EventControl events are unhooked
      // and it is disposed, and the counters are set to -1.
      if(!((bool)e.NewValue)) {
        _stateMachine.Fire(Trigger.Idle);
        _ec.OnRequest -= Ec_OnRequest;
        _ec.OnButton -= Ec_OnButton;
        _ec.Dispose();
        _currentLeftWheel = -1;
        _currentRightWheel = -1;
        this.RollScene = RollHtmlContainer.SceneEnum.None;
      }
    }
  }
}
