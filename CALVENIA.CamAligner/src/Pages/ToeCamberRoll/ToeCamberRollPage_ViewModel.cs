/*
 * Runs the toe, camber and roll measurement for one axle as a Stateless state machine. Camera
 * clicks on each wheel target are collected in a per-axle order, then the vehicle is rolled until
 * both roll targets are seen, and toe, camber, out-of-square, offset and steerbox are worked out
 * from those readings. ActivateAsync picks one of four static flows by axle type and drive side;
 * that flow supplies the step order, the HTML instruction per step and the roll targets. Camera
 * and inclinometer events feed OnCameraMessage, which acts on the current state and fires
 * triggers. Results stay in private fields until SaveBeforeAsync or SaveAfterAsync copies them
 * into an axle and saves both frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CALVENIA.CamAligner.Controls;
using CALVENIA.CamAligner.HtmlContainerUtils;
using CALVENIA.CamAligner.HtmlContainerUtils.ToeCamberRoll;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.CamAligner.Sound;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.cs;
using CALVENIA.Utilities;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.ToeCamberRoll
{
    /// <summary>
    /// The base class supplies StateMachine, DeviceService, Language, IsHtmlContainerActive and
    /// Exit used here; the protected overrides below plug into it.
    /// </summary>
    public class ToeCamberRollPage_ViewModel : MeasurementFlowViewModelBase<ToeCamberRollPage_ViewModel.States, ToeCamberRollPage_ViewModel.Trigger>
    {
        /// <summary>
        /// Flow for a primary steering axle on a left-hand-drive vehicle. After Idle (key 0) come
        /// the steering-gear lock step, left rear, left front, right rear, right front and the
        /// roll. Rear states aim the far camera target and front states the near one, and both roll
        /// targets are rear targets. Keys must be consecutive, because NextStateSelector and
        /// GetDataForCalculations step by key + 1 and EnterRollVehicleAsync reads fixed keys.
        /// </summary>
        private static readonly ToeCamberRollPage_ViewModel.StateFlowDataModel FlowForFirstAxleLeftHandDrive = new ToeCamberRollPage_ViewModel.StateFlowDataModel(new Dictionary<int, ToeCamberRollPage_ViewModel.States>()
        {
            {
                0,
                ToeCamberRollPage_ViewModel.States.Idle
            },
            {
                1,
                ToeCamberRollPage_ViewModel.States.LockSteeringGear
            },
            {
                2,
                ToeCamberRollPage_ViewModel.States.LeftRear
            },
            {
                3,
                ToeCamberRollPage_ViewModel.States.LeftFront
            },
            {
                4,
                ToeCamberRollPage_ViewModel.States.RightRear
            },
            {
                5,
                ToeCamberRollPage_ViewModel.States.RightFront
            },
            {
                6,
                ToeCamberRollPage_ViewModel.States.RollVehicle
            }
        }, new Dictionary<ToeCamberRollPage_ViewModel.States, ToeCamberRollHtmlAction>()
        {
            {
                ToeCamberRollPage_ViewModel.States.LeftRear,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Left, true)
            },
            {
                ToeCamberRollPage_ViewModel.States.LeftFront,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Left, true)
            },
            {
                ToeCamberRollPage_ViewModel.States.RightRear,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Right, true)
            },
            {
                ToeCamberRollPage_ViewModel.States.RightFront,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Right, true)
            },
            {
                ToeCamberRollPage_ViewModel.States.RollVehicle,
                ToeCamberRollHtmlAction.RollVehicleAction()
            }
        }, leftRollTarget: TargetType.LeftRear, rightRollTarget: TargetType.RightRear);
        /// <summary>
        /// Same as the left-hand-drive first-axle flow, but the right side is measured before the
        /// left, so keys 2 and 4 hold RightRear and LeftRear.
        /// </summary>
        private static readonly ToeCamberRollPage_ViewModel.StateFlowDataModel FlowForFirstAxleRightHandDrive = new ToeCamberRollPage_ViewModel.StateFlowDataModel(new Dictionary<int, ToeCamberRollPage_ViewModel.States>()
        {
            {
                0,
                ToeCamberRollPage_ViewModel.States.Idle
            },
            {
                1,
                ToeCamberRollPage_ViewModel.States.LockSteeringGear
            },
            {
                2,
                ToeCamberRollPage_ViewModel.States.RightRear
            },
            {
                3,
                ToeCamberRollPage_ViewModel.States.RightFront
            },
            {
                4,
                ToeCamberRollPage_ViewModel.States.LeftRear
            },
            {
                5,
                ToeCamberRollPage_ViewModel.States.LeftFront
            },
            {
                6,
                ToeCamberRollPage_ViewModel.States.RollVehicle
            }
        }, new Dictionary<ToeCamberRollPage_ViewModel.States, ToeCamberRollHtmlAction>()
        {
            {
                ToeCamberRollPage_ViewModel.States.RightRear,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Right, true)
            },
            {
                ToeCamberRollPage_ViewModel.States.RightFront,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Right, true)
            },
            {
                ToeCamberRollPage_ViewModel.States.LeftRear,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Left, true)
            },
            {
                ToeCamberRollPage_ViewModel.States.LeftFront,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Left, true)
            },
            {
                ToeCamberRollPage_ViewModel.States.RollVehicle,
                ToeCamberRollHtmlAction.RollVehicleAction()
            }
        }, leftRollTarget: TargetType.LeftRear, rightRollTarget: TargetType.RightRear);
        /// <summary>
        /// Flow for non-primary axles on left-hand drive. It has no steering-gear lock step and
        /// measures front before rear on each side. Front states aim the far target and rear states
        /// the near one, with the last flag false, and the roll targets are the front targets. The
        /// roll is key 5, one lower than in the first-axle flows, which StateToIndex and
        /// IndexToStates mirror.
        /// </summary>
        private static readonly ToeCamberRollPage_ViewModel.StateFlowDataModel FlowForOtherAxlesLeftHandDrive = new ToeCamberRollPage_ViewModel.StateFlowDataModel(new Dictionary<int, ToeCamberRollPage_ViewModel.States>()
        {
            {
                0,
                ToeCamberRollPage_ViewModel.States.Idle
            },
            {
                1,
                ToeCamberRollPage_ViewModel.States.LeftFront
            },
            {
                2,
                ToeCamberRollPage_ViewModel.States.LeftRear
            },
            {
                3,
                ToeCamberRollPage_ViewModel.States.RightFront
            },
            {
                4,
                ToeCamberRollPage_ViewModel.States.RightRear
            },
            {
                5,
                ToeCamberRollPage_ViewModel.States.RollVehicle
            }
        }, new Dictionary<ToeCamberRollPage_ViewModel.States, ToeCamberRollHtmlAction>()
        {
            {
                ToeCamberRollPage_ViewModel.States.LeftFront,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Left, false)
            },
            {
                ToeCamberRollPage_ViewModel.States.LeftRear,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Left, false)
            },
            {
                ToeCamberRollPage_ViewModel.States.RightFront,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Right, false)
            },
            {
                ToeCamberRollPage_ViewModel.States.RightRear,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Right, false)
            },
            {
                ToeCamberRollPage_ViewModel.States.RollVehicle,
                ToeCamberRollHtmlAction.RollVehicleAction()
            }
        }, leftRollTarget: TargetType.LeftFront, rightRollTarget: TargetType.RightFront);
        /// <summary>
        /// Right-hand-drive version of the other-axle flow, measuring the right side first.
        /// </summary>
        private static readonly ToeCamberRollPage_ViewModel.StateFlowDataModel FlowForOtherAxlesRightHandDrive = new ToeCamberRollPage_ViewModel.StateFlowDataModel(new Dictionary<int, ToeCamberRollPage_ViewModel.States>()
        {
            {
                0,
                ToeCamberRollPage_ViewModel.States.Idle
            },
            {
                1,
                ToeCamberRollPage_ViewModel.States.RightFront
            },
            {
                2,
                ToeCamberRollPage_ViewModel.States.RightRear
            },
            {
                3,
                ToeCamberRollPage_ViewModel.States.LeftFront
            },
            {
                4,
                ToeCamberRollPage_ViewModel.States.LeftRear
            },
            {
                5,
                ToeCamberRollPage_ViewModel.States.RollVehicle
            }
        }, new Dictionary<ToeCamberRollPage_ViewModel.States, ToeCamberRollHtmlAction>()
        {
            {
                ToeCamberRollPage_ViewModel.States.RightFront,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Right, false)
            },
            {
                ToeCamberRollPage_ViewModel.States.RightRear,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Right, false)
            },
            {
                ToeCamberRollPage_ViewModel.States.LeftFront,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Left, false)
            },
            {
                ToeCamberRollPage_ViewModel.States.LeftRear,
                ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Left, false)
            },
            {
                ToeCamberRollPage_ViewModel.States.RollVehicle,
                ToeCamberRollHtmlAction.RollVehicleAction()
            }
        }, leftRollTarget: TargetType.LeftFront, rightRollTarget: TargetType.RightFront);
        /// <summary>
        /// Maps each States name to its step index for the current flow. It is static, so all
        /// instances share it, and it is rebuilt on every ActivateAsync.
        /// </summary>
        internal static Dictionary<string, int> ConversionValues;
        /// <summary>
        /// Set in ActivateAsync; every method that reads it expects activation to have run first.
        /// </summary>
        private ToeCamberRollPage_ViewModel.StateFlowDataModel _flow;
        /// <summary>
        /// Last error trigger fired. FetchInstruction reads it to choose the help text for the
        /// error substates, and Reset returns it to Idle.
        /// </summary>
        private ToeCamberRollPage_ViewModel.Trigger _errorTrigger;
        /// <summary>
        /// Target flags a valid click must match: a single wheel during measurement states, and
        /// both roll targets OR-ed together during the roll.
        /// </summary>
        private TargetType _wantedTargetType;
        /// <summary>
        /// Each side's flag is set on its own as its roll target is seen and then stays set, so the
        /// two sides may appear in different camera messages.
        /// </summary>
        private bool _leftRolled180Deg;
        private bool _rightRolled180Deg;
        /// <summary>
        /// Last camera messages in which each roll target was seen; GetDataForCalculations uses
        /// their parsed data as the after-roll reading.
        /// </summary>
        private CameraMessage _leftRollData;
        private CameraMessage _rightRollData;
        /// <summary>
        /// Parsed click data per measurement state. A repeated click in the same state replaces the
        /// entry, and Reset clears the whole dictionary.
        /// </summary>
        private IDictionary<ToeCamberRollPage_ViewModel.States, CameraDataMessage> _cameraData = new Dictionary<ToeCamberRollPage_ViewModel.States, CameraDataMessage>();

        /// <summary>
        /// Complete inclinometer readings whose camber is outside this range are dropped in
        /// DeviceServiceOnInclinometerMessage.
        /// </summary>
        public Limit CamberLimit { get; } = new Limit(-1.0, 1.0);

        /// <summary>
        /// Computed results start as NaN, so an unmeasured value stays NaN through the sums below
        /// and into the axle.
        /// </summary>
        private double _LeftToe = double.NaN;
        private double _RightToe = double.NaN;
        private double _LeftCamber = double.NaN;
        private double _RightCamber = double.NaN;
        private double _OutOfSquare = double.NaN;
        private double _Steerbox = double.NaN;
        private double _Offset = double.NaN;
        /// <summary>
        /// Runouts come from the roll compensation; the left ones are negated, like the left toe
        /// and camber.
        /// </summary>
        private double _leftToeRunout;
        private double _rightToeRunout;
        private double _leftCamberRunout;
        private double _rightCamberRunout;
        /// <summary>
        /// Roll calculations kept for ValidateSkewness, which reads their yaw compensation.
        /// </summary>
        private WheelMeasurementModel _leftRollCalculation;
        private WheelMeasurementModel _rightRollCalculation;
        /// <summary>
        /// Latest complete inclinometer reading within CamberLimit, or null. Its camber feeds the
        /// before-roll calculation, which falls back to 0.0 when it is absent.
        /// </summary>
        private InclinometerDataMessage _inclinometerDataMessage;
        /// <summary>
        /// Largest allowed per-side toe difference from the roll compensation, in the unit
        /// ToMmmFromRad returns.
        /// </summary>
        private double toeToleranceMmm = 26.0;
        /// <summary>
        /// Per-side toe differences from the last ValidateSkewness call, kept for the error log.
        /// </summary>
        private double leftToeDiffMmm;
        private double rightToeDiffMmm;
        private ToeCamberRollHtmlAction _htmlAction;
        private bool _isSteeringGearLockHtmlContainerActive;
        private bool _showResult;
        private bool _isSaveBeforeEnabled;
        private bool _isSaveAfterEnabled;
        private bool _isNextEnabled;
        private IMeasureAxle _workingAxleBefore;
        private IMeasureAxle _workingAxleAfter;
        /// <summary>
        /// Set to the flow's key count: 7 when a steering-gear lock step is included, 6 otherwise.
        /// </summary>
        private int _nrOfStateButtons;
        private ResultAxleControlData _result;

        /// <summary>
        /// Starts in Idle and configures every transition at once; the flow itself is not chosen
        /// until ActivateAsync.
        /// </summary>
        public ToeCamberRollPage_ViewModel()
          : base(ToeCamberRollPage_ViewModel.States.Idle, ToeCamberRollPage_ViewModel.Trigger.Idle, "main")
        {
            this.SetupStateMachine();
        }

        public ToeCamberRollHtmlAction HtmlAction
        {
            get => this._htmlAction;
            set
            {
                // No change event is raised when the same action is assigned again.
                if (this.HtmlAction == value)
                    return;
                this._htmlAction = value;
                this.NotifyPropertyChanged(nameof (HtmlAction));
            }
        }

        public bool IsSteeringGearLockHtmlContainerActive
        {
            get => this._isSteeringGearLockHtmlContainerActive;
            set
            {
                this._isSteeringGearLockHtmlContainerActive = value;
                this.NotifyPropertyChanged(nameof (IsSteeringGearLockHtmlContainerActive));
            }
        }

        public bool ShowResult
        {
            get => this._showResult;
            set
            {
                this._showResult = value;
                this.NotifyPropertyChanged(nameof (ShowResult));
            }
        }

        public bool IsSaveBeforeEnabled
        {
            get => this._isSaveBeforeEnabled;
            set
            {
                this._isSaveBeforeEnabled = value;
                this.NotifyPropertyChanged(nameof (IsSaveBeforeEnabled));
            }
        }

        public bool IsSaveAfterEnabled
        {
            get => this._isSaveAfterEnabled;
            set
            {
                this._isSaveAfterEnabled = value;
                this.NotifyPropertyChanged(nameof (IsSaveAfterEnabled));
            }
        }

        public bool IsNextEnabled
        {
            get => this._isNextEnabled;
            set
            {
                this._isNextEnabled = value;
                this.NotifyPropertyChanged(nameof (IsNextEnabled));
            }
        }

        /// <summary>
        /// Before, After, Vehicle and Order read the current order on each access and are null when
        /// there is none; the methods below expect an order to be loaded.
        /// </summary>
        public IMeasureFrame Before => Global.DbHandler.CurrentOrder?.Vehicle.CurrentFrameBefore;

        public IMeasureFrame After => Global.DbHandler.CurrentOrder?.Vehicle.CurrentFrameAfter;

        public IMeasureVehicle Vehicle => Global.DbHandler.CurrentOrder?.Vehicle;

        public IHomeBaseConfiguration Conf => Global.HomeBaseConfiguration;

        public IMeasureOrder Order => Global.DbHandler.CurrentOrder;

        public IMeasureAxle WorkingAxleBefore
        {
            get => this._workingAxleBefore;
            set
            {
                this._workingAxleBefore = value;
                this.NotifyPropertyChanged(nameof (WorkingAxleBefore));
            }
        }

        public IMeasureAxle WorkingAxleAfter
        {
            get => this._workingAxleAfter;
            set
            {
                this._workingAxleAfter = value;
                this.NotifyPropertyChanged(nameof (WorkingAxleAfter));
            }
        }

        public int NrOfStateButtons
        {
            get => this._nrOfStateButtons;
            set
            {
                this._nrOfStateButtons = value;
                this.NotifyPropertyChanged(nameof (NrOfStateButtons));
            }
        }

        /// <summary>
        /// Sum of both toes; NaN if either side is unmeasured.
        /// </summary>
        private double _TotalToe => this._LeftToe + this._RightToe;

        public ResultAxleControlData Result
        {
            get => this._result;
            set
            {
                this._result = value;
                this.NotifyPropertyChanged(nameof (Result));
            }
        }

        /// <summary>
        /// Wheel states advance on ValueReceived, and LockSteeringGear on Next, to whatever
        /// NextStateSelector returns, so one configuration serves all four flows. From each step
        /// after Idle, Previous leads to Exit and the Idle trigger leads back to Idle.
        /// </summary>
        private void SetupStateMachine()
        {
            // Leaving Idle subscribes the device feeds and entering Idle unsubscribes them, so
            // messages reach OnCameraMessage only while a flow is running.
            this.StateMachine.Configure(ToeCamberRollPage_ViewModel.States.Idle).PermitDynamic(ToeCamberRollPage_ViewModel.Trigger.Init, new Func<ToeCamberRollPage_ViewModel.States>(this.NextStateSelector)).OnEntry(new Action(this.EnterIdle)).OnExit(new Action(this.SubscribeCameraFeeds));
            this.StateMachine.Configure(ToeCamberRollPage_ViewModel.States.LockSteeringGear).Permit(ToeCamberRollPage_ViewModel.Trigger.Idle, ToeCamberRollPage_ViewModel.States.Idle).PermitDynamic(ToeCamberRollPage_ViewModel.Trigger.Next, new Func<ToeCamberRollPage_ViewModel.States>(this.NextStateSelector)).Permit(ToeCamberRollPage_ViewModel.Trigger.Previous, ToeCamberRollPage_ViewModel.States.Exit).OnEntry(new Action(this.EnterLockSteeringGear)).OnExit(new Action(this.ExitLockSteeringGear));
            // Wheel states wait for ValueReceived, which OnCameraMessage fires only after it has
            // stored a valid click.
            this.StateMachine.Configure(ToeCamberRollPage_ViewModel.States.RightRear).Permit(ToeCamberRollPage_ViewModel.Trigger.Idle, ToeCamberRollPage_ViewModel.States.Idle).PermitDynamic(ToeCamberRollPage_ViewModel.Trigger.ValueReceived, new Func<ToeCamberRollPage_ViewModel.States>(this.NextStateSelector)).Permit(ToeCamberRollPage_ViewModel.Trigger.Previous, ToeCamberRollPage_ViewModel.States.Exit).OnEntry(new Action(this.EnterRightRear));
            this.StateMachine.Configure(ToeCamberRollPage_ViewModel.States.RightFront).Permit(ToeCamberRollPage_ViewModel.Trigger.Idle, ToeCamberRollPage_ViewModel.States.Idle).PermitDynamic(ToeCamberRollPage_ViewModel.Trigger.ValueReceived, new Func<ToeCamberRollPage_ViewModel.States>(this.NextStateSelector)).Permit(ToeCamberRollPage_ViewModel.Trigger.Previous, ToeCamberRollPage_ViewModel.States.Exit).OnEntry(new Action(this.EnterRightFront));
            this.StateMachine.Configure(ToeCamberRollPage_ViewModel.States.LeftRear).Permit(ToeCamberRollPage_ViewModel.Trigger.Idle, ToeCamberRollPage_ViewModel.States.Idle).PermitDynamic(ToeCamberRollPage_ViewModel.Trigger.ValueReceived, new Func<ToeCamberRollPage_ViewModel.States>(this.NextStateSelector)).Permit(ToeCamberRollPage_ViewModel.Trigger.Previous, ToeCamberRollPage_ViewModel.States.Exit).OnEntry(new Action(this.EnterLeftRear));
            this.StateMachine.Configure(ToeCamberRollPage_ViewModel.States.LeftFront).Permit(ToeCamberRollPage_ViewModel.Trigger.Idle, ToeCamberRollPage_ViewModel.States.Idle).PermitDynamic(ToeCamberRollPage_ViewModel.Trigger.ValueReceived, new Func<ToeCamberRollPage_ViewModel.States>(this.NextStateSelector)).Permit(ToeCamberRollPage_ViewModel.Trigger.Previous, ToeCamberRollPage_ViewModel.States.Exit).OnEntry(new Action(this.EnterLeftFront));
            // The roll state waits for both roll targets and ignores ValueReceived. Its result
            // triggers lead to ShowMeasuredValues, ShowMeasuredValues_notOk or an error substate.
            // The entry action takes the transition so it can skip reentry.
            this.StateMachine.Configure(ToeCamberRollPage_ViewModel.States.RollVehicle).Permit(ToeCamberRollPage_ViewModel.Trigger.Idle, ToeCamberRollPage_ViewModel.States.Idle).Permit(ToeCamberRollPage_ViewModel.Trigger.AdapterError, ToeCamberRollPage_ViewModel.States.RollVehicle_adapterError).Permit(ToeCamberRollPage_ViewModel.Trigger.SteeringGearError, ToeCamberRollPage_ViewModel.States.RollVehicle_steeringGearError).Permit(ToeCamberRollPage_ViewModel.Trigger.StraightAheadError, ToeCamberRollPage_ViewModel.States.RollVehicle_straightAheadError).Permit(ToeCamberRollPage_ViewModel.Trigger.ResultOk, ToeCamberRollPage_ViewModel.States.ShowMeasuredValues).Permit(ToeCamberRollPage_ViewModel.Trigger.ResultNotOk, ToeCamberRollPage_ViewModel.States.ShowMeasuredValues_notOk).Permit(ToeCamberRollPage_ViewModel.Trigger.Previous, ToeCamberRollPage_ViewModel.States.Exit).Ignore(ToeCamberRollPage_ViewModel.Trigger.ValueReceived).OnEntry(new Action<Stateless.StateMachine<States, Trigger>.Transition>(this.EnterRollVehicleAsync));
            // The error substates also accept RollVehicle's triggers through SubstateOf. Unlike
            // the other two, the adapter error defines no ValueReceived transition back to
            // RollVehicle.
            this.StateMachine.Configure(ToeCamberRollPage_ViewModel.States.RollVehicle_adapterError).SubstateOf(ToeCamberRollPage_ViewModel.States.RollVehicle).Permit(ToeCamberRollPage_ViewModel.Trigger.Idle, ToeCamberRollPage_ViewModel.States.Idle).Permit(ToeCamberRollPage_ViewModel.Trigger.Previous, ToeCamberRollPage_ViewModel.States.Exit).OnEntry(new Action(this.EnterRollVehicle_error));
            this.StateMachine.Configure(ToeCamberRollPage_ViewModel.States.RollVehicle_straightAheadError).SubstateOf(ToeCamberRollPage_ViewModel.States.RollVehicle).Permit(ToeCamberRollPage_ViewModel.Trigger.Idle, ToeCamberRollPage_ViewModel.States.Idle).Permit(ToeCamberRollPage_ViewModel.Trigger.ValueReceived, ToeCamberRollPage_ViewModel.States.RollVehicle).Permit(ToeCamberRollPage_ViewModel.Trigger.Previous, ToeCamberRollPage_ViewModel.States.Exit).OnEntry(new Action(this.EnterRollVehicle_error));
            // Leaving the steering-gear error runs Reset, which drops the collected clicks and
            // roll results.
            this.StateMachine.Configure(ToeCamberRollPage_ViewModel.States.RollVehicle_steeringGearError).SubstateOf(ToeCamberRollPage_ViewModel.States.RollVehicle).Permit(ToeCamberRollPage_ViewModel.Trigger.Idle, ToeCamberRollPage_ViewModel.States.Idle).Permit(ToeCamberRollPage_ViewModel.Trigger.ValueReceived, ToeCamberRollPage_ViewModel.States.RollVehicle).Permit(ToeCamberRollPage_ViewModel.Trigger.Previous, ToeCamberRollPage_ViewModel.States.Exit).OnEntry(new Action(this.EnterRollVehicle_error)).OnExit(new Action(this.Reset));
            // Result states ignore stray triggers, so late camera messages or a repeated result do
            // not raise the unhandled-trigger exception Stateless throws by default.
            this.StateMachine.Configure(ToeCamberRollPage_ViewModel.States.ShowMeasuredValues).Permit(ToeCamberRollPage_ViewModel.Trigger.Idle, ToeCamberRollPage_ViewModel.States.Idle).Permit(ToeCamberRollPage_ViewModel.Trigger.Previous, ToeCamberRollPage_ViewModel.States.Exit).Ignore(ToeCamberRollPage_ViewModel.Trigger.ValueReceived).Ignore(ToeCamberRollPage_ViewModel.Trigger.ButtonPressed).Ignore(ToeCamberRollPage_ViewModel.Trigger.ResultOk).Ignore(ToeCamberRollPage_ViewModel.Trigger.ResultNotOk).OnEntry(new Action(this.StepShowMeasuredValues));
            this.StateMachine.Configure(ToeCamberRollPage_ViewModel.States.ShowMeasuredValues_notOk).SubstateOf(ToeCamberRollPage_ViewModel.States.ShowMeasuredValues).Permit(ToeCamberRollPage_ViewModel.Trigger.Idle, ToeCamberRollPage_ViewModel.States.Idle).Permit(ToeCamberRollPage_ViewModel.Trigger.Previous, ToeCamberRollPage_ViewModel.States.Exit).Ignore(ToeCamberRollPage_ViewModel.Trigger.ValueReceived).Ignore(ToeCamberRollPage_ViewModel.Trigger.ButtonPressed).Ignore(ToeCamberRollPage_ViewModel.Trigger.ResultOk).Ignore(ToeCamberRollPage_ViewModel.Trigger.ResultNotOk).OnEntry(new Action(this.StepShowMeasuredValues));
            // Entering Exit detaches the camera feed and hands control back through the base Exit.
            this.StateMachine.Configure(ToeCamberRollPage_ViewModel.States.Exit).Permit(ToeCamberRollPage_ViewModel.Trigger.Idle, ToeCamberRollPage_ViewModel.States.Idle).OnEntry(new Action(this.OnExit));
            // In Release runs there is no transition log and no graph file.
            if (Global.CurrentRunMode == Global.RunMode.Release)
                return;
            this.StateMachine.OnTransitioned(t =>
            {
                Console.WriteLine(string.Format("ToeCamber, OnTransitioned: {0} -> {1} via {2}({3})", t.Source, t.Destination, t.Trigger, string.Join(", ", t.Parameters)));
            });
            // Writes the configured machine as a DOT graph into a relative folder, creating it if
            // needed, on each construction outside Release.
            string graph = Stateless.Graph.UmlDotGraph.Format(this.StateMachine.GetInfo());
            Directory.CreateDirectory("StateMachineUMLs");
            File.WriteAllText("StateMachineUMLs/ToeCamberRollUMLGraph.txt", graph);
        }

        /// <summary>
        /// Returns the state whose key is one above the current state's key in the active flow.
        /// Example in the first-axle left-hand-drive flow: LeftRear has key 2, so the result is
        /// LeftFront at key 3. A current state missing from the flow counts as key 0, and a missing
        /// next key yields default(States), which is Idle.
        /// </summary>
        private ToeCamberRollPage_ViewModel.States NextStateSelector()
        {
            int now = this._flow.OrderOfMeasureStates.Where<KeyValuePair<int, ToeCamberRollPage_ViewModel.States>>(kv => kv.Value == this.StateMachine.State).Select<KeyValuePair<int, ToeCamberRollPage_ViewModel.States>, int>(kv => kv.Key).FirstOrDefault<int>();
            return this._flow.OrderOfMeasureStates.Where<KeyValuePair<int, ToeCamberRollPage_ViewModel.States>>(kv => kv.Key == now + 1).Select<KeyValuePair<int, ToeCamberRollPage_ViewModel.States>, ToeCamberRollPage_ViewModel.States>(kv => kv.Value).FirstOrDefault<ToeCamberRollPage_ViewModel.States>();
        }

        /// <summary>
        /// Clears per-run data and disables the Next and save buttons. The measured result fields
        /// and the roll-seen flags are left as they are.
        /// </summary>
        private void Reset()
        {
            this.IsNextEnabled = false;
            this.IsSaveBeforeEnabled = false;
            this.IsSaveAfterEnabled = false;
            this._errorTrigger = ToeCamberRollPage_ViewModel.Trigger.Idle;
            this._cameraData.Clear();
            this.HtmlAction = null;
            this._rightRollCalculation = null;
            this._leftRollCalculation = null;
            this._inclinometerDataMessage = null;
        }

        /// <summary>
        /// Hides the results and stops listening to the devices.
        /// </summary>
        private void EnterIdle()
        {
            this.ShowResult = false;
            this.UnSubscribeCameraFeeds();
        }

        /// <summary>
        /// Shows the steering-gear lock view instead of the HTML container and enables Next. Either
        /// that button or a camera click in OnCameraMessage fires Next to leave this step.
        /// </summary>
        private void EnterLockSteeringGear()
        {
            this.IsSteeringGearLockHtmlContainerActive = true;
            this.IsNextEnabled = true;
            this.IsHtmlContainerActive = false;
        }

        private void ExitLockSteeringGear()
        {
            this.IsSteeringGearLockHtmlContainerActive = false;
        }

        /// <summary>
        /// Each wheel entry sets the target a click must show, applies a camera configuration,
        /// disables Next because a click advances instead, and shows this state's instruction. The
        /// six booleans differ per wheel, and the empty id array here contrasts with the roll step,
        /// which addresses specific senders.
        /// </summary>
        private void EnterRightRear()
        {
            this._wantedTargetType = TargetType.RightRear;
            this.DeviceService.ApplyCameraConfiguration(new CallaRio.CameraController.Controller.Api.CameraConfiguration.Builder().WithCameraRuleTargets(false, true, false, true, true, true).Build(), new int[0]);
            this.IsNextEnabled = false;
            this.IsHtmlContainerActive = true;
            // The indexer throws KeyNotFoundException if the flow lacks this state; every flow
            // maps all four wheel states.
            this.HtmlAction = this._flow.HtmlActionByState[ToeCamberRollPage_ViewModel.States.RightRear];
        }

        private void EnterRightFront()
        {
            this._wantedTargetType = TargetType.RightFront;
            this.DeviceService.ApplyCameraConfiguration(new CallaRio.CameraController.Controller.Api.CameraConfiguration.Builder().WithCameraRuleTargets(true, false, false, true, true, true).Build(), new int[0]);
            this.IsNextEnabled = false;
            this.IsHtmlContainerActive = true;
            this.HtmlAction = this._flow.HtmlActionByState[ToeCamberRollPage_ViewModel.States.RightFront];
        }

        private void EnterLeftRear()
        {
            this._wantedTargetType = TargetType.LeftRear;
            this.DeviceService.ApplyCameraConfiguration(new CallaRio.CameraController.Controller.Api.CameraConfiguration.Builder().WithCameraRuleTargets(false, true, true, false, true, true).Build(), new int[0]);
            this.IsNextEnabled = false;
            this.IsHtmlContainerActive = true;
            this.HtmlAction = this._flow.HtmlActionByState[ToeCamberRollPage_ViewModel.States.LeftRear];
        }

        private void EnterLeftFront()
        {
            this._wantedTargetType = TargetType.LeftFront;
            this.DeviceService.ApplyCameraConfiguration(new CallaRio.CameraController.Controller.Api.CameraConfiguration.Builder().WithCameraRuleTargets(true, false, true, false, true, true).Build(), new int[0]);
            this.IsNextEnabled = false;
            this.IsHtmlContainerActive = true;
            this.HtmlAction = this._flow.HtmlActionByState[ToeCamberRollPage_ViewModel.States.LeftFront];
        }

        /// <summary>
        /// Prepares the roll. It takes the first click on each side as a reference and sets up each
        /// camera that sent one, using the flash and density seen in that click. It also clears the
        /// roll-seen flags.
        /// </summary>
        private void EnterRollVehicleAsync(
          Stateless.StateMachine<ToeCamberRollPage_ViewModel.States, ToeCamberRollPage_ViewModel.Trigger>.Transition transition)
        {
            // Fixed keys pick each side's first measured state: keys 2 and 4 in first-axle flows,
            // where key 1 is the lock step, and keys 1 and 3 otherwise. In the first-axle
            // left-hand-drive flow these are LeftRear and RightRear.
            int key1 = this.IsFirstAxle ? 2 : 1;
            int key2 = this.IsFirstAxle ? 4 : 3;
            CameraDataMessage cameraDataMessage1;
            CameraDataMessage cameraDataMessage2;
            // Skips setup on reentry or when either reference click is missing, leaving the
            // earlier configuration and flags unchanged.
            if (transition.IsReentry || !this._cameraData.TryGetValue(this._flow.OrderOfMeasureStates[key1], out cameraDataMessage1) || !this._cameraData.TryGetValue(this._flow.OrderOfMeasureStates[key2], out cameraDataMessage2))
                return;
            // Both roll targets are combined into one flag value, while HasRolled180Deg tests each
            // side's target separately.
            this._wantedTargetType = this._flow.RightRollTarget | this._flow.LeftRollTarget;
            bool isRear1 = cameraDataMessage1.T.Target.HasRear();
            bool isRear2 = cameraDataMessage2.T.Target.HasRear();
            // The front/rear choice follows whether the reference click saw a rear target, and
            // each configuration goes only to the camera that sent that click.
            this.DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithCameraRuleTargets(!isRear1, isRear1, true, true, true, true).WithFixedFlash(cameraDataMessage1.Misc.Flash, (byte) cameraDataMessage1.Misc.Density).WithInclinometerFilterSize(1).WithCameraRuleBeta(-0.105, 0.105).Build(), cameraDataMessage1.SenderId);
            this.DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithCameraRuleTargets(!isRear2, isRear2, true, true, true, true).WithFixedFlash(cameraDataMessage2.Misc.Flash, (byte) cameraDataMessage2.Misc.Density).WithInclinometerFilterSize(1).WithCameraRuleBeta(-0.105, 0.105).Build(), cameraDataMessage2.SenderId);
            // Cleared so that targets seen before this entry do not count toward the roll.
            this._leftRolled180Deg = false;
            this._rightRolled180Deg = false;
            this.IsHtmlContainerActive = true;
            this.HtmlAction = this._flow.HtmlActionByState[ToeCamberRollPage_ViewModel.States.RollVehicle];
        }

        /// <summary>
        /// Replaces Result with one holding only the axle and the trailer flag, without measured
        /// values.
        /// </summary>
        private void EnterRollVehicle_error()
        {
            this.Result = new ResultAxleControlData(Before.CurrentAxle, Global.DbHandler.CurrentOrder.Vehicle.IsTrailer);
            this.IsHtmlContainerActive = false;
        }

        /// <summary>
        /// Save before is always enabled, and Save after only once the before axle has a total toe;
        /// with a Stub reference that same case disables Save before again. Example: a NaN before
        /// total toe leaves before on and after off, while a number with a Stub reference turns
        /// before off and after on.
        /// </summary>
        private void StepShowMeasuredValues()
        {
            this.IsHtmlContainerActive = false;
            this.IsSteeringGearLockHtmlContainerActive = false;
            this.ShowResult = true;
            this.IsSaveBeforeEnabled = true;
            if (double.IsNaN(this.Before.CurrentAxle.TotalToe))
                return;
            this.IsSaveAfterEnabled = true;
            if (this.Order.ReferenceType != ReferenceType.Stub)
                return;
            this.IsSaveBeforeEnabled = false;
        }

        /// <summary>
        /// Only the camera feed is detached here; the inclinometer handler stays attached until
        /// EnterIdle runs.
        /// </summary>
        private void OnExit()
        {
            this.DeviceService.CameraMessage -= new EventHandler<CameraMessage>(this.OnCameraMessage);

            this.Exit();
        }

        private void UnSubscribeCameraFeeds()
        {
            this.DeviceService.CameraMessage -= new EventHandler<CameraMessage>(this.OnCameraMessage);

            this.DeviceService.InclinometerMessage -= new EventHandler<InclinometerMessage>(this.DeviceServiceOnInclinometerMessage);
        }

        /// <summary>
        /// Paired with UnSubscribeCameraFeeds; the inclinometer is subscribed only when the
        /// configuration enables it.
        /// </summary>
        private void SubscribeCameraFeeds()
        {
            this.DeviceService.CameraMessage += new EventHandler<CameraMessage>(this.OnCameraMessage);

            if (!Global.HomeBaseConfiguration.UseInclinometer)
                return;
            this.DeviceService.InclinometerMessage += new EventHandler<InclinometerMessage>(this.DeviceServiceOnInclinometerMessage);
        }

        /// <summary>
        /// Keeps only complete readings. A complete reading outside CamberLimit clears the stored
        /// one rather than keeping an older value.
        /// </summary>
        private void DeviceServiceOnInclinometerMessage(
          object sender,
          InclinometerMessage e)
        {
            if (e == null || e.ParsedData == null || e.ParsedData.Incl == null || !e.ParsedData.Incl.Full)
                return;
            this._inclinometerDataMessage = !this.CamberLimit.IsWithin(e.ParsedData.Incl.Camber) ? null : e.ParsedData;
        }

        /// <summary>
        /// Copies the computed values into a before or after axle. Steerbox is written only on a
        /// primary steered axle, so other axles keep their existing value.
        /// </summary>
        private void UpdateAxle(IMeasureAxle axle)
        {
            axle.LeftWheel.Toe = this._LeftToe;
            axle.LeftWheel.Camber = this._LeftCamber;
            axle.LeftWheel.CamberRunout = this._leftCamberRunout;
            axle.LeftWheel.ToeRunout = this._leftToeRunout;
            axle.RightWheel.Toe = this._RightToe;
            axle.RightWheel.Camber = this._RightCamber;
            axle.RightWheel.CamberRunout = this._rightCamberRunout;
            axle.RightWheel.ToeRunout = this._rightToeRunout;
            axle.OutOfSquare = this._OutOfSquare;
            axle.TotalToe = this._TotalToe;
            axle.Offset = this._Offset;
            if (!axle.PrimarySteered)
                return;
            axle.Steerbox = this._Steerbox;
        }

        /// <summary>
        /// Marks a side as rolled when any target in the message is contained in that side's
        /// roll-target flags, and keeps that message. The flags persist across calls, so the method
        /// returns true for the message in which the second side is seen and for every message
        /// after it.
        /// </summary>
        private bool HasRolled180Deg(CameraMessage message)
        {
            if (message.ParsedData.Targets.Any<TargetData>(x => this._flow.LeftRollTarget.HasFlag(x.Target)))
            {
                this._leftRolled180Deg = true;
                this._leftRollData = message;
            }
            if (message.ParsedData.Targets.Any<TargetData>(x => this._flow.RightRollTarget.HasFlag(x.Target)))
            {
                this._rightRolled180Deg = true;
                this._rightRollData = message;
            }
            return this._leftRolled180Deg && this._rightRolled180Deg;
        }

        /// <summary>
        /// Computes toe and camber per side from the front and rear clicks, using the inclinometer
        /// camber or 0.0. It needs all four wheel states in _cameraData, which holds once the roll
        /// state is reached. Only the Position of these results reaches the final values; their toe
        /// and camber are only logged.
        /// </summary>
        private IDictionary<Side, ToeCamberModel> CalculateBeforeRoll()
        {
            CameraDataMessage rightFrontMessage = this._cameraData[ToeCamberRollPage_ViewModel.States.RightFront];
            CameraDataMessage rightRearMessage = this._cameraData[ToeCamberRollPage_ViewModel.States.RightRear];
            ToeCamberModel rightToeCamberModel = ToeCamberCalculator.CalculateToeCamber(rightFrontMessage, rightRearMessage, this._inclinometerDataMessage?.Incl?.Camber ?? 0.0);
            CameraDataMessage leftFrontMessage = this._cameraData[ToeCamberRollPage_ViewModel.States.LeftFront];
            CameraDataMessage leftRearMessage = this._cameraData[ToeCamberRollPage_ViewModel.States.LeftRear];
            ToeCamberModel leftToeCamberModel = ToeCamberCalculator.CalculateToeCamber(leftFrontMessage, leftRearMessage, this._inclinometerDataMessage?.Incl?.Camber ?? 0.0);
            return new Dictionary<Side, ToeCamberModel>()
            {
                {
                    Side.Left,
                    leftToeCamberModel
                },
                {
                    Side.Right,
                    rightToeCamberModel
                }
            };
        }

        /// <summary>
        /// Collects one side's two clicks in the order they were measured, plus that side's
        /// after-roll reading.
        /// </summary>
        private IDictionary<ToeCamberRollPage_ViewModel.MessageOrder, CameraDataMessage> GetDataForCalculations(
          Side side)
        {
            ToeCamberRollPage_ViewModel.States frontState = side == Side.Left ? ToeCamberRollPage_ViewModel.States.LeftFront : ToeCamberRollPage_ViewModel.States.RightFront;
            ToeCamberRollPage_ViewModel.States rearState = side == Side.Left ? ToeCamberRollPage_ViewModel.States.LeftRear : ToeCamberRollPage_ViewModel.States.RightRear;
            // Finds the lower key of the side's front and rear states; the key after it must hold
            // the side's other state, which all four flows keep. Example for the right side of the
            // first-axle left-hand-drive flow: RightRear is key 4, so RightFront at key 5 is the
            // second click. Other-axle flows put the front state first.
            int key = this._flow.OrderOfMeasureStates.OrderBy<KeyValuePair<int, ToeCamberRollPage_ViewModel.States>, int>(kv => kv.Key).Where<KeyValuePair<int, ToeCamberRollPage_ViewModel.States>>(kv => kv.Value == frontState || kv.Value == rearState).First<KeyValuePair<int, ToeCamberRollPage_ViewModel.States>>().Key;
            ToeCamberRollPage_ViewModel.States firstState = this._flow.OrderOfMeasureStates[key];
            ToeCamberRollPage_ViewModel.States secondState = this._flow.OrderOfMeasureStates[key + 1];
            CameraDataMessage firstClick = this._cameraData[firstState];
            CameraDataMessage secondClick = this._cameraData[secondState];
            // HasRolled180Deg has set both roll messages by the time this runs, as it is called
            // only after both sides have rolled.
            CameraDataMessage parsedData = (side == Side.Left ? this._leftRollData : this._rightRollData).ParsedData;
            return new Dictionary<ToeCamberRollPage_ViewModel.MessageOrder, CameraDataMessage>()
            {
                {
                    ToeCamberRollPage_ViewModel.MessageOrder.FirstClick,
                    firstClick
                },
                {
                    ToeCamberRollPage_ViewModel.MessageOrder.SecondClick,
                    secondClick
                },
                {
                    ToeCamberRollPage_ViewModel.MessageOrder.AfterRoll,
                    parsedData
                }
            };
        }

        /// <summary>
        /// Replaces toe and camber with the roll calculation's yaw and roll, converted from
        /// radians, and keeps the positions from the before-roll values. Left toe, camber and
        /// runouts are negated, while the right ones keep their sign. The roll results stay in
        /// fields for ValidateSkewness.
        /// </summary>
        private IDictionary<Side, ToeCamberModel> CompensateWheelAdapterSkewness(
          IDictionary<Side, ToeCamberModel> beforeRollValues
        )
        {
            IDictionary<ToeCamberRollPage_ViewModel.MessageOrder, CameraDataMessage> leftDataForCalculations = this.GetDataForCalculations(Side.Left);
            IDictionary<ToeCamberRollPage_ViewModel.MessageOrder, CameraDataMessage> rightDataForCalculations = this.GetDataForCalculations(Side.Right);
            // Passes the stored inclinometer message, which is null when no in-range reading has
            // arrived.
            this._leftRollCalculation = ToeCamberCalculator.CalculateToeCamberRoll(leftDataForCalculations[ToeCamberRollPage_ViewModel.MessageOrder.FirstClick], leftDataForCalculations[ToeCamberRollPage_ViewModel.MessageOrder.SecondClick], leftDataForCalculations[ToeCamberRollPage_ViewModel.MessageOrder.AfterRoll], this._inclinometerDataMessage, 0.0);
            this._rightRollCalculation = ToeCamberCalculator.CalculateToeCamberRoll(rightDataForCalculations[ToeCamberRollPage_ViewModel.MessageOrder.FirstClick], rightDataForCalculations[ToeCamberRollPage_ViewModel.MessageOrder.SecondClick], rightDataForCalculations[ToeCamberRollPage_ViewModel.MessageOrder.AfterRoll], this._inclinometerDataMessage, 0.0);
            this._leftToeRunout = -this._leftRollCalculation.Details.YawCompensation.ToMmmFromRad();
            this._leftCamberRunout = -this._leftRollCalculation.Details.RollCompensation.ToMmmFromRad();
            this._rightToeRunout = this._rightRollCalculation.Details.YawCompensation.ToMmmFromRad();
            this._rightCamberRunout = this._rightRollCalculation.Details.RollCompensation.ToMmmFromRad();
            Console.WriteLine(string.Format("before compensation LeftToe:{0} LeftCamber:{1}", beforeRollValues[Side.Left].Toe, beforeRollValues[Side.Left].Camber));
            Console.WriteLine(string.Format("before compensation RightToe:{0} RightCamber:{1}", beforeRollValues[Side.Right].Toe, beforeRollValues[Side.Right].Camber));
            ToeCamberModel leftToeCamberModel = new ToeCamberModel(-this._leftRollCalculation.Yaw.ToMmmFromRad(), -this._leftRollCalculation.Roll.ToMmmFromRad(), beforeRollValues[Side.Left].Position, 0.0);
            ToeCamberModel rightToeCamberModel = new ToeCamberModel(this._rightRollCalculation.Yaw.ToMmmFromRad(), this._rightRollCalculation.Roll.ToMmmFromRad(), beforeRollValues[Side.Right].Position, 0.0);
            Console.WriteLine(string.Format("after compensation LeftToe:{0} LeftCamber:{1}", leftToeCamberModel.Toe, leftToeCamberModel.Camber));
            Console.WriteLine(string.Format("after compensation RightToe:{0} RightCamber:{1}", rightToeCamberModel.Toe, rightToeCamberModel.Camber));
            return new Dictionary<Side, ToeCamberModel>()
            {
                {
                    Side.Left,
                    leftToeCamberModel
                },
                {
                    Side.Right,
                    rightToeCamberModel
                }
            };
        }

        /// <summary>
        /// Turns per-side toe and camber into the axle's derived values and builds Result. Example
        /// with left toe 1.0, right toe 3.0 and no reference shift: total toe 4.0, out-of-square
        /// 1.0, and a two-sided steerbox of 1.0.
        /// </summary>
        private void SetCalculatedValues(IDictionary<Side, ToeCamberModel> calculatedValues)
        {
            Console.WriteLine(string.Format("on set values LeftToe:{0} LeftCamber:{1}", calculatedValues[Side.Left].Toe, calculatedValues[Side.Left].Camber));
            Console.WriteLine(string.Format("on set values RightToe:{0} RightCamber:{1}", calculatedValues[Side.Right].Toe, calculatedValues[Side.Right].Camber));
            this._LeftCamber = calculatedValues[Side.Left].Camber;
            this._RightCamber = calculatedValues[Side.Right].Camber;
            this._LeftToe = calculatedValues[Side.Left].Toe;
            this._RightToe = calculatedValues[Side.Right].Toe;
            // On a Stub reference order, the toe of a non-reference axle is shifted by the
            // reference out-of-square, preferring After's value and falling back to Before's.
            // Example: a reference of 0.5 with left 1.0 and right 2.0 gives 1.5 on both sides.
            if (!this.Before.CurrentAxle.ReferenceAxle && this.Order.ReferenceType == ReferenceType.Stub)
            {
                double referenceOutOfSquare = double.IsNaN(this.After.RefOutOfSquare) ? this.Before.RefOutOfSquare : this.After.RefOutOfSquare;
                if (!double.IsNaN(referenceOutOfSquare))
                {
                    this._LeftToe += referenceOutOfSquare;
                    this._RightToe -= referenceOutOfSquare;
                }
            }
            // Out-of-square is half the toe difference, computed for unsteered axles and
            // TruckSteerBox axles; other steered axles get NaN.
            if (!this.Before.CurrentAxle.Steered || this.Before.CurrentAxle.AxleType == AxleTypes.TruckSteerBox)
                this._OutOfSquare = (this._RightToe - this._LeftToe) / 2.0;
            else
                this._OutOfSquare = double.NaN;
            // Offset is the mean X of both wheel positions times -1000; a mean X of 0.002 gives
            // -2.
            Vector3D meanPosition = (calculatedValues[Side.Left].Position + calculatedValues[Side.Right].Position) / 2.0;
            this._Offset = meanPosition.X * -1000.0;
            // A single-sided steerbox takes one side's toe: the right for right-hand drive, the
            // left otherwise.
            if (this.WorkingAxleAfter.PrimarySteered)
            {
                if (Global.DbHandler.CurrentOrder.SinglesidedSteerbox)
                    this._Steerbox = this.Vehicle.RightHandDrive ? this._RightToe : this._LeftToe;
                else
                    this._Steerbox = (this._RightToe - this._LeftToe) / 2.0;
            }
            else
                this._Steerbox = double.NaN;
            // By the time this runs, ValidateSkewness has already fired ResultOk, so the state
            // change happens before Result holds the new values.
            this.Result = new ResultAxleControlData(Before.CurrentAxle, Global.DbHandler.CurrentOrder.Vehicle.IsTrailer)
            {
                LeftToe = this._LeftToe,
                RightToe = this._RightToe,
                LeftCamber = this._LeftCamber,
                RightCamber = this._RightCamber,
                TotalToe = this._TotalToe,
                OutOfSquare = this._OutOfSquare,
                SteeringBox = this._Steerbox,
                Offset = this._Offset
            };
        }

        /// <summary>
        /// Checks each side's toe change from the adapter compensation against toeToleranceMmm and
        /// fires the outcome trigger itself. Example: a left difference of -30 has magnitude 30,
        /// above 26, so AdapterError is stored for FetchInstruction, fired and logged, and the
        /// method returns false. Differences of 10 and -5 fire ResultOk instead.
        /// </summary>
        private bool ValidateSkewness(
          WheelMeasurementModel leftResult,
          WheelMeasurementModel rightResult)
        {
            this.leftToeDiffMmm = -leftResult.Details.YawCompensation.ToMmmFromRad();
            this.rightToeDiffMmm = rightResult.Details.YawCompensation.ToMmmFromRad();
            if (System.Math.Abs(this.leftToeDiffMmm) > this.toeToleranceMmm || System.Math.Abs(this.rightToeDiffMmm) > this.toeToleranceMmm)
            {
                this._errorTrigger = ToeCamberRollPage_ViewModel.Trigger.AdapterError;
                this.StateMachine.Fire(ToeCamberRollPage_ViewModel.Trigger.AdapterError);
                Global.Logger?.Error(string.Concat(this.Language.Dialog_AxelCriteriaLabelMax + " : " + this.toeToleranceMmm.ToString() + "\n" + this.Language.Label_LeftToe + " : " + this.leftToeDiffMmm.ToString() + "\n" + this.Language.Label_RightToe + " : " + this.rightToeDiffMmm.ToString()));
                return false;
            }
            // ResultOk moves RollVehicle to ShowMeasuredValues, whose entry enables the save
            // buttons.
            this.StateMachine.Fire(ToeCamberRollPage_ViewModel.Trigger.ResultOk);
            return true;
        }

        /// <summary>
        /// Handles every camera message according to the current state. Triggers are fired
        /// synchronously, so the state can change within one call.
        /// </summary>
        private void OnCameraMessage(object sender, CameraMessage e)
        {
            switch (this.StateMachine.State)
            {
                // The feed is subscribed only after Idle has been left, so in use this branch
                // serves the lock step, where any click advances.
                case ToeCamberRollPage_ViewModel.States.Idle:
                case ToeCamberRollPage_ViewModel.States.LockSteeringGear:
                    if (!e.ParsedData.Misc.Clicked)
                        break;
                    Player.Beep();
                    this.StateMachine.Fire(ToeCamberRollPage_ViewModel.Trigger.Next);
                    break;
                case ToeCamberRollPage_ViewModel.States.RightRear:
                case ToeCamberRollPage_ViewModel.States.RightFront:
                case ToeCamberRollPage_ViewModel.States.LeftRear:
                case ToeCamberRollPage_ViewModel.States.LeftFront:
                    // Ignores clicks without a button change and clicks on the wrong target.
                    if (!this.ValidClick(e))
                        break;
                    this._cameraData[this.StateMachine.State] = e.ParsedData;
                    Player.Beep();
                    this.StateMachine.Fire(ToeCamberRollPage_ViewModel.Trigger.ValueReceived);
                    break;
                // Keeps waiting until both roll targets have been seen, then computes, validates
                // and stores the values; on an adapter error nothing is stored.
                case ToeCamberRollPage_ViewModel.States.RollVehicle:
                    if (!this.HasRolled180Deg(e))
                        break;
                    Player.Beep();
                    // Order matters: CompensateWheelAdapterSkewness fills the roll fields that
                    // ValidateSkewness reads.
                    IDictionary<Side, ToeCamberModel> beforeRollValues = this.CalculateBeforeRoll();
                    IDictionary<Side, ToeCamberModel> calculatedValues = this.CompensateWheelAdapterSkewness(beforeRollValues);
                    if (!this.ValidateSkewness(this._leftRollCalculation, this._rightRollCalculation))
                        break;
                    this.SetCalculatedValues(calculatedValues);
                    break;
                // Error and result states take no camera input.
                case ToeCamberRollPage_ViewModel.States.Exit:
                case ToeCamberRollPage_ViewModel.States.RollVehicle_straightAheadError:
                case ToeCamberRollPage_ViewModel.States.RollVehicle_adapterError:
                case ToeCamberRollPage_ViewModel.States.RollVehicle_steeringGearError:
                case ToeCamberRollPage_ViewModel.States.ShowMeasuredValues:
                case ToeCamberRollPage_ViewModel.States.ShowMeasuredValues_notOk:
                    break;
                // Reached only by a States value not listed above.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private bool ValidClick(CameraMessage message)
        {
            return message.ParsedData.Misc.Clicked && message.ParsedData.Misc.ButtonStateChanged && this.TargetValidation(message.ParsedData.T);
        }

        /// <summary>
        /// Compares the side and direction of the clicked target with _wantedTargetType. Example: a
        /// wanted RightRear needs a rear target on the right side.
        /// </summary>
        private bool TargetValidation(TargetData target)
        {
            return target.Target.Side() == (this._wantedTargetType.HasLeft() ? Side.Left : Side.Right) && target.Target.Direction() == (this._wantedTargetType.HasFront() ? Direction.Front : Direction.Rear);
        }

        /// <summary>
        /// Clears the temporary session data of every wheel on both frames before saving.
        /// </summary>
        private void ClearSessionData()
        {
            this.WorkingAxleBefore.LeftWheel.TempSessionData = null;
            this.WorkingAxleBefore.RightWheel.TempSessionData = null;
            this.WorkingAxleAfter.LeftWheel.TempSessionData = null;
            this.WorkingAxleAfter.RightWheel.TempSessionData = null;
        }

        /// <summary>
        /// Sets which view is visible for a previewed step and, when the flow maps that state, its
        /// HTML action; states without a mapping keep the current action.
        /// </summary>
        protected override void SetHtmlPreview(ToeCamberRollPage_ViewModel.States viewState)
        {
            this.ShowResult = false;
            switch (viewState)
            {
                case ToeCamberRollPage_ViewModel.States.LockSteeringGear:
                    this.IsHtmlContainerActive = false;
                    this.IsSteeringGearLockHtmlContainerActive = true;
                    break;
                case ToeCamberRollPage_ViewModel.States.RightRear:
                case ToeCamberRollPage_ViewModel.States.RightFront:
                case ToeCamberRollPage_ViewModel.States.LeftRear:
                case ToeCamberRollPage_ViewModel.States.LeftFront:
                case ToeCamberRollPage_ViewModel.States.RollVehicle:
                case ToeCamberRollPage_ViewModel.States.RollVehicle_straightAheadError:
                case ToeCamberRollPage_ViewModel.States.RollVehicle_adapterError:
                case ToeCamberRollPage_ViewModel.States.RollVehicle_steeringGearError:
                    this.IsHtmlContainerActive = true;
                    this.IsSteeringGearLockHtmlContainerActive = false;
                    break;
                case ToeCamberRollPage_ViewModel.States.ShowMeasuredValues:
                case ToeCamberRollPage_ViewModel.States.ShowMeasuredValues_notOk:
                    this.IsHtmlContainerActive = false;
                    this.IsSteeringGearLockHtmlContainerActive = false;
                    this.ShowResult = true;
                    break;
                default:
                    this.IsHtmlContainerActive = false;
                    this.IsSteeringGearLockHtmlContainerActive = false;
                    break;
            }
            if (!this._flow.HtmlActionByState.ContainsKey(viewState))
                return;
            this.HtmlAction = this._flow.HtmlActionByState[viewState];
        }

        /// <summary>
        /// Writes the values to the before axle, recomputes parallelism and twin steer across both
        /// frames, saves both frames, then fires Previous to leave through Exit. UpdateAxle must
        /// run before the calculators so they see the new values.
        /// </summary>
        protected override async Task SaveBeforeAsync()
        {
            this.ClearSessionData();
            this.UpdateAxle(this.WorkingAxleBefore);
            FrameCalculator.CalculateParallelism(this.Before, this.After);
            FrameCalculator.CalculateTwinSteer(this.Before, this.After, this.Vehicle.RightHandDrive);
            await this.Vehicle.CurrentFrameBefore.SaveAsync(true);
            await this.Vehicle.CurrentFrameAfter.SaveAsync(true);
            await this.StateMachine.FireAsync(ToeCamberRollPage_ViewModel.Trigger.Previous);
        }

        protected override async Task SaveAfterAsync()
        {
            this.ClearSessionData();
            // The reference out-of-square is read before the axle update, with NaN counted as 0.0,
            // and read again afterwards. For a reference axle on a Stub order, the difference is
            // passed on to recalculate the frames. Example: NaN before and 0.4 after give a
            // difference of 0.4.
            double oldRefOutOfSquare = double.IsNaN(this.After.RefOutOfSquare) ? 0.0 : this.After.RefOutOfSquare;
            this.UpdateAxle(this.WorkingAxleAfter);
            double refOutOfSquare = this.After.RefOutOfSquare;
            if (this.After.CurrentAxle.ReferenceAxle && this.Order.ReferenceType == ReferenceType.Stub)
            {
                double refOutOfSquareDiff = refOutOfSquare - oldRefOutOfSquare;
                FrameCalculator.RecalculateWithNewAxleRef(this.Vehicle, this.Before, this.After, refOutOfSquareDiff);
            }
            FrameCalculator.CalculateParallelism(this.Before, this.After);
            FrameCalculator.CalculateTwinSteer(this.Before, this.After, this.Vehicle.RightHandDrive);
            await this.Vehicle.CurrentFrameBefore.SaveAsync(true);
            await this.Vehicle.CurrentFrameAfter.SaveAsync(true);
            await this.StateMachine.FireAsync(ToeCamberRollPage_ViewModel.Trigger.Previous);
        }

        /// <summary>
        /// Flow keys take priority; states outside the flow get fixed indices. LockSteeringGear is
        /// index 1 in first-axle flows and -1 otherwise. Roll error substates share the roll index
        /// (6 or 5), and the result states take the next one (7 or 6).
        /// </summary>
        protected override int StateToIndex(ToeCamberRollPage_ViewModel.States state)
        {
            if (this._flow.OrderOfMeasureStates.Any<KeyValuePair<int, ToeCamberRollPage_ViewModel.States>>(kv => kv.Value == state))
                return this._flow.OrderOfMeasureStates.Where<KeyValuePair<int, ToeCamberRollPage_ViewModel.States>>(kv => kv.Value == state).Select<KeyValuePair<int, ToeCamberRollPage_ViewModel.States>, int>(kv => kv.Key).FirstOrDefault<int>();
            switch (state)
            {
                case ToeCamberRollPage_ViewModel.States.Idle:
                    return 0;
                case ToeCamberRollPage_ViewModel.States.RollVehicle:
                case ToeCamberRollPage_ViewModel.States.RollVehicle_straightAheadError:
                case ToeCamberRollPage_ViewModel.States.RollVehicle_adapterError:
                case ToeCamberRollPage_ViewModel.States.RollVehicle_steeringGearError:
                    return !this.IsFirstAxle ? 5 : 6;
                case ToeCamberRollPage_ViewModel.States.ShowMeasuredValues:
                case ToeCamberRollPage_ViewModel.States.ShowMeasuredValues_notOk:
                    return !this.IsFirstAxle ? 6 : 7;
                case ToeCamberRollPage_ViewModel.States.Exit:
                case ToeCamberRollPage_ViewModel.States.LockSteeringGear:
                    return -1;
                default:
                    throw new ArgumentOutOfRangeException(nameof (state), state, "MeasurementFlow not defined");
            }
        }

        /// <summary>
        /// Reverse of StateToIndex: flow keys first, then fixed indices for Exit, Idle, the roll
        /// and the results. Example in an other-axle flow: index 6 is not a key, so it gives
        /// ShowMeasuredValues. Any other index throws.
        /// </summary>
        protected override ToeCamberRollPage_ViewModel.States IndexToStates(
          int index)
        {
            if (this._flow.OrderOfMeasureStates.Any<KeyValuePair<int, ToeCamberRollPage_ViewModel.States>>(kv => kv.Key == index))
                return this._flow.OrderOfMeasureStates.Where<KeyValuePair<int, ToeCamberRollPage_ViewModel.States>>(kv => kv.Key == index).Select<KeyValuePair<int, ToeCamberRollPage_ViewModel.States>, ToeCamberRollPage_ViewModel.States>(kv => kv.Value).FirstOrDefault<ToeCamberRollPage_ViewModel.States>();
            switch (index)
            {
                case -1:
                    return ToeCamberRollPage_ViewModel.States.Exit;
                case 0:
                    return ToeCamberRollPage_ViewModel.States.Idle;
                case 5:
                    return ToeCamberRollPage_ViewModel.States.RollVehicle;
                case 6:
                    return !this.IsFirstAxle ? ToeCamberRollPage_ViewModel.States.ShowMeasuredValues : ToeCamberRollPage_ViewModel.States.RollVehicle;
                case 7:
                    return ToeCamberRollPage_ViewModel.States.ShowMeasuredValues;
                default:
                    throw new ArgumentOutOfRangeException(nameof (index), index, "MeasurementFlow not defined");
            }
        }

        /// <summary>
        /// True for primary steering axle types. It selects the flow, the fixed keys and the button
        /// count, so WorkingAxleBefore must be set first.
        /// </summary>
        private bool IsFirstAxle
        {
            get => AxleTypeCategorization.IsPrimarySteeringAxle(this.WorkingAxleBefore.AxleType);
        }

        /// <summary>
        /// The order of steps is required. The working axles decide IsFirstAxle, which chooses
        /// _flow, and ConversionValues and NrOfStateButtons both depend on _flow. Init is fired
        /// last to move from Idle to the flow's key 1 and subscribe the feeds; it is permitted only
        /// while in Idle.
        /// </summary>
        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();
            this.WorkingAxleBefore = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.CurrentAxle;
            this.WorkingAxleAfter = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.CurrentAxle;
            this._flow = this.IsFirstAxle ? (this.Vehicle.RightHandDrive ? ToeCamberRollPage_ViewModel.FlowForFirstAxleRightHandDrive : ToeCamberRollPage_ViewModel.FlowForFirstAxleLeftHandDrive) : (this.Vehicle.RightHandDrive ? ToeCamberRollPage_ViewModel.FlowForOtherAxlesRightHandDrive : ToeCamberRollPage_ViewModel.FlowForOtherAxlesLeftHandDrive);
            // Builds a name-to-index entry for every States value through StateToIndex, which
            // handles each one.
            ToeCamberRollPage_ViewModel.ConversionValues = Enumerable.Cast<ToeCamberRollPage_ViewModel.States>(Enum.GetValues(typeof (ToeCamberRollPage_ViewModel.States))).ToDictionary<ToeCamberRollPage_ViewModel.States, string, int>(state => state.ToString(), new Func<ToeCamberRollPage_ViewModel.States, int>(this.StateToIndex));
            this.NrOfStateButtons = this.IsFirstAxle ? 7 : 6;
            if (Global.CurrentRunMode == Global.RunMode.Development)
                Console.WriteLine(string.Format("ToeCamberRoll_Activate: currentState-> {0}", this.StateMachine.State));
            this.Reset();
            this.NotifyPropertyChanged("Before");
            this.NotifyPropertyChanged("After");
            this.NotifyPropertyChanged("WorkingAxleBefore");
            this.NotifyPropertyChanged("WorkingAxleAfter");
            // Init fires after Reset, so the first step starts with cleared data.
            await this.StateMachine.FireAsync(ToeCamberRollPage_ViewModel.Trigger.Init);
            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.ToeCamberRoll);
        }

        protected override async Task PreviousStepAsync(object obj)
        {
            await this.StateMachine.FireAsync(ToeCamberRollPage_ViewModel.Trigger.Previous);
        }

        protected override async Task NextStepAsync(object obj)
        {
            await this.StateMachine.FireAsync(ToeCamberRollPage_ViewModel.Trigger.Next);
        }

        /// <summary>
        /// Maps each state to its help text. All three roll error substates choose their text by
        /// _errorTrigger, not by the substate itself. States without a text return an empty string.
        /// </summary>
        protected override string FetchInstruction(
          ToeCamberRollPage_ViewModel.States state)
        {
            switch (state)
            {
                case ToeCamberRollPage_ViewModel.States.LockSteeringGear:
                    return (string) this.Language.CA_ToeCamberRoll_HelpTexts_10;
                case ToeCamberRollPage_ViewModel.States.RightRear:
                    return (string) this.Language.CA_ToeCamberRoll_HelpTexts_4;
                case ToeCamberRollPage_ViewModel.States.RightFront:
                    return (string) this.Language.CA_ToeCamberRoll_HelpTexts_3;
                case ToeCamberRollPage_ViewModel.States.LeftRear:
                    return (string) this.Language.CA_ToeCamberRoll_HelpTexts_2;
                case ToeCamberRollPage_ViewModel.States.LeftFront:
                    return (string) this.Language.CA_ToeCamberRoll_HelpTexts_1;
                case ToeCamberRollPage_ViewModel.States.RollVehicle:
                    return (string) this.Language.CA_ToeCamberRoll_HelpTexts_5;
                case ToeCamberRollPage_ViewModel.States.RollVehicle_straightAheadError:
                case ToeCamberRollPage_ViewModel.States.RollVehicle_adapterError:
                case ToeCamberRollPage_ViewModel.States.RollVehicle_steeringGearError:
                    switch (this._errorTrigger)
                    {
                        case ToeCamberRollPage_ViewModel.Trigger.AdapterError:
                            return (string) this.Language.CA_ToeCamberRoll_HelpTexts_8;
                        case ToeCamberRollPage_ViewModel.Trigger.StraightAheadError:
                            return (string) this.Language.CA_ToeCamberRoll_HelpTexts_12;
                        case ToeCamberRollPage_ViewModel.Trigger.SteeringGearError:
                            return (string) this.Language.CA_ToeCamberRoll_HelpTexts_12;
                        default:
                            return (string) this.Language.CA_ToeCamberRoll_HelpTexts_12;
                    }
                case ToeCamberRollPage_ViewModel.States.ShowMeasuredValues:
                    return (string) this.Language.CA_ToeCamberRoll_HelpTexts_9;
                case ToeCamberRollPage_ViewModel.States.ShowMeasuredValues_notOk:
                    return (string) this.Language.CA_ToeCamberRoll_HelpTexts_12;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// These numeric values are not step indices; those come from the flow keys and
        /// StateToIndex.
        /// </summary>
        public enum States
        {
            Idle = 0,
            LockSteeringGear = 1,
            RightRear = 2,
            RightFront = 3,
            LeftRear = 4,
            LeftFront = 5,
            RollVehicle = 6,
            RollVehicle_straightAheadError = 7,
            RollVehicle_adapterError = 8,
            RollVehicle_steeringGearError = 9,
            ShowMeasuredValues = 10,
            ShowMeasuredValues_notOk = 11,
            Exit = -1,
        }

        public enum Trigger
        {
            Idle = 0,
            Init = 1,
            ButtonPressed = 2,
            ValueReceived = 3,
            Previous = 4,
            Next = 5,
            SteeringGearError = 6,
            StraightAheadError = 7,
            AdapterError = 8,
            ResultOk = 9,
            ResultNotOk = 10,
        }

        /// <summary>
        /// Keys of the dictionary returned by GetDataForCalculations.
        /// </summary>
        private enum MessageOrder
        {
            FirstClick,
            SecondClick,
            AfterRoll,
        }

        /// <summary>
        /// Fixed description of one measurement flow: the step order by key, the HTML action per
        /// state, and the target flags that count as rolled for each side.
        /// </summary>
        internal class StateFlowDataModel
        {
            internal StateFlowDataModel(
              IDictionary<int, ToeCamberRollPage_ViewModel.States> stateOrder,
              IDictionary<ToeCamberRollPage_ViewModel.States, ToeCamberRollHtmlAction> htmlActions,
              TargetType leftRollTarget,
              TargetType rightRollTarget)
            {
                // Wrapped as read-only, so the shared static flows cannot be changed through this
                // model.
                this.OrderOfMeasureStates = new ReadOnlyDictionary<int, ToeCamberRollPage_ViewModel.States>(stateOrder);
                this.HtmlActionByState = new ReadOnlyDictionary<ToeCamberRollPage_ViewModel.States, ToeCamberRollHtmlAction>(htmlActions);
                this.LeftRollTarget = leftRollTarget;
                this.RightRollTarget = rightRollTarget;
            }

            public IReadOnlyDictionary<int, ToeCamberRollPage_ViewModel.States> OrderOfMeasureStates { get; }

            public IReadOnlyDictionary<ToeCamberRollPage_ViewModel.States, ToeCamberRollHtmlAction> HtmlActionByState { get; }

            public TargetType LeftRollTarget { get; }

            public TargetType RightRollTarget { get; }
        }
    }
}
