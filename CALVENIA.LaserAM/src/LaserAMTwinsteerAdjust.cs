/*
 * Runs a three-step twin-steer toe adjustment screen. It picks the steering-side wheel (right for
 * right-hand drive, left otherwise), preferring adjusted readings and falling back to measured
 * ones. Calculations turns that wheel into a zero value, left and right to-zero targets, and a
 * live twin-steer position and play. The constructor must call SetCurrentAxleValues and
 * SetFirstAxleValues before SetCurrentTargetValues, because the last one reads the fields the
 * other two fill. Next and Previous then walk moveIndex through steps 0 to 2 via MoveStep, which
 * swaps panels, moves the laser icon and sets redDot. The paint handlers draw the dots, beam and
 * connecting line from those shared fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Interfaces;
using CALVENIA.LaserAM.Properties;
using CALVENIA.Math;

namespace CALVENIA.LaserAM
	{
	public partial class LaserAMTwinsteerAdjust : UserControl, INavigation
		{
		/// <summary>
		/// Does all the toe, scale and laser-position arithmetic for this screen; the constructor
		/// creates it before any value is computed.
		/// </summary>
		Calculations calc;
		/// <summary>
		/// Starting value of redDot. The constructor overwrites it with zeroValueForFirstWheel
		/// before the first paint.
		/// </summary>
		private const int redDotV = -100000;
		/// <summary>
		/// Scale value where the red dot is drawn. Step 1 sets it to the first wheel's zero value;
		/// step 2 and spinner edits set it to leftToZero or rightToZero.
		/// </summary>
		private double redDot = redDotV;
		/// <summary>
		/// Value drawn as the green dot on the scale, only while moveIndex is 2.
		/// SetCurrentTargetValues sets it from the target matching the sign of twinsteer.
		/// </summary>
		private double scaleTargetValue;
		/// <summary>
		/// Rounded toe target value for the steering-side wheel of the current axle. It is the
		/// fixed reference passed to every position-and-play calculation.
		/// </summary>
		private double zeroWheelValueCurrentAxle;

		/// <summary>
		/// Rounded value for the first steering axle's wheel. It is shown in steps 0 and 1 and used
		/// as the red dot there.
		/// </summary>
		private double zeroValueForFirstWheel;
		private double position;
		private Controller controller;
		private FormatData formatData;
		private double leftToZeroTarget;
		private double rightToZeroTarget;
		/// <summary>
		/// Live to-zero values that the spinner shifts. Both always move by the same amount, so
		/// their difference stays what SetCurrentAxleValues read.
		/// </summary>
		private double leftToZero;
		private double rightToZero;
		/// <summary>
		/// Spinner value seen last. It is compared with the new value to get the signed step
		/// applied to both to-zero values.
		/// </summary>
		private decimal previousNumericValue;
		/// <summary>
		/// Twin-steer position and play recalculated on each spinner change. The constructor seeds
		/// them with the read values so ValuesChanged has a baseline.
		/// </summary>
		private double newPosition;
		private double newPlay;
		private double twinsteer;
		private double twinsteerPlay;
		private double previousNumericUpDownScaleValue;
		private double measuredToe;
		private double measuredRearScaleValue;
		/// <summary>
		/// Back distance of the steering-side wheel, fed to CalculateTwinsteerPositionAndPlay on
		/// every spinner change.
		/// </summary>
		private double measuredBackDistance;
		private Point firstLaserFirstLocation;
		private Point firstLaserSecondLocation;
		/// <summary>
		/// Current step, 0 to 2. Its default of 0 is the step the constructor shows.
		/// </summary>
		private int moveIndex;
		private bool canGoNext = true;
		private bool canGoPrevious;


		/// <summary>
		/// Raised after Load when either to-zero value equals controller.NoValue.
		/// </summary>
		public event EventHandler ErrorAdjust;

		public LaserAMTwinsteerAdjust(Controller controller)
			{
			// The designer controls must exist first, since every step below moves or fills them.
			InitializeComponent();
			this.calc = new Calculations();
			this.controller = controller;
			// The vehicle picture takes the controller's image at its natural size.
			// PositionRearScales and MoveLaser later compute positions from this size, so this
			// must come first.
			this.pictureBoxVehicle.Image = this.controller.VehicleImage;
			this.pictureBoxVehicle.Size = new System.Drawing.Size(this.controller.VehicleImage.Width,
				this.controller.VehicleImage.Height);
			this.formatData = new FormatData();
			// Moves the locked-steering panel down from its designer position.
			// PositionRightHandDrive moves it again for right-hand drive.
			this.panelLockedSteering.Location = new Point(8, 160);
			//Om hjulet är mätt kommer jag att använda det annars kommer jag att använda det onjusterade hjulet
			Wheel firstMeasWheel = null;
			Wheel firstAdjWheel = null;

			if (this.controller.VehicleCriteria.RightHandDrive)
				{
				// If more than one axle has AxleType 0, the last one in the list wins, because
				// every match overwrites the wheel.
				foreach (Axle measAxle in this.controller.MeasuredAxles)
					{
					if (measAxle.AxleType == 0)
						{
						firstMeasWheel = this.controller.IDataLayer.Wheels.FindWheelByAxleAndSide(measAxle.AxleId, true);
						}
					}
				foreach (Axle adjAxle in this.controller.AdjustedAxles)
					{
					if (adjAxle.AxleType == 0)
						{
						firstAdjWheel = this.controller.IDataLayer.Wheels.FindWheelByAxleAndSide(adjAxle.AxleId, true);
						}
					}

				// Mirrors the layout and scale labels, then swaps in the scale image for the right
				// side so pictureBoxScale_Paint's right-scale positions match it.
				this.PositionRightHandDrive();
				this.pictureBoxScale.Image = Properties.Resources.Scale_RR_LF;
				this.pictureBoxFirstLaser.Image = Properties.Resources.hjulhallare_laser_topview_right_rear;
				}
			else
				{
				foreach (Axle measAxle in this.controller.MeasuredAxles)
					{
					if (measAxle.AxleType == 0)
						{
						firstMeasWheel = controller.IDataLayer.Wheels.FindWheelByAxleAndSide(measAxle.AxleId, false);
						}
					}
				foreach (Axle adjAxle in this.controller.AdjustedAxles)
					{
					if (adjAxle.AxleType == 0)
						{
						firstAdjWheel = this.controller.IDataLayer.Wheels.FindWheelByAxleAndSide(adjAxle.AxleId, false);
						}
					}
				}
			// Rear scales go directly under the vehicle image. This needs the resized vehicle
			// picture from above.
			this.PositionRearScales();
			if (this.controller.VehicleCriteria.RightHandDrive)
				{
				//High car right rear scale visible flip sides. rear and front scale
				this.pictureBoxFirstLaser.Image = Properties.Resources.hjulhallare_laser_topview_right_rear;
				// The scale labels go just right of the scale pictures. This depends on the rear
				// scales having just been positioned.
				this.labelFrontScale.Location = new Point(this.pictureBoxFrontScales.Location.X +
				                                          this.pictureBoxFrontScales.Width,
				                                          this.labelFrontScale.Location.Y);
				this.labelRearScale.Location = new Point(this.pictureBoxRearScales.Location.X +
				                                         this.pictureBoxRearScales.Width,
				                                         this.pictureBoxRearScales.Location.Y);
				this.MoveLaser(1);
				}
			else
				{
				this.pictureBoxFirstLaser.Image = Properties.Resources.hjulhallare_laser_topview_left_rear;
				// The labels stay at the rear label's designer X and align with the front and rear
				// scale rows.
				this.labelFrontScale.Location = new Point(this.labelRearScale.Location.X,
				                                          this.pictureBoxFrontScales.Location.Y);
				this.labelRearScale.Location = new Point(this.labelRearScale.Location.X,
				                                         this.pictureBoxRearScales.Location.Y);
				this.MoveLaser(1);
				}
			// Order matters. SetCurrentTargetValues reads twinsteer and the to-zero values filled
			// here, and zeroValueForFirstWheel filled by the next call.
			this.SetCurrentAxleValues();
			this.SetFirstAxleValues(firstAdjWheel, firstMeasWheel);
			this.SetCurrentTargetValues();
			// Overrides any redDot the spinner's ValueChanged handler set while
			// SetCurrentTargetValues filled the spinner, so step 0 starts at the first wheel's
			// zero value.
			this.redDot = this.zeroValueForFirstWheel;
			this.newPosition = this.twinsteer;
			this.newPlay = this.twinsteerPlay;
			this.previousNumericUpDownScaleValue = (double) this.numericUpDownCurrentValue.Value;
			this.firstLaserFirstLocation = new Point();
			this.firstLaserSecondLocation = new Point();
			// Stores the beam endpoints for the laser's current place, using the same call
			// DrawLaserBeam makes for left-hand drive.
			this.formatData.LineBetweenLaserAndScale(this.pictureBoxFirstLaser.Location,
			                                         this.pictureBoxFirstLaser.Size, this.pictureBoxRearScales.Location,
			                                         this.pictureBoxRearScales.Size,
			                                         this.controller.VehicleCriteria.RightHandDrive, false,
			                                         out this.firstLaserFirstLocation, out this.firstLaserSecondLocation);
			// Shows step 0, since moveIndex still has its default of 0.
			this.MoveStep(this.moveIndex);
			}

		/// <summary>
		/// Uses the adjusted wheel's readings when its Toe is set, otherwise the measured wheel's.
		/// The adjusted wheel must be non-null because its Toe is read first; the measured wheel is
		/// only read when that toe equals NoValue. Convert.ToInt32 rounds half to even, so 12.5
		/// becomes 12 and 13.5 becomes 14. The wheel side was already chosen by the caller, so both
		/// drive sides compute the same way here.
		/// </summary>
		private void SetFirstAxleValues(Wheel adjustedWheelOnSteeringAxle, Wheel measuredWheelOnSteeringAxle)
			{
			if (adjustedWheelOnSteeringAxle.Toe != controller.NoValue)
				{
				if (this.controller.VehicleCriteria.RightHandDrive)
					{
					this.zeroValueForFirstWheel = Convert.ToInt32(
						this.calc.RearWheelToeTargetAdjustmentValue(adjustedWheelOnSteeringAxle.BackDistance,
						                                            adjustedWheelOnSteeringAxle.RearScale, 0,
						                                            adjustedWheelOnSteeringAxle.Toe));
					}
				else
					{
					this.zeroValueForFirstWheel = Convert.ToInt32(
						this.calc.RearWheelToeTargetAdjustmentValue(adjustedWheelOnSteeringAxle.BackDistance,
						                                            adjustedWheelOnSteeringAxle.RearScale, 0,
						                                            adjustedWheelOnSteeringAxle.Toe));
					}
				}
			else
				{
				if (this.controller.VehicleCriteria.RightHandDrive)
					{
					this.zeroValueForFirstWheel = Convert.ToInt32(
						this.calc.RearWheelToeTargetAdjustmentValue(measuredWheelOnSteeringAxle.BackDistance,
						                                            measuredWheelOnSteeringAxle.RearScale, 0,
						                                            measuredWheelOnSteeringAxle.Toe));
					}
				else
					{
					this.zeroValueForFirstWheel = Convert.ToInt32(
						this.calc.RearWheelToeTargetAdjustmentValue(measuredWheelOnSteeringAxle.BackDistance,
						                                            measuredWheelOnSteeringAxle.RearScale, 0,
						                                            measuredWheelOnSteeringAxle.Toe));
					}
				}
			}

		/// <summary>
		/// Takes the adjusted axle only when both its total toe and twin-steer are set, otherwise
		/// the measured axle. From it this reads twin-steer, play and both to-zero values, plus
		/// toe, rear scale and back distance from the steering-side wheel. That wheel's rounded toe
		/// target value then gives the left and right to-zero targets.
		/// </summary>
		private void SetCurrentAxleValues()
			{
			if (this.controller.AdjustedAxle.TotalToe != controller.NoValue &&
			    this.controller.AdjustedAxle.TwinSteer != controller.NoValue)
				{
				this.twinsteer = this.controller.AdjustedAxle.TwinSteer;
				this.twinsteerPlay = this.controller.AdjustedAxle.TwinsteerPlay;
				this.leftToZero = this.controller.AdjustedLeftWheel.Toe_LTZ;
				this.rightToZero = this.controller.AdjustedRightWheel.Toe_RTZ;
				if (this.controller.VehicleCriteria.RightHandDrive)
					{
					this.measuredToe = this.controller.AdjustedRightWheel.Toe;
					this.measuredRearScaleValue = this.controller.AdjustedRightWheel.RearScale;
					this.measuredBackDistance = this.controller.AdjustedRightWheel.BackDistance;
					this.zeroWheelValueCurrentAxle = Convert.ToInt32(
						this.calc.RearWheelToeTargetAdjustmentValue(controller.AdjustedRightWheel.BackDistance,
						                                            controller.AdjustedRightWheel.RearScale, 0,
						                                            controller.AdjustedRightWheel.Toe));
					}
				else
					{
					this.measuredToe = this.controller.AdjustedLeftWheel.Toe;
					this.measuredRearScaleValue = this.controller.AdjustedLeftWheel.RearScale;
					this.measuredBackDistance = this.controller.AdjustedLeftWheel.BackDistance;
					this.zeroWheelValueCurrentAxle = Convert.ToInt32(
						this.calc.RearWheelToeTargetAdjustmentValue(controller.AdjustedLeftWheel.BackDistance,
						                                            controller.AdjustedLeftWheel.RearScale, 0,
						                                            controller.AdjustedLeftWheel.Toe));
					}
				this.calc.TwinsteerTargetLeftToZeroAndRightToZero(this.zeroWheelValueCurrentAxle, this.rightToZero,
				                                                  this.leftToZero,
				                                                  out this.leftToZeroTarget, out this.rightToZeroTarget,
				                                                  out this.position);
				}
			else
				{
				this.twinsteer = this.controller.MeasuredAxle.TwinSteer;
				this.twinsteerPlay = this.controller.MeasuredAxle.TwinsteerPlay;
				this.leftToZero = this.controller.MeasuredLeftWheel.Toe_LTZ;
				this.rightToZero = this.controller.MeasuredRightWheel.Toe_RTZ;
				if (this.controller.VehicleCriteria.RightHandDrive)
					{
					this.measuredToe = this.controller.MeasuredRightWheel.Toe;
					this.measuredRearScaleValue = this.controller.MeasuredRightWheel.RearScale;
					this.measuredBackDistance = this.controller.MeasuredRightWheel.BackDistance;
					this.zeroWheelValueCurrentAxle = Convert.ToInt32(
						this.calc.RearWheelToeTargetAdjustmentValue(controller.MeasuredRightWheel.BackDistance,
						                                            controller.MeasuredRightWheel.RearScale, 0,
						                                            controller.MeasuredRightWheel.Toe));
					}
				else
					{
					this.measuredToe = this.controller.MeasuredLeftWheel.Toe;
					this.measuredRearScaleValue = this.controller.MeasuredLeftWheel.RearScale;
					this.measuredBackDistance = this.controller.MeasuredLeftWheel.BackDistance;
					this.zeroWheelValueCurrentAxle = Convert.ToInt32(
						this.calc.RearWheelToeTargetAdjustmentValue(controller.MeasuredLeftWheel.BackDistance,
						                                            controller.MeasuredLeftWheel.RearScale, 0,
						                                            controller.MeasuredLeftWheel.Toe));
					}
				this.calc.TwinsteerTargetLeftToZeroAndRightToZero(this.zeroWheelValueCurrentAxle, this.rightToZero,
				                                                  this.leftToZero,
				                                                  out this.leftToZeroTarget, out this.rightToZeroTarget,
				                                                  out this.position);
				}
			}

		/// <summary>
		/// Places the laser icon below the front scales at a position Calculations derives from the
		/// multiplier: 1 for steps 0 and 1, 2 for step 2. Refresh repaints the vehicle panel at
		/// once, so panelVehicle_Paint redraws the beam from the new place.
		/// </summary>
		private void MoveLaser(int multiplier)
			{
			this.pictureBoxFirstLaser.Location = calc.LocationOfLaser(multiplier,
			                                                          this.pictureBoxVehicle.Location.X,
			                                                          this.pictureBoxVehicle.Width,
			                                                          this.pictureBoxFirstLaser.Width,
			                                                          this.controller.VehicleCriteria.RightHandDrive,
			                                                          this.pictureBoxFrontScales.Location.Y +
			                                                          this.pictureBoxFrontScales.Height, 76, 10);
			this.panelVehicle.Refresh();
			}

		/// <summary>
		/// For right-hand drive, the vehicle panel moves to the left edge and the other panels to x
		/// 364, and the scale labels switch to their second-side names.
		/// </summary>
		private void PositionRightHandDrive()
			{
			this.panelCurrentValues.Location = new Point(364, 231);
			this.panelTargetAndScale.Location = new Point(364, 286);
			this.panelLockedSteering.Location = new Point(364, 160);
			this.panelWheelRotation.Location = new Point(364, 8);
			this.panelVehicle.Location = new Point(33, 17);
			this.pictureBoxScale.Location = new Point(364, 379);
			this.labelFrontScale.Text = "A2";
			this.labelRearScale.Text = "B2";
			this.labelRearScaleTarget.Text = "B2 =";
			}

		/// <summary>
		/// Keeps the rear scales flush with the vehicle image's bottom edge and left-aligned with
		/// the front scales.
		/// </summary>
		private void PositionRearScales()
			{
			this.pictureBoxRearScales.Location = new Point(this.pictureBoxFrontScales.Location.X,
			                                               this.pictureBoxVehicle.Location.Y +
			                                               this.pictureBoxVehicle.Height);
			}

		#region INavigation Members

		public void Save()
			{
			this.ValuesChanged();
			}

		#endregion INavigation Members

		/// <summary>
		/// Compares by exact double equality, so any nonzero difference from the axle's stored
		/// twin-steer counts as changed.
		/// </summary>
		private bool ValuesChanged()
			{
			if (newPosition != this.controller.CurrentAxle.TwinSteer)
				{
				return true;
				}
			else
				{
				return false;
				}
			}

		/// <summary>
		/// Chooses which to-zero value the spinner edits and which target is shown and drawn. For
		/// right-hand drive, twinsteer ≤ 0 uses the right side and &gt; 0 the left; for left-hand
		/// drive the sides are swapped. Values are rounded with Convert.ToInt32 and must lie within
		/// the spinner's range of 0 to 400, or setting Value throws ArgumentOutOfRangeException.
		/// </summary>
		private void SetCurrentTargetValues()
			{
			if (leftToZero != controller.NoValue && this.rightToZero != controller.NoValue)
				{
				if (this.controller.VehicleCriteria.RightHandDrive)
					{
					if (twinsteer <= 0)
						{
						// previousNumericValue is set before Value. If Value changes and fires
						// ValueChanged, the handler then sees zero difference and does not shift
						// the to-zero values.
						this.previousNumericValue = Convert.ToInt32(this.rightToZero);
						this.numericUpDownCurrentValue.Value = Convert.ToInt32(this.rightToZero);
						this.labelToZero.Text = Convert.ToInt32(zeroValueForFirstWheel).ToString();
						this.labelTargetValue.Text = Convert.ToInt32(this.rightToZeroTarget).ToString();
						this.scaleTargetValue = rightToZeroTarget;
						}
					if (twinsteer > 0)
						{
						this.previousNumericValue = Convert.ToInt32(this.leftToZero);
						this.numericUpDownCurrentValue.Value = Convert.ToInt32(this.leftToZero);
						this.labelToZero.Text = Convert.ToInt32(zeroValueForFirstWheel).ToString();
						this.labelTargetValue.Text = Convert.ToInt32(this.leftToZeroTarget).ToString();
						this.scaleTargetValue = this.leftToZeroTarget;
						}
					}
				else
					{
					if (twinsteer == 0)
						{
						this.previousNumericValue = Convert.ToInt32(leftToZero);
						this.numericUpDownCurrentValue.Value = Convert.ToInt32(leftToZero);
						this.labelToZero.Text = Convert.ToInt32(leftToZero).ToString();
						this.labelTargetValue.Text = Convert.ToInt32(this.controller.CurrentLeftWheel.Toe_LTZ).ToString();
						this.scaleTargetValue = this.controller.CurrentLeftWheel.Toe_LTZ;
						}
					if (twinsteer <= 0)
						{
						this.previousNumericValue = Convert.ToInt32(leftToZero);
						this.numericUpDownCurrentValue.Value = Convert.ToInt32(leftToZero);
						this.labelToZero.Text = Convert.ToInt32(zeroValueForFirstWheel).ToString();
						this.labelTargetValue.Text = Convert.ToInt32(leftToZeroTarget).ToString();
						this.scaleTargetValue = leftToZeroTarget;
						}
					if (twinsteer > 0)
						{
						this.previousNumericValue = Convert.ToInt32(rightToZero);
						this.numericUpDownCurrentValue.Value = Convert.ToInt32(rightToZero);
						this.labelToZero.Text = Convert.ToInt32(zeroValueForFirstWheel).ToString();
						this.labelTargetValue.Text = Convert.ToInt32(rightToZeroTarget).ToString();
						this.scaleTargetValue = rightToZeroTarget;
						}
					}
				}
			else
				{
				// Raised once the screen is shown: during construction no handler is attached yet.
				this.Load += (sender, e) => this.OnErrorAdjust();
				}
			}

		/// <summary>
		/// Raised only from SetCurrentTargetValues, when the to-zero values are missing.
		/// </summary>
		private void OnErrorAdjust()
			{
			// Checks for subscribers first, so raising the event with no handler attached does
			// nothing.
			if (this.ErrorAdjust != null)
				{
				this.ErrorAdjust(this, new EventArgs());
				}
			}

		/// <summary>
		/// Draws on the scale image picked for the drive side: the red dot at redDot, and in step 2
		/// also the green dot at scaleTargetValue.
		/// </summary>
		private void pictureBoxScale_Paint(object sender, PaintEventArgs e)
			{
			Graphics graphics = e.Graphics;

			if (this.controller.VehicleCriteria.RightHandDrive)
				{
				if (this.moveIndex == 2)
					{
					// The 12×12 green dot starts 1 px left and 1 px above the 10×10 red dot at y
					// 45. It forms a 1 px ring around the red dot when the two values map to the
					// same x.
					Rectangle target = new Rectangle(this.calc.CalculatePositionOnRightScale(scaleTargetValue) - 1, 44, 12, 12);
					graphics.FillEllipse(Brushes.LightGreen, target);
					}
				// The red dot is painted after the green one, so it stays on top.
				Rectangle rectangle = new Rectangle(this.calc.CalculatePositionOnRightScale(this.redDot), 45, 10, 10);
				graphics.FillEllipse(Brushes.Red, rectangle);
				}
			else
				{
				if (this.moveIndex == 2)
					{
					Rectangle target = new Rectangle(this.calc.CalculatePositionOnLeftScale(this.scaleTargetValue) - 1, 44, 12, 12);
					graphics.FillEllipse(Brushes.LightGreen, target);
					}
				Rectangle rectangle = new Rectangle(this.calc.CalculatePositionOnLeftScale(this.redDot), 45, 10, 10);
				graphics.FillEllipse(Brushes.Red, rectangle);
				}
			}

		private void numericUpDownCurrentValue_ValueChanged(object sender, EventArgs e)
			{
			// Casting decimal to int drops any fraction. With the spinner's whole-number values
			// this gives the exact step size: 120 to 123 gives change 3.
			int change = System.Math.Abs((int) this.previousNumericValue - (int) this.numericUpDownCurrentValue.Value);
			if (this.numericUpDownCurrentValue.Value > this.previousNumericValue)
				{
				// Both values move by the same step, for example leftToZero 100→103 and
				// rightToZero 140→143, which keeps their difference fixed.
				this.leftToZero += change;
				this.rightToZero += change;
				}
			if (this.numericUpDownCurrentValue.Value < this.previousNumericValue)
				{
				this.leftToZero -= change;
				this.rightToZero -= change;
				}

			// Recomputes position and play from the fixed zero value of the current axle and the
			// shifted to-zero values.
			this.calc.CalculateTwinsteerPositionAndPlay(this.zeroWheelValueCurrentAxle, this.rightToZero, this.leftToZero,
			                                            out this.newPlay, out this.newPosition, this.measuredBackDistance,
			                                            this.controller.VehicleCriteria.RightHandDrive);
			// Same side rule as MoveStep step 2, applied on either drive side.
			if (twinsteer <= 0)
				{
				this.redDot = this.leftToZero;
				}
			else
				{
				this.redDot = this.rightToZero;
				}
			// Shown with one decimal place, so 2.35 displays as 2.4 under .NET rounding.
			this.labelTwinsteerPosition.Text = newPosition.ToString("f1");
			this.labelTwinsteerPlay.Text = newPlay.ToString("f1");

			// Saved only after the recalculation, so the next event measures its step from this
			// value.
			this.previousNumericValue = this.numericUpDownCurrentValue.Value;
			// Invalidate queues the scale repaint rather than painting at once.
			this.pictureBoxScale.Invalidate();
			}

		private void labelInfo_Click(object sender, EventArgs e)
			{
			}

		private void LaserAMTwinsteerAdjust_Load(object sender, EventArgs e)
			{
			}

		/// <summary>
		/// Paints on the control's own surface, where the line joining the vehicle panel to the
		/// scale picture is drawn.
		/// </summary>
		private void LaserAMTwinsteerAdjust_Paint(object sender, PaintEventArgs e)
			{
			this.DrawLineScaleTargetAndMiniRearScale(e.Graphics);
			}

		private void DrawLaserBeam(Graphics graphics)
			{
			Graphics g = graphics;
			// The dotted pen gets the vertical span from the laser icon's top to the rear scales
			// plus the icon's height. The using block disposes the pen after drawing.
			using (Pen dottedPen =
				this.formatData.DottedPen(this.pictureBoxRearScales.Location.Y - this.pictureBoxFirstLaser.Location.Y +
				                          this.pictureBoxFirstLaser.Size.Height))
				{
				Point start = new Point();
				Point end = new Point();
				Point startRR = new Point();
				Point endRR = new Point();
				if (this.controller.VehicleCriteria.RightHandDrive)
					{
					// Coordinates are relative to panelVehicle, since this draws on that panel's
					// Graphics.
					this.formatData.LineBetweenLaserAndScale(pictureBoxFirstLaser.Location, pictureBoxFirstLaser.Size,
					                                         pictureBoxRearScales.Location, pictureBoxRearScales.Size, true,
					                                         true, out startRR, out endRR);
					g.DrawLine(dottedPen, startRR, endRR);
					}
				else
					{
					this.formatData.LineBetweenLaserAndScale(pictureBoxFirstLaser.Location, pictureBoxFirstLaser.Size,
					                                         pictureBoxRearScales.Location, pictureBoxRearScales.Size, false,
					                                         false, out start, out end);
					g.DrawLine(dottedPen, start, end);
					}
				}
			}

		/// <summary>
		/// Converts panel-relative rear scale coordinates to control coordinates by adding the
		/// panel's location. The line then runs to the near edge of the scale picture at its
		/// vertical middle. For left-hand drive, with the panel at (514, 17) and rear scales at y
		/// 432, it starts at (514, 473).
		/// </summary>
		private void DrawLineScaleTargetAndMiniRearScale(Graphics graphics)
			{
			using (Pen p = new Pen(Brushes.Red, 2))
				{
				if (this.controller.VehicleCriteria.RightHandDrive)
					{
					graphics.DrawLine(p,
					                  new Point(this.panelVehicle.Location.X + this.panelVehicle.Width,
					                            this.panelVehicle.Location.Y + this.pictureBoxRearScales.Location.Y + 24),
					                  new Point(this.pictureBoxScale.Location.X,
					                            this.pictureBoxScale.Location.Y + this.pictureBoxScale.Height/2));
					}
				else
					{
					graphics.DrawLine(p,
					                  new Point(this.panelVehicle.Location.X,
					                            this.panelVehicle.Location.Y + this.pictureBoxRearScales.Location.Y + 24),
					                  new Point(this.pictureBoxScale.Location.X + this.pictureBoxScale.Width,
					                            this.pictureBoxScale.Location.Y + this.pictureBoxScale.Height/2));
					}
				}
			}

		/// <summary>
		/// Only indexes 0, 1 and 2 are handled; any other value leaves every control unchanged.
		/// </summary>
		private void MoveStep(int index)
			{
			switch (index)
				{
				// Step 0 shows the wheel-rotation images and the first wheel's zero value as the
				// toe target, and hides the live values and the spinner.
				case 0:
					this.canGoPrevious = false;
					this.canGoNext = true;
					this.labelTargetValue.Hide();
					this.numericUpDownCurrentValue.Hide();
					this.panelCurrentValues.Hide();
					this.panelLockedSteering.Hide();
					this.labelRearScaleTarget.Show();
					this.labelToeZeroTarget.Show();
					this.panelTargetAndScale.Show();
					this.panelWheelRotation.Show();
					// The steering image pair is chosen by the sign of twinsteer, mirrored between
					// drive sides.
					if (this.controller.VehicleCriteria.RightHandDrive)
						{
						if (twinsteer < 0)
							{
							this.pictureBoxSteeringDirection.Image = Properties.Resources.ratt_180_vh_1;
							this.pictureBoxSteeringToZero.Image = Properties.Resources.ratt_180_vh_2;
							}
						if (twinsteer > 0)
							{
							this.pictureBoxSteeringDirection.Image = Properties.Resources.ratt_180_hv_1;
							this.pictureBoxSteeringToZero.Image = Properties.Resources.ratt_180_hv_2;
							}
						}
					else
						{
						if (twinsteer < 0)
							{
							this.pictureBoxSteeringDirection.Image = Properties.Resources.ratt_180_hv_1;
							this.pictureBoxSteeringToZero.Image = Properties.Resources.ratt_180_hv_2;
							}
						if (twinsteer > 0)
							{
							this.pictureBoxSteeringDirection.Image = Properties.Resources.ratt_180_vh_1;
							this.pictureBoxSteeringToZero.Image = Properties.Resources.ratt_180_vh_2;
							}
						}

					// With zero twin-steer, one image is shown and the second picture is hidden.
					if (twinsteer == 0)
						{
						this.pictureBoxSteeringDirection.Image = Properties.Resources.ratt_01;
						this.pictureBoxSteeringToZero.Visible = false;
						}
					this.labelToeZeroTarget.Text = this.zeroValueForFirstWheel.ToString();
					this.MoveLaser(1);
					break;
				// Step 1 shows the locked-steering panel and puts the red dot at the first wheel's
				// zero value. MoveLaser gets 1 here, the same position as step 0.
				case 1:
					this.canGoNext = true;
					this.canGoPrevious = true;
					this.panelCurrentValues.Hide();
					this.panelTargetAndScale.Hide();
					this.panelLockedSteering.Show();
					this.panelWheelRotation.Hide();
					this.labelTargetValue.Show();
					this.labelTargetValue.Text = this.zeroValueForFirstWheel.ToString();
					this.labelRearScaleTarget.Hide();
					this.labelToeZeroTarget.Hide();
					this.redDot = this.zeroValueForFirstWheel;
					this.MoveLaser(index);
					// Refresh repaints the scale at once so the red dot jumps to the new value.
					this.pictureBoxScale.Refresh();
					break;
				// Step 2 shows the live position, play and spinner. The red dot returns to the
				// to-zero value, and the green target dot appears because moveIndex is now 2.
				case 2:
					canGoNext = false;
					canGoPrevious = true;
					this.panelCurrentValues.Show();
					this.panelTargetAndScale.Show();
					this.panelLockedSteering.Hide();
					if (twinsteer <= 0)
						{
						this.redDot = this.leftToZero;
						}
					else
						{
						this.redDot = this.rightToZero;
						}
					// Multiplier 2 moves the laser icon to its second position.
					this.MoveLaser(index);
					this.pictureBoxScale.Refresh();
					break;
				}
			}


		#region INavigation Members

		public bool CanGoNext
			{
			get { return this.canGoNext; }
			}

		public bool CanGoPrevious
			{
			get { return this.canGoPrevious; }
			}

		/// <summary>
		/// The index is changed first because MoveStep and ShowHideNextPrevious both read
		/// moveIndex.
		/// </summary>
		public void Next()
			{
			this.moveIndex++;
			this.MoveStep(moveIndex);
			this.ShowHideNextPrevious();
			}

		public void Previous()
			{
			this.moveIndex--;
			this.MoveStep(moveIndex);
			this.ShowHideNextPrevious();
			}

		public LaserAMMode MyMode
			{
			get { return LaserAMMode.TwinsteerAdjust; }
			}

		#endregion INavigation Members
		/// <summary>
		/// Only steps 0 and 2 are set here; step 1's flags come from MoveStep case 1.
		/// </summary>
		private void ShowHideNextPrevious()
			{
			if (moveIndex == 0)
				{
				this.canGoPrevious = false;
				this.canGoNext = true;
				}
			if (moveIndex == 2)
				{
				this.canGoPrevious = true;
				this.canGoNext = false;
				}
			}

		/// <summary>
		/// Runs on every repaint of the vehicle panel, including the immediate one MoveLaser
		/// triggers.
		/// </summary>
		private void panelVehicle_Paint(object sender, PaintEventArgs e)
			{
			this.DrawLaserBeam(e.Graphics);
			}
		}
	}
