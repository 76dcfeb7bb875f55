/*
 * Draws a two-sided vertical frame measurement view on a WPF canvas: a red left frame pipe and a
 * blue right frame pipe, each with a zero line, frame points placed by distance along the vehicle
 * and bent up or down by their scale value, and a draggable input control that adds, changes or
 * removes points. SetSize derives all pixel geometry first; LoadExistingFramePoints then rebuilds
 * the GUI points from the controller's lists, and DrawLine, the frame-line methods and the
 * shadow-point methods render them. The moving control's events feed AddChangeFramePoint and
 * RemoveFramePoint, which edit both the local lists and the controller's lists. Permanent values
 * come from two bound text boxes through the IDataErrorInfo indexer, which validates and applies
 * them, and Save writes recomputed distances back through the controller.
 */
using CALVENIA.LaserAMFrame.Translations;
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.ValidationRules;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace CALVENIA.LaserAMFrame
{
    using Math = System.Math; // inside CALVENIA the name Math would mean the CALVENIA.Math namespace
    /// <summary>
    /// Interaction logic for VerticalMeasurement.xaml
    /// </summary>
    public partial class VerticalMeasurement : UserControl, INavigation, ISaveOption, INotifyPropertyChanged, IDataErrorInfo
    {
        #region member declaration

        /// <summary>
        /// Scale value carried by the left side's permanent front and rear points; every other left
        /// point is drawn and labelled by its difference from it. It holds -100000 until
        /// SetLeftPermanentValue stores a value parsed from the left text box, and
        /// LoadExistingFramePoints does not reset it.
        /// </summary>
        private double leftPermanentValue = -100000;
        /// <summary>
        /// Right-side counterpart of leftPermanentValue, set only by SetRightPermanentValue.
        /// </summary>
        private double rightPermanentValue = -100000;
        private double vehicleLengthPixels = 0.0;
        /// <summary>
        /// Pixels per vehicle meter, set in SetSize as distanceBetweenScales divided by the vehicle
        /// length; every distance-to-x and x-to-distance conversion in the class uses it. A 1000 px
        /// pipe and a 10 m vehicle give 100.
        /// </summary>
        private double oneMeterInPixels = 0.0;
        /// <summary>
        /// Pixel length of each frame pipe: the canvas width minus 384, which is the sum of the two
        /// pipe start offsets, 128 and 256.
        /// </summary>
        private double distanceBetweenScales = 0.0;
        private double oldVehicleMeter = 0.0;
        private double fontSize = 16.0;
        private double framePipeHeight = 40.0;
        private double leftSideFramePipeOffset = 0.0;
        private double rightSideFramePipeOffset = 0.0;
        /// <summary>
        /// Canvas top of the meter labels, one font height plus 10 px above the canvas bottom; both
        /// pipe tops are derived from it.
        /// </summary>
        private double offsetTextDistance = 0.0;
        /// <summary>
        /// Canvas tops of the two pipes; the right pipe sits one pipe height plus 100 px above the
        /// left pipe.
        /// </summary>
        private double yLocationLeftSideFramePipe = 0.0;
        private double yLocationRightSideFramePipe = 0.0;
        /// <summary>
        /// One tenth of a meter in pixels; AddInputControl narrows the moving control's travel
        /// range by this much at each end.
        /// </summary>
        private double permanenValueOffset = 0.0;
        /// <summary>
        /// Canvas y of each side's zero line, where a point whose scale value equals the permanent
        /// value is drawn. PositionScalesAndLines sets it as the pipe top minus the front marker's
        /// Y1, so 160 px above the left pipe and 180 px above the right pipe.
        /// </summary>
        private double leftSideZeroPositionFrameLine = 0.0;
        private double rightSideZeroPositionFrameLine = 0.0;
        /// <summary>
        /// Layering: the moving control (22) over left points (21), left markers, path, lines and
        /// pipe (20), the arrow (19), frame members (18), right points (16) and right markers,
        /// path, lines and pipe (15), so the left side always paints over the right.
        /// </summary>
        private int leftSideFramePointZIndex = 21;
        private int leftSideZIndex = 20;
        private int rightSideZIndex = 15;
        private int rightSideFramePointZIndex = 16;
        private int frameMemberZIndex = 18;
        private int arrowZIndex = 19;
        private Controller controller = null;
        /// <summary>
        /// GUI points per side in path order. LoadExistingFramePoints adds them in the controller's
        /// order with the first and last as permanent, and AddChangeFramePoint re-sorts both lists
        /// with VerticalSort after each edit; DrawLine connects them in this order.
        /// </summary>
        private List<GUIFramePoint> leftFramePoints = new List<GUIFramePoint>();
        private List<GUIFramePoint> rightFramePoints = new List<GUIFramePoint>();
        /// <summary>
        /// The single draggable scale-and-distance input control. AddInputControl creates it once a
        /// side has points or a permanent value, and LoadExistingFramePoints discards it when both
        /// controller lists are empty; most handlers check it for null first.
        /// </summary>
        private UserControlScaleAndInput movingUc = null;
        /// <summary>
        /// On-canvas controls for the real, non-shadow points of both sides; DrawLine fills it, and
        /// lookups match entries either by GUIFramePoint.Equals or by FramePointId.
        /// </summary>
        private List<UserControlFramePoint> collectionOfUserControlFramePoint = new List<UserControlFramePoint>();
        /// <summary>
        /// Gray shadow controls per side; DrawMeasuredFramePoints rebuilds them and
        /// RemoveShadowFramePoint finds them by distance.
        /// </summary>
        private List<UserControlFramePoint> leftShadowFramePoints = new List<UserControlFramePoint>();
        private List<UserControlFramePoint> rightShadowFramePoints = new List<UserControlFramePoint>();
        private Rectangle leftFramePipe = new Rectangle();
        private Rectangle rightFramePipe = new Rectangle();
        private Line leftFrontLine = new Line();
        private Line leftRearLine = new Line();
        private Line rightFrontLine = new Line();
        private Line rightRearLine = new Line();
        private Point startClickLocation;
        private Point clickInUserControl;
        private Path leftPath = null;
        private Path rightPath = null;
        /// <summary>
        /// Saved points (non-negative ids) that RemoveFramePoint took out; Save hands this list to
        /// the controller together with each side's points.
        /// </summary>
        private List<GUIFramePoint> deletedFramePoints = new List<GUIFramePoint>();
        /// <summary>
        /// Meter label blocks added by DrawTextDistances, kept so they can be taken off the canvas
        /// again.
        /// </summary>
        private List<TextBlock> generatedTextBlocks = new List<TextBlock>();
        private List<Line> rightFramePointFrameLines = new List<Line>();
        private List<Line> leftFramePointFrameLines = new List<Line>();
        private string stringDistance = Strings.Distance;
        private string stringScaleValue = Strings.ScaleValue;
        private ToolTip toolTip = new ToolTip();
        private string warningText = Strings.WarningZeroValue;
        /// <summary>
        /// Front and rear permanent points of each side, kept so SetLeftPermanentValue and
        /// SetRightPermanentValue can update their scale values in place instead of creating new
        /// points.
        /// </summary>
        private GUIFramePoint leftSideFrontGUIFramePoint = null;
        private GUIFramePoint leftSideRearGUIFramePoint = null;
        private GUIFramePoint rightSideFrontGUIFramePoint = null;
        private GUIFramePoint rightSideRearGUIFramePoint = null;
        private List<GUIFrameMember> frameMembers = new List<GUIFrameMember>();
        private DirectionArrow directionArrow = new DirectionArrow();
        private CALVENIA.WPFUtilities.TruckOrientation truckOrientation = WPFUtilities.TruckOrientation.LeftSide;
        private bool displayScaleValueDifference = true;

        /// <summary>
        /// Allowed Canvas.Left range of the moving control on each side. AddInputControl sets them
        /// once and ChangeUserControlPosition clamps drags to them; SetSize does not recompute
        /// them.
        /// </summary>
        private double movingUcLeftSideMin = 0.0;
        private double movingUcLeftSideMax = 0.0;
        private double movingUcRightSideMin = 0.0;
        private double movingUcRightSideMax = 0.0;

        /// <summary>
        /// Id for the next point not yet saved. It starts at -1 and is decremented after each use,
        /// so every new point gets a distinct negative id, which RemoveFramePoint uses to tell
        /// unsaved points from saved ones.
        /// </summary>
        private int tempId = -1;

        /// <summary>
        /// Text of the left and right permanent value boxes; null means no value, and the
        /// IDataErrorInfo indexer validates and applies the text.
        /// </summary>
        private string leftInputPermanentValue = null;
        private string rightInputPermanentValue = null;
        private int movingUcZindex = 22;

        /// <summary>
        /// Calls StartWarning every 5 seconds from construction until StopWarning stops it.
        /// </summary>
        private DispatcherTimer inputTimer = new DispatcherTimer();
        /// <summary>
        /// Controls that received a warning tooltip, so StopWarning can close all of them.
        /// </summary>
        private List<Control> controlErrorList = new List<Control>();

        ValidateInput validateInput = new ValidateInput();

        #endregion member declaration

        /// <summary>
        /// Parameterless constructor: only loads the XAML, leaves controller null and draws
        /// nothing, so none of the controller-dependent methods can run on an instance built this
        /// way.
        /// </summary>
        public VerticalMeasurement()
        {
            this.InitializeComponent();
        }

        #region Constructors

        /// <summary>
        /// Builds the view in a fixed order. The zero-line markers must exist before SetSize,
        /// because PositionScalesAndLines reads their Y1, and SetSize must run before any drawing,
        /// because every position uses its geometry. SetSize's DrawFramePipes styles the rectangles
        /// created at declaration; AddFramePipes then replaces them with the controller's pipes, so
        /// DrawFramePipes runs again. Checking the left radio button fires radioButtonLeft_Checked,
        /// which sets the orientation.
        /// </summary>
        public VerticalMeasurement(Controller controller, double width, double height)
        {
            this.InitializeComponent();
            this.controller = controller;
            AddFrontRearLines();
            this.SetSize(new Size(width, height));

            LoadExistingFramePoints();
            AddFramePipes();
            DrawFramePipes();
            DrawFrameMembers();
            DrawTextDistances();
            AddDirectionArrow();
            radioButtonLeft.IsChecked = true;
            // Any later change of the controller's point lists rebuilds the whole view through
            // LoadExistingFramePoints.
            controller.framePointsUpdated += new EventHandler(controller_framePointsUpdated);

            this.DataContext = this;

            inputTimer.Interval = new TimeSpan(0, 0, 5);
            inputTimer.Tick += new EventHandler(inputTimer_Tick);
            inputTimer.Start();
            this.DataContext = this;
        }

        #endregion Constructors

        #region Input Warning

        private void inputTimer_Tick(object sender, EventArgs e)
        {
            StartWarning();
        }

        /// <summary>
        /// Opens a warning tooltip on each permanent value box that is still empty; boxes that hold
        /// text are left alone.
        /// </summary>
        private void StartWarning()
        {
            if (textBoxLeftPermanentValue.Text == string.Empty)
            {
                WarnUser(textBoxLeftPermanentValue, warningText);
            }
            if (textBoxRightPermanentValue.Text == string.Empty)
            {
                WarnUser(textBoxRightPermanentValue, warningText);
            }
        }

        /// <summary>
        /// On the first warning a relatively placed tooltip is created at the box's centre,
        /// attached, opened and recorded in controlErrorList; later warnings find the attached
        /// ToolTip and only reopen it, so each box is listed once. A box whose ToolTip holds
        /// something other than a ToolTip gets no warning.
        /// </summary>
        private void WarnUser(Control control, string warningText)
        {
            ToolTip tooltip = new ToolTip();

            if (control.ToolTip == null)
            {
                tooltip.Content = warningText;
                tooltip.PlacementTarget = control;
                tooltip.Placement = PlacementMode.Relative;
                tooltip.HorizontalOffset = control.Width / 2;
                tooltip.VerticalOffset = control.Height / 2;
                control.ToolTip = tooltip;
                tooltip.IsOpen = true;
                controlErrorList.Add(control);
            }
            else
            {
                tooltip = control.ToolTip as ToolTip;
                if (tooltip != null)
                {
                    tooltip.IsOpen = true;
                }
            }
        }

        /// <summary>
        /// Closes every warning tooltip but leaves it attached, and stops the timer; nothing shown
        /// restarts the timer, so afterwards warnings appear only through Activated.
        /// </summary>
        private void StopWarning()
        {
            foreach (Control control in controlErrorList)
            {
                if (control.ToolTip is ToolTip)
                {
                    (control.ToolTip as ToolTip).IsOpen = false;
                }
            }
            inputTimer.Stop();
        }

        #endregion Input Warning

        #region Top helper class methods

        /// <summary>
        /// Places the arrow between the pipes: 75 is subtracted from the gap between the pipe tops
        /// and half the rest is added to the right pipe's top. With pipe tops 624 and 484 the gap
        /// is 140, y is 65 and the top is 516.5; the left edge is 256 / 2 + 60 = 188.
        /// </summary>
        private void AddDirectionArrow()
        {
            VehicleCanvas.Children.Add(directionArrow);
            double y = (yLocationLeftSideFramePipe - yLocationRightSideFramePipe) - 75;
            directionArrow.LayoutTransform = new SkewTransform(-50, 0, 25, 35);
            Canvas.SetTop(directionArrow, yLocationRightSideFramePipe + y / 2.0);
            Canvas.SetLeft(directionArrow, rightSideFramePipeOffset / 2.0 + 60);
            Panel.SetZIndex(directionArrow, arrowZIndex);
        }

        /// <summary>
        /// Each marker is a vertical line from local y 0 to Y1 (160 left, 180 right).
        /// PositionScalesAndLines puts its top at the zero line, so it reaches down to the pipe top
        /// and Y1 fixes how high each zero line sits above its pipe. Left markers are red and right
        /// ones blue, matching the paths and points.
        /// </summary>
        private void AddFrontRearLines()
        {
            leftFrontLine.X1 = 0;
            leftFrontLine.X2 = 0;
            leftFrontLine.Y1 = 160;
            leftFrontLine.Y2 = 0;

            leftRearLine.X1 = 0;
            leftRearLine.X2 = 0;
            leftRearLine.Y1 = 160;
            leftRearLine.Y2 = 0;

            rightFrontLine.X1 = 0;
            rightFrontLine.X2 = 0;
            rightFrontLine.Y1 = 180;
            rightFrontLine.Y2 = 0;

            rightRearLine.X1 = 0;
            rightRearLine.X2 = 0;
            rightRearLine.Y1 = 180;
            rightRearLine.Y2 = 0;
            double thickness = 2;
            Brush redBrush = Brushes.Red;
            Brush blueBrush = Brushes.Blue;
            leftFrontLine.Stroke = redBrush;
            leftFrontLine.StrokeThickness = thickness;

            leftRearLine.Stroke = redBrush;
            leftRearLine.StrokeThickness = thickness;

            rightFrontLine.Stroke = blueBrush;
            rightFrontLine.StrokeThickness = thickness;

            rightRearLine.Stroke = blueBrush;
            rightRearLine.StrokeThickness = thickness;
            Panel.SetZIndex(leftFrontLine, leftSideZIndex);
            Panel.SetZIndex(leftRearLine, leftSideZIndex);
            Panel.SetZIndex(rightFrontLine, rightSideZIndex);
            Panel.SetZIndex(rightRearLine, rightSideZIndex);
            VehicleCanvas.Children.Add(leftFrontLine);
            VehicleCanvas.Children.Add(leftRearLine);
            VehicleCanvas.Children.Add(rightFrontLine);
            VehicleCanvas.Children.Add(rightRearLine);
        }

        private void controller_framePointsUpdated(object sender, EventArgs e)
        {
            LoadExistingFramePoints();
        }

        /// <summary>
        /// Discards every GUI point, point control and frame line, then rebuilds each side from the
        /// controller. Each controller point is copied into a new FramePoint; its x is the pipe
        /// start plus distance times pixels per meter, and its y comes from CalculateBendPosition
        /// against the side's current permanent value. Example: 3.5 m at 100 px/m on the left gives
        /// x = 128 + 350 = 478.
        /// </summary>
        private void LoadExistingFramePoints()
        {
            leftFramePoints.Clear();
            rightFramePoints.Clear();
            leftSideFrontGUIFramePoint = null;
            leftSideRearGUIFramePoint = null;
            rightSideFrontGUIFramePoint = null;
            rightSideRearGUIFramePoint = null;
            int iterations = 0;
            double pos = 0.0;
            double bendPos = 0.0;
            foreach (UserControlFramePoint userControlFramePoint in collectionOfUserControlFramePoint)
            {
                VehicleCanvas.Children.Remove(userControlFramePoint);
            }
            collectionOfUserControlFramePoint.Clear();

            foreach (Line line in leftFramePointFrameLines)
            {
                VehicleCanvas.Children.Remove(line);
            }
            foreach (Line line in rightFramePointFrameLines)
            {
                VehicleCanvas.Children.Remove(line);
            }
            leftFramePointFrameLines.Clear();
            rightFramePointFrameLines.Clear();
            foreach (HomeBase.cs.FramePoint paramFramePoint in controller.LeftVerticalFramePoints)
            {
                HomeBase.cs.FramePoint framePoint = new HomeBase.cs.FramePoint();
                framePoint.FrameId = paramFramePoint.FrameId;
                framePoint.FramePointId = paramFramePoint.FramePointId;
                framePoint.Angle = paramFramePoint.Angle;
                framePoint.Distance = paramFramePoint.Distance;
                framePoint.PointGroup = paramFramePoint.PointGroup;
                framePoint.PointNumber = paramFramePoint.PointNumber;
                framePoint.ScaleValue = paramFramePoint.ScaleValue;
                pos = leftSideFramePipeOffset + (framePoint.Distance * oneMeterInPixels);
                bendPos = CalculateBendPosition(framePoint.ScaleValue, leftPermanentValue, TruckOrientation.LeftSide);
                // The first and last controller points become the permanent front and rear points.
                // With exactly one point, index 0 is also Count - 1, so that single point yields
                // both a front and a rear GUI point.
                if (iterations == 0 || iterations == controller.LeftVerticalFramePoints.Count - 1)
                {
                    if (iterations == 0)
                    {
                        leftSideFrontGUIFramePoint = CreateNewFramePoint(new Point(pos, bendPos), true, framePoint);
                        leftFramePoints.Add(leftSideFrontGUIFramePoint);
                    }
                    if (iterations == controller.LeftVerticalFramePoints.Count - 1)
                    {
                        leftSideRearGUIFramePoint = CreateNewFramePoint(new Point(pos, bendPos), true, framePoint);
                        leftFramePoints.Add(leftSideRearGUIFramePoint);
                    }
                }
                else
                {
                    leftFramePoints.Add(CreateNewFramePoint(new Point(pos, bendPos), false, framePoint));
                }
                iterations++;
            }
            if (controller.LeftVerticalFramePoints.Count > 0)
            {
                // The first point's scale value becomes the box text, which raises PropertyChanged
                // for the bound box; only this left branch creates the moving control here.
                LeftInputPermanentValue = controller.LeftVerticalFramePoints[0].ScaleValue.ToString();

                AddInputControl(new Point(leftSideFramePipeOffset, 0));
            }
            else
            {
                LeftInputPermanentValue = null;
            }
            iterations = 0;

            foreach (HomeBase.cs.FramePoint paramFramePoint in controller.RightVerticalFramePoints)
            {
                HomeBase.cs.FramePoint framePoint = new HomeBase.cs.FramePoint();
                framePoint.FrameId = paramFramePoint.FrameId;
                framePoint.FramePointId = paramFramePoint.FramePointId;
                framePoint.Angle = paramFramePoint.Angle;
                framePoint.Distance = paramFramePoint.Distance;
                framePoint.PointGroup = paramFramePoint.PointGroup;
                framePoint.PointNumber = paramFramePoint.PointNumber;
                framePoint.ScaleValue = paramFramePoint.ScaleValue;
                pos = rightSideFramePipeOffset + (framePoint.Distance * oneMeterInPixels);
                bendPos = CalculateBendPosition(framePoint.ScaleValue, rightPermanentValue, TruckOrientation.RightSide);
                if (iterations == 0 || iterations == controller.RightVerticalFramePoints.Count - 1)
                {
                    if (iterations == 0)
                    {
                        rightSideFrontGUIFramePoint = CreateNewFramePoint(new Point(pos, bendPos), true, framePoint);
                        rightFramePoints.Add(rightSideFrontGUIFramePoint);
                    }
                    if (iterations == controller.RightVerticalFramePoints.Count - 1)
                    {
                        rightSideRearGUIFramePoint = CreateNewFramePoint(new Point(pos, bendPos), true, framePoint);
                        rightFramePoints.Add(rightSideRearGUIFramePoint);
                    }
                }
                else
                {
                    rightFramePoints.Add(CreateNewFramePoint(new Point(pos, bendPos), false, framePoint));
                }
                iterations++;
            }
            if (controller.RightVerticalFramePoints.Count > 0)
            {
                RightInputPermanentValue = controller.RightVerticalFramePoints[0].ScaleValue.ToString();
            }
            else
            {
                RightInputPermanentValue = null;
            }

            // The old GUI points are gone, so the moving control must drop its reference to its
            // current point.
            if (movingUc != null)
            {
                movingUc.SetEmptyFramePoint();
            }
            // With no points on either side the moving control is taken off the canvas and
            // discarded; AddInputControl creates a new one later.
            if (controller.LeftVerticalFramePoints.Count == 0 &&
                controller.RightVerticalFramePoints.Count == 0)
            {
                VehicleCanvas.Children.Remove(movingUc);
                movingUc = null;
            }
            // The rebuilt GUI points all have IsDrawn false, so DrawLine creates fresh controls
            // for them; the frame lines come last because they read the point centres.
            DrawMeasuredFramePoints();
            DrawLine();
            DrawLeftFramePointFrameLines();
            DrawRightFramePointFrameLines();
        }

        /// <summary>
        /// Replaces both shadow lists: for every measured point away from the ends (distance 0 and
        /// the full vehicle length) CheckAddShadowFramePoint decides whether a gray shadow is
        /// needed at that distance.
        /// </summary>
        private void DrawMeasuredFramePoints()
        {
            foreach (UserControlFramePoint fp in leftShadowFramePoints)
            {
                VehicleCanvas.Children.Remove(fp);
            }
            foreach (UserControlFramePoint fp in rightShadowFramePoints)
            {
                VehicleCanvas.Children.Remove(fp);
            }
            rightShadowFramePoints.Clear();
            leftShadowFramePoints.Clear();

            foreach (HomeBase.cs.FramePoint framePoint in controller.MeasuredLeftVerticalFramePoints)
            {
                if (framePoint.Distance != 0 && framePoint.Distance != controller.VcInfo.VehicleLength)
                {
                    CheckAddShadowFramePoint(framePoint.Distance, framePoint.PointGroup);
                }
            }
            foreach (HomeBase.cs.FramePoint framePoint in controller.MeasuredRightVerticalFramePoints)
            {
                if (framePoint.Distance != 0 && framePoint.Distance != controller.VcInfo.VehicleLength)
                {
                    CheckAddShadowFramePoint(framePoint.Distance, framePoint.PointGroup);
                }
            }
        }

        /// <summary>
        /// Clicking a point or shadow control moves the input control onto it.
        /// </summary>
        private void ucFramePoint_ClickedFramePoint(object sender, EventArgs e)
        {
            UserControlFramePoint clickedPoint = sender as UserControlFramePoint;
            MoveMovingUcToClickedFramePoint(clickedPoint);
        }

        /// <summary>
        /// Rebuilds both side paths from scratch. Each path starts at its front zero-line point,
        /// runs through every GUI point centre in list order and ends at the rear zero-line point.
        /// Points not yet drawn get a new clickable control; drawn ones only have their control
        /// moved. Non-permanent controls show permanent value minus scale value, e.g. 50 - 47 = 3,
        /// always visible regardless of DisplayScaleValueDifference.
        /// </summary>
        private void DrawLine()
        {
            Brush redBrush = Brushes.Red;
            Brush blueBrush = Brushes.Blue;
            Point frontRedLinePoint = new Point();
            Point frontBlueLinePoint = new Point();

            frontRedLinePoint = new Point(leftSideFramePipeOffset, leftSideZeroPositionFrameLine);

            frontBlueLinePoint = new Point(rightSideFramePipeOffset, rightSideZeroPositionFrameLine);
            if (leftPath != null)
            {
                VehicleCanvas.Children.Remove(leftPath);
            }
            if (rightPath != null)
            {
                VehicleCanvas.Children.Remove(rightPath);
            }
            leftPath = new Path();
            rightPath = new Path();
            PathFigure pathFigure = new PathFigure();
            pathFigure.StartPoint = frontRedLinePoint;

            leftPath.StrokeThickness = 2;
            leftPath.Stroke = redBrush;

            PathSegmentCollection pathSegmentCollection = new PathSegmentCollection();
            PathFigure pathFigure2 = new PathFigure();
            pathFigure2.StartPoint = frontBlueLinePoint;

            rightPath.StrokeThickness = 2;
            rightPath.Stroke = blueBrush;

            PathSegmentCollection pathSegmentCollection2 = new PathSegmentCollection();
            foreach (GUIFramePoint point in leftFramePoints)
            {
                if (point != null)
                {
                    LineSegment seg = new LineSegment();
                    seg.Point = new Point(point.CenterOfOccupiedArea.X, point.CenterOfOccupiedArea.Y);
                    if (!point.IsDrawn)
                    {
                        UserControlFramePoint uc = new UserControlFramePoint(point, false, redBrush);
                        uc.ClickedFramePoint += new EventHandler(ucFramePoint_ClickedFramePoint);

                        // Only points between the ends get a distance and scale tooltip; the
                        // permanent end points get none.
                        if(point.FramePoint.Distance != 0  && point.FramePoint.Distance != controller.VcInfo.VehicleLength)
                        {
                            ToolTip tip = new ToolTip();
                            tip.Content = stringDistance + ": " + point.FramePoint.Distance + ", " +
                                 stringScaleValue + ": " + point.FramePoint.ScaleValue;
                            tip.Placement = PlacementMode.MousePoint;
                            tip.HorizontalOffset = -10;
                            uc.ToolTip = tip;
                        }


                        Panel.SetZIndex(uc, leftSideFramePointZIndex);
                        // The control is offset by the position of its dot inside it, so the dot,
                        // not the control's corner, lands on the point centre.
                        Canvas.SetTop(uc, point.CenterOfOccupiedArea.Y
                            - uc.CenterValueOfRedDotInControl.Y);
                        Canvas.SetLeft(uc, point.CenterOfOccupiedArea.X
                            - uc.CenterValueOfRedDotInControl.X);
                        point.IsDrawn = true;
                        VehicleCanvas.Children.Add(uc);
                        collectionOfUserControlFramePoint.Add(uc);

                        if (!uc.MyFramePoint.IsPermanent)
                        {
                            uc.ShowScaleDifference(true, leftPermanentValue - uc.MyFramePoint.ScaleValue);
                        }
                    }
                    else
                    {
                        // Finds the existing control by GUIFramePoint.Equals and moves it to the
                        // point's possibly changed centre.
                        foreach (UserControlFramePoint existingFp in collectionOfUserControlFramePoint)
                        {
                            if (existingFp.MyFramePoint.Equals(point))
                            {
                                Canvas.SetTop(existingFp, point.CenterOfOccupiedArea.Y
                                    - existingFp.CenterValueOfRedDotInControl.Y);
                                Canvas.SetLeft(existingFp, point.CenterOfOccupiedArea.X
                            - existingFp.CenterValueOfRedDotInControl.X);
                            }
                        }
                    }
                    pathSegmentCollection.Add(seg);
                }
            }
            foreach (GUIFramePoint point in rightFramePoints)
            {
                if (point != null)
                {
                    LineSegment seg = new LineSegment();
                    seg.Point = new Point(point.CenterOfOccupiedArea.X, point.CenterOfOccupiedArea.Y);
                    if (!point.IsDrawn)
                    {
                        UserControlFramePoint uc = new UserControlFramePoint(point, false, blueBrush);
                        uc.ClickedFramePoint += new EventHandler(ucFramePoint_ClickedFramePoint);

                        if (point.FramePoint.Distance != 0 && point.FramePoint.Distance != controller.VcInfo.VehicleLength)
                        {
                            ToolTip tip = new ToolTip();
                            tip.Content = stringDistance + ": " + point.FramePoint.Distance + ", " +
                                 stringScaleValue + ": " + point.FramePoint.ScaleValue;
                            tip.Placement = PlacementMode.MousePoint;
                            tip.HorizontalOffset = -10;
                            uc.ToolTip = tip;
                        }

                        Panel.SetZIndex(uc, rightSideFramePointZIndex);
                        Canvas.SetTop(uc, point.CenterOfOccupiedArea.Y
                            - uc.CenterValueOfRedDotInControl.Y);
                        Canvas.SetLeft(uc, point.CenterOfOccupiedArea.X
                            - uc.CenterValueOfRedDotInControl.X);
                        point.IsDrawn = true;
                        VehicleCanvas.Children.Add(uc);
                        collectionOfUserControlFramePoint.Add(uc);

                        if (!uc.MyFramePoint.IsPermanent)
                        {
                            uc.ShowScaleDifference(true, rightPermanentValue - uc.MyFramePoint.ScaleValue);
                        }
                    }
                    else
                    {
                        foreach (UserControlFramePoint existingFp in collectionOfUserControlFramePoint)
                        {
                            if (existingFp.MyFramePoint.Equals(point))
                            {
                                Canvas.SetTop(existingFp, point.CenterOfOccupiedArea.Y
                                    - existingFp.CenterValueOfRedDotInControl.Y);
                                Canvas.SetLeft(existingFp, point.CenterOfOccupiedArea.X
                            - existingFp.CenterValueOfRedDotInControl.X);
                            }
                        }
                    }

                    pathSegmentCollection2.Add(seg);
                }
            }
            // Both paths end at the rear zero-line point, one pipe length right of the front,
            // whatever y the rear GUI point has.
            LineSegment lineSegment = new LineSegment();
            LineSegment lineSegment2 = new LineSegment();
            lineSegment.Point = new Point(leftSideFramePipeOffset + distanceBetweenScales, leftSideZeroPositionFrameLine);
            lineSegment2.Point = new Point(rightSideFramePipeOffset + distanceBetweenScales, rightSideZeroPositionFrameLine);
            pathSegmentCollection.Add(lineSegment);
            pathSegmentCollection2.Add(lineSegment2);
            pathFigure.Segments = pathSegmentCollection;
            pathFigure2.Segments = pathSegmentCollection2;
            PathFigureCollection myPathFigureCollection = new PathFigureCollection();
            myPathFigureCollection.Add(pathFigure);
            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures = myPathFigureCollection;
            leftPath.Data = pathGeometry;
            PathFigureCollection myPathFigureCollection2 = new PathFigureCollection();
            myPathFigureCollection2.Add(pathFigure2);
            PathGeometry pathGeometry2 = new PathGeometry();
            pathGeometry2.Figures = myPathFigureCollection2;
            rightPath.Data = pathGeometry2;
            Panel.SetZIndex(leftPath, leftSideZIndex);
            Panel.SetZIndex(rightPath, rightSideZIndex);
            VehicleCanvas.Children.Add(leftPath);
            VehicleCanvas.Children.Add(rightPath);
        }

        /// <summary>
        /// Adds one label per whole meter from 0 to the vehicle length inclusive: 0, every fifth
        /// meter and the criteria length get the number with m, all others a dash. With both
        /// lengths 12: 0m, four dashes, 5m, four dashes, 10m, a dash, 12m. A new TextBlock has zero
        /// RenderSize before layout, so the centring offset is zero when these labels are placed.
        /// </summary>
        private void DrawTextDistances()
        {
            TextBlock tb = new TextBlock();
            double left;

            //Removed generated text blocks

            if (generatedTextBlocks.Count > 0)
            {
                foreach (TextBlock text in generatedTextBlocks)
                {
                    VehicleCanvas.Children.Remove(text);
                }
            }

            //inserted text blocks
            for (int i = 0; i <= controller.VcInfo.VehicleLength; i++)
            {
                tb.FontSize = fontSize;
                left = leftSideFramePipeOffset + (oneMeterInPixels * i);
                tb.Text = i == 0 || i == controller.VehicleCriteria.Length ? i.ToString() + "m" : i % 5 == 0 ? i.ToString() + "m" : "-";
                Canvas.SetLeft(tb, left - (tb.RenderSize.Width / 2.0));
                Canvas.SetTop(tb, offsetTextDistance);
                VehicleCanvas.Children.Add(tb);
                generatedTextBlocks.Add(tb);
                tb = new TextBlock();
            }
        }

        /// <summary>
        /// Draws one red vertical line per left point from the pipe top to the point centre; Y2 is
        /// the centre's y minus the pipe's y, so it is negative for points above the pipe.
        /// RemoveScaleLine later finds a line by comparing its Canvas.Left with a point's centre x.
        /// </summary>
        private void DrawLeftFramePointFrameLines()
        {
            foreach (Line line in leftFramePointFrameLines)
            {
                VehicleCanvas.Children.Remove(line);
            }
            leftFramePointFrameLines.Clear();

            int iterations = 0;
            foreach (GUIFramePoint framePoint in leftFramePoints)
            {
                Line line = new Line();
                line.Stroke = Brushes.Red;
                line.StrokeThickness = 2;
                line.X1 = 0;
                line.Y1 = 0;
                line.X2 = 0;
                line.Y2 = framePoint.CenterOfOccupiedArea.Y - yLocationLeftSideFramePipe;
                leftFramePointFrameLines.Add(line);
                VehicleCanvas.Children.Add(line);
                Canvas.SetLeft(line, framePoint.CenterOfOccupiedArea.X);
                Canvas.SetTop(line, yLocationLeftSideFramePipe);
                Panel.SetZIndex(line, leftSideZIndex);
                iterations++;
            }
        }

        /// <summary>
        /// Blue right-side counterpart of DrawLeftFramePointFrameLines, measured from the right
        /// pipe's top.
        /// </summary>
        private void DrawRightFramePointFrameLines()
        {
            foreach (Line line in rightFramePointFrameLines)
            {
                VehicleCanvas.Children.Remove(line);
            }
            rightFramePointFrameLines.Clear();

            int iterations = 0;
            foreach (GUIFramePoint framePoint in rightFramePoints)
            {
                Line line = new Line();
                line.Stroke = Brushes.Blue;
                line.StrokeThickness = 2;
                line.X1 = 0;
                line.Y1 = 0;
                line.X2 = 0;
                line.Y2 = framePoint.CenterOfOccupiedArea.Y - yLocationRightSideFramePipe;
                rightFramePointFrameLines.Add(line);
                VehicleCanvas.Children.Add(line);
                Canvas.SetLeft(line, framePoint.CenterOfOccupiedArea.X);
                Canvas.SetTop(line, yLocationRightSideFramePipe);
                Panel.SetZIndex(line, rightSideZIndex);
                iterations++;
            }
        }

        #endregion Top helper class methods

        #region FramePoint - UseControlScaleAndInput handling

        /// <summary>
        /// Snaps the moving control onto the current side's point that the controller finds at the
        /// control's distance; the snap goes through MoveMovingUcToClickedFramePoint, which ignores
        /// permanent points.
        /// </summary>
        private void AssignFramePointToMovingUc()
        {
            if (movingUc != null)
            {
                HomeBase.cs.FramePoint selectedFramePoint = null;

                if (TruckOrientation == WPFUtilities.TruckOrientation.LeftSide)
                {
                    selectedFramePoint = controller.GetFramePointAtDistance(movingUc.Distance, controller.LeftVerticalFramePoints);
                }
                if (TruckOrientation == WPFUtilities.TruckOrientation.RightSide)
                {
                    selectedFramePoint = controller.GetFramePointAtDistance(movingUc.Distance, controller.RightVerticalFramePoints);
                }
                if (selectedFramePoint != null)
                {
                    foreach (UserControlFramePoint ucFramePoint in collectionOfUserControlFramePoint)
                    {
                        if (ucFramePoint.MyFramePoint.FramePoint.FramePointId == selectedFramePoint.FramePointId)
                        {
                            MoveMovingUcToClickedFramePoint(ucFramePoint);
                        }
                    }
                }
            }
        }

        #region CreateMovingUc

        /// <summary>
        /// Creates the moving control once and sets its travel range: pipe start to pipe end, less
        /// the arrow's offset inside the control, narrowed by a tenth of a meter at each end. With
        /// start 128, arrow x 20, 100 px/m and a 1000 px pipe, the left range is 118 to 1098. The
        /// control then starts just inside the minimum.
        /// </summary>
        private void AddInputControl(Point loc)
        {
            if (movingUc == null)
            {
                movingUc = new UserControlScaleAndInput(loc, controller.VcInfo.VehicleLength, false);
                VehicleCanvas.Children.Add(movingUc);
                movingUc.Remove += new EventHandler(uc_OnRemove);
                movingUc.FramePointValueChanged += new NewValueEventHandler(uc_OnFramePointValueChanged);
                movingUc.DistanceChanged += new NewValueEventHandler(uc_DistanceChanged);
                movingUc.VerticalMode = true;
                MovingUcLeftSideMin = leftSideFramePipeOffset - movingUc.VerticalArrowOffset.X + permanenValueOffset;
                MovingUcLeftSideMax = leftSideFramePipeOffset + distanceBetweenScales - movingUc.VerticalArrowOffset.X - permanenValueOffset;

                MovingUcRightSideMin = rightSideFramePipeOffset - movingUc.VerticalArrowOffset.X + permanenValueOffset;
                MovingUcRightSideMax = rightSideFramePipeOffset + distanceBetweenScales - movingUc.VerticalArrowOffset.X - permanenValueOffset;
                ChangeUserControlPosition(new Point(MovingUcLeftSideMin + 1, 0));
                Panel.SetZIndex(movingUc, movingUcZindex);
            }
        }

        #endregion CreateMovingUc

        #region Move MovingUC To Frame Point

        /// <summary>
        /// Places the moving control over a clicked non-permanent point. The point's group is cast
        /// to TruckOrientation, so groups 1 and 2 are treated as the left and right values; a point
        /// on the other side switches orientation and checks that side's radio button, whose
        /// handler moves the control before this method sets the final position.
        /// </summary>
        private void MoveMovingUcToClickedFramePoint(UserControlFramePoint clickedPoint)
        {
            if (movingUc != null && !clickedPoint.MyFramePoint.IsPermanent)
            {
                double top = 0.0;

                // Arrow tip x: the point control's left edge plus the width of the point's
                // occupied area.
                double vertArrowTip = Canvas.GetLeft(clickedPoint) + clickedPoint.MyFramePoint.OccupiedArea.Width;
                double frameSideOffset;
                if (clickedPoint.MyFramePoint.FramePoint.PointGroup != (int)(TruckOrientation))
                {
                    TruckOrientation = (TruckOrientation)clickedPoint.MyFramePoint.FramePoint.PointGroup;
                    if (TruckOrientation == WPFUtilities.TruckOrientation.LeftSide)
                    {
                        radioButtonLeft.IsChecked = true;
                    }
                    else
                    {
                        radioButtonRight.IsChecked = true;
                    }
                }

                if (TruckOrientation == TruckOrientation.LeftSide)
                {
                    // The control's bottom rests on the current side's zero line.
                    top = leftSideZeroPositionFrameLine - movingUc.Height;
                    frameSideOffset = leftSideFramePipeOffset;
                }
                else
                {
                    top = rightSideZeroPositionFrameLine - movingUc.Height;
                    frameSideOffset = rightSideFramePipeOffset;
                }

                Canvas.SetLeft(movingUc, vertArrowTip - movingUc.VerticalArrowOffset.X);
                Canvas.SetTop(movingUc, top);
                movingUc.UpdateDistanceToFrontScale(new Point(vertArrowTip, clickedPoint.MyFramePoint.CenterOfOccupiedArea.Y), frameSideOffset, oneMeterInPixels);

                // A shadow is not a real point, so the control gets an empty point and a scale
                // value entered there creates a new point through AddChangeFramePoint.
                if (!clickedPoint.ShadowFramePoint)
                {
                    movingUc.MyFramePoint = clickedPoint.MyFramePoint;
                }
                else
                {
                    movingUc.SetEmptyFramePoint();
                }
            }
        }

        #endregion Move MovingUC To Frame Point

        #region Mouse events

        /// <summary>
        /// After a drag the control is released and, if it stopped at the distance of an existing
        /// point, snapped onto it.
        /// </summary>
        private void VehicleCanvas_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Point pt;
            if (movingUc == null)
            {
                pt = e.GetPosition(VehicleCanvas);
            }
            if (movingUc != null)
            {
                movingUc.MouseReleased();
            }
            AssignFramePointToMovingUc();
        }

        /// <summary>
        /// Stores where inside the moving control the press happened, so drags keep that grab
        /// offset instead of jumping the control's corner to the mouse.
        /// </summary>
        private void VehicleCanvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            startClickLocation = e.GetPosition(VehicleCanvas);
            if (movingUc != null)
            {
                clickInUserControl = e.GetPosition(movingUc);
            }
        }

        /// <summary>
        /// Moves the control only while the left button is down and the control reports that it is
        /// being dragged.
        /// </summary>
        private void VehicleCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (movingUc != null)
            {
                if (e.LeftButton == MouseButtonState.Pressed && movingUc.IsDragging)
                {
                    ChangeUserControlPosition(e.GetPosition(VehicleCanvas));
                }
            }
        }

        /// <summary>
        /// Moves the control to the mouse x minus the grab offset, clamped to the side's range, and
        /// updates its distance; any move detaches the current point. At either end the distance is
        /// updated from fixed points (a tenth of a meter or the pipe length) and Top is left as is.
        /// In between, the control sits on the zero line and its distance comes from its left edge,
        /// the pipe start less the arrow offset and the pixels per meter.
        /// </summary>
        private void ChangeUserControlPosition(Point mouseLocation)
        {
            movingUc.SetEmptyFramePoint();
            if (TruckOrientation == WPFUtilities.TruckOrientation.LeftSide)
            {
                if (mouseLocation.X - clickInUserControl.X <= MovingUcLeftSideMin)
                {
                    movingUc.UpdateDistanceToFrontScale(new Point(permanenValueOffset, mouseLocation.Y), 0, oneMeterInPixels);
                    Canvas.SetLeft(movingUc, MovingUcLeftSideMin);
                }
                else if (mouseLocation.X - clickInUserControl.X >= MovingUcLeftSideMax)
                {
                    movingUc.UpdateDistanceToFrontScale(new Point(distanceBetweenScales, mouseLocation.Y), permanenValueOffset, oneMeterInPixels);
                    Canvas.SetLeft(movingUc, MovingUcLeftSideMax);
                }
                else
                {
                    Canvas.SetLeft(movingUc, mouseLocation.X - clickInUserControl.X);
                    Canvas.SetTop(movingUc, leftSideZeroPositionFrameLine - movingUc.Height);

                    movingUc.UpdateDistanceToFrontScale(new Point(Canvas.GetLeft(movingUc), mouseLocation.Y), leftSideFramePipeOffset - movingUc.VerticalArrowOffset.X, oneMeterInPixels);
                }
            }
            else
            {
                if (mouseLocation.X - clickInUserControl.X <= MovingUcRightSideMin)
                {
                    movingUc.UpdateDistanceToFrontScale(new Point(permanenValueOffset, mouseLocation.Y), 0, oneMeterInPixels);
                    Canvas.SetLeft(movingUc, MovingUcRightSideMin);
                }
                else if (mouseLocation.X - clickInUserControl.X > MovingUcRightSideMax)
                {
                    movingUc.UpdateDistanceToFrontScale(new Point(distanceBetweenScales, mouseLocation.Y), permanenValueOffset, oneMeterInPixels);
                    Canvas.SetLeft(movingUc, MovingUcRightSideMax);
                }
                else
                {
                    Canvas.SetLeft(movingUc, mouseLocation.X - clickInUserControl.X);
                    Canvas.SetTop(movingUc, rightSideZeroPositionFrameLine - movingUc.Height);

                    movingUc.UpdateDistanceToFrontScale(new Point(Canvas.GetLeft(movingUc), mouseLocation.Y), rightSideFramePipeOffset - movingUc.VerticalArrowOffset.X, oneMeterInPixels);
                }
            }
        }

        #endregion Mouse events

        #region UcEvents

        /// <summary>
        /// A scale value typed into the moving control adds or updates a point; both paths are then
        /// redrawn so the line follows the new position.
        /// </summary>
        private void uc_OnFramePointValueChanged(object sender, TextChangingEvent e)
        {
            AddChangeFramePoint(Convert.ToDouble(e.NewValue));
            DrawLine();
        }

        /// <summary>
        /// Deletes the moving control's current point. The frame line goes first because
        /// RemoveScaleLine matches it by the point's centre x; then the point, its shadow on the
        /// opposite side, and a new shadow is checked at the same distance before the control is
        /// emptied.
        /// </summary>
        private void uc_OnRemove(object sender, EventArgs e)
        {
            RemoveScaleLine();
            RemoveFramePoint(movingUc.MyFramePoint);
            RemoveShadowFramePoint(movingUc.MyFramePoint, true);
            CheckAddShadowFramePoint(movingUc.Distance, movingUc.MyFramePoint.FramePoint.PointGroup);

            movingUc.SetEmptyFramePoint();
        }

        private void uc_DistanceChanged(object sender, TextChangingEvent e)
        {
            MovePositionFromInput();
        }

        /// <summary>
        /// Turns a typed distance into a control position: distance times pixels per meter plus the
        /// pipe start, minus the arrow offset. Example: 3.5 m at 100 px/m on the left with arrow x
        /// 20 gives 128 + 350 - 20 = 458. The grab offset is cleared so ChangeUserControlPosition
        /// uses this x unchanged.
        /// </summary>
        private void MovePositionFromInput()
        {
            movingUc.SetEmptyFramePoint();
            clickInUserControl = new Point(0, 0);
            double pos = 0.0;
            if (TruckOrientation == WPFUtilities.TruckOrientation.LeftSide)
            {
                pos = (movingUc.Distance * oneMeterInPixels) + leftSideFramePipeOffset - movingUc.VerticalArrowOffset.X;
            }
            else
            {
                pos = (movingUc.Distance * oneMeterInPixels) + rightSideFramePipeOffset - movingUc.VerticalArrowOffset.X;
            }
            ChangeUserControlPosition(new Point(pos, 0));
        }

        #endregion UcEvents

        #endregion FramePoint - UseControlScaleAndInput handling

        #region FramePoint Handling

        #region Save FramePoint

        /// <summary>
        /// Adds a gray shadow at a distance. When saving against the measurement, a point present
        /// at that distance on only one side gets a shadow on the other side. Otherwise a measured
        /// point of the given group gets a shadow on its own side unless an adjusted point exists
        /// there: the left checks AdjustedLeftVerticalFramePoints, the right checks
        /// RightVerticalFramePoints. Other groups add nothing.
        /// </summary>
        private void CheckAddShadowFramePoint(double distance, int pointGroup)
        {
            if (controller.SaveAgainstMeasure)
            {
                HomeBase.cs.FramePoint tempLeftVerticalFramePoint = controller.GetFramePointAtDistance(distance, controller.LeftVerticalFramePoints);
                HomeBase.cs.FramePoint tempRightVerticalFramePoint = controller.GetFramePointAtDistance(distance, controller.RightVerticalFramePoints);

                if (tempLeftVerticalFramePoint != null && tempRightVerticalFramePoint == null)
                {
                    AddShadowFramePoint(TruckOrientation.RightSide, tempLeftVerticalFramePoint, controller.SaveAgainstMeasure);
                }
                if (tempLeftVerticalFramePoint == null && tempRightVerticalFramePoint != null)
                {
                    AddShadowFramePoint(TruckOrientation.LeftSide, tempRightVerticalFramePoint, controller.SaveAgainstMeasure);
                }
            }
            else
            {
                if (pointGroup == 1)
                {
                    HomeBase.cs.FramePoint tempLeftVerticalMeasurePoint = controller.GetFramePointAtDistance(distance, controller.MeasuredLeftVerticalFramePoints);
                    HomeBase.cs.FramePoint tempLeftAdjustedVerticalMeasurePoint = controller.GetFramePointAtDistance(distance, controller.AdjustedLeftVerticalFramePoints);

                    if (tempLeftVerticalMeasurePoint != null && tempLeftAdjustedVerticalMeasurePoint == null)
                    {
                        AddShadowFramePoint(TruckOrientation.LeftSide, tempLeftVerticalMeasurePoint, controller.SaveAgainstMeasure);
                    }
                }
                if (pointGroup == 2)
                {
                    HomeBase.cs.FramePoint tempRightVerticalMeasurePoint = controller.GetFramePointAtDistance(distance, controller.MeasuredRightVerticalFramePoints);
                    HomeBase.cs.FramePoint tempRightAdjustedVerticalMeasurePoint = controller.GetFramePointAtDistance(distance, controller.RightVerticalFramePoints);

                    if (tempRightVerticalMeasurePoint != null && tempRightAdjustedVerticalMeasurePoint == null)
                    {
                        AddShadowFramePoint(TruckOrientation.RightSide, tempRightVerticalMeasurePoint, controller.SaveAgainstMeasure);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the current side's frame line whose Canvas.Left equals the moving control's point
        /// centre x exactly; with several matches the last one wins. When nothing matches, a fresh
        /// Line that is on no canvas is passed to Remove, which changes nothing.
        /// </summary>
        private void RemoveScaleLine()
        {
            if (TruckOrientation == WPFUtilities.TruckOrientation.LeftSide)
            {
                Line tempLine = new Line();
                foreach (Line line in leftFramePointFrameLines)
                {
                    if (Canvas.GetLeft(line) == movingUc.MyFramePoint.CenterOfOccupiedArea.X)
                    {
                        tempLine = line;
                    }
                }
                leftFramePointFrameLines.Remove(tempLine);
                VehicleCanvas.Children.Remove(tempLine);
            }
            else
            {
                Line tempLine = new Line();
                foreach (Line line in rightFramePointFrameLines)
                {
                    if (Canvas.GetLeft(line) == movingUc.MyFramePoint.CenterOfOccupiedArea.X)
                    {
                        tempLine = line;
                    }
                }
                rightFramePointFrameLines.Remove(tempLine);
                VehicleCanvas.Children.Remove(tempLine);
            }
        }

        #endregion Save FramePoint

        #region FramePoint Generation

        /// <summary>
        /// Removes a point from the view. Unsaved points (negative id) leave whichever side list
        /// holds that instance, and their control is matched by Equals. Saved points are matched by
        /// id within their group's list and recorded in deletedFramePoints for Save. Afterwards the
        /// controller disables the point and drops its shadow, the same-side shadow at that
        /// distance is removed and the paths are redrawn.
        /// </summary>
        private void RemoveFramePoint(GUIFramePoint guiFramePoint)
        {
            UserControlFramePoint removedUserControl = null;
            if (guiFramePoint.FramePoint.FramePointId < 0)
            {
                if (leftFramePoints.Contains(guiFramePoint))
                {
                    leftFramePoints.Remove(guiFramePoint);
                }
                if (rightFramePoints.Contains(guiFramePoint))
                {
                    rightFramePoints.Remove(guiFramePoint);
                }
                foreach (UserControlFramePoint existingFp in collectionOfUserControlFramePoint)
                {
                    if (existingFp.MyFramePoint.Equals(guiFramePoint))
                    {
                        VehicleCanvas.Children.Remove(existingFp);
                        removedUserControl = existingFp;
                    }
                }
            }

            if (guiFramePoint.FramePoint.FramePointId >= 0)
            {
                GUIFramePoint framePointToDelete = new GUIFramePoint();
                if (guiFramePoint.FramePoint.PointGroup == 1)
                {
                    foreach (GUIFramePoint p in leftFramePoints)
                    {
                        if (p.FramePoint.FramePointId == guiFramePoint.FramePoint.FramePointId)
                        {
                            framePointToDelete = p;
                        }
                    }
                    deletedFramePoints.Add(framePointToDelete);
                    leftFramePoints.Remove(framePointToDelete);
                }
                if (guiFramePoint.FramePoint.PointGroup == 2)
                {
                    foreach (GUIFramePoint p in rightFramePoints)
                    {
                        if (p.FramePoint.FramePointId == guiFramePoint.FramePoint.FramePointId)
                        {
                            framePointToDelete = p;
                        }
                    }
                    deletedFramePoints.Add(framePointToDelete);
                    rightFramePoints.Remove(framePointToDelete);
                }

                foreach (UserControlFramePoint existingFp in collectionOfUserControlFramePoint)
                {
                    if (existingFp.MyFramePoint.FramePoint.FramePointId == framePointToDelete.FramePoint.FramePointId)
                    {
                        VehicleCanvas.Children.Remove(existingFp);
                        removedUserControl = existingFp;
                    }
                }
            }
            // Only the last matched control leaves collectionOfUserControlFramePoint, even when
            // several were taken off the canvas.
            collectionOfUserControlFramePoint.Remove(removedUserControl);
            controller.DisableFramePoint(guiFramePoint.FramePoint);
            controller.RemoveShadowFramePoint(removedUserControl.MyFramePoint.FramePoint);
            RemoveShadowFramePoint(removedUserControl.MyFramePoint, false);
            DrawLine();
        }

        /// <summary>
        /// Applies a scale value from the moving control. With no drawn point under it, a new point
        /// is created at the arrow tip, stored in the side list and directly in the controller's
        /// list, and given the next temporary id, but only when the side's permanent value differs
        /// from controller.NoValue. With a drawn point, its centre y and control are updated in
        /// place. Both cases end by redrawing the side's frame lines and sorting both lists.
        /// </summary>
        private void AddChangeFramePoint(double scaleValue)
        {
            double posX = 0.0;
            double posY = 0.0;

            if (!movingUc.MyFramePoint.IsDrawn)
            {
                if (TruckOrientation == WPFUtilities.TruckOrientation.LeftSide)
                {
                    if (leftPermanentValue != controller.NoValue)
                    {
                        posX = Canvas.GetLeft(movingUc) + movingUc.VerticalArrowOffset.X;
                        posY = CalculateBendPosition(scaleValue, leftPermanentValue, WPFUtilities.TruckOrientation.LeftSide);
                        // The distance is the x from the pipe start in meters, rounded to one
                        // decimal with MidpointRounding.ToEven: 325 px at 100 px/m gives 3.25,
                        // stored as 3.2.
                        movingUc.MyFramePoint = CreateNewFramePoint(new Point(posX, posY),
                            false,
                            new HomeBase.cs.FramePoint(tempId, controller.CurrentFrame.FrameId, controller.NoValue,
                           1, 0, (Math.Round(((posX - leftSideFramePipeOffset) / oneMeterInPixels), 1, MidpointRounding.ToEven)),
                           scaleValue));
                        leftFramePoints.Add(movingUc.MyFramePoint);
                        controller.LeftVerticalFramePoints.Add(movingUc.MyFramePoint.FramePoint);
                        tempId--;
                    }
                }
                else
                {
                    if (rightPermanentValue != controller.NoValue)
                    {
                        posX = Canvas.GetLeft(movingUc) + movingUc.VerticalArrowOffset.X;
                        posY = CalculateBendPosition(scaleValue, rightPermanentValue, WPFUtilities.TruckOrientation.RightSide);
                        movingUc.MyFramePoint = CreateNewFramePoint(new Point(posX, posY), false, new HomeBase.cs.FramePoint(tempId, controller.CurrentFrame.FrameId,
                            controller.NoValue, 2, 0,
                            (Math.Round(((posX - rightSideFramePipeOffset) / oneMeterInPixels), 1, MidpointRounding.ToEven)), scaleValue));
                        rightFramePoints.Add(movingUc.MyFramePoint);
                        controller.RightVerticalFramePoints.Add(movingUc.MyFramePoint.FramePoint);
                        tempId--;
                    }
                }
                // A real point now exists at this distance, so the same-side shadow there is
                // removed and the shadow rule is checked again.
                RemoveShadowFramePoint(movingUc.MyFramePoint, false);
                CheckAddShadowFramePoint(movingUc.Distance, movingUc.MyFramePoint.FramePoint.PointGroup);
            }
            else
            {
                // The control is found by id; if none matches, only the GUI point's centre moves.
                UserControlFramePoint tempFramePoint = null;

                foreach (UserControlFramePoint existingPoint in collectionOfUserControlFramePoint)
                {
                    if (existingPoint.MyFramePoint.FramePoint.FramePointId == movingUc.MyFramePoint.FramePoint.FramePointId)
                    {
                        tempFramePoint = existingPoint;
                    }
                }

                if (TruckOrientation == WPFUtilities.TruckOrientation.LeftSide)
                {
                    posY = CalculateBendPosition(scaleValue, leftPermanentValue, WPFUtilities.TruckOrientation.LeftSide);
                }
                else
                {
                    posY = CalculateBendPosition(scaleValue, rightPermanentValue, WPFUtilities.TruckOrientation.RightSide);
                }

                movingUc.MyFramePoint.ChangeCenter(new Point(movingUc.MyFramePoint.CenterOfOccupiedArea.X, posY));
                if (tempFramePoint != null)
                {
                    tempFramePoint.ChangeFrameValue(movingUc.MyFramePoint.ScaleValue);
                    Canvas.SetTop(tempFramePoint, movingUc.MyFramePoint.CenterOfOccupiedArea.Y - tempFramePoint.CenterValueOfRedDotInControl.Y);
                    ToolTip tip = (ToolTip)tempFramePoint.ToolTip;
                    if (tip == null)
                    {
                        tip = new ToolTip();
                    }

                    tip.Content = stringDistance + ": " + tempFramePoint.MyFramePoint.FramePoint.Distance + ", " +
                                 stringScaleValue + ": " + tempFramePoint.MyFramePoint.FramePoint.ScaleValue;

                    // Differences are shown or hidden according to the last
                    // DisplayScaleValueDifference call.
                    if (tempFramePoint.MyFramePoint.FramePoint.PointGroup == 1)
                    {
                        tempFramePoint.ShowScaleDifference(displayScaleValueDifference, leftPermanentValue - tempFramePoint.MyFramePoint.FramePoint.ScaleValue);
                    }
                    if (tempFramePoint.MyFramePoint.FramePoint.PointGroup == 2)
                    {
                        tempFramePoint.ShowScaleDifference(displayScaleValueDifference, rightPermanentValue - tempFramePoint.MyFramePoint.FramePoint.ScaleValue);
                    }
                }
            }
            switch (TruckOrientation)
            {
                case WPFUtilities.TruckOrientation.LeftSide:
                    DrawLeftFramePointFrameLines();
                    break;

                case WPFUtilities.TruckOrientation.RightSide:
                    DrawRightFramePointFrameLines();
                    break;
            }

            // Sorting keeps DrawLine's path running through the points in VerticalSort order after
            // an insert.
            VerticalSort verticalSort = new VerticalSort();
            leftFramePoints.Sort(verticalSort);
            rightFramePoints.Sort(verticalSort);
        }

        /// <summary>
        /// Removes shadows whose distance equals the point's distance, from the point's own side
        /// or, with oppositeSide, from the other one; group 1 means left and any other group right.
        /// Matching uses exact double equality.
        /// </summary>
        private void RemoveShadowFramePoint(GUIFramePoint guiFramePoint, bool oppositeSide = false)
        {
            List<UserControlFramePoint> sideToRemove = new List<UserControlFramePoint>();
            if (!oppositeSide)
            {
                if (guiFramePoint.FramePoint.PointGroup == 1)
                {
                    sideToRemove = leftShadowFramePoints;
                }
                else
                {
                    sideToRemove = rightShadowFramePoints;
                }
            }
            else
            {
                if (guiFramePoint.FramePoint.PointGroup == 1)
                {
                    sideToRemove = rightShadowFramePoints;
                }
                else
                {
                    sideToRemove = leftShadowFramePoints;
                }
            }
            for (int i = 0; i < sideToRemove.Count; i++)
            {
                UserControlFramePoint shadowFramePoint = sideToRemove[i];
                if (shadowFramePoint.MyFramePoint.FramePoint.Distance == guiFramePoint.FramePoint.Distance)
                {
                    VehicleCanvas.Children.Remove(shadowFramePoint);
                    sideToRemove.Remove(shadowFramePoint);
                }
            }
        }

        /// <summary>
        /// Creates a gray shadow of a point on the given side. The copy takes that side's group and
        /// is added to the controller's shadow list for the side. Its y is CalculateBendPosition of
        /// a value against itself, a difference of zero, so every shadow sits on the zero line
        /// whichever permanent value is chosen. Only points between the ends get a visible control,
        /// but the controller's list gets the copy either way.
        /// </summary>
        private void AddShadowFramePoint(WPFUtilities.TruckOrientation truckOrientation, HomeBase.cs.FramePoint paramFramePoint, bool beforeAdjustment)
        {
            double permanentValue = 0.0;
            double x = 0.0;
            double pos = 0.0;
            int zIndex = 0;
            HomeBase.cs.FramePoint framePoint = new HomeBase.cs.FramePoint();
            if (truckOrientation == WPFUtilities.TruckOrientation.LeftSide)
            {
                framePoint.Angle = paramFramePoint.Angle;
                framePoint.Distance = paramFramePoint.Distance;
                framePoint.FrameId = paramFramePoint.FrameId;
                framePoint.FramePointId = paramFramePoint.FramePointId;
                framePoint.PointGroup = 1;
                framePoint.PointNumber = paramFramePoint.PointNumber;
                framePoint.ScaleValue = paramFramePoint.ScaleValue;
                if (beforeAdjustment)
                {
                    permanentValue = framePoint.ScaleValue;
                }
                else
                {
                    permanentValue = controller.MeasuredLeftVerticalPermanentValue;
                }
                pos = (framePoint.Distance * oneMeterInPixels) + leftSideFramePipeOffset;
                x = CalculateBendPosition(permanentValue, permanentValue, WPFUtilities.TruckOrientation.LeftSide);
                zIndex = leftSideFramePointZIndex;
                controller.ShadowLeftVerticalFramePoints.Add(framePoint);
            }
            else
            {
                framePoint.Angle = paramFramePoint.Angle;
                framePoint.Distance = paramFramePoint.Distance;
                framePoint.FrameId = paramFramePoint.FrameId;
                framePoint.FramePointId = paramFramePoint.FramePointId;
                framePoint.PointGroup = 2;
                framePoint.PointNumber = paramFramePoint.PointNumber;
                framePoint.ScaleValue = paramFramePoint.ScaleValue;
                if (beforeAdjustment)
                {
                    permanentValue = framePoint.ScaleValue;
                }
                else
                {
                    permanentValue = controller.MeasuredRightVerticalPermanentValue;
                }
                pos = (framePoint.Distance * oneMeterInPixels) + rightSideFramePipeOffset;
                x = CalculateBendPosition(permanentValue, permanentValue, WPFUtilities.TruckOrientation.RightSide);
                zIndex = rightSideFramePointZIndex;
                controller.ShadowRightVerticalFramePoints.Add(framePoint);
            }
            GUIFramePoint point = CreateNewFramePoint(new Point(pos, x), false, framePoint);

            if (point.FramePoint.Distance != 0 && point.FramePoint.Distance != controller.VcInfo.VehicleLength)
            {
                UserControlFramePoint shadowFramePoint = new UserControlFramePoint(point, true, Brushes.DarkGray);
                shadowFramePoint.ClickedFramePoint += new EventHandler(ucFramePoint_ClickedFramePoint);
                ToolTip shadowTip = new ToolTip();
                shadowTip.Content = stringDistance + ": " + point.FramePoint.Distance;
                shadowTip.Placement = PlacementMode.MousePoint;
                shadowTip.HorizontalOffset = -10;
                shadowFramePoint.ToolTip = shadowTip;

                Panel.SetZIndex(shadowFramePoint, zIndex);
                Canvas.SetLeft(shadowFramePoint, (point.CenterOfOccupiedArea.X - shadowFramePoint.CenterValueOfRedDotInControl.X));
                // Unlike the point controls, the shadow's top is its centre y minus the occupied
                // area's height, not minus the dot offset.
                Canvas.SetTop(shadowFramePoint, (point.CenterOfOccupiedArea.Y - point.OccupiedArea.Height));
                VehicleCanvas.Children.Add(shadowFramePoint);

                if (point.FramePoint.PointGroup == 1)
                {
                    leftShadowFramePoints.Add(shadowFramePoint);
                }
                else
                {
                    rightShadowFramePoints.Add(shadowFramePoint);
                }
            }
        }

        #endregion FramePoint Generation

        #region FramePointCreation

        /// <summary>
        /// Groups 1 and 2 build the same GUIFramePoint from position, pixels per meter, data point
        /// and permanence flag; any other group returns a GUIFramePoint from its parameterless
        /// constructor.
        /// </summary>
        private GUIFramePoint CreateNewFramePoint(Point creationPoint, bool isPermanent, HomeBase.cs.FramePoint framePoint)
        {
            GUIFramePoint point = new GUIFramePoint();
            if (framePoint.PointGroup == 1)
            {
                point = new GUIFramePoint(new Point(creationPoint.X, creationPoint.Y), oneMeterInPixels, framePoint, isPermanent);
            }
            if (framePoint.PointGroup == 2)
            {
                point = new GUIFramePoint(new Point(creationPoint.X, creationPoint.Y), oneMeterInPixels, framePoint, isPermanent);
            }
            return point;
        }

        #endregion FramePointCreation

        private void scrollViewerHorizontal_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
        }

        #endregion FramePoint Handling

        #region Resizing VehicleCanvas

        /// <summary>
        /// Derives all geometry from the canvas size. Example: width 1384, height 700, no top
        /// margin, 10 m vehicle: labels at 674, left pipe top 624, right pipe top 484, pipe length
        /// 1000 px, 100 px per meter and 10 px per tenth; the right pipe starts at 256, 128 px
        /// right of the left one. Only markers, text boxes and pipes move here; points, labels,
        /// frame members and the control's range keep their positions.
        /// </summary>
        public void SetSize(Size newSize)
        {
            VehicleCanvas.Width = newSize.Width;
            VehicleCanvas.Height = newSize.Height - VehicleCanvas.Margin.Top;
            oldVehicleMeter = oneMeterInPixels;
            offsetTextDistance = VehicleCanvas.Height - fontSize - 10;
            yLocationLeftSideFramePipe = offsetTextDistance - (framePipeHeight) - 10;
            yLocationRightSideFramePipe = yLocationLeftSideFramePipe - framePipeHeight - 100;
            distanceBetweenScales = VehicleCanvas.Width - 256 - 128;
            vehicleLengthPixels = distanceBetweenScales;
            oneMeterInPixels = distanceBetweenScales / controller.VcInfo.VehicleLength;
            permanenValueOffset = oneMeterInPixels / 10;
            leftSideFramePipeOffset = 128;
            rightSideFramePipeOffset = 256;
            PositionScalesAndLines();
            DrawFramePipes();
        }

        /// <summary>
        /// Adds one frame member per axle distance, its left edge at the left pipe start plus that
        /// distance in pixels and its top at the right pipe's top, passing the gap between the two
        /// pipe tops (140 px in the SetSize example).
        /// </summary>
        private void DrawFrameMembers()
        {
            int i = 0;
            foreach (double dist in controller.VcInfo.AxleDistancesCollection)
            {
                int j = (int)dist;
                GUIFrameMember frameMember = new GUIFrameMember(leftSideFramePipeOffset, framePipeHeight, yLocationLeftSideFramePipe - yLocationRightSideFramePipe,
                     5, controller.VcInfo.AxleDistancesCollection.ElementAt(i), Brushes.Gray, Brushes.Black);
                frameMembers.Add(frameMember);
                VehicleCanvas.Children.Add(frameMember);
                Panel.SetZIndex(frameMember, frameMemberZIndex);
                Canvas.SetTop(frameMember, yLocationRightSideFramePipe);
                Canvas.SetLeft(frameMember, leftSideFramePipeOffset + (controller.VcInfo.AxleDistancesCollection.ElementAt(i) * oneMeterInPixels));
                i++;
            }
        }

        private void MoveTextDistances()
        {
            if (generatedTextBlocks.Count > 0)
            {
                foreach (TextBlock text in generatedTextBlocks)
                {
                    Canvas.SetLeft(text, leftSideFramePipeOffset + (Convert.ToDouble(text.Text) * oneMeterInPixels));
                    Canvas.SetTop(text, offsetTextDistance);
                }
            }
        }

        /// <summary>
        /// Sets each zero line from its pipe top and marker height (464 left and 304 right in the
        /// SetSize example), stands the front markers at the pipe starts and the rear markers one
        /// pipe length further, and puts each permanent value box 10 px left of its front marker at
        /// zero-line height.
        /// </summary>
        private void PositionScalesAndLines()
        {
            leftSideZeroPositionFrameLine = yLocationLeftSideFramePipe - leftFrontLine.Y1;
            rightSideZeroPositionFrameLine = yLocationRightSideFramePipe - rightFrontLine.Y1;
            Canvas.SetLeft(leftFrontLine, leftSideFramePipeOffset);
            Canvas.SetTop(leftFrontLine, leftSideZeroPositionFrameLine);

            Canvas.SetLeft(leftRearLine, leftSideFramePipeOffset + distanceBetweenScales);
            Canvas.SetTop(leftRearLine, leftSideZeroPositionFrameLine);

            Canvas.SetLeft(rightFrontLine, rightSideFramePipeOffset);
            Canvas.SetTop(rightFrontLine, rightSideZeroPositionFrameLine);

            Canvas.SetLeft(rightRearLine, rightSideFramePipeOffset + distanceBetweenScales);
            Canvas.SetTop(rightRearLine, rightSideZeroPositionFrameLine);

            Canvas.SetLeft(textBoxLeftPermanentValue, leftSideFramePipeOffset - textBoxLeftPermanentValue.Width - 10);
            Canvas.SetTop(textBoxLeftPermanentValue, leftSideZeroPositionFrameLine);

            Canvas.SetLeft(textBoxRightPermanentValue, rightSideFramePipeOffset - textBoxRightPermanentValue.Width - 10);
            Canvas.SetTop(textBoxRightPermanentValue, rightSideZeroPositionFrameLine);
        }

        /// <summary>
        /// The pipes come from the controller's utility with pipe length and height; DrawFramePipes
        /// must run afterwards to size and position them.
        /// </summary>
        private void AddFramePipes()
        {
            leftFramePipe = controller.Util.DrawFramePipe(distanceBetweenScales, framePipeHeight, 2, Brushes.Gray, Brushes.Black);
            rightFramePipe = controller.Util.DrawFramePipe(distanceBetweenScales, framePipeHeight, 2, Brushes.Gray, Brushes.Black);
            VehicleCanvas.Children.Add(leftFramePipe);
            VehicleCanvas.Children.Add(rightFramePipe);
        }

        /// <summary>
        /// Sets both pipes to the current pipe length and places them at their start offsets and
        /// tops; it runs again after each SetSize.
        /// </summary>
        private void DrawFramePipes()
        {
            leftFramePipe.Width = distanceBetweenScales;
            rightFramePipe.Width = distanceBetweenScales;
            Panel.SetZIndex(leftFramePipe, leftSideZIndex);
            Panel.SetZIndex(rightFramePipe, rightSideZIndex);
            Canvas.SetLeft(leftFramePipe, leftSideFramePipeOffset);
            Canvas.SetLeft(rightFramePipe, rightSideFramePipeOffset);
            Canvas.SetTop(leftFramePipe, yLocationLeftSideFramePipe);
            Canvas.SetTop(rightFramePipe, yLocationRightSideFramePipe);
        }

        #endregion Resizing VehicleCanvas

        #region RadioButtons checked/unchecked

        /// <summary>
        /// Switching to the left shifts the moving control 128 px left, the gap between the right
        /// pipe start (256) and the left one (128), plus one pixel, so it stays near the same
        /// distance; positions at or below the left minimum go just inside it. The move goes
        /// through ChangeUserControlPosition, so the control's point is detached and its distance
        /// recomputed.
        /// </summary>
        private void radioButtonLeft_Checked(object sender, RoutedEventArgs e)
        {
            TruckOrientation = WPFUtilities.TruckOrientation.LeftSide;
            if (movingUc != null)
            {
                Panel.SetZIndex(movingUc, movingUcZindex);
                movingUc.SetEmptyFramePoint();
                clickInUserControl = new Point(0, 0);
                ChangeUserControlPosition(new Point((Canvas.GetLeft(movingUc) - leftSideFramePipeOffset <= MovingUcLeftSideMin) ?
                    MovingUcLeftSideMin + 1 : Canvas.GetLeft(movingUc) - leftSideFramePipeOffset - 1, 0));
            }
        }

        /// <summary>
        /// Switching to the right adds the left pipe start, 128, which equals the gap between the
        /// two pipe starts, so the control stays near the same distance.
        /// </summary>
        private void radioButtonRight_Checked(object sender, RoutedEventArgs e)
        {
            TruckOrientation = WPFUtilities.TruckOrientation.RightSide;
            if (movingUc != null)
            {
                Panel.SetZIndex(movingUc, movingUcZindex);
                movingUc.SetEmptyFramePoint();
                clickInUserControl = new Point(0, 0);
                ChangeUserControlPosition(new Point((Canvas.GetLeft(movingUc) + leftSideFramePipeOffset <= MovingUcRightSideMin) ?
                    MovingUcRightSideMin + 1 : Canvas.GetLeft(movingUc) + leftSideFramePipeOffset, 0));
            }
        }

        #endregion RadioButtons checked/unchecked

        #region INavigation

        /// <summary>
        /// This page never allows moving forward and always allows moving back; both move methods
        /// do nothing.
        /// </summary>
        public bool CanGoNext
        {
            get
            {
                return false;
            }
        }

        public bool CanGoPrevious
        {
            get
            {
                return true;
            }
        }

        public void MoveForward()
        {
        }

        public void MoveBackward()
        {
        }

        #endregion INavigation

        #region PermanentValueHandling

        /// <summary>
        /// Applies a parsed left permanent value. Without front and rear points, or with an empty
        /// list, both are created as permanent points at distance 0 and at the vehicle length with
        /// two consecutive temporary ids; otherwise their scale values are updated. Then the moving
        /// control is ensured, the left side selected, every left point re-bent and the path and
        /// lines redrawn; ChangeLeftPermanentValue replaces the y of 0 given at creation.
        /// </summary>
        private void SetLeftPermanentValue(double permanentValue)
        {
            leftPermanentValue = permanentValue;

            if ((leftSideFrontGUIFramePoint == null && leftSideRearGUIFramePoint == null) || leftFramePoints.Count == 0)
            {
                leftSideFrontGUIFramePoint = CreateNewFramePoint(new Point(leftSideFramePipeOffset, 0), true,
                new HomeBase.cs.FramePoint(tempId, controller.CurrentFrame.FrameId, 0, 1, 0, 0, leftPermanentValue));
                tempId--;
                leftFramePoints.Add(leftSideFrontGUIFramePoint);

                leftSideRearGUIFramePoint = CreateNewFramePoint(new Point(leftSideFramePipeOffset + distanceBetweenScales, 0), true,
                         new HomeBase.cs.FramePoint(tempId, controller.CurrentFrame.FrameId, 0, 1, 0, controller.VcInfo.VehicleLength, leftPermanentValue));
                tempId--;

                leftFramePoints.Add(leftSideRearGUIFramePoint);
            }
            else
            {
                leftSideFrontGUIFramePoint.ScaleValue = leftPermanentValue;
                leftSideRearGUIFramePoint.ScaleValue = leftPermanentValue;
            }

            AddInputControl(new Point(leftSideFramePipeOffset, 0));
            radioButtonLeft.IsChecked = true;

            ChangeLeftPermanentValue();
            DrawLine();
            DrawLeftFramePointFrameLines();
        }

        /// <summary>
        /// Recomputes every left point's y against the new permanent value, so the permanent
        /// points, whose scale equals it, land on the zero line, and refreshes the difference on
        /// every non-permanent left control.
        /// </summary>
        private void ChangeLeftPermanentValue()
        {
            foreach (GUIFramePoint fp in leftFramePoints)
            {
                fp.ChangeCenter(new Point(fp.CenterOfOccupiedArea.X, CalculateBendPosition(fp.ScaleValue, leftPermanentValue, WPFUtilities.TruckOrientation.LeftSide)));
            }

            foreach (UserControlFramePoint p in collectionOfUserControlFramePoint)
            {
                if (p.MyFramePoint.FramePoint.PointGroup == 1)
                {
                    if (!p.MyFramePoint.IsPermanent)
                    {
                        p.ShowScaleDifference(displayScaleValueDifference, leftPermanentValue - p.MyFramePoint.FramePoint.ScaleValue);
                    }
                }
            }
        }

        /// <summary>
        /// Right-side counterpart of SetLeftPermanentValue. It sets the orientation to the right
        /// before AddInputControl, because a newly created control is placed through
        /// ChangeUserControlPosition, which reads the orientation.
        /// </summary>
        private void SetRightPermanentValue(double permanentValue)
        {
            rightPermanentValue = permanentValue;

            if ((rightSideFrontGUIFramePoint == null && rightSideRearGUIFramePoint == null) || rightFramePoints.Count == 0)
            {
                rightSideFrontGUIFramePoint = CreateNewFramePoint(new Point(rightSideFramePipeOffset, 0), true,
               new HomeBase.cs.FramePoint(tempId, controller.CurrentFrame.FrameId, 0, 2, 0, 0, rightPermanentValue));
                tempId--;
                rightFramePoints.Add(rightSideFrontGUIFramePoint);

                rightSideRearGUIFramePoint = CreateNewFramePoint(new Point(rightSideFramePipeOffset + distanceBetweenScales, 0), true,
                         new HomeBase.cs.FramePoint(tempId, controller.CurrentFrame.FrameId, 0, 2, 0, controller.VcInfo.VehicleLength, rightPermanentValue));
                tempId--;

                rightFramePoints.Add(rightSideRearGUIFramePoint);
            }
            else
            {
                rightSideFrontGUIFramePoint.ScaleValue = rightPermanentValue;
                rightSideRearGUIFramePoint.ScaleValue = rightPermanentValue;
            }

            TruckOrientation = WPFUtilities.TruckOrientation.RightSide;
            AddInputControl(new Point(rightSideFramePipeOffset, 0));
            radioButtonRight.IsChecked = true;

            ChangeRightPermanentValue();
            DrawLine();
            DrawRightFramePointFrameLines();
        }

        /// <summary>
        /// Right-side counterpart of ChangeLeftPermanentValue.
        /// </summary>
        private void ChangeRightPermanentValue()
        {
            foreach (GUIFramePoint fp in rightFramePoints)
            {
                fp.ChangeCenter(new Point(fp.CenterOfOccupiedArea.X, CalculateBendPosition(fp.ScaleValue, rightPermanentValue, WPFUtilities.TruckOrientation.RightSide)));
            }
            foreach (UserControlFramePoint p in collectionOfUserControlFramePoint)
            {
                if (p.MyFramePoint.FramePoint.PointGroup == 2)
                {
                    if (!p.MyFramePoint.IsPermanent)
                    {
                        p.ShowScaleDifference(displayScaleValueDifference, rightPermanentValue - p.MyFramePoint.FramePoint.ScaleValue);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a scale value to a canvas y: the difference from the permanent value times 1.52 is
        /// added to the side's zero line and clamped to 76 px either way. Example: 30 against 10
        /// gives 30.4 px below the zero line; 100 against 10 gives 136.8, clamped to 76. When the
        /// permanent value equals controller.NoValue the point sits on the zero line. Canvas y
        /// grows downward, so larger scale values are drawn lower.
        /// </summary>
        private double CalculateBendPosition(double frameValue, double permanentValue, WPFUtilities.TruckOrientation truckOrientation)
        {
            double difference = frameValue - permanentValue;
            double magicNumber = 76;
            difference *= 1.52;
            double yPos = 0.0;
            if (permanentValue == controller.NoValue)
            {
                difference = 0;
            }
            if (truckOrientation == WPFUtilities.TruckOrientation.LeftSide)
            {
                yPos = leftSideZeroPositionFrameLine + difference;
                if (yPos > leftSideZeroPositionFrameLine + magicNumber)
                {
                    yPos = leftSideZeroPositionFrameLine + magicNumber;
                }
                if (yPos < leftSideZeroPositionFrameLine - magicNumber)
                {
                    yPos = leftSideZeroPositionFrameLine - magicNumber;
                }
            }
            else
            {
                yPos = rightSideZeroPositionFrameLine + difference;
                if (yPos > rightSideZeroPositionFrameLine + magicNumber)
                {
                    yPos = rightSideZeroPositionFrameLine + magicNumber;
                }
                if (yPos < rightSideZeroPositionFrameLine - magicNumber)
                {
                    yPos = rightSideZeroPositionFrameLine - magicNumber;
                }
            }
            return yPos;
        }

        #endregion PermanentValueHandling

        #region OnSaveClicked

        /// <summary>
        /// Saving is always allowed.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The argument is not read; the reload picks up the target through
        /// controller.SaveAgainstMeasure, which CheckAddShadowFramePoint checks.
        /// </summary>
        public void SwitchSaveTarget(bool againstMeasure)
        {
            LoadExistingFramePoints();
        }

        /// <summary>
        /// Shows or hides the difference on every non-permanent control now and stores the choice
        /// for later updates; group 1 uses the left permanent value and any other group the right.
        /// DrawLine still shows the difference on controls it creates.
        /// </summary>
        public void DisplayScaleValueDifference(bool showValue)
        {
            double permanentValue = 0.0;
            displayScaleValueDifference = showValue;
            foreach (UserControlFramePoint p in collectionOfUserControlFramePoint)
            {
                if (!p.MyFramePoint.IsPermanent)
                {
                    if (p.MyFramePoint.FramePoint.PointGroup == 1)
                    {
                        permanentValue = leftPermanentValue;
                    }
                    else
                    {
                        permanentValue = rightPermanentValue;
                    }
                    p.ShowScaleDifference(showValue, permanentValue - p.MyFramePoint.ScaleValue);
                }
            }
        }

        /// <summary>
        /// Before saving, each point's distance is recomputed from its centre x relative to its
        /// pipe start, so dragged positions are stored. Both calls pass the same deletedFramePoints
        /// list, which is not cleared here.
        /// </summary>
        public void Save()
        {
            foreach (GUIFramePoint p in leftFramePoints)
            {
                p.ChangeDistance(oneMeterInPixels, (p.CenterOfOccupiedArea.X - leftSideFramePipeOffset));
            }
            controller.Save(leftFramePoints, deletedFramePoints);
            foreach (GUIFramePoint p in rightFramePoints)
            {
                p.ChangeDistance(oneMeterInPixels, (p.CenterOfOccupiedArea.X - rightSideFramePipeOffset));
            }
            controller.Save(rightFramePoints, deletedFramePoints);
        }

        #endregion OnSaveClicked

        /// <summary>
        /// Shows warnings for empty boxes when the page is activated, without restarting the timer.
        /// </summary>
        public void Activated()
        {
            StartWarning();
        }

        public void Deactivate()
        {
            StopWarning();
        }

        /// <summary>
        /// Focusing either box closes all warnings and stops the timer.
        /// </summary>
        private void textBoxRightPermanentValue_GotFocus(object sender, RoutedEventArgs e)
        {
            StopWarning();
        }

        private void textBoxLeftPermanentValue_GotFocus(object sender, RoutedEventArgs e)
        {
            StopWarning();
        }

        #region ValidationMethods

        #region events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion events

        #region members

        /// <summary>
        /// No object-level error is reported; errors come only per property from the indexer.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Validation with side effects: WPF asks this indexer about each bound property, and a
        /// valid, non-blank value is parsed as an integer and applied through SetLeftPermanentValue
        /// or SetRightPermanentValue, redrawing that side. A blank value counts as valid and
        /// applies nothing. The scale input is then enabled or disabled. Returning null means no
        /// error; an unknown name returns an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = string.Empty;
                switch (columnName)
                {
                    // the keys have to correspond with the bound property names, e.g.
                    //     Binding="{Binding Path=LeftInputPermanentValue, Mode=TwoWay, ValidatesOnDataErrors=True}"
                    //     "LeftInputPermanentValue"
                    case "LeftInputPermanentValue":
                        result = ValidateLeftPermanentValue(LeftInputPermanentValue);
                        if (string.IsNullOrWhiteSpace(result))
                        {
                            if (!string.IsNullOrWhiteSpace(LeftInputPermanentValue))
                            {
                                SetLeftPermanentValue(Convert.ToInt32(LeftInputPermanentValue));
                            }
                            result = null;
                        }
                        ValidateInputControlEnabled();
                        break;

                    case "RightInputPermanentValue":
                        result = ValidateRightPermanentValue(RightInputPermanentValue);
                        if (string.IsNullOrWhiteSpace(result))
                        {
                            if (!string.IsNullOrWhiteSpace(RightInputPermanentValue))
                            {
                                SetRightPermanentValue(Convert.ToInt32(RightInputPermanentValue));
                            }
                            result = null;
                        }
                        ValidateInputControlEnabled();
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// Setting the orientation also refreshes whether the moving control accepts a scale value.
        /// </summary>
        public WPFUtilities.TruckOrientation TruckOrientation
        {
            get { return truckOrientation; }
            set
            {
                truckOrientation = value;
                ValidateInputControlEnabled();
            }
        }

        /// <summary>
        /// The moving control's scale input is enabled only when the current side's permanent value
        /// text is not blank, since AddChangeFramePoint bends new points against that value.
        /// </summary>
        private void ValidateInputControlEnabled()
        {
            bool enabled = true;
            switch (truckOrientation)
            {
                case WPFUtilities.TruckOrientation.LeftSide:
                    if (string.IsNullOrWhiteSpace(LeftInputPermanentValue))
                    {
                        enabled = false;
                    }
                    else
                    {
                        enabled = true;
                    }
                    break;

                case WPFUtilities.TruckOrientation.RightSide:
                    if (string.IsNullOrWhiteSpace(RightInputPermanentValue))
                    {
                        enabled = false;
                    }
                    else
                    {
                        enabled = true;
                    }
                    break;
            }
            if (movingUc != null)
            {
                movingUc.ScaleValueInputIsEnabled = enabled;
            }
        }

        /// <summary>
        /// Raises PropertyChanged so the bound text box shows the new text.
        /// </summary>
        public string RightInputPermanentValue
        {
            get
            {
                return rightInputPermanentValue;
            }
            set
            {
                rightInputPermanentValue = value;
                OnPropertyChanged("RightInputPermanentValue");
            }
        }

        public string LeftInputPermanentValue
        {
            get
            {
                return leftInputPermanentValue;
            }
            set
            {
                leftInputPermanentValue = value;
                OnPropertyChanged("LeftInputPermanentValue");
            }
        }

        private double MovingUcLeftSideMin
        {
            get
            {
                return movingUcLeftSideMin;
            }
            set
            {
                movingUcLeftSideMin = value;
            }
        }

        public double MovingUcLeftSideMax
        {
            get
            {
                return movingUcLeftSideMax;
            }
            set
            {
                movingUcLeftSideMax = value;
            }
        }

        public double MovingUcRightSideMin
        {
            get
            {
                return movingUcRightSideMin;
            }
            set
            {
                movingUcRightSideMin = value;
            }
        }

        public double MovingUcRightSideMax
        {
            get
            {
                return movingUcRightSideMax;
            }
            set
            {
                movingUcRightSideMax = value;
            }
        }

        #endregion members

        private void OnPropertyChanged(string p)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }

        #region Validate Scales

        /// <summary>
        /// When the box is cleared and the left side holds only its two permanent points, both are
        /// removed, from the end of the list backwards so the indexes stay valid. A side with no
        /// points counts as valid whatever the text; otherwise ValidateInput.ValidatePermanentValue
        /// checks it. The returned text is the error, empty meaning valid.
        /// </summary>
        private string ValidateLeftPermanentValue(string inputValue)
        {
            string result = string.Empty;
            if (leftFramePoints.Count == 2 &&
                leftFramePoints[0].IsPermanent && leftFramePoints[1].IsPermanent
                && string.IsNullOrWhiteSpace(inputValue))
            {
                for (int i = leftFramePoints.Count - 1; i >= 0; i--)
                {
                    RemoveFramePoint(leftFramePoints[i]);
                }
            }
            if (leftFramePoints.Count != 0)
            {
                result = validateInput.ValidatePermanentValue(inputValue);
            }
            ValidateInputControlEnabled();
            return result;
        }

        /// <summary>
        /// Right-side counterpart of ValidateLeftPermanentValue.
        /// </summary>
        private string ValidateRightPermanentValue(string inputValue)
        {
            string result = string.Empty;
            if (rightFramePoints.Count == 2 &&
                rightFramePoints[0].IsPermanent && rightFramePoints[1].IsPermanent
                && string.IsNullOrWhiteSpace(inputValue))
            {
                for (int i = rightFramePoints.Count - 1; i >= 0; i--)
                {
                    RemoveFramePoint(rightFramePoints[i]);
                }
            }
            if (rightFramePoints.Count != 0)
            {
                result = validateInput.ValidatePermanentValue(inputValue);
            }
            ValidateInputControlEnabled();
            return result;
        }

        #endregion Validate Scales

        #endregion ValidationMethods
    }
}
