/*
 * Draws one vehicle axle as a clickable tile. AxleType or SetAxle picks a drawing for the axle
 * kind and places it as the single child of AxleBox: a live wheel control, or a bitmap when Black
 * is set. Later calls reach that child by testing its runtime type, to apply toe angles, highlight
 * one wheel or show a steering lock, so each call does nothing for a type it does not test, the
 * bitmap included. RightSteer mirrors AxleBox for the three primary steering kinds and is
 * reapplied on every type change. Separate helpers show the animated dashed border, per-wheel blue
 * borders, and two coloured lines with captions.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace VectorAxle
{
    /// <summary>
    /// Interaction logic for Axle.xaml
    /// </summary>
    public partial class Axle : UserControl
    {
        #region Constructors

        /// <summary>
        /// Starts with the dashed borders, both lines and both captions hidden, and caches five
        /// storyboards for later calls.
        /// </summary>
        public Axle()
        {
            InitializeComponent();

            // Hidden rather than Collapsed keeps their layout space, so showing them later does
            // not resize the tile.
            this.DashBorder.Visibility = Visibility.Hidden;
            this.DashBorderBlack.Visibility = Visibility.Hidden;
            LineUp.Visibility = Visibility.Hidden;
            LineDown.Visibility = Visibility.Hidden;
            TextDown.Visibility = Visibility.Hidden;
            TextUp.Visibility = Visibility.Hidden;
            // TryFindResource gives null for a missing key, and the as cast gives null for a
            // resource of another type. SetWheelBorder and ShowBorder call Begin on these fields
            // with no null check, so each key must resolve from this control.
            _borderStoryboard = TryFindResource("AnimateBorder") as Storyboard;
            _borderStoryBoardWheelOne = TryFindResource("AnimateBorderWheelOne") as Storyboard;
            _borderStoryBoardWheelTwo = TryFindResource("AnimateBorderWheelTwo") as Storyboard;
            _borderStoryBoardWheelThree = TryFindResource("AnimateBorderWheelThree") as Storyboard;
            _borderStoryBoardWheelFour = TryFindResource("AnimateBorderWheelFour") as Storyboard;
        }

        #endregion

        #region Fields

        public int FrameNumber = 1;
        /// <summary>
        /// Read only while a child is built for EnumAxleType.NonSteering, where it chooses
        /// NonSteeringDr over NonSteering (and the matching bitmap). Changing it later has no
        /// effect until AxleType changes or SetAxle runs.
        /// </summary>
        public bool Driven = false;
        public int AxleNumber = 0;
        /// <summary>
        /// Selects bitmap drawings over live controls in SetAxle and UpdateType, and the black
        /// dashed border in ShowBorder. It is read at each call, so it should be set before
        /// AxleType for the first drawing to match.
        /// </summary>
        public bool Black { get; set; }
        /// <summary>
        /// Backing value for RightSteer; UpdateType assigns it back through the setter so the
        /// mirror follows each new AxleType.
        /// </summary>
        private bool _rightSteer = false;
        private readonly Storyboard _borderStoryboard;
        private readonly Storyboard _borderStoryBoardWheelOne;
        private readonly Storyboard _borderStoryBoardWheelTwo;
        private readonly Storyboard _borderStoryBoardWheelThree;
        private readonly Storyboard _borderStoryBoardWheelFour;

        #endregion

        #region Methods
        /// <summary>
        /// Toggles the gray and blue wheel borders together; Collapsed frees their layout space,
        /// unlike the Hidden used for the dashed borders.
        /// </summary>
        public void ShowWheelBorder(bool show)
        {
            GrayWheelBorder.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
            BlueWheelBorder.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Shows one blue wheel border and starts its storyboard, after hiding both dashed borders
        /// without animation. It keys on the axleType argument, not the AxleType property. It never
        /// collapses a blue border shown earlier, so callers use HideWheelBorders first to keep a
        /// single one lit.
        /// </summary>
        public void SetWheelBorder(int position, EnumAxleType axleType)
        {
            ShowBorder(false, false);

            // Non-steering axles map positions 1 to 4 straight onto BlueB1 to BlueB4.
            if (axleType == EnumAxleType.NonSteeringDriven ||
                axleType == EnumAxleType.NonSteering)
            {
                switch (position)
                {
                    case 1:
                        {
                            this.BlueB1.Visibility = Visibility.Visible;
                            this._borderStoryBoardWheelOne.Begin();
                            break;
                        }
                    case 2:
                        {
                            this.BlueB2.Visibility = Visibility.Visible;
                            this._borderStoryBoardWheelTwo.Begin();
                            break;
                        }
                    case 3:
                        {
                            this.BlueB3.Visibility = Visibility.Visible;
                            this._borderStoryBoardWheelThree.Begin();
                            break;
                        }
                    case 4:
                        {
                            this.BlueB4.Visibility = Visibility.Visible;
                            this._borderStoryBoardWheelFour.Begin();
                            break;
                        }
                    default:
                        break;
                }
            }
            else
            {
                // Any other kind has only two wheel borders. Position 1 lights BlueB1, while 2 and
                // 4 both light BlueB4, so position 2 on a PrimarySteering axle lands on the fourth
                // border. Position 3 and out-of-range positions show nothing.
                switch (position)
                {
                    case 1:
                        {
                            this.BlueB1.Visibility = Visibility.Visible;
                            this._borderStoryBoardWheelOne.Begin();
                            break;
                        }
                    case 2:
                    case 4:
                        {
                            this.BlueB4.Visibility = Visibility.Visible;
                            this._borderStoryBoardWheelFour.Begin();
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Marks one wheel of the current live child by testing AxleBox.Child against each drawing
        /// type in turn. Colours are only set here, never cleared, so RemoveAllTireColorValues must
        /// run first to leave a single highlight. A bitmap child matches no test and is left as it
        /// is.
        /// </summary>
        public void SetTireColorBasedOnPos(int position)
        {
           NonSteeringSingleWheel nonSteeringSingleWheel = AxleBox.Child as NonSteeringSingleWheel;
           if (nonSteeringSingleWheel != null)
            {
                // Two-wheel layouts treat position 1 as left and every other value, including 0 or
                // 3, as right.
                if( position == 1)
                {
                    nonSteeringSingleWheel.wheel_L1.SetWheelColor(true);
                }
                else
                {
                    nonSteeringSingleWheel.wheel_R1.SetWheelColor(true);
                }
            }

            NonSteeringSingleWheelDriven nonSteeringSingleWheelDriven = AxleBox.Child as NonSteeringSingleWheelDriven;
            if (nonSteeringSingleWheelDriven != null)
            {
                if (position == 1)
                {
                    nonSteeringSingleWheelDriven.wheel_L1.SetWheelColor(true);
                }
                else
                {
                    nonSteeringSingleWheelDriven.wheel_R1.SetWheelColor(true);
                }
            }

            Steering steering = AxleBox.Child as Steering;
            if (steering != null)
            {
                if (position == 1)
                {
                    // With RightSteer the setter mirrors AxleBox for primary steering kinds, so
                    // wheel_R1 is drawn where wheel_L1 would be; swapping here keeps position 1 on
                    // the same screen side. Example: RightSteer true and position 1 colours
                    // wheel_R1.
                    if (!RightSteer)
                        steering.wheel_L1.SetWheelColor(true);
                    else
                        steering.wheel_R1.SetWheelColor(true);
                }
                else
                {
                    if( !RightSteer)
                        steering.wheel_R1.SetWheelColor(true);
                    else
                        steering.wheel_L1.SetWheelColor(true);
                }
            }


            SteeringDriven steeringDriven = AxleBox.Child as SteeringDriven;
            if (steeringDriven != null)
            {
                if (position == 1)
                {
                    if (!RightSteer)
                        steeringDriven.wheel_L1.SetWheelColor(true);
                    else
                        steeringDriven.wheel_R1.SetWheelColor(true);
                }
                else
                {
                    if (!RightSteer)
                        steeringDriven.wheel_R1.SetWheelColor(true);
                    else
                        steeringDriven.wheel_L1.SetWheelColor(true);
                }
            }

            TAG tagAxle = AxleBox.Child as TAG;
            if (tagAxle != null)
            {
                if (position == 1)
                {
                    tagAxle.wheel_L.SetWheelColor(true);
                }
                else
                {
                    tagAxle.wheel_R.SetWheelColor(true);
                }
            }


            var independentNonSteering = AxleBox.Child as IndependentNonSteering;
            if (independentNonSteering != null)
            {
                if (position == 1)
                {
                    independentNonSteering.wheel_L.SetWheelColor(true);
                }
                else
                {
                    independentNonSteering.wheel_R.SetWheelColor(true);
                }
            }

            var independentSteering = AxleBox.Child as IndependentSteering;
            if (independentSteering != null)
            {
                if (position == 1)
                {
                    if (!RightSteer)
                        independentSteering.wheel_L.SetWheelColor(true);
                    else
                        independentSteering.wheel_R.SetWheelColor(true);
                }
                else
                {
                    if( !RightSteer)
                        independentSteering.wheel_R.SetWheelColor(true);
                    else
                        independentSteering.wheel_L.SetWheelColor(true);
                }
            }

            // RightSteer mirrors only the three primary steering kinds, so this and the tag and
            // other secondary drawings map positions without a swap.
            var independentSecondarySteering = AxleBox.Child as IndependentSecondarySteering;
            if (independentSecondarySteering != null)
            {
                if (position == 1)
                {
                    independentSecondarySteering.wheel_L.SetWheelColor(true);
                }
                else
                {
                    independentSecondarySteering.wheel_R.SetWheelColor(true);
                }
            }

            var otherSteeringSingle = AxleBox.Child as OtherSteering;
            if (otherSteeringSingle != null)
            {
                if (position == 1)
                {
                    otherSteeringSingle.wheel_L.SetWheelColor(true);
                }
                else
                {
                    otherSteeringSingle.wheel_R.SetWheelColor(true);
                }
            }


            var otherSteeringDr = AxleBox.Child as OtherSteeringDr;
            if (otherSteeringDr != null)
            {
                if (position == 1)
                {
                    // OtherSteeringDr holds its wheels inside a nested otherSteering control, so
                    // the colour is set there.
                    otherSteeringDr.otherSteering.wheel_L.SetWheelColor(true);
                }
                else
                {
                    otherSteeringDr.otherSteering.wheel_R.SetWheelColor(true);
                }
            }

            var nonSteering = AxleBox.Child as NonSteering;
            if (nonSteering != null)
            {
                // Four-wheel layouts run positions 1 to 4 as L1, L2, R2, R1, the same 1 to 4
                // numbering SetWheelBorder gives BlueB1 to BlueB4. Any other position colours
                // nothing.
                switch(position)
                {
                    case 1:
                        nonSteering.wheel_L1.SetWheelColor(true);
                        break;
                    case 2:
                        nonSteering.wheel_L2.SetWheelColor(true);
                        break;
                    case 3:
                        nonSteering.wheel_R2.SetWheelColor(true);
                        break;
                    case 4:
                        nonSteering.wheel_R1.SetWheelColor(true);
                        break;
                }
            }

            var nonSteeringDr = AxleBox.Child as NonSteeringDr;
            if (nonSteeringDr != null)
            {
                switch (position)
                {
                    case 1:
                        nonSteeringDr.wheel_L1.SetWheelColor(true);
                        break;
                    case 2:
                        nonSteeringDr.wheel_L2.SetWheelColor(true);
                        break;
                    case 3:
                        nonSteeringDr.wheel_R2.SetWheelColor(true);
                        break;
                    case 4:
                        nonSteeringDr.wheel_R1.SetWheelColor(true);
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the highlight from every wheel of whichever live child matches. It covers the
        /// same drawing types SetTireColorBasedOnPos can colour, so the two act as clear-then-set.
        /// </summary>
        public void RemoveAllTireColorValues()
        {
            NonSteeringSingleWheel nonSteeringSingleWheel = AxleBox.Child as NonSteeringSingleWheel;
            if (nonSteeringSingleWheel != null)
            {
                nonSteeringSingleWheel.wheel_L1.SetWheelColor(false);
                nonSteeringSingleWheel.wheel_R1.SetWheelColor(false);
            }

            NonSteeringSingleWheelDriven nonSteeringSingleWheelDriven = AxleBox.Child as NonSteeringSingleWheelDriven;
            if (nonSteeringSingleWheelDriven != null)
            {
                nonSteeringSingleWheelDriven.wheel_L1.SetWheelColor(false);
                nonSteeringSingleWheelDriven.wheel_R1.SetWheelColor(false);
            }


            Steering steering = AxleBox.Child as Steering;
            if (steering != null)
            {
                steering.wheel_L1.SetWheelColor(false);
                steering.wheel_R1.SetWheelColor(false);
            }


            SteeringDriven steeringDriven = AxleBox.Child as SteeringDriven;
            if (steeringDriven != null)
            {
                steeringDriven.wheel_L1.SetWheelColor(false);
                steeringDriven.wheel_R1.SetWheelColor(false);
            }

            var independentSecondarySteering = AxleBox.Child as IndependentSecondarySteering;
            if (independentSecondarySteering != null)
            {
                independentSecondarySteering.wheel_L.SetWheelColor(false);
                independentSecondarySteering.wheel_R.SetWheelColor(false);
            }

            var independentNonSteering = AxleBox.Child as IndependentNonSteering;
            if (independentNonSteering != null)
            {
                independentNonSteering.wheel_L.SetWheelColor(false);
                independentNonSteering.wheel_R.SetWheelColor(false);
            }

            var independentSteering = AxleBox.Child as IndependentSteering;
            if (independentSteering != null)
            {
                independentSteering.wheel_L.SetWheelColor(false);
                independentSteering.wheel_R.SetWheelColor(false);
            }

            TAG tagAxle = AxleBox.Child as TAG;
            if (tagAxle != null)
            {
                tagAxle.wheel_L.SetWheelColor(false);
                tagAxle.wheel_R.SetWheelColor(false);
            }

            var otherSteeringSingle = AxleBox.Child as OtherSteering;
            if (otherSteeringSingle != null)
            {
                otherSteeringSingle.wheel_L.SetWheelColor(false);
                otherSteeringSingle.wheel_R.SetWheelColor(false);
            }


            var otherSteeringDr = AxleBox.Child as OtherSteeringDr;
            if (otherSteeringDr != null)
            {
                otherSteeringDr.otherSteering.wheel_L.SetWheelColor(false);
                otherSteeringDr.otherSteering.wheel_R.SetWheelColor(false);
            }

            // Four-wheel layouts also clear L2 and R2, which two-wheel layouts lack.
            var nonSteeringDr = AxleBox.Child as NonSteeringDr;
            if (nonSteeringDr != null)
            {
                nonSteeringDr.wheel_L1.SetWheelColor(false);
                nonSteeringDr.wheel_L2.SetWheelColor(false);
                nonSteeringDr.wheel_R1.SetWheelColor(false);
                nonSteeringDr.wheel_R2.SetWheelColor(false);
            }

            var nonSteering = AxleBox.Child as NonSteering;
            if (nonSteering != null)
            {
                nonSteering.wheel_L1.SetWheelColor(false);
                nonSteering.wheel_L2.SetWheelColor(false);
                nonSteering.wheel_R1.SetWheelColor(false);
                nonSteering.wheel_R2.SetWheelColor(false);
            }
        }

        /// <summary>
        /// Collapses all four blue wheel borders; storyboards started by SetWheelBorder are not
        /// stopped here.
        /// </summary>
        public void HideWheelBorders()
        {
            this.BlueB1.Visibility = Visibility.Collapsed;
            this.BlueB2.Visibility = Visibility.Collapsed;
            this.BlueB3.Visibility = Visibility.Collapsed;
            this.BlueB4.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Forwards to the child's steering holder only for the three primary steering kinds, as
        /// chosen by the AxleType property. The ?. cast makes the call a no-op when the child is a
        /// bitmap, or is of a different type than AxleType suggests, as after SetAxle with another
        /// type.
        /// </summary>
        public void ShowSteeringlock(bool show)
        {
            switch (AxleType)
            {
                case EnumAxleType.PrimarySteering:
                    (AxleBox.Child as Steering)?.ShowSteeringHolder(show);
                    break;
                case EnumAxleType.PrimarySteeringDriven:
                    (AxleBox.Child as SteeringDriven)?.ShowSteeringHolder(show);
                    break;
                case EnumAxleType.IndependentPrimarySteering:
                    (AxleBox.Child as IndependentSteering)?.ShowSteeringHolder(show);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores the steering side and, for the three primary steering kinds only, mirrors or
        /// restores AxleBox. For other kinds the value is kept, but nothing on screen changes until
        /// a later AxleType change reapplies it.
        /// </summary>
        public bool RightSteer
        {
            get { return _rightSteer; }
            set
            {
                if (AxleType == EnumAxleType.PrimarySteering ||
                    AxleType == EnumAxleType.IndependentPrimarySteering ||
                    AxleType == EnumAxleType.PrimarySteeringDriven)
                {
                    if(value)
                    {
                        // A -1 X scale about the centre (0.5, 0.5) flips the live drawing
                        // left-right in place, so it stays inside its cell. It applies to the
                        // Viewbox, so it survives later live child swaps; a black image built
                        // afterwards takes it off, as it picks the right-hand image itself.
                        var scale = new ScaleTransform(-1, 1);
                        AxleBox.RenderTransformOrigin = new Point(0.5, 0.5);
                        AxleBox.RenderTransform = scale;
                    }
                    else
                    {
                        // Writing an identity scale when false removes a flip left by an earlier
                        // true.
                        var scale = new ScaleTransform(1, 1);
                        AxleBox.RenderTransformOrigin = new Point(0.5, 0.5);
                        AxleBox.RenderTransform = scale;
                    }

                }

                _rightSteer = value;

            }
        }

        /// <param name="toe">L = toe.Item1; R = toe.Item2</param>
        public void SetAxle(EnumAxleType type, (double, double) toe)
        {
            // Builds the drawing straight from type without writing the AxleType property, so
            // RightSteer and ShowSteeringlock still go by the property's value.
            if (Black)
            {
                SetNewAxleBoxBlackChild(type);
            }
            else
            {
                SetNewAxleBoxChild(type);
            }

            // Toe comes after the child is replaced, since SetLeftRightToe acts on whatever
            // AxleBox.Child holds at that moment.
            SetLeftRightToe(toe);
        }

        /// <summary>
        /// Shows or hides the dashed border that fits the Black mode and always hides the other
        /// one. The storyboard runs only in live mode, and whenever AnimateBorder is true, even
        /// when show is false; SetWheelBorder passes false to hide without animating.
        /// </summary>
        public void ShowBorder(bool show, bool AnimateBorder=true)
        {

            if (Black)
            {
                this.DashBorder.Visibility = Visibility.Hidden;
                this.DashBorderBlack.Visibility = show ? Visibility.Visible : Visibility.Hidden;
            }
            else
            {
                if(AnimateBorder)
                    _borderStoryboard.Begin();

                this.DashBorderBlack.Visibility = Visibility.Hidden;
                this.DashBorder.Visibility = show ? Visibility.Visible : Visibility.Hidden;
            }
            
        }

        /// <summary>
        /// Shows both lines in one colour with the two captions, or hides all four; hiding leaves
        /// the previous brush and caption text in place.
        /// </summary>
        public void ShowLines(bool show, uint color = 0x0000FF00, string text = "", string textUpper = "")
        {
            if (show)
            {
                // color is read as 0xRRGGBB. On a little-endian machine GetBytes puts the lowest
                // byte first, so bytes[2] is red, bytes[1] green, bytes[0] blue, and the top byte
                // is dropped. Example: the default 0x0000FF00 gives bytes 00 FF 00 00, so red 0,
                // green 255 and blue 0, an opaque green.
                var bytes = BitConverter.GetBytes(color);
                var lineColor = Color.FromRgb(bytes[2],bytes[1],bytes[0]);

                LineDown.Fill = new SolidColorBrush(lineColor);
                LineUp.Fill = new SolidColorBrush(lineColor);

                LineDown.Visibility = Visibility.Visible;
                LineUp.Visibility = Visibility.Visible;

                TextDown.Visibility = Visibility.Visible;
                TextUp.Visibility = Visibility.Visible;

                TextDown.Content = text;
                TextUp.Content = textUpper;
            }
            else
            {
                LineDown.Visibility = Visibility.Hidden;
                LineUp.Visibility = Visibility.Hidden;

                TextDown.Visibility = Visibility.Hidden;
                TextUp.Visibility = Visibility.Hidden;
            }
           
        }

        #endregion

        #region AxleTypeProperty

        /// <summary>
        /// The default is None. WPF calls AxleTypeChanged only when the value actually changes, so
        /// the default builds no child and setting the same type twice does not rebuild.
        /// </summary>
        public static readonly DependencyProperty AxleTypeProperty =
            DependencyProperty.Register("AxleType", typeof(EnumAxleType), typeof(Axle), new PropertyMetadata(EnumAxleType.None, AxleTypeChanged));


        private static void AxleTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as Axle).UpdateType((EnumAxleType)e.NewValue);
        }

        /// <summary>
        /// Rebuilds the drawing for a new AxleType. The transform is reset first and RightSteer is
        /// given its own stored value, so the mirror is reapplied for primary steering kinds and
        /// dropped for others. Toe is not applied here; it comes only through SetAxle.
        /// </summary>
        private void UpdateType(EnumAxleType type)
        {
            AxleBox.RenderTransform = new ScaleTransform(1, 1);
            // Runs after the new AxleType is stored, so the setter tests the new kind, not the old
            // one.
            RightSteer = _rightSteer;
            if(Black)
            {
                SetNewAxleBoxBlackChild(type);
            }
            else
            {
                SetNewAxleBoxChild(type);
            }
        }
        public EnumAxleType AxleType
        {
            get => (EnumAxleType)GetValue(AxleTypeProperty);
            set => SetValue(AxleTypeProperty, value);
        }

        /// <summary>
        /// Replaces the child with a fresh live control that has an 8-unit margin. Primary steering
        /// controls get the current RightSteer copied in at creation; later RightSteer changes only
        /// mirror AxleBox and do not reach the child.
        /// </summary>
        private void SetNewAxleBoxChild(EnumAxleType type)
        {
            var margin = new Thickness(8);
            switch (type)
            {

                case EnumAxleType.PrimarySteering:
                    AxleBox.Child = new Steering() { Margin = margin, RightSteer=this.RightSteer };
                    break;
                case EnumAxleType.PrimarySteeringDriven:
                    AxleBox.Child = new SteeringDriven() { Margin = margin, RightSteer = this.RightSteer };
                    break;
                case EnumAxleType.IndependentPrimarySteering:
                    AxleBox.Child = new IndependentSteering() { Margin = margin, RightSteer = this.RightSteer };
                    break;
                case EnumAxleType.SecondarySteering:
                    AxleBox.Child = new OtherSteering() { Margin = margin };
                    break;
                case EnumAxleType.SecondarySteeringDriven:
                    AxleBox.Child = new OtherSteeringDr() { Margin = margin };
                    break;
                case EnumAxleType.NonSteering:
                    if (Driven)
                        AxleBox.Child = new NonSteeringDr() { Margin = margin };
                    else if (!Driven)
                        AxleBox.Child = new NonSteering() { Margin = margin };
                    break;
                // Both tag kinds share the TAG drawing.
                case EnumAxleType.TagAxle:
                case EnumAxleType.IndependentTagAxle:
                    AxleBox.Child = new TAG() { Margin = margin };
                    break;
                case EnumAxleType.NonSteeringSingleWheel:
                    AxleBox.Child = new NonSteeringSingleWheel() { Margin = margin };
                    break;
                case EnumAxleType.IndependentSecondarySteering:
                    AxleBox.Child = new IndependentSecondarySteering() { Margin = margin };
                    break;
                case EnumAxleType.NonSteeringSingleWheelDriven:
                    AxleBox.Child = new NonSteeringSingleWheelDriven() { Margin = margin };
                    break;
                case EnumAxleType.IndependentNonSteering:
                    AxleBox.Child = new IndependentNonSteering() { Margin = margin };
                    break;
                // ReferenceAxle, NonSteeringDriven, NonSteeringSingle, NumberOfEnumAxleType and
                // None all land here, so NonSteeringDriven gets NonSteeringDr whatever Driven
                // holds.
                default:
                    AxleBox.Child = new NonSteeringDr() { Margin = margin };
                    break;
            }
        }
        /// <summary>
        /// Members take their declaration order as values, from PrimarySteering at 0 through None
        /// at 16.
        /// </summary>
        public enum EnumAxleType
        {
            PrimarySteering,
            SecondarySteering,
            NonSteering,
            TagAxle,
            IndependentPrimarySteering,
            IndependentSecondarySteering,
            IndependentNonSteering,
            IndependentTagAxle,
            ReferenceAxle,
            NonSteeringDriven,
            NonSteeringSingle,
            NonSteeringSingleWheel,
            NonSteeringSingleWheelDriven,
            SecondarySteeringDriven,
            PrimarySteeringDriven,
            /// <summary>
            /// Its value, 15, equals the count of members before it.
            /// </summary>
            NumberOfEnumAxleType,
            None,
        }

        /// <summary>
        /// Replaces the child with an Image loaded from a pack URI into this assembly's Images
        /// folder, with a wider 15-unit margin. It makes the same type-to-drawing choices as
        /// SetNewAxleBoxChild. For the three primary steering kinds, RightSteer picks a separate
        /// right-hand image instead of a mirror.
        /// </summary>
        private void SetNewAxleBoxBlackChild(EnumAxleType type)
        {
            BitmapImage img = null;

            switch (type)
            {
                case EnumAxleType.PrimarySteering:
                    if(!RightSteer)
                        img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/Steering.png"));
                    else
                        img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/SteeringRight.png"));
                    break;

                case EnumAxleType.PrimarySteeringDriven:
                    if (!RightSteer)
                        img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/SteeringDriven.png"));
                    else
                    {
                        if(RightSteer)
                            img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/SteeringDrivenRight.png"));
                        else
                            img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/SteeringDriven.png"));
                    }
                    break;

                case EnumAxleType.IndependentPrimarySteering:
                    if (!RightSteer)
                        img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/IndependentSteering.png"));
                    else
                        img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/IndependentSteeringRight.png"));
                    break;

                case EnumAxleType.SecondarySteering:
                    img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/OtherSteering.png"));
                    break;

                case EnumAxleType.SecondarySteeringDriven:
                    img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/SecondarySteeringDriven.png"));
                    break;

                case EnumAxleType.NonSteering:
                    if (Driven)
                        img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/NonSteeringDr.png"));
                    else if (!Driven)
                        img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/NonSteering.png"));
                    break;

                case EnumAxleType.TagAxle:
                case EnumAxleType.IndependentTagAxle:
                    img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/TAG.png"));
                    break;

                case EnumAxleType.NonSteeringSingleWheel:
                    img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/NonSteeringSingleWheel.png"));
                    break;

                case EnumAxleType.IndependentSecondarySteering:
                    img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/IndependentSecondarySteering.png"));
                    break;

                case EnumAxleType.NonSteeringSingleWheelDriven:
                    img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/NonSteeringSingleWheelDriven.png"));
                    break;

                case EnumAxleType.IndependentNonSteering:
                    img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/IndependentNonSteering.png"));
                    break;

                // Same fallback as the live drawing: every kind not listed gets the driven
                // non-steering image.
                default:
                    img = new BitmapImage(new Uri("pack://application:,,,/VectorAxle;component/Images/NonSteeringDr.png"));
                    break;


            }
            var image = new Image() { Margin = new Thickness(15), Source = img };
            // HighQuality scaling keeps the bitmap smooth as AxleBox scales it to the tile.
            RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.HighQuality);
            // The right-hand images are already drawn right-hand, so a flip left on the Viewbox by
            // RightSteer is taken off.
            AxleBox.RenderTransform = new ScaleTransform(1, 1);
            AxleBox.Child = image;
        }

        #endregion

        #region Mouse
        public event System.EventHandler Click;

        /// <summary>
        /// Raises Click with this Axle as sender and empty arguments; e.Handled is left unset, so
        /// the press keeps routing.
        /// </summary>
        public void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)

        { 
            Click?.Invoke(this, EventArgs.Empty);
        }

        #endregion




        /// <summary>
        /// Accepts a value only above -1000 and not NaN. SetLeftRightToe skips any side whose value
        /// fails, so passing -1000 or NaN leaves that side's rotation as it was. Example: -999.5
        /// passes and -1000 fails.
        /// </summary>
        private bool ValueIsValid(double value)
        {


            return value > -1000 && !double.IsNaN(value);
        }

        /// <summary>
        /// Applies toe to the current child. Non-steering drawings turn as a whole by half the
        /// right-minus-left difference, and only when both sides are valid. Steering, secondary and
        /// tag drawings set each wheel separately from whichever sides are valid. A bitmap child
        /// matches none of the types and is not rotated.
        /// </summary>
        private void SetLeftRightToe((double, double) toe)
        {
            if (AxleBox.Child == null)
                return;

            // L: Item1
            // R: Item2
            if (ValueIsValid(toe.Item1) && ValueIsValid(toe.Item2))
            {
                // Example: L 0.2 and R 0.6 give (0.6 - 0.2) / 2 = 0.2; equal toes give 0, so no
                // rotation.
                var degrees = (toe.Item2 - toe.Item1) / 2;
                if(AxleBox.Child is NonSteeringDr nonSteeringDr)
                {
                    nonSteeringDr.SetOutOfSquareRotation(degrees);
                    // Returning stops a non-steering child from reaching the per-side branches
                    // below.
                    return;
                }
                else if (AxleBox.Child is IndependentNonSteering independentNonSteering)
                {
                    independentNonSteering.SetOutOfSquareRotation(degrees);
                    return;
                }
                else if ( AxleBox.Child is NonSteering nonSteering)
                {
                    nonSteering.SetOutOfSquareRotation(degrees);
                    return;
                }
                else if (AxleBox.Child is NonSteeringSingleWheel nonSteeringSingleWheel)
                {
                    nonSteeringSingleWheel.SetOutOfSquareRotation(degrees);
                    return;
                }
                else if (AxleBox.Child is NonSteeringSingleWheelDriven nonSteeringSingleWheelDriven)
                {
                    nonSteeringSingleWheelDriven.SetOutOfSquareRotation(degrees);
                    return;
                }
            }
            // Also reached when one side failed ValueIsValid. A non-steering child then gets no
            // rotation, since the branches below test only steering, secondary and tag types.
            if (ValueIsValid(toe.Item2))
            {
                if (AxleBox.Child is Steering steering)
                {
                    steering.SetRightToeRotation(toe.Item2);
                }
                else if (AxleBox.Child is IndependentSteering independentSteering)
                {
                    independentSteering.SetRightToeRotation(toe.Item2);
                }
                else if (AxleBox.Child is IndependentSecondarySteering independentSecondarySteering)
                {
                    independentSecondarySteering.SetRightToeRotation(toe.Item2);
                }
                else if (AxleBox.Child is SteeringDriven steeringDriven)
                {
                    steeringDriven.SetRightToeRotation(toe.Item2);
                }


                // These checks are separate ifs rather than part of the else chain, so each one is
                // tested even after a primary steering match.
                if (AxleBox.Child is OtherSteering otherSteering)
                {
                    otherSteering.SetRightToeRotation(toe.Item2);
                }

                if (AxleBox.Child is OtherSteeringDr otherSteeringDr)
                {
                    otherSteeringDr.otherSteering.SetRightToeRotation(toe.Item2);
                }

                if(AxleBox.Child is TAG tagAxle)
                {
                    tagAxle.SetRightToeRotation(toe.Item2);
                }
            }

            // Left toe follows the same type tests, fed from Item1.
            if(ValueIsValid(toe.Item1))
            {

                if (AxleBox.Child is Steering steering)
                {
                    steering.SetLeftToeRotation(toe.Item1);
                }
                else if (AxleBox.Child is IndependentSteering independentSteering)
                {
                    independentSteering.SetLeftToeRotation(toe.Item1);
                }
                else if (AxleBox.Child is IndependentSecondarySteering independentSecondarySteering)
                {
                    independentSecondarySteering.SetLeftToeRotation(toe.Item1);
                }
                else if (AxleBox.Child is SteeringDriven steeringDriven)
                {
                    steeringDriven.SetLeftToeRotation(toe.Item1);
                }

                if (AxleBox.Child is OtherSteering otherSteering)
                {
                    otherSteering.SetLeftToeRotation(toe.Item1);
                }

                if (AxleBox.Child is OtherSteeringDr otherSteeringDr)
                {
                    otherSteeringDr.otherSteering.SetLeftToeRotation(toe.Item1);
                }

                if (AxleBox.Child is TAG tagAxle)
                {
                    tagAxle.SetLeftToeRotation(toe.Item1);
                }
            }
        }
    }
}
