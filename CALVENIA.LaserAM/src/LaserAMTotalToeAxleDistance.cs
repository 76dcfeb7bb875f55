/*
 * A user control for entering total-toe and out-of-square targets and, by slider, the distance
 * from the front scale to the axle, which it then writes to the wheel records. The constructor
 * seeds the slider and target boxes from the controller's current wheel, axle and vehicle criteria
 * and scale distances, and hides the boxes that do not apply to the axle type or to twinsteer
 * mode. Slider moves are stored in a distance field chosen by mode and axle step, then the panel
 * repaints its red dimension arrow. In single-axle modes Next or the button validates and saves;
 * in twinsteer mode they step axleNo through two steering axles with MoveTwinsteer, and the third
 * step saves both distances and raises closingAMToeDistancePanel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.LaserAM
{
    public partial class LaserAMTotalToeAxleDistance : UserControl, INavigation
    {
        /// <summary>
        /// Twinsteer step counter: 1 is the first steering axle, 2 the second, and reaching 3 saves
        /// and closes.
        /// </summary>
        private int axleNo = 1;
        private double targetTotalToe;
        /// <summary>
        /// Slider distance used outside twinsteer mode; SaveAndClose writes it to the four wheel
        /// records only in Adjust mode.
        /// </summary>
        private double distanceAxleToScale;
        private double targetOutOfSqure;
        /// <summary>
        /// Twinsteer distances for the first and second axle, set from the slider at steps 1 and 2
        /// and both written by SaveAndClose once finishedMeasure is true.
        /// </summary>
        private double firstAxleToScaleDistance;
        private double secondAxleToScaleDistance;
        private LaserAMMode mode;
        private Controller controller;
        private Wheel leftMeasuredWheelOnSteeringAxle;
        private Wheel rightMeasuredWheelOnSteeringAxle;
        private Wheel leftAdjustedWheelOnSteeringAxle;
        private Wheel rightAdjustedWheelOnsterringAxle;
        private AxleCriteria steeringAxleCriteria;
        /// <summary>
        /// Error text for unparsable targets, filled by SetLanguage and shown by IsValid through
        /// errorProvider1.
        /// </summary>
        private string notValidNumber = string.Empty;
        private bool finishedMeasure;
        /// <summary>
        /// Scratch values reused by both midpoint calculations in the constructor.
        /// </summary>
        private double differenceMinMax;
        private double minIncrease;

        /// <summary>
        /// Navigation flags exposed through CanGoNext and CanGoPrevious; MoveTwinsteer and
        /// HideShowNextPrevious set them.
        /// </summary>
        private bool canGoNext;
        private bool canGoPrevious;

        /// <summary>
        /// Raised by CloseForm, which SaveAndClose always calls last, so a handler can read the
        /// target and distance properties.
        /// </summary>
        public event EventHandler closingAMToeDistancePanel;

        public LaserAMTotalToeAxleDistance(Controller controller, LaserAMMode mode)
        {
            InitializeComponent();

            // The slider scale is the front-to-rear scale distance rounded up, so 12.3 becomes 13.
            double fd = System.Math.Ceiling((double)controller.FrontToRearScaleDistance);
            this.FrontScaleToAxleSlider.Distance = Convert.ToInt32(fd);

            // The slider draws the controller's mini axle image.
            this.FrontScaleToAxleSlider.SetImg = controller.MiniAxleImage;

            // The vehicle picture and arrow are shown again only in the twinsteer branch below.
            this.pictureBoxVehicle.Visible = false;
            this.pictureBoxArrow.Visible = false;

            this.controller = controller;
            this.mode = mode;

            canGoNext = true;

            // Must run before the twinsteer block further down, which reads the steering-axle
            // wheel and criteria fields this call fills.
            if (mode == LaserAMMode.Twinsteer)
            {
                GetSteeringAxle();
            }

            // Initial targets come from the current axle; the min/max midpoint further down may
            // replace the box text but not these fields, which are only updated by IsValid or
            // SaveAndClose parsing the boxes.
            targetTotalToe = controller.CurrentAxle.TotalToe;
            targetOutOfSqure = controller.CurrentAxle.OutOfSquare;

            // "f1" gives one decimal place in the current culture, so 2.04 shows as 2.0.
            this.textBoxTotalToeTarget.Text = targetTotalToe.ToString("f1");
            this.textBoxOutOfSquareTarget.Text = targetOutOfSqure.ToString("f1");

            // Both twinsteer distances start at the controller's NoValue marker and keep it
            // outside twinsteer mode.
            firstAxleToScaleDistance = controller.NoValue;
            secondAxleToScaleDistance = controller.NoValue;

            // For axle types 0, 1 and 4 outside twinsteer mode the out-of-square input and its
            // border and label are hidden, so IsValid and SaveAndClose skip that value.
            if (controller.AxleCriteria.AxleType == 0||
                controller.AxleCriteria.AxleType == 1 ||
                controller.AxleCriteria.AxleType == 4)
            {
                if (mode != LaserAMMode.Twinsteer)
                {
                    this.textBoxOutOfSquareTarget.Visible = false;
                    this.textBoxOutOfSquareTarget.Enabled = false;
                    this.pictureBoxOutOfSquareTargetBorder.Visible = false;

                    this.labelOutOfSquareTarget.Visible = false;

                    // Reuses a distance already stored on the current left wheel as the slider
                    // start.
                    if (controller.CurrentLeftWheel.FrontDistance != controller.NoValue)
                    {
                        this.FrontScaleToAxleSlider.Value = Convert.ToDecimal(controller.CurrentLeftWheel.FrontDistance);
                        distanceAxleToScale = controller.CurrentLeftWheel.FrontDistance;
                    }
                    // A negative distance falls back to the axle criteria front distance.
                    if (distanceAxleToScale < 0)
                    {
                        this.FrontScaleToAxleSlider.Value = Convert.ToDecimal(controller.AxleCriteria.FrontDistance);
                        distanceAxleToScale = controller.AxleCriteria.FrontDistance;
                    }
                }
            }

            if ((controller.AxleCriteria.AxleType != 0 ||
                controller.AxleCriteria.AxleType != 1 ||
                controller.AxleCriteria.AxleType != 4))
            {
                // Outside twinsteer mode the slider start is chosen in order: a distance stored on
                // the current left wheel, else a value from the axle criteria front distance and
                // the measured frame's scale distance, and finally any negative result is raised
                // to zero.
                if (mode != LaserAMMode.Twinsteer)
                {
                    // First check to see if there was a previous position for the slider from another Adjust/Reset run
                    if (controller.CurrentLeftWheel.FrontDistance != controller.NoValue)
                    {
                        this.FrontScaleToAxleSlider.Value = Convert.ToDecimal(controller.CurrentLeftWheel.FrontDistance);
                        distanceAxleToScale = controller.CurrentLeftWheel.FrontDistance;
                    }
                    else
                    {
                        // if there is a scale distance
                        if (controller.MeasuredFrame.ScaleDist > 0)
                        {
                            // AxleCriteria.FrontDistance > scale distance -> -1 to put 0 in slider
                            if (controller.AxleCriteria.FrontDistance > controller.MeasuredFrame.ScaleDist)
                            {
                                // criteria front distance
                                double dist = controller.VehicleCriteria.Length - controller.MeasuredFrame.ScaleDist;
                                // criteria front distance - (vehicleCriteria.Length - measuredFrame.Scale dist)
                                this.FrontScaleToAxleSlider.Value = Convert.ToDecimal(controller.AxleCriteria.FrontDistance - dist);
                                // When the criteria front distance exceeds the scale distance it
                                // is shifted by the vehicle length minus the scale distance: front
                                // 15, length 12, scale 10 give dist 2 and a slider value of 13.
                                distanceAxleToScale = controller.AxleCriteria.FrontDistance - dist;
                            }
                            // AxleCriteria.FrontDistance < scaleDist -> criteria .FrontDist in slider
                            else if (controller.AxleCriteria.FrontDistance > 0)
                            {
                                // With a positive criteria distance no larger than the scale
                                // distance, the criteria value is used unchanged.
                                this.FrontScaleToAxleSlider.Value = Convert.ToDecimal(controller.AxleCriteria.FrontDistance);
                                distanceAxleToScale = controller.AxleCriteria.FrontDistance;
                            }
                        }
                        // no scaleDist in database
                        else if (controller.AxleCriteria.FrontDistance > 0)
                        {
                            // Tridem Rear and Quad Rear
                            if (controller.VehicleCriteria.VehicleType == (int)VehicleTypes.Trailer ||
                                controller.VehicleCriteria.VehicleType == (int)VehicleTypes.Articulated)
                            {
                                // criteria front distance
                                double dist = controller.VehicleCriteria.Length - controller.MeasuredFrame.ScaleDist;
                                // criteria front distance - (vehicleCriteria.Length - measuredFrame.Scale distance)
                                this.FrontScaleToAxleSlider.Value = Convert.ToDecimal(controller.AxleCriteria.FrontDistance - dist);
                                // In this branch the slider gets FrontDistance - dist, and
                                // distanceAxleToScale gets the same value.
                                distanceAxleToScale = controller.AxleCriteria.FrontDistance - dist;
                            }
                            // all others
                            else
                            {
                                // Vehicles other than trailers and articulated ones use the
                                // criteria front distance unchanged.
                                this.FrontScaleToAxleSlider.Value = Convert.ToDecimal(controller.AxleCriteria.FrontDistance);
                                distanceAxleToScale = controller.AxleCriteria.FrontDistance;
                            }
                        }

                        // A shift that goes below zero, for example front 3 with dist 5 giving -2,
                        // is clamped so the slider and field both hold 0.
                        if (distanceAxleToScale < 0)
                        {
                            this.FrontScaleToAxleSlider.Value = Convert.ToDecimal(0);
                            distanceAxleToScale = 0;
                        }
                    }
                }
            }
            if (mode == LaserAMMode.Twinsteer)
            {
                // Each twinsteer distance takes the stored wheel front distance, or the matching
                // axle criteria front distance when the stored one is negative.
                firstAxleToScaleDistance = leftAdjustedWheelOnSteeringAxle.FrontDistance;
                if (firstAxleToScaleDistance < 0)
                {
                    firstAxleToScaleDistance = steeringAxleCriteria.FrontDistance;
                }

                secondAxleToScaleDistance = controller.CurrentLeftWheel.FrontDistance;
                if (secondAxleToScaleDistance < 0)
                {
                    secondAxleToScaleDistance = controller.AxleCriteria.FrontDistance;
                }

                // In twinsteer mode both target boxes are hidden, so IsValid returns true and
                // SaveAndClose leaves the targets from the constructor.
                this.textBoxTotalToeTarget.Visible = false;
                this.textBoxTotalToeTarget.Enabled = false;

                this.textBoxOutOfSquareTarget.Visible = false;
                this.textBoxOutOfSquareTarget.Enabled = false;

                this.pictureBoxOutOfSquareTargetBorder.Visible = false;
                this.pictureBoxTotalToeTargetBorder.Visible = false;

                this.label_TargetTotalToe.Visible = false;
                this.labelOutOfSquareTarget.Visible = false;

                this.pictureBoxVehicle.Visible = true;
                this.pictureBoxArrow.Visible = true;

                pictureBoxVehicle.Image = controller.VehicleImage;

                // Positions the arrow at axle 1, switches the controller to it and loads its
                // slider value.
                MoveTwinsteer(axleNo);
            }

            // When both limits exist, the target is the midpoint of
            // the range. For example, min -2 and max 4 give 1.0.
            if (controller.AxleCriteria.MinTotalToe != controller.NoValue && controller.AxleCriteria.MaxTotalToe != controller.NoValue)
            {
                // Only the box text changes here; for min 1 and max 3 the difference is 2, half is
                // 1 and the box shows 2.0.
                differenceMinMax = controller.AxleCriteria.MaxTotalToe - controller.AxleCriteria.MinTotalToe;
                minIncrease = differenceMinMax / 2;
                this.textBoxTotalToeTarget.Text = Convert.ToDouble(controller.AxleCriteria.MinTotalToe + minIncrease).ToString("f1");
            }

            // Checks Visible so the out-of-square midpoint is only written into a box the earlier
            // branches left showing.
            if (textBoxOutOfSquareTarget.Visible && controller.AxleCriteria.MinOutOfSquare != controller.NoValue
                && controller.AxleCriteria.MaxOutOfSquare != controller.NoValue)
            {
                differenceMinMax = controller.AxleCriteria.MaxOutOfSquare - controller.AxleCriteria.MinOutOfSquare;
                minIncrease = differenceMinMax / 2;
                this.textBoxOutOfSquareTarget.Text = Convert.ToDouble(controller.AxleCriteria.MinOutOfSquare + minIncrease).ToString("f1");
            }

            // Sets the controller's MeasuringInProgress flag for the rest of the program; nothing
            // in this control clears it.
            controller.MeasuringInProgress = true;

            // Runs last so the localized label texts replace the designer defaults and
            // notValidNumber is ready for IsValid.
            SetLanguage();
        }

        /// <summary>
        /// Finds the steering axle in the measured and adjusted axle lists and caches its four
        /// wheels and its criteria; at least one axle of type 0 must be in each list, or the null
        /// axle is dereferenced.
        /// </summary>
        private void GetSteeringAxle()
        {
            Axle measuredSteeringAxle = null;
            Axle adjustedSteeringAxle = null;
            foreach (Axle axle in controller.MeasuredAxles)
            {
                // If several axles have type 0, the last one in the list is kept.
                if (axle.AxleType == 0)
                {
                    measuredSteeringAxle = axle;
                }
            }

            foreach (Axle axle in controller.AdjustedAxles)
            {
                if (axle.AxleType == 0)
                {
                    adjustedSteeringAxle = axle;
                }
            }

            // The boolean picks the side: false fills the left-wheel fields, true the right-wheel
            // ones.
            leftMeasuredWheelOnSteeringAxle = controller.IDataLayer.Wheels.FindWheelByAxleAndSide(measuredSteeringAxle.AxleId, false);
            leftAdjustedWheelOnSteeringAxle = controller.IDataLayer.Wheels.FindWheelByAxleAndSide(adjustedSteeringAxle.AxleId, false);

            rightMeasuredWheelOnSteeringAxle = controller.IDataLayer.Wheels.FindWheelByAxleAndSide(measuredSteeringAxle.AxleId, true);
            rightAdjustedWheelOnsterringAxle = controller.IDataLayer.Wheels.FindWheelByAxleAndSide(adjustedSteeringAxle.AxleId, true);

            // Criteria are looked up by the measured steering axle's number.
            steeringAxleCriteria = controller.FindAxleCriteria(controller.AxlesCriteria, measuredSteeringAxle.AxleNumber);
        }

        /// <summary>
        /// Copies the localized label texts and the error message from the string resources.
        /// </summary>
        private void SetLanguage()
        {
            //Labels
            this.label_TargetTotalToe.Text = Resources.Strings.TotalToeTarget;
            this.labelOutOfSquareTarget.Text = Resources.Strings.OutOfSquareTarget;
            //messages
            this.notValidNumber = Resources.Strings.NotValidNumber;
        }

        /// <summary>
        /// Read-only outside the control; the values are final once closingAMToeDistancePanel is
        /// raised.
        /// </summary>
        public double TargetTotalToeValue
        {
            get { return this.targetTotalToe; }
            private set { this.targetTotalToe = value; }
        }

        public double DistanceAxleToScale
        {
            get { return this.distanceAxleToScale; }
            private set { this.distanceAxleToScale = value; }
        }

        public double TargetOutOfSquare
        {
            get { return this.targetOutOfSqure; }
            private set { this.targetOutOfSqure = value; }
        }

        /// <summary>
        /// Set only when twinsteer step 3 is reached in MoveTwinsteer.
        /// </summary>
        public bool FinishedMeasure
        {
            get { return this.finishedMeasure; }
        }

        /// <summary>
        /// Hold NoValue unless twinsteer mode set them.
        /// </summary>
        public double FirstAxleToScaleDistance
        {
            get { return Convert.ToDouble(this.firstAxleToScaleDistance); }
        }

        public double SecondAxleToScaleDistance
        {
            get { return Convert.ToDouble(this.secondAxleToScaleDistance); }
        }

        /// <summary>
        /// Same flow as Next, except that axleNo is not capped here before MoveTwinsteer.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // IsValid is the left operand, so it is evaluated in every mode, and in twinsteer mode
            // the hidden boxes make it return true.
            if (IsValid() && mode != LaserAMMode.Twinsteer)
            {
                SaveAndClose();
            }

            if (mode == LaserAMMode.Twinsteer)
            {
                axleNo++;
                MoveTwinsteer(axleNo);
            }

        }

        /// <summary>
        /// Places the arrow left of the vehicle picture, 76 pixels per axle and centred 38 pixels
        /// up: with the vehicle at (513, 13) and a 50-wide arrow, multiplier 1 gives (463, 51) and
        /// 2 gives (463, 127).
        /// </summary>
        private Point ArrowLocation(int multiplier)
        {
            return new Point(pictureBoxVehicle.Location.X - pictureBoxArrow.Width,
                pictureBoxVehicle.Location.Y + (multiplier * 76) - 38);
        }

        /// <summary>
        /// Applies one twinsteer step: moves the arrow, switches the controller's current axle,
        /// loads the slider, and at step 3 marks the measure finished and saves; other step numbers
        /// do nothing.
        /// </summary>
        private void MoveTwinsteer(int axleNo)
        {
            switch (axleNo)
            {
                // First Steering Axle
                case 1:
                    canGoNext = true;
                    canGoPrevious = false;

                    pictureBoxArrow.Location = ArrowLocation(1);
                    // Changing the controller's axle here means later reads of
                    // controller.CurrentLeftWheel refer to this axle.
                    controller.ChangeAxelAndFrame(controller.CurrentFrameNumber, 1);
                    // The slider keeps its value when no distance is found.
                    double FirstToScaleDistance = GetFirstAxleToScaleDistance();
                    if (FirstToScaleDistance != controller.NoValue)
                    {
                        this.FrontScaleToAxleSlider.Value = Convert.ToDecimal(FirstToScaleDistance);
                    }
                    break;
                // Second Steering Axle
                case 2:
                    canGoNext = true;
                    canGoPrevious = true;

                    // The arrow and axle switch follow whatever axle number the controller holds
                    // at this point.
                    pictureBoxArrow.Location = ArrowLocation(controller.CurrentAxleNumber);
                    controller.ChangeAxelAndFrame(controller.CurrentFrameNumber, controller.CurrentAxleNumber);
                    if(controller.CurrentLeftWheel.FrontDistance != controller.NoValue)
                    {
                        this.FrontScaleToAxleSlider.Value = Convert.ToDecimal(controller.CurrentLeftWheel.FrontDistance);
                    }
                    else
                    {
                        // With no stored distance the slider restarts at zero for the second axle.
                        this.FrontScaleToAxleSlider.Value = 0.0M;
                    }
                    break;
                // Finished Twinsteer Measuring -> last Axle
                case 3:
                    // Must be set before SaveAndClose, which writes the twinsteer distances only
                    // when FinishedMeasure is true.
                    finishedMeasure = true;
                    SaveAndClose();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns NoValue unless both left steering wheels were found by GetSteeringAxle.
        /// </summary>
        private double GetFirstAxleToScaleDistance()
        {
            if (leftMeasuredWheelOnSteeringAxle != null && leftAdjustedWheelOnSteeringAxle != null)
            {
                // An adjusted wheel whose Toe is still NoValue supplies its own front distance;
                // otherwise the measured wheel's distance is used.
                if (leftAdjustedWheelOnSteeringAxle.Toe == controller.NoValue)
                {
                    return leftAdjustedWheelOnSteeringAxle.FrontDistance;
                }
                else
                {
                    return leftMeasuredWheelOnSteeringAxle.FrontDistance;
                }
            }

            return controller.NoValue;
        }

        /// <summary>
        /// Stores parseable target texts, writes changed distances to the wheel records through the
        /// data layer, then raises the closing event.
        /// </summary>
        public void SaveAndClose()
        {
            if (this.textBoxTotalToeTarget.Visible)
            {
                double dTTT = 0;
                // Unparsable text leaves the previous target in place rather than throwing.
                if (double.TryParse(textBoxTotalToeTarget.Text, out dTTT))
                {
                    targetTotalToe = Convert.ToDouble(this.textBoxTotalToeTarget.Text);
                }
            }

            if (this.textBoxOutOfSquareTarget.Visible)
            {
                double dOOST = 0;
                if (double.TryParse(textBoxOutOfSquareTarget.Text, out dOOST))
                {
                    targetOutOfSqure = Convert.ToDouble(this.textBoxOutOfSquareTarget.Text);
                }
            }

            if (mode == LaserAMMode.Twinsteer && this.FinishedMeasure)
            {
                // Update FrontDistances for Steering axle
                if (leftMeasuredWheelOnSteeringAxle.FrontDistance != Convert.ToDouble(firstAxleToScaleDistance))
                {
                    // All four steering-axle wheels, measured and adjusted, get the same front
                    // distance, and the change test looks only at the measured left wheel.
                    this.leftAdjustedWheelOnSteeringAxle.FrontDistance = this.firstAxleToScaleDistance;
                    this.leftMeasuredWheelOnSteeringAxle.FrontDistance = this.firstAxleToScaleDistance;
                    this.rightAdjustedWheelOnsterringAxle.FrontDistance = this.firstAxleToScaleDistance;
                    this.rightMeasuredWheelOnSteeringAxle.FrontDistance = this.firstAxleToScaleDistance;

                    // Back distance here is the controller's DistanceAxleToFrontScale minus the
                    // new front distance.
                    this.leftAdjustedWheelOnSteeringAxle.BackDistance = (controller.DistanceAxleToFrontScale - firstAxleToScaleDistance);
                    this.leftMeasuredWheelOnSteeringAxle.BackDistance = (controller.DistanceAxleToFrontScale - firstAxleToScaleDistance);
                    this.rightAdjustedWheelOnsterringAxle.BackDistance = (controller.DistanceAxleToFrontScale - firstAxleToScaleDistance);
                    this.rightMeasuredWheelOnSteeringAxle.BackDistance = (controller.DistanceAxleToFrontScale - firstAxleToScaleDistance);

                    // Each wheel is persisted separately after both distances are set.
                    controller.IDataLayer.Wheels.Update(leftAdjustedWheelOnSteeringAxle);
                    controller.IDataLayer.Wheels.Update(leftMeasuredWheelOnSteeringAxle);
                    controller.IDataLayer.Wheels.Update(rightAdjustedWheelOnsterringAxle);
                    controller.IDataLayer.Wheels.Update(rightMeasuredWheelOnSteeringAxle);
                }

                // Update FrontDistances for Second Axle
                if (controller.CurrentLeftWheel.FrontDistance != Convert.ToDouble(secondAxleToScaleDistance))
                {
                    // The second axle's wheels get the twinsteer distance, with back distance
                    // measured against the front-to-rear scale distance.
                    controller.MeasuredLeftWheel.FrontDistance = secondAxleToScaleDistance;
                    controller.MeasuredLeftWheel.BackDistance = (controller.FrontToRearScaleDistance - secondAxleToScaleDistance);

                    controller.MeasuredRightWheel.FrontDistance = secondAxleToScaleDistance;
                    controller.MeasuredRightWheel.BackDistance = (controller.FrontToRearScaleDistance - secondAxleToScaleDistance);

                    controller.AdjustedLeftWheel.FrontDistance = secondAxleToScaleDistance;
                    controller.AdjustedLeftWheel.BackDistance = (controller.FrontToRearScaleDistance - secondAxleToScaleDistance);

                    controller.AdjustedRightWheel.FrontDistance = secondAxleToScaleDistance;
                    controller.AdjustedRightWheel.BackDistance = (controller.FrontToRearScaleDistance - secondAxleToScaleDistance);

                    controller.IDataLayer.Wheels.Update(controller.MeasuredLeftWheel);
                    controller.IDataLayer.Wheels.Update(controller.MeasuredRightWheel);

                    controller.IDataLayer.Wheels.Update(controller.AdjustedLeftWheel);
                    controller.IDataLayer.Wheels.Update(controller.AdjustedRightWheel);
                }
            }
            // Update FrontDistances for Normal Axle
            if (mode == LaserAMMode.Adjust && controller.CurrentLeftWheel.FrontDistance != this.distanceAxleToScale)
            {
                // Measured
                controller.MeasuredLeftWheel.FrontDistance = distanceAxleToScale;
                // Back distance is the rest of the front-to-rear scale distance: scales 10 apart
                // and a front distance of 3 give 7.
                controller.MeasuredLeftWheel.BackDistance = (controller.FrontToRearScaleDistance - distanceAxleToScale);

                controller.MeasuredRightWheel.FrontDistance = distanceAxleToScale;
                controller.MeasuredRightWheel.BackDistance = (controller.FrontToRearScaleDistance - distanceAxleToScale);

                // Adjusted
                controller.AdjustedLeftWheel.FrontDistance = this.distanceAxleToScale;
                controller.AdjustedLeftWheel.BackDistance = (controller.FrontToRearScaleDistance - this.distanceAxleToScale);

                controller.AdjustedRightWheel.FrontDistance = this.distanceAxleToScale;
                controller.AdjustedRightWheel.BackDistance = (controller.FrontToRearScaleDistance - this.distanceAxleToScale);

                // Persisted only when the distance differs from the current left wheel's, so an
                // unchanged slider writes nothing.
                controller.IDataLayer.Wheels.Update(controller.MeasuredLeftWheel);
                controller.IDataLayer.Wheels.Update(controller.MeasuredRightWheel);

                controller.IDataLayer.Wheels.Update(controller.AdjustedLeftWheel);
                controller.IDataLayer.Wheels.Update(controller.AdjustedRightWheel);
            }

            // Runs in every mode, so the event fires whether or not any wheel was updated.
            CloseForm();
        }

        /// <summary>
        /// Subscribers receive this control as sender and empty event arguments.
        /// </summary>
        private void CloseForm()
        {
            if (closingAMToeDistancePanel != null)
            {
                closingAMToeDistancePanel(this, new EventArgs());
            }
        }


        /// <summary>
        /// Parses each visible target box into its field and flags unparsable text with
        /// errorProvider1; returns false if either box fails.
        /// </summary>
        private bool IsValid()
        {
            bool result = true;

            if (this.textBoxTotalToeTarget.Visible)
            {
                try
                {
                    targetTotalToe = Convert.ToDouble(this.textBoxTotalToeTarget.Text);
                }
                catch (FormatException)
                {
                    // The error icon sits right of the box with 3 pixels padding; nothing in this
                    // control clears it after a later valid entry.
                    this.errorProvider1.SetError(this.textBoxTotalToeTarget, notValidNumber);
                    this.errorProvider1.SetIconAlignment(this.textBoxTotalToeTarget, ErrorIconAlignment.MiddleRight);
                    this.errorProvider1.SetIconPadding(this.textBoxTotalToeTarget, 3);
                    result = false;
                }
            }

            if (this.textBoxOutOfSquareTarget.Visible)
            {
                try
                {
                    targetOutOfSqure = Convert.ToDouble(this.textBoxOutOfSquareTarget.Text);
                }
                catch (FormatException)
                {
                    this.errorProvider1.SetError(this.textBoxOutOfSquareTarget, notValidNumber);
                    this.errorProvider1.SetIconAlignment(this.textBoxOutOfSquareTarget, ErrorIconAlignment.MiddleRight);
                    this.errorProvider1.SetIconPadding(this.textBoxOutOfSquareTarget, 3);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Repaints the front dimension arrow every time the panel is invalidated.
        /// </summary>
        private void panelCenter_Paint(object sender, PaintEventArgs e)
        {
            DrawFrontDistanceArrow(e.Graphics);
        }

        /// <summary>
        /// Draws a vertical red line with a triangle head at each end, from just above the rear
        /// scales to a point set by the slider value.
        /// </summary>
        private void DrawRearDistanceArrow(Graphics graphics)
        {
            int z = 6;

            using (Pen myPen = new Pen(Brushes.Red, 1))
            {
                // The line sits 6 pixels right of the slider; with the designer layout that is x
                // 228 and y 460.
                Point UpperStart = new Point(this.FrontScaleToAxleSlider.Location.X + this.FrontScaleToAxleSlider.Width + (z), pictureBoxRearScales.Location.Y - (z));
                Point LowerEnd;
                Point UpperEnd = new Point(UpperStart.X, UpperStart.Y);
                // Convert.ToInt32 rounds the decimal, so a value of 0.4 counts as zero and takes
                // the fixed-length branch.
                if (Convert.ToInt32(this.FrontScaleToAxleSlider.Value) != 0)
                {
                    LowerEnd = new Point(UpperStart.X, pictureBoxFrontScales.Location.Y + pictureBoxFrontScales.Height +
                            ((this.FrontScaleToAxleSlider.TickInterval * Convert.ToInt32(this.FrontScaleToAxleSlider.Value)) + this.FrontScaleToAxleSlider.TickInterval)
                            + (this.FrontScaleToAxleSlider.TickInterval) / 2 + 3);
                }
                else
                {
                    LowerEnd = new Point(UpperStart.X, UpperStart.Y - z - (this.FrontScaleToAxleSlider.TickInterval) / 2
                        + 5 - this.FrontScaleToAxleSlider.TickInterval);
                }

                graphics.DrawLine(myPen, LowerEnd, UpperEnd);
                graphics.DrawLine(myPen, new Point(UpperStart.X - z, UpperStart.Y), new Point(UpperStart.X + z, UpperStart.Y));
                graphics.DrawLine(myPen, new Point(UpperStart.X - z, UpperStart.Y), new Point(UpperStart.X, UpperStart.Y + z));
                graphics.DrawLine(myPen, new Point(UpperStart.X + z, UpperStart.Y), new Point(UpperStart.X, UpperStart.Y + z));

                graphics.DrawLine(myPen, new Point(LowerEnd.X - z, LowerEnd.Y), new Point(LowerEnd.X + z, LowerEnd.Y));
                graphics.DrawLine(myPen, new Point(LowerEnd.X - z, LowerEnd.Y), new Point(LowerEnd.X, LowerEnd.Y - z));
                graphics.DrawLine(myPen, new Point(LowerEnd.X + z, LowerEnd.Y), new Point(LowerEnd.X, LowerEnd.Y - z));
            }
        }

        /// <summary>
        /// Draws the red front dimension: a triangle under the front scales, a line whose length
        /// grows with the slider value, and a downward triangle at its end.
        /// </summary>
        private void DrawFrontDistanceArrow(Graphics graphics)
        {
            int z = 6;

            // With the designer layout the arrow starts at x 228, y 32, just below the front
            // scales picture.
            Point UpperStart = new Point(this.FrontScaleToAxleSlider.Location.X + this.FrontScaleToAxleSlider.Width +
                (z), pictureBoxFrontScales.Location.Y + pictureBoxFrontScales.Height);
            Point UpperEnd = new Point(UpperStart.X, UpperStart.Y + z);

            Point LowerEnd;
            if (Convert.ToInt32(this.FrontScaleToAxleSlider.Value) != 0)
            {
                // One TickInterval per slider unit plus fixed offsets; with a TickInterval of 10
                // and value 3, the end is at 32 + 6 + 30 + 16 = 84.
                LowerEnd = new Point(UpperStart.X, UpperStart.Y + z +
                    (this.FrontScaleToAxleSlider.TickInterval * Convert.ToInt32(this.FrontScaleToAxleSlider.Value))
                    + 16);
            }
            else
            {
                // A zero value draws a short fixed line ending at y 76.
                LowerEnd = new Point(UpperStart.X, 76);
            }

            // These three lines form the upward triangle under the scales.
            graphics.DrawLine(Pens.Red, UpperStart, new Point(UpperStart.X - z, UpperStart.Y + z));
            graphics.DrawLine(Pens.Red, UpperStart, new Point(UpperStart.X + z, UpperStart.Y + z));
            graphics.DrawLine(Pens.Red, new Point(UpperStart.X - z, UpperStart.Y + z), new Point(UpperStart.X + z, UpperStart.Y + z));

            graphics.DrawLine(Pens.Red, UpperEnd, LowerEnd);

            // These three form the triangle at the far end, pointing down.
            graphics.DrawLine(Pens.Red, new Point(UpperStart.X - z, LowerEnd.Y), new Point(UpperStart.X + z, LowerEnd.Y));
            graphics.DrawLine(Pens.Red, new Point(UpperStart.X - z, LowerEnd.Y), new Point(UpperStart.X, LowerEnd.Y + z));
            graphics.DrawLine(Pens.Red, new Point(UpperStart.X + z, LowerEnd.Y), new Point(UpperStart.X, LowerEnd.Y + z));
        }

        /// <summary>
        /// Routes the slider value to the twinsteer distance for the current step or to
        /// distanceAxleToScale, then invalidates the panel so the arrow is redrawn.
        /// </summary>
        private void FrontScaleToAxleSlider_SliderValueChanged(object sender, EventArgs e)
        {
            if (mode == LaserAMMode.Twinsteer)
            {
                if (axleNo == 1)
                {
                    firstAxleToScaleDistance = Convert.ToDouble(this.FrontScaleToAxleSlider.Value);
                }
                if (axleNo == 2)
                {
                    secondAxleToScaleDistance = Convert.ToDouble(this.FrontScaleToAxleSlider.Value);
                }
            }
            if (mode != LaserAMMode.Twinsteer)
            {
                distanceAxleToScale = Convert.ToDouble(this.FrontScaleToAxleSlider.Value);
            }
            this.panelCenter.Invalidate();
        }

        /// <summary>
        /// In single-axle modes validates and saves; in twinsteer mode advances one step while
        /// axleNo is below 4, where step 3 saves.
        /// </summary>
        public void Next()
        {
            if (IsValid() && mode != LaserAMMode.Twinsteer)
            {
                SaveAndClose();
            }

            if (mode == LaserAMMode.Twinsteer && axleNo < 4)
            {
                axleNo++;
                MoveTwinsteer(axleNo);
                HideShowNextPrevious();
            }
        }

        /// <summary>
        /// Steps back in twinsteer mode, never below axle 1; other modes ignore it.
        /// </summary>
        public void Previous()
        {
            if (mode == LaserAMMode.Twinsteer && axleNo > 1)
            {
                axleNo--;
                MoveTwinsteer(axleNo);
                HideShowNextPrevious();
            }
        }

        /// <summary>
        /// Only step 1 resets the flags here; other steps keep what MoveTwinsteer set.
        /// </summary>
        private void HideShowNextPrevious()
        {
            if (axleNo == 1)
            {
                canGoNext = true;
                canGoPrevious = false;
            }
        }

        public bool CanGoNext
        {
            get { return canGoNext; }
        }

        public bool CanGoPrevious
        {
            get { return canGoPrevious; }
        }

        /// <summary>
        /// Always reports TotalToeAxleDistance, whatever mode the control was built with.
        /// </summary>
        public LaserAMMode MyMode
        {
            get { return LaserAMMode.TotalToeAxleDistance; }
        }
    }
}
