/*
 * Shows a vehicle frame's four corner twist scale values in an input-enabled frame view and writes
 * edits back through the shared controller. The constructor subscribes to the controller's
 * framePointsUpdated event and loads the values once. That event and a save-target switch both
 * reload the view, from either the measured or the adjusted point lists as chosen by
 * controller.SaveAgainstMeasure. Save reads the four corner points back from the view. It either
 * overwrites the first two entries of the matching left and right lists and saves each list, or,
 * when a list has fewer than two entries, builds four new points for the current frame and saves
 * them together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using CALVENIA.WPFUtilities;
using CALVENIA.HomeBase.cs;
using System.Windows;

namespace CALVENIA.LaserAMFrame
{
    /// <summary>
    /// Interaction logic for DistortionView.xaml
    /// </summary>
    public partial class DistortionView : UserControl, INavigation, ISaveOption
    {
        /// <summary>
        /// Set only by the two-argument constructor. The parameterless constructor leaves it null,
        /// so every method here that reads it needs the other constructor.
        /// </summary>
        Controller controller;

        public DistortionView(Controller controller, Size size)
        {
            // InitializeComponent creates verticalFrameView1 from the XAML, so it must run before
            // the lines below touch that view.
            InitializeComponent();
            this.controller = controller;
            // From here on, every framePointsUpdated raised by the controller reloads the four
            // corner values into this view.
            this.controller.framePointsUpdated += new EventHandler(controller_framePointsUpdated);

            this.verticalFrameView1.VehicleLength(this.controller.VcInfo.VehicleLength);
            this.verticalFrameView1.IsInputControl = true;
            LoadExistingFramePoints();
            // Bindings in the XAML resolve against this control's own public properties.
            this.DataContext = this;
        }

        /// <summary>
        /// Skips InitializeComponent and takes no controller, so both verticalFrameView1 and
        /// controller stay null.
        /// </summary>
        public DistortionView() { }

        void controller_framePointsUpdated(object sender, EventArgs e)
        {
            LoadExistingFramePoints();
        }

        #region INavigation Members

        /// <summary>
        /// Resets all four corners to controller.NoValue, then copies each stored ScaleValue that
        /// is not NoValue into the view. Index 0 of a list is the front corner and index 1 the
        /// rear. Example: measured left [1.5, NoValue] and right [2, 3] give LeftFront "1.5",
        /// RightFront "2" and RightRear "3", while LeftRear keeps the reset value. Both lists of
        /// the chosen kind need at least two entries, or no value is copied.
        /// </summary>
        void LoadExistingFramePoints()
        {
            //setting all the values to default
            verticalFrameView1.TwistValue(WPFUtilities.FrameCorner.FL, controller.NoValue);
            verticalFrameView1.TwistValue(WPFUtilities.FrameCorner.FR, controller.NoValue);
            verticalFrameView1.TwistValue(WPFUtilities.FrameCorner.RL, controller.NoValue);
            verticalFrameView1.TwistValue(WPFUtilities.FrameCorner.RR, controller.NoValue);
            // The same flag picks the list that Save writes to, so loading and saving always work
            // on the same kind of data.
            if(controller.SaveAgainstMeasure)
            {
                //measured data
                if(controller.MeasuredLeftTwistFramePoints.Count > 1 && controller.MeasuredRightTwistFramePoints.Count > 1)
                {
                    // Skipping NoValue keeps the sentinel from being shown as a number.
                    if(controller.MeasuredLeftTwistFramePoints[0].ScaleValue != controller.NoValue)
                        verticalFrameView1.LeftFrontValue = controller.MeasuredLeftTwistFramePoints[0].ScaleValue.ToString();
                    if (controller.MeasuredLeftTwistFramePoints[1].ScaleValue != controller.NoValue)
                        verticalFrameView1.LeftRearValue = controller.MeasuredLeftTwistFramePoints[1].ScaleValue.ToString();
                    if (controller.MeasuredRightTwistFramePoints[0].ScaleValue != controller.NoValue)
                        verticalFrameView1.RightFrontValue = controller.MeasuredRightTwistFramePoints[0].ScaleValue.ToString();
                    if (controller.MeasuredRightTwistFramePoints[1].ScaleValue != controller.NoValue)
                        verticalFrameView1.RightRearValue = controller.MeasuredRightTwistFramePoints[1].ScaleValue.ToString();
                }
            }
            else
            {
                //adjusted data
                if(controller.AdjustedLeftTwistFramePoints.Count > 1 && controller.AdjustedRightTwistFramePoints.Count > 1)
                {
                    if (controller.AdjustedLeftTwistFramePoints[0].ScaleValue != controller.NoValue)
                        verticalFrameView1.LeftFrontValue = controller.AdjustedLeftTwistFramePoints[0].ScaleValue.ToString();
                    if (controller.AdjustedLeftTwistFramePoints[1].ScaleValue != controller.NoValue)
                        verticalFrameView1.LeftRearValue = controller.AdjustedLeftTwistFramePoints[1].ScaleValue.ToString();
                    if (controller.AdjustedRightTwistFramePoints[0].ScaleValue != controller.NoValue)
                        verticalFrameView1.RightFrontValue = controller.AdjustedRightTwistFramePoints[0].ScaleValue.ToString();
                    if (controller.AdjustedRightTwistFramePoints[1].ScaleValue != controller.NoValue)
                        verticalFrameView1.RightRearValue = controller.AdjustedRightTwistFramePoints[1].ScaleValue.ToString();
                }
                else
                {
                    // Only the adjusted branch clears the four text values when its lists are too
                    // short; the measured branch does nothing further in that case.
                    verticalFrameView1.LeftFrontValue = null;
                    verticalFrameView1.RightFrontValue = null;
                    verticalFrameView1.LeftRearValue = null;
                    verticalFrameView1.RightRearValue = null;
                }
            }
            // Runs on every path, after the values are set.
            verticalFrameView1.ToggleVerticalLines(true);
        }

        public void SetSize(Size size)
        {
        }

        public bool CanGoNext
        {
            // Always false, so this view never allows moving forward.
            get { return false; }
        }

        public bool CanGoPrevious
        {
            get { return true; }
        }

        public void MoveForward()
        {
        }

        public void MoveBackward()
        {
        }

        #endregion

        #region ISaveOption Members

        /// <summary>
        /// The argument is not read. The reload picks its list from controller.SaveAgainstMeasure,
        /// so that flag must already hold the new target when this is called.
        /// </summary>
        public void SwitchSaveTarget(bool againstMeasure)
        {
            LoadExistingFramePoints();
        }

        public void DisplayScaleValueDifference(bool showValues)
        {
            // Passes the toggle straight to the frame view.
            verticalFrameView1.DisplayScaleValueDifference(showValues);
        }
        #endregion

        #region ISave Members

        public bool CanSave
        {
            // Always true; Save itself decides whether anything is written.
            get { return true; }
        }

        /// <summary>
        /// Writes nothing unless the view exists and has both front and rear values; otherwise it
        /// returns without any effect.
        /// </summary>
        public void Save()
        {
            if (verticalFrameView1 != null)
            {
                if (verticalFrameView1.HasFrontValue && verticalFrameView1.HasRearValue)
                {
                    if (controller.SaveAgainstMeasure)
                    {
                        // When both lists hold at least two points, the existing points are
                        // updated in place and each side is saved in its own call. The left list
                        // is saved before the right values are assigned.
                        if (controller.MeasuredLeftTwistFramePoints.Count > 1 && controller.MeasuredRightTwistFramePoints.Count > 1)
                        {
                            controller.MeasuredLeftTwistFramePoints[0].ScaleValue = verticalFrameView1.LeftFrontTwistFramePoint.ScaleValue;
                            controller.MeasuredLeftTwistFramePoints[1].ScaleValue = verticalFrameView1.LeftRearTwistFramePoint.ScaleValue;

                            controller.Save(controller.MeasuredLeftTwistFramePoints);

                            controller.MeasuredRightTwistFramePoints[0].ScaleValue = verticalFrameView1.RightFrontTwistFramePoint.ScaleValue;
                            controller.MeasuredRightTwistFramePoints[1].ScaleValue = verticalFrameView1.RightRearTwistFramePoint.ScaleValue;

                            controller.Save(controller.MeasuredRightTwistFramePoints);
                        }
                        else
                        {
                            // Otherwise four new points are built for the current frame, so
                            // controller.CurrentFrame must be set. Each has id 0, distance 0 and
                            // distanceFlags 0. Front points sit at distanceFromStart 0 and rear
                            // points at the vehicle length; with VehicleLength 5.2, leftRear gets
                            // 5.2. Left points carry flags 4 and right points flags 5.
                            FramePoint leftFront = new FramePoint(
                                0,  //id
                                controller.CurrentFrame.FrameId, //frameId
                                0.0, //distance
                                4, //flags
                                0, //distanceFlags
                                0.0, //distanceFromStart
                                verticalFrameView1.LeftFrontTwistFramePoint.ScaleValue //scalevalue
                            );

                            FramePoint leftRear = new FramePoint(
                                0,  //id
                                controller.CurrentFrame.FrameId, //frameId
                                0.0, //distance
                                4, //flags
                                0, //distanceFlags
                                this.controller.VcInfo.VehicleLength, //distanceFromStart
                                verticalFrameView1.LeftRearTwistFramePoint.ScaleValue //scalevalue
                            );

                            FramePoint rightFront = new FramePoint(
                                0,  //id
                                controller.CurrentFrame.FrameId, //frameId
                                0.0, //distance
                                5, //flags
                                0, //distanceFlags
                                0.0, //distanceFromStart
                                verticalFrameView1.RightFrontTwistFramePoint.ScaleValue //scalevalue
                            );

                            FramePoint rightRear = new FramePoint(
                                0,  //id
                                controller.CurrentFrame.FrameId, //frameId
                                0.0, //distance
                                5, //flags
                                0, //distanceFlags
                                this.controller.VcInfo.VehicleLength, //distanceFromStart
                                verticalFrameView1.RightRearTwistFramePoint.ScaleValue //scalevalue
                            );

                            // All four new points go to the controller in a single Save call,
                            // ordered left front, left rear, right front, right rear.
                            List<FramePoint> points = new List<FramePoint>() { leftFront, leftRear, rightFront, rightRear };

                            controller.Save(points);
                        }
                    }
                    else
                    {
                        // Mirrors the measured branch, with the adjusted lists as the target.
                        if (controller.AdjustedLeftTwistFramePoints.Count > 1 && controller.AdjustedRightTwistFramePoints.Count > 1)
                        {
                            controller.AdjustedLeftTwistFramePoints[0].ScaleValue = verticalFrameView1.LeftFrontTwistFramePoint.ScaleValue;
                            controller.AdjustedLeftTwistFramePoints[1].ScaleValue = verticalFrameView1.LeftRearTwistFramePoint.ScaleValue;

                            controller.Save(controller.AdjustedLeftTwistFramePoints);

                            controller.AdjustedRightTwistFramePoints[0].ScaleValue = verticalFrameView1.RightFrontTwistFramePoint.ScaleValue;
                            controller.AdjustedRightTwistFramePoints[1].ScaleValue = verticalFrameView1.RightRearTwistFramePoint.ScaleValue;

                            controller.Save(controller.AdjustedRightTwistFramePoints);
                        }
                        else
                        {
                            // Built exactly as in the measured branch; only the list size check
                            // that leads here differs.
                            FramePoint leftFront = new FramePoint(
                               0,  //id
                               controller.CurrentFrame.FrameId, //frameId
                               0.0, //distance
                               4, //flags
                               0, //distanceFlags
                               0.0, //distanceFromStart
                               verticalFrameView1.LeftFrontTwistFramePoint.ScaleValue //scalevalue
                           );

                            FramePoint leftRear = new FramePoint(
                                0,  //id
                                controller.CurrentFrame.FrameId, //frameId
                                0.0, //distance
                                4, //flags
                                0, //distanceFlags
                                this.controller.VcInfo.VehicleLength, //distanceFromStart
                                verticalFrameView1.LeftRearTwistFramePoint.ScaleValue //scalevalue
                            );

                            FramePoint rightFront = new FramePoint(
                                0,  //id
                                controller.CurrentFrame.FrameId, //frameId
                                0.0, //distance
                                5, //flags
                                0, //distanceFlags
                                0.0, //distanceFromStart
                                verticalFrameView1.RightFrontTwistFramePoint.ScaleValue //scalevalue
                            );

                            FramePoint rightRear = new FramePoint(
                                0,  //id
                                controller.CurrentFrame.FrameId, //frameId
                                0.0, //distance
                                5, //flags
                                0, //distanceFlags
                                this.controller.VcInfo.VehicleLength, //distanceFromStart
                                verticalFrameView1.RightRearTwistFramePoint.ScaleValue //scalevalue
                            );

                            List<FramePoint> points = new List<FramePoint>() { leftFront, leftRear, rightFront, rightRear };

                            controller.Save(points);
                        }
                    }
                }
            }  
        }


        #endregion

        #region IDeactivate Members

        public void Deactivate()
        {
        }

        #endregion

        #region IActivate Members

        public void Activated()
        { }

        #endregion

        IEnumerable<FramePoint> ConvertPointToFramePoint(IEnumerable<Point> points)
        {
            List<FramePoint> convertedPoints = new List<FramePoint>();
            foreach(Point point in points)
            {
            }
            return convertedPoints;
        }
    }


}
