/*
 * Drives the live toe and camber adjustment screen for one axle. Activate reads the order, the
 * current axle, the wheel runouts and the criteria from DbHandler, copies the limits into the
 * text, parallelism and 3D views, then moves the CurrentState machine to MeasureDistance, whose
 * setter sends requests through the EventControl. Answers come back through Ec_OnRequest: the
 * measured distances are checked against the stored front distances, and once the heads are
 * aligned the Live state streams toe, camber and offset per side into Calculate and UpdateValues.
 * A button message sets Done, which saves the corrected values and the frame parallelism and then
 * returns to the main menu. ChangeMenu switches among the three views, and only one of them is
 * visible at a time.
 */
using System;
using CALVENIA.Communication;
using CALVENIA.HomeBase.cs;
using CALVENIA.itrack2.dialogs;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Persistance;

using NORVEDEX.Logging.Core;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Math;
using CALVENIA.WPFUtilities;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CALVENIA.itrack2
{
	/// <summary>
	/// Interaction logic for AdjustMenu.xaml
	/// </summary>
	///
	public partial class AdjustMenu : System.Windows.Controls.UserControl, Interfaces.IView, INotifyPropertyChanged
	{

		public event PropertyChangedEventHandler PropertyChanged;


		/// <summary>
		/// Blank or whitespace property names are dropped, so no PropertyChanged event is raised
		/// for them.
		/// </summary>
		public void OnPropertyChanged([CallerMemberName] string propertyName = "")
		{
			if (!string.IsNullOrWhiteSpace(propertyName))
			{
				//PropertyChanged raised (!null) , add this for test case ignored PropertyChanged exception
				PropertyChanged?.Invoke(sender: this, e: new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Exposes the language service's translation object as an instance property, so the view
		/// can reach it by binding.
		/// </summary>
		public object Translation => Global.LanguageService.Translate;

		/// <summary>
		/// A new instance is created on each Activate and disposed when the control is hidden.
		/// Every request and event of this menu goes through it.
		/// </summary>
		private MeasureControl.EventControl _ec;
		/// <summary>
		/// Allowed gap between a measured and a stored front distance. For example, stored 100.0
		/// and measured 100.7 differ by 0.7, which is more than 0.5, so that head counts as
		/// misplaced.
		/// </summary>
		private const double DISTANCE_TOLERANCE = 0.5;
		public bool ViewParallelism { get; set; } = false;


		public class Limit
		{
			public double Max;
			public double Min;
		}

		#region States Enum
		/// <summary>
		/// The state of the adjust menu
		/// </summary>
		private enum EnumState
		{
			/// <summary>
			/// The Default state
			/// </summary>
			Idle,

			/// <summary>
			/// Determine weither or not the scales head are in position
			/// </summary>
			MeasureDistance,

			/// <summary>
			/// Checks if the distance measured is correct
			/// </summary>
			CheckDistance,

			/// <summary>
			/// Displays live values
			/// </summary>
			Live,

			/// <summary>
			/// Values are comple,
			/// </summary>
			Done
		}

		#endregion States Enum

		#region View Enum

		private enum Viewtype
		{
			TextView,
			View3d,
			ParallelismView,
		}

		#endregion View Enum

		private OrderDetail _orderDetails;

		#region Private Properties


		/// <summary>
		/// Selects which of the three child views UpdateValues writes to. Only the Activate*Menu
		/// methods change it.
		/// </summary>
		private AdjustMenu.Viewtype _CurrentView = AdjustMenu.Viewtype.TextView;

		private double _LeftToe = double.NaN;
		private double _RightToe = double.NaN;
		private double _LeftCamber = double.NaN;
		private double _RightCamber = double.NaN;
		private double _LeftOffset = double.NaN;
		private double _RightOffset = double.NaN;
		/// <summary>
		/// Runout corrections read from the wheel records in Activate. Calculate subtracts them
		/// from every live sample.
		/// </summary>
		private double _LeftRunoutToe = double.NaN;
		private double _RightRunoutToe = double.NaN;
		private double _LeftRunoutCamber = double.NaN;
		private double _RightRunoutCamber = double.NaN;
		private double _LeftFrontDistance = double.NaN;
		private double _RightFrontDistance = double.NaN;
		/// <summary>
		/// Copied from Global.CenterLine on each Activate. Calculate subtracts it from left toe and
		/// adds it to right toe.
		/// </summary>
		private double _CenterLine = double.NaN;
		/// <summary>
		/// Raw, uncorrected values of the most recent sample per side. Each live sample updates
		/// only its own side, so the other side keeps its last value, or NaN if that side has not
		/// reported yet.
		/// </summary>
		private double _lastReceivedLeftToe = double.NaN;
		private double _lastReceivedRightToe = double.NaN;
		private double _lastReceivedLeftCamber = double.NaN;
		private double _lastReceivedRightCamber = double.NaN;
		private double _lastReceivedLeftOffset = double.NaN;
		private double _lastReceivedRightOffset = double.NaN;

		private dialogs.HeadsNotAligned _HeadsNotAlignedDlg = null;
		private dialogs.HeadsNotSelectedAxle _HeadsNotSelectedAxleDlg = null;

		#endregion Private Properties

		#region Constructors

		public AdjustMenu()
		{
			InitializeComponent();
		}

		#endregion Constructors

		#region Public Methods

		public void Activate()
		{
			// Idle has no case in the setter, so this only logs. The next line replaces the event
			// control before any request is sent.
			CurrentState = EnumState.Idle;
			_ec = new MeasureControl.EventControl();

			// Falls back to false when the first communication head is null. True skips the
			// head-position check in CheckDistance.
			Simulator = Global.CommunicationHead[0]?.Simulator ?? false;

			Global.HelpSystemService.SetBookmark(CALVENIA.HomeBase.Interfaces.ItrackIIBookMark.AdjustToeCamber);

			ShowAdjust3D = true;
			ShowToggleButton = false;
			_oldViewIsToeCamber = true;

			ClearValues();
			_measuredLeftFontDistance = double.NaN;
			_measuredRightFontDistance = double.NaN;

			_lastReceivedLeftToe = double.NaN;
			_lastReceivedRightToe = double.NaN;
			_lastReceivedLeftCamber = double.NaN;
			_lastReceivedRightCamber = double.NaN;
			_lastReceivedLeftOffset = double.NaN;
			_lastReceivedRightOffset = double.NaN;

			_orderDetails = DbHandler.Instance.CurrentOrderDetail;

			// Vehicle types 2 and 3 are treated as trailers. Type 5 is, like trailers, allowed to
			// have reversed scales.
			var vehicleType = DbHandler.Instance.GetCriteriaVehicleType();
			if (vehicleType == 2 || vehicleType == 3)
				_Trailer = true;
			else
				_Trailer = false;


			_scalesReversed = (_Trailer || vehicleType == 5) && _orderDetails.ScalesIsReverse;

			var axle = DbHandler.Instance.GetCurrentAxle(isAfter: false);

			var tempwheel = DbHandler.Instance.GetCurrentWheel(false, true);
			var tempcWheel = DbHandler.Instance.GetCurrentWheel( true, true);

			// A runout below -1000 is not used. The wheel is fetched again with the second
			// argument false, and that record supplies the runouts and the front distance.
			if (tempwheel.ToeRunout < -1000)
				tempwheel = DbHandler.Instance.GetCurrentWheel( false, false);
			if (tempcWheel.ToeRunout < -1000)
				tempcWheel = DbHandler.Instance.GetCurrentWheel( true, false);

			_LeftRunoutCamber = tempwheel.CamberRunout;
			_LeftRunoutToe = tempwheel.ToeRunout;

			_RightRunoutCamber = tempcWheel.CamberRunout;
			_RightRunoutToe = tempcWheel.ToeRunout;

			_LeftFrontDistance = tempwheel.FrontDistance;
			_RightFrontDistance = tempcWheel.FrontDistance;

			var frame = DbHandler.Instance.GetCurrentFrame(isAfter: false);

			_CenterLine = Global.CenterLine;

			var axleCriteria = DbHandler.Instance.GetCurrentAxleCriteria();
			var leftWheelCriteria = DbHandler.Instance.GetCurrentWheelCriteria(false);
			var rightWheelCriteria = DbHandler.Instance.GetCurrentWheelCriteria(true);
			var frameCriteria = DbHandler.Instance.GetCriteriaFrame(axleCriteria.FrameCriteriaId);

			// The same axle and wheel criteria go to all three views. For steering axles, the
			// out-of-square limits of the text view are replaced further down.
			adjustText.TotalToeLimit.Min = axleCriteria.MinTotalToe;
			adjustText.TotalToeLimit.Max = axleCriteria.MaxTotalToe;
			adjustText.OOSLimit.Min = axleCriteria.MinOutOfSquare;
			adjustText.OOSLimit.Max = axleCriteria.MaxOutOfSquare;
			adjustText.LeftCamberLimit.Min = leftWheelCriteria.MinCamber;
			adjustText.LeftCamberLimit.Max = leftWheelCriteria.MaxCamber;
			adjustText.RightCamberLimit.Min = rightWheelCriteria.MinCamber;
			adjustText.RightCamberLimit.Max = rightWheelCriteria.MaxCamber;

			adjustParallelismText.TotalToeLimit.Min = axleCriteria.MinTotalToe;
			adjustParallelismText.TotalToeLimit.Max = axleCriteria.MaxTotalToe;
			adjustParallelismText.OOSLimit.Min = axleCriteria.MinOutOfSquare;
			adjustParallelismText.OOSLimit.Max = axleCriteria.MaxOutOfSquare;
			adjustParallelismText.LeftCamberLimit.Min = leftWheelCriteria.MinCamber;
			adjustParallelismText.LeftCamberLimit.Max = leftWheelCriteria.MaxCamber;
			adjustParallelismText.RightCamberLimit.Min = rightWheelCriteria.MinCamber;
			adjustParallelismText.RightCamberLimit.Max = rightWheelCriteria.MaxCamber;
			// Parallelism limits are set only when the axle criteria point to an existing frame
			// criteria. Otherwise the view keeps whatever limits it already had.
			if (frameCriteria != null)
			{
				adjustParallelismText.ParallelismLimit.Min = frameCriteria.MinParallelism;
				adjustParallelismText.ParallelismLimit.Max = frameCriteria.MaxParallelism;
			}

			adjust3d.TotalToeLimits = (axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe);
			adjust3d.LeftCamberLimits = (leftWheelCriteria.MinCamber, leftWheelCriteria.MaxCamber);
			adjust3d.RightCamberLimits = (rightWheelCriteria.MinCamber, rightWheelCriteria.MaxCamber);
			adjust3d.OOSLimits = (axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare);

			_HeadsNotAlignedDlg = new dialogs.HeadsNotAligned();
			_HeadsNotSelectedAxleDlg = new dialogs.HeadsNotSelectedAxle(HeadsNotSelectedAxle.Buttons.Both);

			// The lists are cleared in every case, so a steering axle leaves both empty. The count
			// check below then disables parallelism.
			adjustParallelismText.BeforeOOSList.Clear();
			adjustParallelismText.AfterOOSList.Clear();
			if (IsAxleNonSteering((AxleTypes)axle.AxleType))
			{
				adjustParallelismText.BeforeOOSList = new List<double>();
				adjustParallelismText.AfterOOSList = new List<double>();

				var axles = DbHandler.Instance.GetAxles( false, frame.FrameNumber);
				int lastBeforeAxleIndex = 0;
				if (axles != null)
				{
					int loopWaarde = 0;
					// Collects the out-of-square of every non-steering axle on the frame in
					// database order. CurrentAxleIndex records where the axle being adjusted sits
					// among them.
					foreach (var ax in axles)
					{
						switch (ax.AxleType)
						{
							case (int)AxleTypes.NonSteeringDriven:
							case (int)AxleTypes.IndependentNonSteering:
							case (int)AxleTypes.NonSteeringSingle:
							case (int)AxleTypes.TagAxle:
							case (int)AxleTypes.NonSteeringSingleWheel:
							case (int)AxleTypes.NonSteeringSingleWheelDriven:
							case (int)AxleTypes.NonSteering:
								if (ax.AxleNumber == axle.AxleNumber) adjustParallelismText.CurrentAxleIndex = loopWaarde;
								adjustParallelismText.BeforeOOSList.Add(ax.OutOfSquare);

								loopWaarde++;
								break;
							default: break;
						}
					}
					lastBeforeAxleIndex = loopWaarde;
				}
				else
				{
					// no axles
				}

				// The after list starts as one NoValue placeholder per before entry. The
				// after-axle loop then inserts real values at the front. For example, 3 before
				// axles and 2 after axles give [a0, a1, NoValue, NoValue, NoValue].
				adjustParallelismText.AfterOOSList = Enumerable.Repeat(DbHandler.NoValue, lastBeforeAxleIndex).ToList();

				axles = DbHandler.Instance.GetAxles( true, frame.FrameNumber);
				if (axles != null)
				{
					int loopWaardeAfter = 0;
					foreach (var ax in axles)
					{
						switch (ax.AxleType)
						{
							case (int)AxleTypes.NonSteeringDriven:
							case (int)AxleTypes.IndependentNonSteering:
							case (int)AxleTypes.NonSteeringSingle:
							case (int)AxleTypes.TagAxle:
							case (int)AxleTypes.NonSteeringSingleWheel:
							case (int)AxleTypes.NonSteeringSingleWheelDriven:
							case (int)AxleTypes.NonSteering:
								adjustParallelismText.AfterOOSList.Insert(loopWaardeAfter, ax.OutOfSquare);
								loopWaardeAfter++;
								break;

							default: break;
						}
					}
				}
				else
				{
					// no axles
				}
			}

			// At least two non-steering axles are needed for a parallelism view. If it is off
			// while that view is current, the menu falls back to the toe/camber text view.
			if (adjustParallelismText.BeforeOOSList.Count < 2)
			{
				_parallelismEnabled = false;
				if (_CurrentView == Viewtype.ParallelismView)
				{
					ActivateToeCamberMenu();
				}
			}
			else
			{
				_parallelismEnabled = true;
				ShowToggleButton = true;
			}

			// For steering and single-sided steering axles, the steering box is shown, the
			// out-of-square limits become toe-centre-point limits, and the 3D view hides
			// out-of-square. All-wheel axles show straight-ahead instead.
			if (axle.AxleType == (int)AxleTypes.normalsteering || axle.AxleType == (int)AxleTypes.normalsteering_reverse || axle.AxleType == (int)AxleTypes.singlesidedsteering)
			{
				adjustText.UpdateSteeringBox(true);
				adjustText.UpdateStraightAhead(false);
				adjustText.OOSLimit.Min = axleCriteria.MinToeCentrePoint;
				adjustText.OOSLimit.Max = axleCriteria.MaxToeCentrePoint;
				adjust3d.ShowOOS(false);
			}
			else if (axle.AxleType == (int)AxleTypes.safatured_all_wheels || axle.AxleType == (int)AxleTypes.singlesided_safatured_all_wheels || axle.AxleType == (int)AxleTypes.singlesided_safatured_all_wheels_reverse)
			{
				adjustText.UpdateSteeringBox(false);
				adjustText.UpdateStraightAhead(true);
				adjustText.OOSLimit.Min = axleCriteria.MinToeCentrePoint;
				adjustText.OOSLimit.Max = axleCriteria.MaxToeCentrePoint;
				adjust3d.ShowOOS(false);
			}
			else
			{
				adjustText.UpdateSteeringBox(false);
				adjustText.UpdateStraightAhead(false);
				adjust3d.ShowOOS(true);
			}

			// Handlers are attached before the state becomes MeasureDistance, because that setter
			// issues the first distance request and its answer arrives through OnRequest.
			_ec.UseSmallScales = _orderDetails.UseScalesOnVehicle;
			_ec.ScalesIsReversed = _orderDetails.ScalesIsReverse;
			_ec.OnButton += Ec_OnButton;
			_ec.OnRequest += Ec_OnRequest;

			CurrentState = EnumState.MeasureDistance;
			ActivateToeCamberMenu();
			adjustText.Translate();
		}

		/// <summary>
		/// Lists the same seven non-steering axle types as the switch statements in Activate. Any
		/// other value returns false.
		/// </summary>
		bool IsAxleNonSteering(AxleTypes type)
		{
			bool ret = false;
			switch ((int)type)
			{
				case (int)AxleTypes.NonSteering:
				case (int)AxleTypes.TagAxle:
				case (int)AxleTypes.IndependentNonSteering:
				case (int)AxleTypes.NonSteeringDriven:
				case (int)AxleTypes.NonSteeringSingle:
				case (int)AxleTypes.NonSteeringSingleWheel:
				case (int)AxleTypes.NonSteeringSingleWheelDriven:
					ret = true;
					break;
				default: break;
			}
			return ret;
		}

		/// <summary>
		/// Setting the current value again does nothing, so no request is repeated. Each other
		/// transition runs its side effect right away: MeasureDistance sends a distance request,
		/// CheckDistance evaluates it (and sets the state again from inside this setter), Live
		/// starts repeating requests for both sides, and Done saves and leaves.
		/// </summary>
		private EnumState CurrentState
		{
			get => _currentState;
			set
			{
				if (value == _currentState)
					return;
				_currentState = value;
				Global.Logger.Debug($"{this} Current state = {value}");

				switch (value)
				{
					case EnumState.MeasureDistance:
						_ec.Request(new RequestModelDistanceBoth());
						break;

					case EnumState.CheckDistance:
						CheckDistance();
						break;

					case EnumState.Live:
						{
							_RightToe = double.NaN;
							_LeftToe = double.NaN;

							_LeftCamber = double.NaN;
							_RightCamber = double.NaN;

							// Offsets start as NoValue. Calculate replaces them only for
							// on-vehicle scales on a non-trailer; otherwise they stay NoValue.
							_LeftOffset = DbHandler.NoValue;
							_RightOffset = DbHandler.NoValue;
							_ec.RepeatRequest(new RequestModelToeCamberOffset(EcSide.Left) { TargetValidation = false });
							_ec.RepeatRequest(new RequestModelToeCamberOffset(EcSide.Right) { TargetValidation = false });
						}
						break;

					case EnumState.Done:
						{
							// Saving is skipped when ValidateResults fails, but the menu is left
							// in either case.
							CalculateSave();
							LeaveMenu();
						}
						break;
				}
			}
		}


		/// <summary>
		/// Any button message from the event control ends the session through Done, whatever the
		/// current state.
		/// </summary>
		private void Ec_OnButton(object sender, CALVENIA.itrack2.MeasureControl.ButtonMessageModel e)
		{
			CurrentState = EnumState.Done;
		}

		/// <summary>
		/// Answers are used only when both the state and the message type match. A distance answer
		/// during Live, or a late live sample during another state, is ignored.
		/// </summary>
		private void Ec_OnRequest(object sender, CALVENIA.itrack2.MeasureControl.RequestModels.RequestModelBase e)
		{
			switch (CurrentState)
			{
				case EnumState.MeasureDistance:
					if (!(e is RequestModelDistanceBoth m))
						return;
					HandleDistanceRequest(m);
					break;

				case EnumState.Live:
					if (!(e is RequestModelToeCamberOffset r))
						return;
					HandleLiveRequest(r);
					break;
			}
		}

		private void HandleDistanceRequest(RequestModelDistanceBoth response)
		{
			// Uses the order's ScalesIsReverse directly, not _scalesReversed, so rear distances
			// are compared for any vehicle type whose order has reversed scales.
			_measuredLeftFontDistance = _orderDetails.ScalesIsReverse ? response.LeftRearDistance : response.LeftFrontDistance;
			_measuredRightFontDistance = _orderDetails.ScalesIsReverse ? response.RightRearDistance : response.RightFrontDistance;
			CurrentState = EnumState.CheckDistance;
		}

		/// <summary>
		/// Live is the default outcome. A NaN on either side makes its difference compare as false,
		/// so it counts as within tolerance.
		/// </summary>
		private void  CheckDistance()
		{
			EnumState NextState = EnumState.Live;

			if (!Simulator)
				if (System.Math.Abs(_measuredRightFontDistance - _RightFrontDistance) > DISTANCE_TOLERANCE
					&& System.Math.Abs(_measuredLeftFontDistance - _LeftFrontDistance) > DISTANCE_TOLERANCE)
				{
					// Dispatcher.Invoke blocks until the dialog closes, so the NextState
					// assignment inside the lambda is seen by the last line of this method. Both
					// heads being off means that neither head sits on the selected axle.
					Dispatcher.Invoke(new Action(() =>
					{
						var dlg = new dialogs.HeadsNotSelectedAxle(HeadsNotSelectedAxle.Buttons.Both);
						var res = dlg.ShowDialog();
						if (res == false)
							LeaveMenu();

						// Set after every dialog, so the distance is measured again. This also
						// happens after a false result has already called LeaveMenu.
						NextState = EnumState.MeasureDistance;
					} ));
				}
				else if (System.Math.Abs(_measuredLeftFontDistance - _LeftFrontDistance) > DISTANCE_TOLERANCE)
				{
					// With reversed scales the physical head is on the opposite side, so a
					// left-distance mismatch is reported as the right head.
					if (_scalesReversed)
					{
						Dispatcher.Invoke(new Action(() =>
						{
							var dlg = new dialogs.HeadsNotAligned();

							dlg.RightHead();

							var res = dlg.ShowDialog();
							if (res == false)
								LeaveMenu();

							NextState = EnumState.MeasureDistance;
						} ));
					}
					else
					{
						Dispatcher.Invoke(new Action(() =>
						{
							var dlg = new dialogs.HeadsNotAligned();
							dlg.LeftHead();

							var res = dlg.ShowDialog();
							if (res == false)
								LeaveMenu();

							NextState = EnumState.MeasureDistance;
						} ));
					}
				}
				else if (System.Math.Abs(_measuredRightFontDistance - _RightFrontDistance) > DISTANCE_TOLERANCE)
				{
					// The mirror case of the left branch: with reversed scales a right-distance
					// mismatch is reported as the left head.
					if (_scalesReversed)
					{
						Dispatcher.Invoke(new Action(() =>
						{
							var dlg = new dialogs.HeadsNotAligned();
							dlg.LeftHead();

							var res = dlg.ShowDialog();
							if (res == false)
								LeaveMenu();

							NextState = EnumState.MeasureDistance;
						} ));
					}
					else
					{
						Dispatcher.Invoke(new Action(() =>
						{
							var dlg = new dialogs.HeadsNotAligned();
							dlg.RightHead();

							var res = dlg.ShowDialog();
							if (res == false)
								LeaveMenu();

							NextState = EnumState.MeasureDistance;
						} ));
					}
				}
			CurrentState = NextState;
		}

		/// <summary>
		/// Stores the raw values for the reporting side, then recomputes both sides from the latest
		/// pair. Until both sides have reported, one side stays NaN in the display.
		/// </summary>
		private void HandleLiveRequest(RequestModelToeCamberOffset ec)
		{
			if (ec.ReceivedSide == EcSide.Left)
			{
				_lastReceivedLeftToe = ec.Toe;
				_lastReceivedLeftCamber = ec.Camber;
				_lastReceivedLeftOffset = ec.Offset;
			}
			else
			{
				_lastReceivedRightToe = ec.Toe;
				_lastReceivedRightCamber = ec.Camber;
				_lastReceivedRightOffset = ec.Offset;
			}

			Calculate(_lastReceivedLeftToe, _lastReceivedRightToe, _lastReceivedLeftCamber, _lastReceivedRightCamber);
			UpdateValues();
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Requires all four corrected values. It writes toe and camber to the after-alignment axle
		/// and wheels, then rebuilds the frame's after-alignment parallelism.
		/// </summary>
		private void CalculateSave()
		{
			if (!ValidateResults())
				return;
			var alsoSaveAlignValues = true;

			var measureAxle = DbHandler.Instance.GetCurrentAxle(
				isAfter: false);

			var axle = DbHandler.Instance.GetCurrentAxle(
				isAfter: alsoSaveAlignValues);

			var frame = DbHandler.Instance.GetCurrentFrame(isAfter: false);

			var leftWheel = DbHandler.Instance.GetCurrentWheel(rightWheel: false, isAfter: alsoSaveAlignValues);
			var rightWheel = DbHandler.Instance.GetCurrentWheel(rightWheel: true, isAfter: alsoSaveAlignValues);

			leftWheel.Toe = _LeftToe;
			leftWheel.Camber = _LeftCamber;

			rightWheel.Toe = _RightToe;
			rightWheel.Camber = _RightCamber;

			// For example, left 0.10 and right 0.30 give a total toe of 0.40 and an out-of-square
			// of (0.30 - 0.10) / 2 = 0.10.
			axle.TotalToe = _LeftToe + _RightToe;
			axle.OutOfSquare = (_RightToe - _LeftToe) / 2;
			// The after-alignment axle takes its number and type from the measured axle before the
			// steering check below uses that type.
			axle.AxleNumber = measureAxle.AxleNumber;
			axle.AxleType = measureAxle.AxleType;

			if (_orderDetails.UseScalesOnVehicle && !_Trailer)
			{
				// For example, left offset 2, ScaleWidth 10 and right offset -14 give ((-12) -
				// (-14)) / 2 = 1.
				var axlePlay = ((-1 * (_LeftOffset + Global.ScaleWidth)) - _RightOffset) / 2;
				axle.AxlePlay = axlePlay;
			}

			if (axle.AxleType == (int)AxleTypes.normalsteering || axle.AxleType == (int)AxleTypes.normalsteering_reverse || axle.AxleType == (int)AxleTypes.singlesidedsteering)
			{
				if (DbHandler.Instance.CurrentOrderDetail.SinglesidedSteerbox)
				{
					// With a single-sided steering box, both wheels get the toe of the right wheel
					// when IsRightHandDrive returns true, and of the left wheel otherwise.
					rightWheel.ToeCentrePoint = leftWheel.ToeCentrePoint = (DbHandler.Instance.IsRightHandDrive() ? rightWheel.Toe : leftWheel.Toe);
				}
				else
				{
					leftWheel.ToeCentrePoint = axle.OutOfSquare;
					rightWheel.ToeCentrePoint = axle.OutOfSquare;
				}
			}
			else
			{
				// no steerbox
			}
			// The axle must be saved first, because the wheels are saved under the AxleId that
			// this call returns.
			var currentAxle = DbHandler.Instance.SaveAxle( axle, true, frame.FrameNumber);
			DbHandler.Instance.SaveWheels( currentAxle.AxleId, leftWheel, rightWheel);
			{

				var front = new List<double>();
				var rear = new List<double>();

				// Out-of-square values of the parallelism-eligible axles, before and after
				// alignment, are passed to CalcAdjustParallellism. The result is stored for the
				// frame with the true flag.
				var axles = DbHandler.Instance.GetAxles( false, frame.FrameNumber);
				if (axles != null )
				{
					foreach (var ax in axles)
					{
						if (DbHandler.IsParallelismFriendlyAxleType((AxleTypes)ax.AxleType))
						{
							front.Add(ax.OutOfSquare);
						}
					}
				}
				else
				{
					// no axle
				}
				axles = DbHandler.Instance.GetAxles( true, frame.FrameNumber);
				if (axles != null)
				{
					foreach (var ax in axles)
					{
						if (DbHandler.IsParallelismFriendlyAxleType((AxleTypes)ax.AxleType))
						{
							rear.Add(ax.OutOfSquare);
						}
					}
				}
				else
				{
					// no axle
				}
				DbHandler.Instance.SaveParallelism(frame.FrameNumber, true, Calculations.CalcAdjustParallellism(front, rear));
			}
		}

		/// <summary>
		/// Only the visible view gets the new values. A view switched to later shows its old values
		/// until the next live sample calls this again.
		/// </summary>
		private void UpdateValues()
		{
			if (_CurrentView == Viewtype.TextView)
			{
				adjustText.LeftToe = _LeftToe;
				adjustText.RightToe = _RightToe;

				adjustText.LeftCamber = _LeftCamber;
				adjustText.RightCamber = _RightCamber;

				adjustText.TotalToe = _LeftToe + _RightToe;
				adjustText.UpdateValues();
			}
			else if (_CurrentView == Viewtype.ParallelismView)
			{
				adjustParallelismText.LeftToe = _LeftToe;
				adjustParallelismText.RightToe = _RightToe;

				adjustParallelismText.LeftCamber = _LeftCamber;
				adjustParallelismText.RightCamber = _RightCamber;

				adjustParallelismText.TotalToe = _LeftToe + _RightToe;
				adjustParallelismText.UpdateValues();
			}
			else if (_CurrentView == Viewtype.View3d)
			{
				adjust3d.LeftToe = _LeftToe;
				adjust3d.RightToe = _RightToe;

				adjust3d.TotalToe = _LeftToe + _RightToe;

				adjust3d.LeftCamber = _LeftCamber;
				adjust3d.RightCamber = _RightCamber;

				adjust3d.UpdateValues();
			}
		}

		/// <summary>
		/// Resets all three views to NaN, whichever one is visible, so a new Activate does not show
		/// the previous session's numbers.
		/// </summary>
		private void ClearValues()
		{
			adjustText.LeftToe = double.NaN;
			adjustText.RightToe = double.NaN;
			adjustText.LeftCamber = double.NaN;
			adjustText.RightCamber = double.NaN;
			adjustText.TotalToe = double.NaN;
			adjustText.UpdateValues();

			adjustParallelismText.LeftToe = double.NaN;
			adjustParallelismText.RightToe = double.NaN;
			adjustParallelismText.LeftCamber = double.NaN;
			adjustParallelismText.RightCamber = double.NaN;
			adjustParallelismText.TotalToe = double.NaN;
			adjustParallelismText.UpdateValues();

			adjust3d.LeftToe = double.NaN;
			adjust3d.RightToe = double.NaN;
			adjust3d.TotalToe = double.NaN;
			adjust3d.LeftCamber = double.NaN;
			adjust3d.RightCamber = double.NaN;
			adjust3d.UpdateValues();
		}

		/// <summary>
		/// Offsets are not checked, so a save can go ahead while the offsets are still NoValue.
		/// </summary>
		private bool ValidateResults()
		{
			if (double.IsNaN(_LeftCamber)
				|| double.IsNaN(_LeftToe)
				|| double.IsNaN(_RightCamber)
				|| double.IsNaN(_RightToe))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Passes a simulated button press to the event control. Ec_OnButton, when it receives that
		/// press, is the path that leads to Done and the save.
		/// </summary>
		private void LeaveSave_Click(object sender, EventArgs e)
		{
			_ec.SimulateButtonPressed(0,  0);
		}


		/// <summary>
		/// Leaves straight away without moving to Done, so nothing is saved.
		/// </summary>
		private void Leave_Click(object sender, EventArgs e)
		{
			LeaveMenu();
		}

		private void LeaveMenu()
		{
			// Runs through the dispatcher because this method is called from event-control
			// handlers and the state setter as well as from clicks.
			Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Main));
		}

		private void Calculate(double LeftToe, double RightToe, double LeftCamber, double RightCamber)
		{
			if (_scalesReversed)
			{
				_RightToe = LeftToe * -1.0 - _RightRunoutToe + _CenterLine;
				_LeftToe = RightToe * -1.0 - _LeftRunoutToe - _CenterLine;
			}
			else if (_orderDetails.UseScalesOnVehicle && _Trailer)
			{
				_LeftToe = LeftToe - _LeftRunoutToe;
				_RightToe = RightToe - _RightRunoutToe;
			}
			else
			{
				_LeftToe = LeftToe - _LeftRunoutToe - _CenterLine;
				_RightToe = RightToe - _RightRunoutToe + _CenterLine;
			}

			// Camber is swapped between sides for reversed scales but, unlike toe, is not negated
			// and gets no centre-line term.
			if (_scalesReversed)
			{
				_RightCamber = LeftCamber - _RightRunoutCamber;
				_LeftCamber = RightCamber - _LeftRunoutCamber;
			}
			else
			{
				_LeftCamber = LeftCamber - _LeftRunoutCamber;
				_RightCamber = RightCamber - _RightRunoutCamber;
			}

			// Offsets are copied only in the same case in which CalculateSave computes axle play.
			if (_orderDetails.UseScalesOnVehicle && !_Trailer)
			{
				_RightOffset = _lastReceivedRightOffset;
				_LeftOffset = _lastReceivedLeftOffset;
			}
		}

		#endregion Private Methods

		private bool _Trailer = false;
		private bool _scalesReversed = false;
		private bool _parallelismEnabled = false;
		/// <summary>
		/// Records which text view was active before the 3D view opened, so the toggle button can
		/// return to it and show the right text.
		/// </summary>
		private bool _oldViewIsToeCamber = false;

		private void ToggleView_Click(object sender, EventArgs e)
		{
			ChangeMenu(false);
		}
		private void Adjust3D_Click(object sender, EventArgs e)
		{
			ChangeMenu(true);
		}

		/// <summary>
		/// The toggle button switches between the toe/camber and parallelism text views. Adjust3D
		/// opens the 3D view, and the toggle button leaves it. In the 3D view, pressing Adjust3D
		/// again does nothing.
		/// </summary>
		private void ChangeMenu(bool adjustButtonPressed)
		{
			switch (_CurrentView)
			{
				case Viewtype.TextView:
					if (adjustButtonPressed)
					{
						ShowAdjust3D = false;
						ShowToggleButton = true;
						_oldViewIsToeCamber = true;
						ActivateAdjust3DMenu(toggleButtonText: Global.LanguageService.Translate.CA_Align_RibbonMenu_ToeCamber);
					}
					else
						ActivateParallelismMenu();
					break;

				case Viewtype.ParallelismView:
					if (adjustButtonPressed)
					{
						ShowAdjust3D = false;
						ShowToggleButton = true;
						_oldViewIsToeCamber = false;
						ActivateAdjust3DMenu(toggleButtonText: Global.LanguageService.Translate.CA_General_Parallelism);
					}
					else
						ActivateToeCamberMenu();
					break;

				case Viewtype.View3d:
					if (!adjustButtonPressed)
					{
						ShowAdjust3D = true;
						// Back in a text view, the toggle is offered only when Activate found
						// enough axles for parallelism.
						ShowToggleButton = _parallelismEnabled;
						if (_oldViewIsToeCamber)
						{
							ActivateToeCamberMenu();
						}
						else
						{
							ActivateParallelismMenu();
						}

					}

					break;
			}
		}

		/// <summary>
		/// Each Activate*Menu method makes exactly one view visible and sets the toggle button text
		/// to the name of the other text view.
		/// </summary>
		private void ActivateToeCamberMenu()
		{
			adjust3d.Visibility = Visibility.Collapsed;
			adjustText.Visibility = Visibility.Visible;
			adjustParallelismText.Visibility = Visibility.Collapsed;
			_CurrentView = Viewtype.TextView;
			ToggleParallelismButtonText = Global.LanguageService.Translate.CA_General_Parallelism;
		}

		private void ActivateParallelismMenu()
		{
			adjust3d.Visibility = Visibility.Collapsed;
			adjustText.Visibility = Visibility.Collapsed;
			adjustParallelismText.Visibility = Visibility.Visible;
			_CurrentView = Viewtype.ParallelismView;
			ToggleParallelismButtonText = Global.LanguageService.Translate.CA_Align_RibbonMenu_ToeCamber;
		}

		private void ActivateAdjust3DMenu(string toggleButtonText)
		{
			adjust3d.Visibility = Visibility.Visible;
			adjustText.Visibility = Visibility.Collapsed;
			adjustParallelismText.Visibility = Visibility.Collapsed;
			_CurrentView = Viewtype.View3d;
			ToggleParallelismButtonText = toggleButtonText;
		}

		private double _measuredLeftFontDistance = double.NaN;
		private double _measuredRightFontDistance = double.NaN;
		private EnumState _currentState = EnumState.Idle;

		private bool _showToggleButton;
		/// <summary>
		/// This setter and the two below raise PropertyChanged on every assignment, even when the
		/// value does not change.
		/// </summary>
		public bool ShowToggleButton
		{
			get => _showToggleButton;
			set
			{
				_showToggleButton = value;
				OnPropertyChanged(propertyName: nameof(ShowToggleButton));
			}
		}
		private bool _showAdjust3D;
		public bool ShowAdjust3D
		{
			get => _showAdjust3D;
			set
			{
				_showAdjust3D = value;
				OnPropertyChanged(propertyName: nameof(ShowAdjust3D));
			}
		}
		private string _toggleParallelismButtonText;
		public string ToggleParallelismButtonText
		{
			get => _toggleParallelismButtonText;
			set
			{
				_toggleParallelismButtonText = value;
				OnPropertyChanged(propertyName: nameof(ToggleParallelismButtonText));
			}
		}


		/// <summary>
		/// Showing the control subscribes to configuration changes. Hiding it returns to Idle,
		/// detaches the handlers and disposes the event control, so Activate must run again before
		/// the next use.
		/// </summary>
		private void AdjustMenu_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if((bool)e.NewValue)
			{
				Global.HomeBaseConfiguration.ConfigurationChanged += HomeBaseConfiguration_ConfigurationChanged;
			}
			else
			{
				CurrentState = EnumState.Idle;
				Global.HomeBaseConfiguration.ConfigurationChanged -= HomeBaseConfiguration_ConfigurationChanged;

				_ec.OnRequest -= Ec_OnRequest;
				_ec.OnButton -= Ec_OnButton;

				_ec.Dispose();
			}
		}

		/// <summary>
		/// After a configuration change, the text view is translated again, the current values are
		/// redrawn and the toggle text is rebuilt. In the 3D view, the text names the text view
		/// that was open before.
		/// </summary>
		private void HomeBaseConfiguration_ConfigurationChanged(object sender, string e)
		{
			adjustText.Translate();
			UpdateValues();

			switch (_CurrentView)
			{
				case Viewtype.View3d:
					if (_oldViewIsToeCamber)
						ToggleParallelismButtonText = Global.LanguageService.Translate.CA_Align_RibbonMenu_ToeCamber;
					else
						ToggleParallelismButtonText = Global.LanguageService.Translate.CA_General_Parallelism;
					return;

				case Viewtype.TextView:
					ToggleParallelismButtonText = Global.LanguageService.Translate.CA_General_Parallelism;
					return;

				case Viewtype.ParallelismView:
					ToggleParallelismButtonText = Global.LanguageService.Translate.CA_Align_RibbonMenu_ToeCamber;
					return;
			}
		}

		private bool _simulator;

		/// <summary>
		/// Set from the first communication head in Activate. When true, CheckDistance goes
		/// straight to Live.
		/// </summary>
		public bool Simulator
		{
			get => _simulator;
			set
			{
				_simulator = value;
				OnPropertyChanged(propertyName: nameof(Simulator));
			}
		}
	}
}
