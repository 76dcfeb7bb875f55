/*
 * A WPF control that runs a two-pass wheel measurement for a vehicle with a combined towbar tool
 * position, driven by a Stateless state machine that EventControl button and request events feed.
 * Activate loads order data, creates EventControl, calls Init, subscribes to its events, powers
 * both heads on and fires Init, which moves Idle to BeforeRoll. In BeforeRoll each button press
 * requests a toe/camber/offset reading for that side, and the reply walks that side's head from
 * the last position down to 0. Roll then guides the operator through a roll with repeated distance
 * readings. AfterRoll measures again from position 0 upward, and Done powers off, calculates,
 * saves and returns to the main menu. The per-side wheel indices, side-done flags and
 * _measuredVehicle are the state these steps share.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.itrack2.Extensions;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Menus;
using CALVENIA.itrack2.Persistance;
using CALVENIA.itrack2.ResourcePlayers;
using CALVENIA.Math;
using CALVENIA.WPFUtilities;
using Stateless;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace CALVENIA.itrack2
{
  /// <summary>
  /// Interaction logic for MeasureCombinedTowbarTool.xaml
  /// </summary>
  public partial class MeasureCombinedTowbarTool : System.Windows.Controls.UserControl, CALVENIA.itrack2.Interfaces.IView, System.ComponentModel.INotifyPropertyChanged
  {
    /// <summary>
    /// Message and ButtonMessage are bound to payload types in SetupStateMachine and must be fired
    /// through _requestTrigger and _buttonTrigger.
    /// </summary>
    public enum Trigger
    {
      Idle,
      Init,
      ButtonPressed,
      Message,
      ButtonMessage,
      Previous,
      NextState,
      OkPressed,
    }
    /// <summary>
    /// Values are explicit; the machine configured in SetupStateMachine moves through Idle,
    /// BeforeRoll, Roll, AfterRoll and Done.
    /// </summary>
    internal enum States
    {
      Idle = 0,
      AlignMeasureHeads = 1,
      Setup = 2,
      LevelTrailerBar = 3,
      TrailerBarOffset = 4,
      BeforeRoll = 5,
      Roll = 6,
      AfterRoll = 7,
      TrailerBarSetupAfter = 8,
      TrailerBarCamberAfter = 9,
      TrailerBarOffsetAfter = 10,
      Done = 11,
      Exit = -1,
    }

    /// <summary>
    /// When _wheelDiameter is below this, UpdateRoll shows the absolute distance rolled in either
    /// direction instead of counting down to a target based on the diameter.
    /// </summary>
    private const int MIN_DIAMETER = 100;
    /// <summary>
    /// A new instance is created on each Activate and disposed when the control is hidden; its
    /// events are turned into state machine triggers.
    /// </summary>
    public MeasureControl.EventControl Ec { get; set; }

    public ScaleIndicatorType ScaleIndicator => Global.ScaleIndicator;
    #region INotifyPropertyChanged
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Blank names are ignored, so an empty or whitespace name raises no event.
    /// </summary>
    public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
    {
      if (!string.IsNullOrWhiteSpace(propertyName))
        this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }
    #endregion
    #region -- StateMachine ------------

    /// <summary>
    /// Created in Queued mode, so a Fire issued from inside an entry or internal-transition action
    /// runs only after that action returns, not nested inside it.
    /// </summary>
    private Stateless.StateMachine<MeasureCombinedTowbarTool.States, MeasureCombinedTowbarTool.Trigger> _stateMachine;
    /// <summary>
    /// Parameterised form of Trigger.Message carrying the reply to an EventControl request.
    /// </summary>
    private Stateless.StateMachine<MeasureCombinedTowbarTool.States, MeasureCombinedTowbarTool.Trigger>.TriggerWithParameters<CALVENIA.itrack2.MeasureControl.RequestModels.RequestModelBase> _requestTrigger;
    /// <summary>
    /// Parameterised form of Trigger.ButtonMessage carrying a head button press and its side.
    /// </summary>
    private Stateless.StateMachine<MeasureCombinedTowbarTool.States, MeasureCombinedTowbarTool.Trigger>.TriggerWithParameters<CALVENIA.itrack2.MeasureControl.ButtonMessageModel> _buttonTrigger;

    public object Translate => Global.LanguageService.Translate;

    /// <summary>
    /// Only head 0 is checked.
    /// </summary>
    public bool Simulator => Global.CommunicationHead[0].Simulator;

    private CALVENIA.itrack2.ResourcePlayers.PressButtonHtmlContainer.SceneType  _PressButtonLeftScene = ResourcePlayers.PressButtonHtmlContainer.SceneType.WheelAdapter;
    private Global.MeasurementMode _MeasureMode;

    private CALVENIA.itrack2.ResourcePlayers.RollHtmlContainer.SceneEnum _RollScene;
    /// <summary>
    /// Replaced from the database in Activate. UpdateRoll uses it for the roll length diameter * PI
    /// / 2000, e.g. 1000 gives about 1.571.
    /// </summary>
    private int _wheelDiameter = 1000;
    /// <summary>
    /// Current position index of the left head. It counts down from _noOfAxles - 1 to 0 before the
    /// roll and up from 0 after it, and is set to -1 when the control is hidden.
    /// </summary>
    private int _currentLeftWheel = 0;
    private int _currentRightWheel = 0;
    /// <summary>
    /// Number of axles whose FrameCriteriaId equals the first axle's. It is also the position index
    /// of the tool.
    /// </summary>
    private int _lastAxleFrame1 = 0;
    /// <summary>
    /// Axle count plus one, because one extra measured position is taken by the towbar tool.
    /// </summary>
    private int _noOfAxles = 0;
    private int _toolIndex = 0;
    /// <summary>
    /// NaN until UpdateRoll receives its first valid reading, which becomes the reference for
    /// direction and target.
    /// </summary>
    private double _startDistance = double.NaN;
    private string _Distance;
    private bool _rollStarted = false;
    /// <summary>
    /// True while the Stop scene is shown, so the buttons are made visible only once per arrival at
    /// the target.
    /// </summary>
    private bool _stop = false;
    private bool _forward = false;
    /// <summary>
    /// Right-hand drive flag from the database. InitRoll uses it to pick the side that is polled
    /// for distance.
    /// </summary>
    private bool _rightSteer = false;
    private bool _leftSideDone = false;
    private bool _rightSideDone = false;
    private bool _steeringLockVisible = false;
    private bool _PressButtonLeftVisible = false;
    private bool _PressButtonRightVisible = false;
    private ResourcePlayers.PressButtonHtmlContainer.SceneType _PressButtonRightScene = ResourcePlayers.PressButtonHtmlContainer.SceneType.WheelAdapter;
    private bool _RollVisible = false;
    private bool _AxlesVisible = false;

    public Global.MeasurementMode MeasureMode
    {
      get { return this._MeasureMode; }
      set { this._MeasureMode = value; this.OnPropertyChanged("MeasureMode"); }
    }

    public bool SteeringLockVisible
    {
      get { return this._steeringLockVisible; }
      set { this._steeringLockVisible = value; OnPropertyChanged("SteeringLockVisible"); }
    }

    public bool PressButtonLeftVisible
    {
      get { return this._PressButtonLeftVisible; }
      set { this._PressButtonLeftVisible = value; OnPropertyChanged("PressButtonLeftVisible"); }
    }

    public CALVENIA.itrack2.ResourcePlayers.PressButtonHtmlContainer.SceneType PressButtonLeftScene
    {
      get { return this._PressButtonLeftScene; }
      set { this._PressButtonLeftScene = value; this.OnPropertyChanged("PressButtonLeftScene"); }
    }

    public bool PressButtonRightVisible
    {
      get { return this._PressButtonRightVisible; }
      set { this._PressButtonRightVisible = value; this.OnPropertyChanged("PressButtonRightVisible"); }
    }

    public ResourcePlayers.PressButtonHtmlContainer.SceneType PressButtonRightScene
    {
      get { return this._PressButtonRightScene; }
      set { this._PressButtonRightScene = value; OnPropertyChanged("PressButtonRightScene"); }
    }

    public bool RollVisible
    {
      get { return _RollVisible; }
      set { _RollVisible = value; OnPropertyChanged("RollVisible"); }
    }

    public CALVENIA.itrack2.ResourcePlayers.RollHtmlContainer.SceneEnum RollScene
    {
      get { return this._RollScene; }
      set { this._RollScene = value; OnPropertyChanged("RollScene"); }
    }

    public string Distance
    {
      get { return this._Distance; }
      set { _Distance = value; OnPropertyChanged("Distance"); }
    }

    public bool AxlesVisible
    {
      get { return _AxlesVisible; }
      set { this._AxlesVisible = value; OnPropertyChanged("AxlesVisible"); }
    }


    private List<CALVENIA.HomeBase.cs.AxleCriteria> _axles;
    private CALVENIA.HomeBase.cs.OrderDetail _orderDetail;



    CALVENIA.itrack2.Menus.TrailerCalculations _calculations;
    CALVENIA.itrack2.Menus.MeasuredVehicleValues _measuredVehicle;



    /// <summary>
    /// The machine starts in Idle. OnUnhandledTrigger replaces Stateless's default of throwing with
    /// a debug log, so a trigger that is not allowed in the current state is ignored.
    /// </summary>
    public MeasureCombinedTowbarTool()
    {
      InitializeComponent();
      _stateMachine = new Stateless.StateMachine<MeasureCombinedTowbarTool.States, MeasureCombinedTowbarTool.Trigger>(MeasureCombinedTowbarTool.States.Idle, Stateless.FiringMode.Queued);
      _stateMachine.OnUnhandledTrigger((state, trigger) => this.PrintUnhandledTrigger(state, trigger));
      SetupStateMachine();
    }

    /// <summary>
    /// This makes debugging easier.
    /// </summary>
    /// <param name="state">The state what was requested</param>
    /// <param name="trigger">The trigger what caused it</param>
    private void PrintUnhandledTrigger(States state, Trigger trigger)
    {
      // Logging only; the message is never null.
      string message = $"Unhandled trigger in MeasureCombinedTowbarTool, state = {state.ToString()}, trigger = {trigger.ToString()}";
      Global.Logger.Debug(message ?? "");
    }
    #region -- StateMachine Setup ---------------------------
    /// <summary>
    /// Transitions are Idle -Init-&gt; BeforeRoll -NextState-&gt; Roll -NextState or button-&gt;
    /// AfterRoll -NextState-&gt; Done -NextState-&gt; Idle, and Trigger.Idle returns to Idle from
    /// every configured state. Readings and presses are handled as internal transitions, so they
    /// run their handlers without re-running entry actions.
    /// </summary>
    private void SetupStateMachine()
    {
      _requestTrigger = _stateMachine.SetTriggerParameters<RequestModelBase>(Trigger.Message);
      _buttonTrigger = _stateMachine.SetTriggerParameters<ButtonMessageModel>(Trigger.ButtonMessage);
      _stateMachine.Configure(States.Idle)
        .PermitReentry(Trigger.Idle)
        .Permit(Trigger.Init, States.BeforeRoll)
        .OnEntry(() => EnterIdle());
      _stateMachine.Configure(States.BeforeRoll)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.NextState, States.Roll)
        .OnEntry(() => InitBeforeRoll())
        .InternalTransition<ButtonMessageModel>(_buttonTrigger, (message, t) => EnterBeforeRollButton(message))
        .InternalTransition<RequestModelBase>(_requestTrigger, (message, t) => EnterBeforeRoll(message));
      _stateMachine.Configure(States.Roll)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.NextState, States.AfterRoll)
        .PermitIf(_buttonTrigger, States.AfterRoll)
        .OnEntry(() => InitRoll())
        .OnExit(() => ExitRoll())
        .InternalTransition<RequestModelBase>(_requestTrigger, (message, t) => EnterRoll(message));
      _stateMachine.Configure(States.AfterRoll)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.NextState, States.Done)
        .OnEntry(() => InitAfterRoll())
        .OnEntryFrom(_buttonTrigger, (message, t) => EnterAfterRollButton(message))
        .InternalTransition<ButtonMessageModel>(_buttonTrigger, (message, t) => EnterAfterRollButton(message))
        .InternalTransition<RequestModelBase>(_requestTrigger, (message, t) => EnterAfterRoll(message));
      _stateMachine.Configure(States.Done)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.NextState, States.Idle)
        .OnEntry(() => this.InitDone());
    }

    /// <summary>
    /// Writes one combined line when the machine already reports the destination state, and
    /// separate current and destination lines otherwise.
    /// </summary>
    private void OnEachStateTransition(Stateless.StateMachine<States, Trigger>.Transition transition)
    {
      Console.WriteLine("--------------------------- new transition ---------------------------");
      if (_stateMachine.State.Equals(transition.Destination))
        Console.WriteLine("StateMachine.OnStateChange -> Transition Destination/Current State: " + transition.Destination.ToString());
      else
      {
        Console.WriteLine("StateMachine.OnStateChange -> Current State: " + _stateMachine.State.ToString());
        Console.WriteLine("StateMachine.OnStateChange -> Transition Destination: " + transition.Destination.ToString());
      }
      Console.WriteLine("StateMachine.OnStateChange -> Transition Source: " + transition.Source.ToString());
      Console.WriteLine("StateMachine.OnStateChange -> Transition IsReentry: " + transition.IsReentry.ToString());
      Console.WriteLine("StateMachine.OnStateChange -> Transition Trigger: " + transition.Trigger.ToString());
    }

    #region -- StateMachine - Idle --------------
    private void EnterIdle()
    {
    }
    #endregion

    #region -- StateMachine - BeforeRoll --------------
    private void InitBeforeRoll()
    {
    }

    /// <summary>
    /// The request's reply comes back through Ec_OnRequest as a Message trigger and is handled by
    /// EnterBeforeRoll. A null message fails the pattern and sends nothing.
    /// </summary>
    private void EnterBeforeRollButton(ButtonMessageModel message)
    {
      if (message is ButtonMessageModel buttonMessage)
      {
        Ec.Request(new RequestModelToeCamberOffset(buttonMessage.Side));
      }
    }

    /// <summary>
    /// Stores the reading as before-roll data. It then moves the reporting side's head one position
    /// toward 0, or hides it and marks the side done when it was already at 0. Example with 4
    /// positions: the left index starts at 3, so a left reply moves the head from 4 to 3 on screen
    /// and sets the index to 2.
    /// </summary>
    private void EnterBeforeRoll(RequestModelBase message)
    {
      if (message is RequestModelToeCamberOffset slopeRequest)
      {
        Menus.MeasuredVehicleValues.SetMeasureResult result = _measuredVehicle.SetMeasuredWheel(slopeRequest, false);
        EcSide side = result.SaveSideIsLeft ? EcSide.Left : EcSide.Right;

        // A reading that replaced stored data leaves the head and index where they are, so
        // measuring the same wheel again does not skip a position.
        if (result.DataReplaced)
          return;

        // Left side
        if (side == EcSide.Left)
        {
          if (_currentLeftWheel == 0)
          {                                        // Last wheel
            PressButtonLeftVisible = false;
            this.Axlelist.Dispatcher.Invoke(new Action(() => { this.Axlelist.HideLeftHead(); }));
            _leftSideDone = true;
          }
          else
          {                                                                       // Not last wheel
            // Axlelist takes 1-based positions, hence current + 1 to current, e.g. index 3 moves
            // display position 4 to 3.
            this.Axlelist.Dispatcher.Invoke(new Action(() => { this.Axlelist.MoveLeftHead(_currentLeftWheel + 1, _currentLeftWheel); }));
            _currentLeftWheel--;
            PressButtonLeftScene = GetPressButtonScene(_currentLeftWheel);
            // Return to measure left side
          }
        }
        else    // Right side
        {
          if (_currentRightWheel == 0)
          {                                        // Last wheel
            PressButtonRightVisible = false;
            this.Axlelist.Dispatcher.Invoke(new Action(() => { this.Axlelist.HideRightHead(); }));
            _rightSideDone = true;
          }
          else
          {                                                                       // Not last wheel
            this.Axlelist.Dispatcher.Invoke(new Action(() => { this.Axlelist.MoveRightHead(_currentRightWheel + 1, _currentRightWheel); }));
            _currentRightWheel--;
            PressButtonRightScene = GetPressButtonScene(_currentRightWheel);
            // Return to measure right side
          }
        }
        // Both sides must be at 0 before moving on. Because of queued firing, the move to Roll
        // runs after this handler returns.
        if (AllWheelsDone())
          _stateMachine.Fire(Trigger.NextState);
      }
    }
    #endregion
    #region -- StateMachine - Roll ---------------
    /// <summary>
    /// Swaps the axle list for the roll animation and starts repeated distance requests on the left
    /// side for right-hand drive, else on the right. ExitRoll stops them.
    /// </summary>
    private void InitRoll()
    {
      AxlesVisible = false;
      this.RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Roll;
      RollVisible = true;
      // TargetValidation is set to false on the polled request.
      Ec.RepeatRequest(new CALVENIA.itrack2.MeasureControl.RequestModels.RequestModelDistance(_rightSteer ? CALVENIA.itrack2.MeasureControl.EcSide.Left : MeasureControl.EcSide.Right)
      {
        TargetValidation = false
      });
    }

    /// <summary>
    /// Converts front and rear distances to one value via _measuredVehicle. The returned frame is
    /// not used here.
    /// </summary>
    private void EnterRoll(RequestModelBase message)
    {
      if (message is RequestModelDistance distance)
      {
        var (measure, frame) = _measuredVehicle.CalculateDistance(distance.FrontDistance, distance.RearDistance);
        UpdateRoll(measure);
      }
    }
    /// <summary>
    /// Runs on every exit from Roll, including Trigger.Idle when the control is hidden, so polling
    /// stops whichever way Roll ends.
    /// </summary>
    private void ExitRoll()
    {
      Ec.AbortRepeat();
    }

    #endregion
    #region -- StateMachine - AfterRoll -----------------------
    private void InitAfterRoll()
    {

      // Rebuilds the axle view and resets the indices to 0 and the done flags, so the second pass
      // starts at the first position.
      ShowAxlelistAfterRoll();
    }

    private void EnterAfterRollButton(ButtonMessageModel message)
    {
      // Same request as before the roll; the reply is handled by EnterAfterRoll.
      if (message is ButtonMessageModel buttonMessage)
        Ec.Request(new RequestModelToeCamberOffset(buttonMessage.Side));
    }

    /// <summary>
    /// Mirrors EnterBeforeRoll but stores the reading as after-roll data and walks upward. Example
    /// with 4 positions: the left index 0 moves the head from display 1 to 2 and the index becomes
    /// 1; a reply at index 3 hides the head and marks the side done.
    /// </summary>
    private void EnterAfterRoll(RequestModelBase message)
    {
      if (message is RequestModelToeCamberOffset rm)
      {
        Menus.MeasuredVehicleValues.SetMeasureResult result = _measuredVehicle.SetMeasuredWheel(rm, true);
        EcSide side = result.SaveSideIsLeft ? EcSide.Left : EcSide.Right;

        // A replaced reading leaves the head in place, as before the roll.
        if (result.DataReplaced)
        {
          return;
        }

        if (side == EcSide.Left)
        {
          if (_currentLeftWheel < _noOfAxles - 1)
          {
            this.Axlelist.Dispatcher.Invoke(new Action(() => { this.Axlelist.MoveLeftHead(_currentLeftWheel + 1, _currentLeftWheel + 2); }));
            _currentLeftWheel++;
            PressButtonLeftScene = GetPressButtonScene(_currentLeftWheel);
          }
          else
          {
            PressButtonLeftVisible = false;
            this.Axlelist.Dispatcher.Invoke(new Action(() => { this.Axlelist.HideLeftHead(); }));
            _leftSideDone = true;
          }
        }
        else
        {
          if (_currentRightWheel < _noOfAxles - 1)
          {
            this.Axlelist.Dispatcher.Invoke(new Action(() => { this.Axlelist.MoveRightHead(_currentRightWheel + 1, _currentRightWheel + 2); }));
            _currentRightWheel++;
            PressButtonRightScene = GetPressButtonScene(_currentRightWheel);
          }
          else
          {
            PressButtonRightVisible = false;
            this.Axlelist.Dispatcher.Invoke(new Action(() => { this.Axlelist.HideRightHead(); }));
            _rightSideDone = true;
          }
        }
        // Fires the move to Done once both sides reach the last position; it runs after this
        // handler because of queued firing.
        if (AllWheelsDone())
          _stateMachine.Fire(Trigger.NextState);
      }
    }

    #endregion

    #region -- StateMachine - Done --------------
    /// <summary>
    /// Heads are powered off before saving. A failure in SaveValues is traced and shown in a
    /// message box on the UI thread, and the menu is left either way.
    /// </summary>
    private void InitDone()
    {
      Ec.Request(new RequestModelPowerOff(EcSide.Both));
      try
      {
        SaveValues();
      }
      catch (Exception ex)
      {
        System.Diagnostics.Trace.WriteLine("Something Went wrong in SaveValues: " + ex.Message);
        this.Dispatcher.Invoke(() => System.Windows.MessageBox.Show(ex.Message));
      }

      this.RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.None;
      this.LeaveMenu();
    }
    #endregion

    #endregion

    #endregion

    /// <summary>
    /// Must be called before Activate, because Init reads _axles.Count and _axles[0]; an empty list
    /// makes Init throw.
    /// </summary>
    public void SetAxleList(List<CALVENIA.HomeBase.cs.AxleCriteria> axleList)
    {
      Axlelist.Clear();
      _axles = axleList;
      Axlelist.UseTowbarTool = true;
      // Sets TowbarToolFrameNumber to 2 on Axlelist.
      Axlelist.TowbarToolFrameNumber = 2;
      _rightSteer = DbHandler.Instance.IsRightHandDrive();
      _axles.AddToITrackAxleList(_rightSteer, Axlelist);
      this.UpdateLayout();
    }

    #region -- WPF Init ---------------
    /// <summary>
    /// Order matters: Ec must exist before Init sets UseSmallScales, handlers are attached before
    /// power-on, and Trigger.Init is fired last so BeforeRoll starts once setup is done.
    /// </summary>
    public void Activate()
    {
      SteeringLockVisible = true;
      _orderDetail = DbHandler.Instance.CurrentOrderDetail;
      // Simulated heads are marked reversed only for a reversed-scales order in simulator mode;
      // LeaveMenu clears this.
      if (_orderDetail.ScalesIsReverse)
        if (Global.CommunicationHead[0].Simulator)
        {
          Global.CommunicationHead[0].ScalesIsReverse = true;
          Global.CommunicationHead[1].ScalesIsReverse = true;
        }

      _wheelDiameter = DbHandler.Instance.GetWheelDiameter();

      CALVENIA.HomeBase.cs.Frame frame = DbHandler.Instance.GetCurrentFrame(false);
      // An existing horizontal reference on the current frame marks this run as after-adjustment,
      // which decides how SaveValues stores results.
      if (frame != null && frame.HorsiontalRef > DbHandler.NoValue)
        this.MeasureMode = Global.MeasurementMode.After_Adjustement;
      else
        this.MeasureMode = Global.MeasurementMode.Before_Adjustement;

      this.Ec = new MeasureControl.EventControl();

      this.Init();
      this.Ec.OnButton += new System.EventHandler<MeasureControl.ButtonMessageModel>(this.Ec_OnButton);
      this.Ec.OnRequest += new System.EventHandler<MeasureControl.RequestModels.RequestModelBase>(this.Ec_OnRequest);
      this.Ec.ScalesIsReversed = this._orderDetail.ScalesIsReverse;
      this.Ec.SimSet(-2, 1);
      this.Ec.Request(new RequestModelPowerOn(MeasureControl.EcSide.Both));
      _stateMachine.Fire(Trigger.Init);
    }

    /// <summary>
    /// Example: axles with frame ids 1, 1, 2 give _lastAxleFrame1 = 2, _toolIndex = 2 and
    /// _noOfAxles = 4. Positions 0 and 1 are frame-1 axles, 2 is the tool and 3 is the frame-2
    /// axle.
    /// </summary>
    private void Init()
    {
      _noOfAxles = _axles.Count + 1;
      _measuredVehicle = new CALVENIA.itrack2.Menus.MeasuredVehicleValues(this._noOfAxles, _orderDetail.ScalesIsReverse);

      _lastAxleFrame1 = 0;
      int frame = _axles[0].FrameCriteriaId;
      // Counts every axle with the first axle's frame id, wherever it appears in the list.
      foreach (var axle in _axles)
      {
        if (axle.FrameCriteriaId == frame)
          _lastAxleFrame1++;
      }
      _toolIndex = _lastAxleFrame1;

      _startDistance = double.NaN;

      _leftSideDone = false;
      _rightSideDone = false;
      _rollStarted = false;
      _stop = false;
      _forward = false;
      this.Ec.UseSmallScales = false;
      PressButtonLeftVisible = true;
      PressButtonRightVisible = true;
      AxlesVisible = true;
      RollVisible = false;

      this.Axlelist.ShowLeftHead(_noOfAxles);
      this.Axlelist.ShowRightHead(_noOfAxles);
      PressButtonLeftScene = ResourcePlayers.PressButtonHtmlContainer.SceneType.WheelAdapter;
      PressButtonRightScene = ResourcePlayers.PressButtonHtmlContainer.SceneType.WheelAdapter;

      // Both heads start at the last position, because the first pass walks down to 0.
      _currentLeftWheel = _noOfAxles - 1;
      _currentRightWheel = _noOfAxles - 1;
    }

    /// <summary>
    /// Exceptions thrown while firing, including those from state handlers, are traced and
    /// swallowed so they do not propagate to EventControl.
    /// </summary>
    private void Ec_OnRequest(object sender, MeasureControl.RequestModels.RequestModelBase e)
    {
      try
      {
        _stateMachine.Fire<RequestModelBase>(_requestTrigger, e);
      }
      catch (Exception ex)
      {
        System.Diagnostics.Trace.WriteLine("Something Went wrong in Ec_OnRequest: " + ex.Message);
      }

    }

    /// <summary>
    /// A press in a state with no button transition reaches PrintUnhandledTrigger rather than
    /// throwing.
    /// </summary>
    private void Ec_OnButton(object sender, MeasureControl.ButtonMessageModel e)
    {
      try
      {
        _stateMachine.Fire<ButtonMessageModel>(_buttonTrigger, e);
      }
      catch (Exception ex)
      {
        System.Diagnostics.Trace.WriteLine("Something Went wrong in Ec_OnButton: " + ex.Message);
      }
    }

    #endregion

    #region -- Save Values         ---------------
    /*_          Instance                  _
        Save Values    
    */

    void SaveValues()
    {

      // Readings are sorted by distance before calculation. With 4 positions and _lastAxleFrame1 =
      // 2, frame 1's center line spans positions 0 to 1 with an offset of 0, and frame 2's spans
      // the tool at 2 through position 3.
      _measuredVehicle.SortValuesByDistance();

      // Calculate Trailer Values
      _calculations = new Menus.TrailerCalculations(_measuredVehicle);
      _calculations.CalculateCenterLinesFrame1(0, _lastAxleFrame1 - 1, 0d);
      _calculations.CalculateCenterLinesFrame2(_toolIndex, _noOfAxles - 1);


      // After-adjustment runs replace the after data; before-adjustment runs also seed after data
      // when none exists.
      Calculate(MeasureMode == Global.MeasurementMode.After_Adjustement);
    }


    /// <summary>
    /// First merges the calculated wheels and axles into the stored records of the first frame,
    /// then saves axles and wheels per frame with center line and parallelism.
    /// </summary>
    void Calculate(bool isAfter)
    {

      List<HomeBase.cs.Wheel> wLeft = null;
      List<HomeBase.cs.Wheel> wRight = null;
      int p = 0;
      int stored = 0;

      List<HomeBase.cs.FrameCriteria> frames = DbHandler.Instance.GetCriteriaFrames();
      // GetCriteriaFrames must return at least one frame, since frames[0] is read. Null lists are
      // replaced with empty ones so the loops below can add to them.
      List<HomeBase.cs.Axle> axles = DbHandler.Instance.GetAxlesAndWheels(out wLeft, out wRight, isAfter, frames[0].FrameNumber);
      if (axles == null) axles = new List<HomeBase.cs.Axle>();
      if (wLeft == null) wLeft = new List<HomeBase.cs.Wheel>();
      if (wRight == null) wRight = new List<HomeBase.cs.Wheel>();

      foreach (var axleCriteria in _axles)
      {
        // Measured position p skips the tool position, so axles map to positions 0..tool-1 and
        // tool+1..end. With the tool at 2, four axles use positions 0, 1, 3 and 4. The stored
        // wheel and axle lists hold one entry per axle and use index stored instead.
        if (p == _toolIndex)
          p++;
        HomeBase.cs.Wheel wTmpLeft = wLeft.GetWheel(stored);
        HomeBase.cs.Wheel wTmpRight = wRight.GetWheel(stored);
        HomeBase.cs.Axle aTmp = axles.GetAxle(stored, axleCriteria);

        // The last frame-1 position, _lastAxleFrame1 - 1, is passed with the measured position p.
        _calculations.CalculateLeftWheel(wTmpLeft, p, _lastAxleFrame1 - 1);
        // A wheel with an id is an existing record and replaces the entry at stored; a new one is
        // appended instead.
        if (wTmpLeft.WheelId > 0) wLeft[stored] = wTmpLeft; else wLeft.Add(wTmpLeft);

        _calculations.CalculateRightWheel(wTmpRight, p, _lastAxleFrame1 - 1);
        if (wTmpRight.WheelId > 0) wRight[stored] = wTmpRight; else wRight.Add(wTmpRight);

        _calculations.CalculateAxleAndWheels(aTmp, wTmpLeft, wTmpRight, Persistance.DbHandler.Instance.CurrentOrderDetail.SinglesidedSteerbox, DbHandler.Instance.IsRightHandDrive());
        if (aTmp.AxleId > 0) axles[stored] = aTmp; else axles.Add(aTmp);
        p += 1;
        stored += 1;

      }
      // For each frame, CalculateFrame chooses the axles and SaveAxles returns the saved ones.
      // Wheels are paired by the running index c across all frames, so c must match the order of
      // wLeft and wRight. Example: 2 frame-1 axles use c = 0 and 1, and the frame-2 axle uses c =
      // 2.
      List<HomeBase.cs.Axle> list;
      int c;
      list = new List<HomeBase.cs.Axle>();
      c = 0;
      foreach (var frame in frames)
      {
        double parallelism = 0;
        List<HomeBase.cs.Axle> newList = null;

        newList = _calculations.CalculateFrame(frame, axles, _lastAxleFrame1 - 1, out parallelism);

        list.Clear();
        list = Persistance.DbHandler.Instance.SaveAxles(newList, isAfter, frame.FrameNumber);
        foreach (var axle in list)
        {
          Persistance.DbHandler.Instance.SaveWheels(axle.AxleId, wLeft[c], wRight[c]);
          c++;
        }

        // Frame 1 saves CenterLineAfterRollFrame1; every other frame number saves the frame-2
        // value.
        if (frame.FrameNumber == 1)
          DbHandler.Instance.SaveCenterLine(frame.FrameNumber, this._calculations.CenterLineAfterRollFrame1);
        else
          DbHandler.Instance.SaveCenterLine(frame.FrameNumber, this._calculations.CenterLineAfterRollFrame2);

        // Global.CenterLine is set to frame 1's center line on every iteration.
        Global.CenterLine = _calculations.CenterLineAfterRollFrame1;

        // A NaN parallelism from CalculateFrame is not saved.
        if (!double.IsNaN(parallelism))
        {
          Persistance.DbHandler.Instance.SaveParallelism(frame.FrameNumber, isAfter, parallelism);
        }
      }

      _calculations.PrintDebugToFile("MeasureCombinedTowbarTool.csv");
      
      // For a before-adjustment run with no after-adjustment axles yet, placeholder axles and
      // wheels are saved as after data. These come from NoMeasureAxle and NoMeasureWheel and copy
      // AxleNumber, AxleType and Driven from the criteria.
      if (!isAfter)
      {
        IEnumerable<HomeBase.cs.Axle> tmpAxles = Persistance.DbHandler.Instance.GetAxles(true, frames[0].FrameNumber);
        if (tmpAxles == null || tmpAxles.Any() == false)
        {
          List<CALVENIA.HomeBase.cs.Axle> newItemsList = new List<CALVENIA.HomeBase.cs.Axle>();

          wLeft.Clear();
          wRight.Clear();

          foreach (var axleCriteria in _axles)
          {
            HomeBase.cs.Wheel w = new HomeBase.cs.Wheel();
            HomeBase.cs.Wheel w2 = new HomeBase.cs.Wheel();
            Persistance.DbHandler.Instance.NoMeasureWheel(ref w);
            Persistance.DbHandler.Instance.NoMeasureWheel(ref w2);
            wLeft.Add(w);
            wRight.Add(w2);
            HomeBase.cs.Axle a2 = new HomeBase.cs.Axle();
            Persistance.DbHandler.Instance.NoMeasureAxle(ref a2);
            a2.AxleNumber = axleCriteria.AxleNumber;
            a2.AxleType = axleCriteria.AxleType;
            a2.Driven = axleCriteria.Driven;
            newItemsList.Add(a2);
            p++;
          }
          c = 0;
          // The placeholder list has one entry per axle and no tool slot. Frame 1 takes the first
          // _lastAxleFrame1 entries and frame 2 the rest, e.g. 3 axles with _lastAxleFrame1 = 2
          // split as 0,1 and 2. Other frame numbers get an empty list.
          foreach (var frame in frames)
          {
            List<HomeBase.cs.Axle> tmpList = new List<HomeBase.cs.Axle>();
            if (frame.FrameNumber == 1)
            {
              for (p = 0; p < _lastAxleFrame1; p++)
                tmpList.Add(newItemsList[p]);
            }
            if (frame.FrameNumber == 2)
            {
              for (p = _lastAxleFrame1; p < newItemsList.Count; p++)
                tmpList.Add(newItemsList[p]);
            }

            list.Clear();
            list = Persistance.DbHandler.Instance.SaveAxles(tmpList, true, frame.FrameNumber);

            // c restarts at 0 and runs across frames, as in the main save loop.
            foreach (var item in list)
            {
              Persistance.DbHandler.Instance.SaveWheels(item.AxleId, wLeft[c], wRight[c]);
              c++;
            }

          }
        }

      }
    }

    #endregion

    #region -- Display Misc.       ---------------
    /*_          Instance                  _
        Display Misc.    
    */
    private void ShowAxlelistAfterRoll()
    {
      RollVisible = false;
      Distance = "";
      // Dispatcher.Invoke is synchronous, so the heads are placed using the indices before the
      // reset below; after the first pass both are 0, which places the heads at display position
      // 1.
      this.Axlelist.Dispatcher.Invoke(new Action(() =>
      {
        Axlelist.Clear();
        _axles.AddToITrackAxleList(_rightSteer, Axlelist);
        this.UpdateLayout();
        Axlelist.ShowLeftHead(_currentLeftWheel + 1);
        Axlelist.ShowRightHead(_currentRightWheel + 1);
      }));
      AxlesVisible = true;
      _currentLeftWheel = 0;
      _currentRightWheel = 0;
      PressButtonLeftVisible = true;
      PressButtonRightVisible = true;
      _leftSideDone = false;
      _rightSideDone = false;
    }

    /// <summary>
    /// Each reading falls into one stage. A NaN reading shows "---". The first valid reading only
    /// sets the start. Until the roll has moved more than 0.15 it detects direction, and after that
    /// it shows progress. A falling distance is taken as forward.
    /// </summary>
    private void UpdateRoll(double distance)
    {
      if (double.IsNaN(distance))
      {
        Distance = "---";
      }
      else if (double.IsNaN(_startDistance))
      {
        _startDistance = distance;
      }
      else if (!_rollStarted)
      {
        // Small wheels start on movement in either direction and show the Distance scene without a
        // direction.
        if (_wheelDiameter < MIN_DIAMETER && System.Math.Abs(_startDistance - distance) > 0.15)
        {
          _rollStarted = true;
          this.RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Distance;
        }
        else if (_startDistance - distance > 0.15)
        {
          _rollStarted = true;
          _forward = true;

          this.RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Forward;
        }
        else if (distance - _startDistance > 0.15)
        {
          _rollStarted = true;
          _forward = false;

          this.RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Backward;
        }

      }
      else
      {
        if (_wheelDiameter < MIN_DIAMETER)
        {
          Distance = Lenght.Format(System.Math.Abs(distance - _startDistance), Global.HomeBaseConfiguration.UnitLenght, 2);
        }
        else
        {
          // Target is start - rollLength forward, or start + rollLength backward. Example:
          // diameter 1000 gives rollLength about 1.571; with start 5.0 forward, target 3.429, so
          // reading 3.5 leaves remaining 0.071, which is inside 0.1 and shows Stop.
          double rollLength = (double)_wheelDiameter * System.Math.PI / 2000.0;
          double targetDistance = _startDistance + ((!_forward) ? rollLength : (-rollLength));
          double remaining = distance - targetDistance;
          Distance = Lenght.Format(_forward ? remaining : (-remaining), Global.HomeBaseConfiguration.UnitLenght, 2);
          double threshold = 0.1;
          // Stop and the button display are set once per arrival, guarded by _stop.
          if (System.Math.Abs(remaining) < threshold)
          {
            if (!this._stop)
            {
              this._stop = true;
              this.RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Stop;
              PressButtonRightVisible = true;
              PressButtonLeftVisible = true;
            }
          }
          // Beyond 0.11 either way the direction scene returns. Between 0.1 and 0.11 the scene is
          // left unchanged, which keeps it from flickering at the edge.
          if (remaining < -(threshold + 0.01))
          {
            this._stop = false;
            this.RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Backward;
          }
          if (remaining > (threshold + 0.01))
          {
            this._stop = false;
            this.RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.Forward;
          }
        }
      }
    }
    /// <summary>
    /// Both flags are cleared by Init and ShowAxlelistAfterRoll and set only when a side passes its
    /// last position.
    /// </summary>
    private bool AllWheelsDone()
    {
      return this._leftSideDone && this._rightSideDone;
    }

    /// <summary>
    /// Only the tool position gets the towbar tool animation, e.g. index 2 when _toolIndex is 2.
    /// </summary>
    private CALVENIA.itrack2.ResourcePlayers.PressButtonHtmlContainer.SceneType GetPressButtonScene(int currentWheel)
    {
      if (currentWheel == _toolIndex)
        return ResourcePlayers.PressButtonHtmlContainer.SceneType.TrailerTowbarTool;

      // Case toe/camber
      return ResourcePlayers.PressButtonHtmlContainer.SceneType.WheelAdapter;
    }
    #endregion

    #region -- Events         ---------------
    /*_          Instance                  _
        Events    
    */
    void LeftSimButton_Click(object sender, System.EventArgs e)
    {
      // Side code 0 is left and 1 is right, swapped when the order has reversed scales, matching
      // the swap in RightSimButton_Click.
      if (_orderDetail.ScalesIsReverse)
        Ec.SimulateButtonPressed(_currentLeftWheel, 1);
      else
        Ec.SimulateButtonPressed(_currentLeftWheel, 0);
    }

    void RightSimButton_Click(object sender, System.EventArgs e)
    {
      if (_orderDetail.ScalesIsReverse)
        Ec.SimulateButtonPressed(_currentRightWheel, 0);
      else
        Ec.SimulateButtonPressed(_currentRightWheel, 1);
    }

    void OK_Tile_Click(object sender, System.EventArgs e)
    {
      // Simulates a press at wheel 0 with side code 0.
      Ec.SimulateButtonPressed(0, 0);
    }

    void HomeTile_Click(object sender, System.EventArgs e)
    {
      LeaveMenu();
    }
    /// <summary>
    /// This function leaves the Combined Towbar Tool and goes back to the main menu.
    /// </summary>
    private void LeaveMenu()
    {
      // Undoes the simulator scale reversal set in Activate. The menu switch runs through the
      // dispatcher so it can be called off the UI thread.
      if (Global.CommunicationHead[0].Simulator)
      {
        Global.CommunicationHead[0].ScalesIsReverse = false;
        Global.CommunicationHead[1].ScalesIsReverse = false;
      }
      this.Dispatcher.Invoke(new Action(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Main)));
    }

    void UserControl_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
    {
      // Trigger.Idle is fired first so ExitRoll can abort polling while Ec is still alive; only
      // then are handlers detached and Ec disposed. The indices are set to -1.
      if ((bool)e.NewValue == false)
      {
        _stateMachine.Fire(Trigger.Idle);
        this.Ec.OnRequest -= new System.EventHandler<CALVENIA.itrack2.MeasureControl.RequestModels.RequestModelBase>(this.Ec_OnRequest);
        this.Ec.OnButton -= new System.EventHandler<MeasureControl.ButtonMessageModel>(this.Ec_OnButton);
        this.Ec.Dispose();
        SteeringLockVisible = false;
        _currentLeftWheel = -1;
        _currentRightWheel = -1;
        this.RollScene = ResourcePlayers.RollHtmlContainer.SceneEnum.None;
      }
    }
    #endregion
  }

}
