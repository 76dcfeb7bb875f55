/*
 * Shows one axle's alignment readings in a row of value boxes and draws a small axle diagram whose
 * wheels turn to match those readings. Setting AxleType chooses which diagram control sits in
 * AxleBox and whether the out-of-square box is shown. The toe and out-of-square setters first
 * store the reading in their box, then check the diagram's runtime type name to decide which
 * wheel, if any, to rotate. Driven must be set before AxleType, and AxleType before any toe or
 * out-of-square setter, because those setters call GetType on AxleBox.Child. RightSteer mirrors
 * the diagram for some steering types and swaps which wheel each toe reading turns.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TextBlock = System.Windows.Controls.TextBlock;
using TextBox = System.Windows.Controls.TextBox;
using Geometry = System.Windows.Media.Geometry;
using System.Data;
using System.Windows.Automation;

namespace VectorAxleList
{
    /// <summary>
    /// Логика взаимодействия для TCValues.xaml
    /// </summary>
    public partial class TCValues : UserControl
    {
        public int AxleIndex;
        /// <summary>
        /// Holds the value behind AxleType as a plain int, which is compared against AxleTypes
        /// members cast to int; any value outside the listed cases falls to the default diagram.
        /// </summary>
        private int _type;
        /// <summary>
        /// Read only by the AxleType setter, in the AXLE case, so it has to be set before AxleType;
        /// changing it afterwards leaves the current diagram in place.
        /// </summary>
        public bool Driven;
        /// <summary>
        /// Set by RightSteer and read on every toe update, where for Steering, SteeringDriven and
        /// IndependentSteering diagrams it swaps which drawn wheel takes the left and right
        /// readings.
        /// </summary>
        private bool _RightSteer;

        /// <summary>
        /// Raised by UserControl_MouseLeftButtonDown, so subscribers are told when the left button
        /// goes down, not when it is released.
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// Write-only highlight: true paints SelectedBorder an opaque colour with RGB 135, 206,
        /// 235, and false makes it transparent again.
        /// </summary>
        public bool Selected
        {
            set
            {
                if (value)
                {
                    SelectedBorder.Background = new SolidColorBrush(Color.FromArgb(255, 135, 206, 235));
                }
                else
                {
                    SelectedBorder.Background = Brushes.Transparent;
                }
            }
        }

        /// <summary>
        /// Each Show property is write-only and uses Hidden rather than Collapsed, so the box keeps
        /// its layout space and the other boxes in the row do not move.
        /// </summary>
        public bool ShowOffset {
            set
            {
                if (value)
                {
                    OffsetBox.Visibility = Visibility.Visible;
                }
                else
                {
                    OffsetBox.Visibility = Visibility.Hidden;
                }
            }
        }

        public bool ShowTwinSteer
        {
            set
            {
                if (value)
                {
                    TwinSteerBox.Visibility = Visibility.Visible;
                }
                else
                {
                    TwinSteerBox.Visibility = Visibility.Hidden;
                }
            }
        }

        public bool ShowParallelism
        {
            set
            {
                if (value)
                {
                    ParallelismBox.Visibility = Visibility.Visible;
                }
                else
                {
                    ParallelismBox.Visibility = Visibility.Hidden;
                }
            }
        }

        public bool ShowCrossCamber
        {
            set
            {
                if (value)
                {
                    CrossCamberBox.Visibility = Visibility.Visible;
                }
                else
                {
                    CrossCamberBox.Visibility = Visibility.Hidden;
                }
            }
        }

        public bool ShowSteeringBox
        {
            set
            {
                if (value)
                {
                    SteeringBoxBox.Visibility = Visibility.Visible;
                }
                else
                {
                    SteeringBoxBox.Visibility = Visibility.Hidden;
                }
            }
        }

        public TCValues()
        {
            InitializeComponent();
            // The reference-axle marker stays hidden until SetReferenceAxle is called with show
            // set to true.
            GridRef.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Passes the same mode to all eleven value boxes so that every reading in the row uses one
        /// display mode.
        /// </summary>
        public void SetValueMode(CALVENIA.Types.ValueModeType valueModeType)
        {
            SteeringBoxBox.SetValueMode(valueModeType);
            OffsetBox.SetValueMode(valueModeType);
            LeftCamberBox.SetValueMode(valueModeType);
            LeftToeBox.SetValueMode(valueModeType);
            TotalToeBox.SetValueMode(valueModeType);
            RightToeBox.SetValueMode(valueModeType);
            RightCamberBox.SetValueMode(valueModeType);
            OutOfSqBox.SetValueMode(valueModeType);
            ParallelismBox.SetValueMode(valueModeType);
            TwinSteerBox.SetValueMode(valueModeType);
            CrossCamberBox.SetValueMode(valueModeType);
        }

        /// <summary>
        /// Sets the control's own background to an opaque light grey with RGB 245, 245, 245; the
        /// highlight from Selected is drawn on SelectedBorder and is separate from this.
        /// </summary>
        public void SetBackground()
        {
            this.Background = new SolidColorBrush(Color.FromArgb(255, 245, 245, 245));
        }

        /// <summary>
        /// Правый руль?
        /// </summary>
        public bool RightSteer
        {
            // The flag is always stored, but the mirror is applied only when _type already holds
            // one of the three types below, so RightSteer has to be set after AxleType. The
            // transform is placed on AxleBox itself, so it stays when a later AxleType swaps the
            // child.
            set
            {
                _RightSteer = value;
                if (_type == (int)CALVENIA.HomeBase.cs.AxleTypes.USTAXLE ||
                        _type == (int)CALVENIA.HomeBase.cs.AxleTypes.INDEPENDENTSTEERING ||
                        _type == (int)CALVENIA.HomeBase.cs.AxleTypes.USTAXLEDRIVEN
                    )
                {
                    if (value)
                    {
                        // Scaling X by -1 about the centre point (0.5, 0.5) flips the diagram left
                        // to right in place; the else branch sets scale 1, 1, which removes an
                        // earlier flip.
                        ScaleTransform TransformationMatrix = new ScaleTransform(-1.0, 1.0);
                        AxleBox.RenderTransformOrigin = new Point(0.5, 0.5);
                        AxleBox.RenderTransform = TransformationMatrix;
                    }
                    else
                    {
                        ScaleTransform TransformationMatrix = new ScaleTransform(1.0, 1.0);
                        AxleBox.RenderTransformOrigin = new Point(0.5, 0.5);
                        AxleBox.RenderTransform = TransformationMatrix;
                    }
                }
            }
        }

        /// <summary>
        /// Each assignment builds a new diagram control and drops the old one, so wheel rotations
        /// from earlier toe or out-of-square calls are lost and have to be set again.
        /// </summary>
        public int AxleType
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                switch (_type)
                {
                    case (int)CALVENIA.HomeBase.cs.AxleTypes.USTAXLE:
                        // Every branch puts AxleBox in grid row 1 with a row span of 1; only the
                        // diagram class and the out-of-square visibility differ between the cases.
                        AxleBox.SetValue(Grid.RowProperty, 1);
                        AxleBox.SetValue(Grid.RowSpanProperty, 1);
                        AxleBox.Child = new VectorAxle.Steering() { Margin = new Thickness(0, 0, 0, 0) };
                        // Steering kinds hide the out-of-square box, and none of their diagram
                        // classes is handled by SetOutOfSquare.
                        ShowOutOfSq(false);
                        break;
                    case (int)CALVENIA.HomeBase.cs.AxleTypes.USTAXLEDRIVEN:
                        AxleBox.SetValue(Grid.RowProperty, 1);
                        AxleBox.SetValue(Grid.RowSpanProperty, 1);
                        AxleBox.Child = new VectorAxle.SteeringDriven() { Margin = new Thickness(0, 0, 0, 0) };
                        ShowOutOfSq(false);
                        break;
                    case (int)CALVENIA.HomeBase.cs.AxleTypes.SECONDSTEERINGAXLE:
                        AxleBox.SetValue(Grid.RowProperty, 1);
                        AxleBox.SetValue(Grid.RowSpanProperty, 1);
                        AxleBox.Child = new VectorAxle.OtherSteering();
                        ShowOutOfSq(false);
                        break;
                    case (int)CALVENIA.HomeBase.cs.AxleTypes.SECONDSTEERINGAXLE_DR:
                        AxleBox.SetValue(Grid.RowProperty, 1);
                        AxleBox.SetValue(Grid.RowSpanProperty, 1);
                        AxleBox.Child = new VectorAxle.OtherSteeringDr();
                        ShowOutOfSq(false);
                        break;
                    // The AXLE case is the only one that reads Driven: true gives NonSteeringDr
                    // and false gives NonSteering.
                    case (int)CALVENIA.HomeBase.cs.AxleTypes.AXLE:
                        if (Driven)
                        {
                            AxleBox.SetValue(Grid.RowProperty, 1);
                            AxleBox.SetValue(Grid.RowSpanProperty, 1);
                            AxleBox.Child = new VectorAxle.NonSteeringDr();
                        }
                        else
                        {
                            AxleBox.SetValue(Grid.RowProperty, 1);
                            AxleBox.SetValue(Grid.RowSpanProperty, 1);
                            AxleBox.Child = new VectorAxle.NonSteering();
                        }
                        ShowOutOfSq(true);
                        break;
                    case (int)CALVENIA.HomeBase.cs.AxleTypes.TAG:
                        AxleBox.SetValue(Grid.RowProperty, 1);
                        AxleBox.SetValue(Grid.RowSpanProperty, 1);
                        AxleBox.Child = new VectorAxle.TAG();
                        ShowOutOfSq(true);
                        break;
                    case (int)CALVENIA.HomeBase.cs.AxleTypes.INDEPENDENTSTEERING:
                        AxleBox.SetValue(Grid.RowProperty, 1);
                        AxleBox.SetValue(Grid.RowSpanProperty, 1);
                        AxleBox.Child = new VectorAxle.IndependentSteering();
                        ShowOutOfSq(false);
                        break;
                    case (int)CALVENIA.HomeBase.cs.AxleTypes.INDEPENDENTSECONDSTEERING:
                        AxleBox.SetValue(Grid.RowProperty, 1);
                        AxleBox.SetValue(Grid.RowSpanProperty, 1);
                        AxleBox.Child = new VectorAxle.IndependentSecondarySteering();
                        ShowOutOfSq(false);
                        break;
                    case (int)CALVENIA.HomeBase.cs.AxleTypes.INDEPENDENTAXLE:
                        AxleBox.SetValue(Grid.RowProperty, 1);
                        AxleBox.SetValue(Grid.RowSpanProperty, 1);
                        AxleBox.Child = new VectorAxle.IndependentNonSteering();
                        ShowOutOfSq(true);
                        break;
                    case (int)CALVENIA.HomeBase.cs.AxleTypes.AXLEW:
                        AxleBox.SetValue(Grid.RowProperty, 1);
                        AxleBox.SetValue(Grid.RowSpanProperty, 1);
                        AxleBox.Child = new VectorAxle.NonSteeringSingleWheel();
                        ShowOutOfSq(true);
                        break;
                    case (int)CALVENIA.HomeBase.cs.AxleTypes.AXLEW_DRIVEN:
                        AxleBox.SetValue(Grid.RowProperty, 1);
                        AxleBox.SetValue(Grid.RowSpanProperty, 1);
                        AxleBox.Child = new VectorAxle.NonSteeringSingleWheelDriven();
                        ShowOutOfSq(true);
                        break;
                    case (int)CALVENIA.HomeBase.cs.AxleTypes.INDEPENDENTSINGLEWHEEL:
                        AxleBox.SetValue(Grid.RowProperty, 1);
                        AxleBox.SetValue(Grid.RowSpanProperty, 1);
                        // INDEPENDENTSINGLEWHEEL uses the same diagram class as AXLEW.
                        AxleBox.Child = new VectorAxle.NonSteeringSingleWheel();
                        ShowOutOfSq(true);
                        break;
                    // Unknown type values fall back to the driven non-steering diagram with the
                    // out-of-square box shown.
                    default:
                        AxleBox.SetValue(Grid.RowProperty, 1);
                        AxleBox.SetValue(Grid.RowSpanProperty, 1);
                        AxleBox.Child = new VectorAxle.NonSteeringDr();
                        ShowOutOfSq(true);
                        break;
                }
            }
        }

        /// <summary>
        /// Called by the AxleType setter. It sets the same visibility as the public
        /// ShowOutOfSquare, so whichever of the two runs last decides.
        /// </summary>
        private void ShowOutOfSq(bool show)
        {
            if (show)
            {
                OutOfSqBox.Visibility = Visibility.Visible;
            }
            else
            {
                OutOfSqBox.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// ShowLeftToe and ShowRightToe hide only the value boxes; the wheel rotation in the
        /// diagram is still updated by the toe setters.
        /// </summary>
        public void ShowLeftToe(bool show)
        {
            if (show)
            {
                LeftToeBox.Visibility = Visibility.Visible;
            }
            else
            {
                LeftToeBox.Visibility = Visibility.Hidden;
            }
        }

        public void ShowRightToe(bool show)
        {
            if (show)
            {
                RightToeBox.Visibility = Visibility.Visible;
            }
            else
            {
                RightToeBox.Visibility = Visibility.Hidden;
            }
        }

        public void ShowOutOfSquare(bool show)
        {
            if (show)
            {
                OutOfSqBox.Visibility = Visibility.Visible;
            }
            else
            {
                OutOfSqBox.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Stores the reading in LeftToeBox, then rotates a wheel of the current diagram. Diagram
        /// classes not named in the switch, such as NonSteering, get no rotation.
        /// </summary>
        public void SetLeftToe(bool before, double value, CALVENIA.Types.EnumLimitType limit, CALVENIA.Math.AngleUnit unit)
        {
            LeftToeBox.SetValue(before, value, limit, unit);
            // Matching uses the full type name string, so a diagram class that is renamed or moved
            // to another namespace silently gets no rotation.
            switch (AxleBox.Child.GetType().FullName)
            {
                case "VectorAxle.Steering":
                    VectorAxle.Steering steering = (VectorAxle.Steering)AxleBox.Child;
                    // The angle is read back from the box instead of using the argument directly.
                    // When the box gives NaN, the raw argument is used: for example, a value of
                    // 0.15 with a NaN read-back rotates the wheel by 0.15.
                    double v3 = LeftToeBox.GetValue(false);
                    if (!double.IsNaN(v3))
                    {
                        // Because RightSteer mirrors this diagram, its drawn right wheel is the
                        // one shown on the left, so the left reading goes to SetRightToeRotation.
                        if (_RightSteer) steering.SetRightToeRotation(v3);
                        else steering.SetLeftToeRotation(v3);
                    }
                    else
                    {
                        if (_RightSteer) steering.SetRightToeRotation(value);
                        else steering.SetLeftToeRotation(value);
                    }
                    break;
                case "VectorAxle.SteeringDriven":
                    VectorAxle.SteeringDriven steeringDriven = (VectorAxle.SteeringDriven)AxleBox.Child;
                    double v6 = LeftToeBox.GetValue(false);
                    // Same fallback as the other cases, written as a reassignment: NaN from the
                    // box is replaced by the raw argument before the side is chosen.
                    if (double.IsNaN(v6)) v6 = value;
                    if (_RightSteer) steeringDriven.SetRightToeRotation(v6);
                    else steeringDriven.SetLeftToeRotation(v6);
                    break;
                // Second-steering, independent second-steering and TAG diagrams are never
                // mirrored, so the left reading always turns the left wheel.
                case "VectorAxle.OtherSteering":
                    VectorAxle.OtherSteering otherSteering = (VectorAxle.OtherSteering)AxleBox.Child;
                    double v = LeftToeBox.GetValue(false);
                    if (!double.IsNaN(v)) otherSteering.SetLeftToeRotation(v);
                    else otherSteering.SetLeftToeRotation(value);
                    break;
                case "VectorAxle.IndependentSteering":
                    VectorAxle.IndependentSteering independentSteering = (VectorAxle.IndependentSteering)AxleBox.Child;
                    double v1 = LeftToeBox.GetValue(false);
                    if (!double.IsNaN(v1))
                    {
                        if (_RightSteer) independentSteering.SetRightToeRotation(v1);
                        else independentSteering.SetLeftToeRotation(v1);
                    }
                    else
                    {
                        if (_RightSteer) independentSteering.SetRightToeRotation(value);
                        else independentSteering.SetLeftToeRotation(value);
                    }
                    break;
                case "VectorAxle.IndependentSecondarySteering":
                    VectorAxle.IndependentSecondarySteering independentSecondarySteering = (VectorAxle.IndependentSecondarySteering)AxleBox.Child;
                    double v5 = LeftToeBox.GetValue(false);
                    if (!double.IsNaN(v5)) independentSecondarySteering.SetLeftToeRotation(v5);
                    else independentSecondarySteering.SetLeftToeRotation(value);
                    break;
                case "VectorAxle.TAG":
                    VectorAxle.TAG tag = (VectorAxle.TAG)AxleBox.Child;
                    double v4 = LeftToeBox.GetValue(false);
                    if (!double.IsNaN(v4)) tag.SetLeftToeRotation(v4);
                    else tag.SetLeftToeRotation(value);
                    break;
            }

            
        }

        /// <summary>
        /// Mirror image of SetLeftToe: it stores into RightToeBox and, for mirrored steering
        /// diagrams, sends the right reading to the drawn left wheel.
        /// </summary>
        public void SetRightToe(bool before, double value, CALVENIA.Types.EnumLimitType limit, CALVENIA.Math.AngleUnit unit)
        {
            RightToeBox.SetValue(before, value, limit, unit);
            
            switch (AxleBox.Child.GetType().FullName)
            {
                case "VectorAxle.Steering":
                    VectorAxle.Steering steering = (VectorAxle.Steering)AxleBox.Child;
                    double v = RightToeBox.GetValue(false);
                    if (!double.IsNaN(v))
                    {
                        // With _RightSteer set, the drawn left wheel appears on the right after
                        // the flip, so it takes the right-hand reading.
                        if (_RightSteer) steering.SetLeftToeRotation(v);
                        else steering.SetRightToeRotation(v);
                    }
                    else
                    {
                        if (_RightSteer) steering.SetLeftToeRotation(value);
                        else steering.SetRightToeRotation(value);
                    }
                    break;
                case "VectorAxle.SteeringDriven":
                    VectorAxle.SteeringDriven steeringDriven = (VectorAxle.SteeringDriven)AxleBox.Child;
                    double v6 = RightToeBox.GetValue(false);
                    if (!double.IsNaN(v6))
                    {
                        if (_RightSteer) steeringDriven.SetLeftToeRotation(v6);
                        else steeringDriven.SetRightToeRotation(v6);
                    }
                    else
                    {
                        if (_RightSteer) steeringDriven.SetLeftToeRotation(value);
                        else steeringDriven.SetRightToeRotation(value);
                    }
                    break;
                case "VectorAxle.OtherSteering":
                    VectorAxle.OtherSteering otherSteering = (VectorAxle.OtherSteering)AxleBox.Child;
                    double v1 = RightToeBox.GetValue(false);
                    if (!double.IsNaN(v1)) otherSteering.SetRightToeRotation(v1);
                    else otherSteering.SetRightToeRotation(value);
                    break;
                case "VectorAxle.IndependentSteering":
                    VectorAxle.IndependentSteering independentSteering = (VectorAxle.IndependentSteering)AxleBox.Child;
                    double v3 = RightToeBox.GetValue(false);
                    if (!double.IsNaN(v3))
                    {
                        if (_RightSteer) independentSteering.SetLeftToeRotation(v3);
                        else independentSteering.SetRightToeRotation(v3);
                    }
                    else
                    {
                        if (_RightSteer) independentSteering.SetLeftToeRotation(value);
                        else independentSteering.SetRightToeRotation(value);
                    }
                    break;
                case "VectorAxle.IndependentSecondarySteering":
                    VectorAxle.IndependentSecondarySteering independentSecondarySteering = (VectorAxle.IndependentSecondarySteering)AxleBox.Child;
                    double v2 = RightToeBox.GetValue(false);
                    if (!double.IsNaN(v2)) independentSecondarySteering.SetRightToeRotation(v2);
                    else independentSecondarySteering.SetRightToeRotation(value);
                    break;
                case "VectorAxle.TAG":
                    VectorAxle.TAG tag = (VectorAxle.TAG)AxleBox.Child;
                    double v4 = RightToeBox.GetValue(false);
                    if (!double.IsNaN(v4)) tag.SetRightToeRotation(v4);
                    else tag.SetRightToeRotation(value);
                    break;
            }

        }

        /// <summary>
        /// Cross camber is formed here from the two camber readings and not supplied by the caller.
        /// </summary>
        public void SetCrossCamber(bool before, double leftCamber, double rightCamber, CALVENIA.Types.EnumLimitType limit, CALVENIA.Math.AngleUnit unit)
        {
            // Left minus right, with no absolute value: left 0.5 and right -0.25 give 0.75, and
            // swapping them gives -0.75.
            double v = leftCamber - rightCamber;
            CrossCamberBox.SetValue(before, v, limit, unit);
        }

        public void SetTotalToe(bool before, double value, CALVENIA.Types.EnumLimitType limit, CALVENIA.Math.AngleUnit unit)
        {
            TotalToeBox.SetValue(before, value, limit, unit);
        }

        public void SetLeftCamber(bool before, double value, CALVENIA.Types.EnumLimitType limit, CALVENIA.Math.AngleUnit unit)
        {
            LeftCamberBox.SetValue(before, value, limit, unit);
        }

        public void SetRightCamber(bool before, double value, CALVENIA.Types.EnumLimitType limit, CALVENIA.Math.AngleUnit unit)
        {
            RightCamberBox.SetValue(before, value, limit, unit);
        }

        /// <summary>
        /// The only setter that takes a length unit. Precision is passed on unchanged, including
        /// null when the caller leaves it out.
        /// </summary>
        public void SetOffset(bool before, double value, CALVENIA.Types.EnumLimitType limit, CALVENIA.Math.LenghtUnit unit, int? precision = null)
        {
            OffsetBox.SetValue(before, value, limit, unit, precision);
        }

        /// <summary>
        /// Stores the reading, then rotates the diagram only for NonSteering,
        /// IndependentNonSteering and NonSteeringDr children. TAG and single-wheel diagrams show
        /// the box but get no rotation.
        /// </summary>
        public void SetOutOfSquare(bool before, double value, CALVENIA.Types.EnumLimitType limit, CALVENIA.Math.AngleUnit unit)
        {
            OutOfSqBox.SetValue(before, value, limit, unit);
            switch (AxleBox.Child.GetType().FullName)
            {
                case "VectorAxle.NonSteering":
                    VectorAxle.NonSteering nonSteering = (VectorAxle.NonSteering)AxleBox.Child;
                    // Uses the same read-back pattern as the toe setters: the box value wins
                    // unless it is NaN, in which case the raw argument is used.
                    double v = OutOfSqBox.GetValue(false);
                    if (!double.IsNaN(v)) nonSteering.SetOutOfSquareRotation(v);
                    else nonSteering.SetOutOfSquareRotation(value);
                    break;
                case "VectorAxle.IndependentNonSteering":
                    VectorAxle.IndependentNonSteering independentNonSteering = (VectorAxle.IndependentNonSteering)AxleBox.Child;
                    double v3 = OutOfSqBox.GetValue(false);
                    if (!double.IsNaN(v3)) independentNonSteering.SetOutOfSquareRotation(v3);
                    else independentNonSteering.SetOutOfSquareRotation(value);
                    break;
                case "VectorAxle.NonSteeringDr":
                    VectorAxle.NonSteeringDr nonSteeringDr = (VectorAxle.NonSteeringDr)AxleBox.Child;
                    double v4 = OutOfSqBox.GetValue(false);
                    if (!double.IsNaN(v4)) nonSteeringDr.SetOutOfSquareRotation(v4);
                    else nonSteeringDr.SetOutOfSquareRotation(value);
                    break;
            }

        }

        public void SetParallelism(bool before, double value, CALVENIA.Types.EnumLimitType limit, CALVENIA.Math.AngleUnit unit)
        {
            ParallelismBox.SetValue(before, value, limit, unit);
        }

        public void SetTwinSteer(bool before, double value, CALVENIA.Types.EnumLimitType limit, CALVENIA.Math.AngleUnit unit)
        {
            TwinSteerBox.SetValue(before, value, limit, unit);
        }

        public void SetSteeringBox(bool before, double value, CALVENIA.Types.EnumLimitType limit, CALVENIA.Math.AngleUnit unit)
        {
            SteeringBoxBox.SetValue(before, value, limit, unit);
        }

        /// <summary>
        /// When show is false, only the marker is hidden; the earlier text and colour stay on
        /// LineUp and TextRef until the next call with show set to true.
        /// </summary>
        public void SetReferenceAxle(bool show, string text, uint color)
        {
            if (show)
            {
                // BitConverter returns the bytes in machine order, so on a little-endian machine
                // b[0] is the lowest byte of color.
                byte[] b = BitConverter.GetBytes(color);
                // Reads color as 0xAARRGGBB with the top byte dropped and full opacity set by
                // FromRgb: on little-endian, 0x00FF8000 gives bytes 00 80 FF 00, so R = FF, G =
                // 80, B = 00.
                Color c = Color.FromRgb(b[2], b[1], b[0]);
                LineUp.Fill = new SolidColorBrush(c);
                GridRef.Visibility = Visibility.Visible;
                TextRef.Text = text;
            }
            else
            {
                GridRef.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Same as the string overload, but the label arrives as raw bytes that are decoded first.
        /// </summary>
        public void SetReferenceAxle(bool show, byte[] text, uint color)
        {
            // Decodes as UTF-16 little-endian. This runs even when show is false, so a null array
            // throws ArgumentNullException before the marker is hidden.
            string s = System.Text.Encoding.Unicode.GetString(text);
            if (show)
            {
                byte[] b = BitConverter.GetBytes(color);
                Color c = Color.FromRgb(b[2], b[1], b[0]);
                LineUp.Fill = new SolidColorBrush(c);
                GridRef.Visibility = Visibility.Visible;
                TextRef.Text = s;
            }
            else
            {
                GridRef.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The null-conditional call lets the control work with no Click subscribers; the sender is
        /// the control itself, and no mouse details are passed on.
        /// </summary>
        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}
