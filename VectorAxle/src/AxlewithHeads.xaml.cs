/*
 * Shows an axle picture with a measuring head on each side, choosing the picture from an integer
 * axle code. Setting AxleType replaces the child of AxleBox, reloads both head bitmaps and hides
 * both head boxes. ShowHeads then makes either box visible, so it has to be called after AxleType.
 * Driven is read only while AxleType is being set, so it must be assigned first.
 */
namespace VectorAxle
{
    using System.Windows;
    using System.Windows.Controls;
    
    using CALVENIA.WPFUtilities;
    
    /// <summary>
    /// Interaction logic for AxlewithHeads.xaml
    /// </summary>
    public partial class AxlewithHeads : UserControl
    {
        /// <summary>
        /// Integer values match the AxleType codes. IndependentTagAxle (7) shares the tag picture;
        /// NumberOfEnumAxleType (8) has no picture of its own and falls to the driven non-steering
        /// picture.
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
            NumberOfEnumAxleType,
            /// <summary>
            /// Members take their ordinal position as their value, so NonSteeringSingleWheel is 9
            /// and NonSteeringSingleWheelDriven is 10, matching the setter's last two numeric
            /// branches.
            /// </summary>
            NonSteeringSingleWheel,
            NonSteeringSingleWheelDriven
        }
        /// <summary>
        /// Changing this after AxleType has been set does not redraw the picture; the new value
        /// counts only at the next AxleType assignment.
        /// </summary>
        public bool Driven = false;
        public int FrameNumber = 1;
        /// <summary>
        /// Starts at 0, but AxleBox stays empty until AxleType is assigned, because only the setter
        /// builds a picture.
        /// </summary>
        private int _type = 0;
        public AxlewithHeads()
        {
            InitializeComponent();
        }
        public int AxleType
        {
            get
            {
                return _type;
            }

            set
            {
                // Any int is accepted; values without their own branch, such as 8 or negatives,
                // get the driven non-steering picture.
                _type = value;
                // Every assignment builds a new control, even when the value is unchanged, and
                // that control replaces the previous child of AxleBox.
                if (_type == 0)
                {
                    AxleBox.Child = new Steering();
                    
                }
                else if (_type == 1)
                {
                    AxleBox.Child = new OtherSteering();
                }
                else if (_type == 2)
                
                {
                    // For example, with Driven true, setting AxleType to 2 shows NonSteeringDr;
                    // with Driven false it shows NonSteering.
                    if (Driven == true)
                    {
                    AxleBox.Child = new NonSteeringDr();
                    }
                    else
                    {
                        AxleBox.Child = new NonSteering();
                    }
                }
                else if (_type == 3 || _type == 7)
                {
                    AxleBox.Child = new TAG();
                }

                else if (_type == 4)
                {
                    AxleBox.Child = new IndependentSteering();
                }

                else if (_type == 5)
                {
                    AxleBox.Child = new IndependentSecondarySteering();
                }

                else if (_type == 6)
                {
                    AxleBox.Child = new IndependentNonSteering();
                }
                else if (_type == 9)
                {
                    AxleBox.Child = new NonSteeringSingleWheel();
                }
                else if (_type == 10)
                {
                    AxleBox.Child = new NonSteeringSingleWheelDriven();
                }
                else
                {
                    AxleBox.Child = new NonSteeringDr();
                }

                LeftHead.Source = ResourceHelper.LoadBitmapFromResource("Images/MeasuringHeadLeft.bmp");
                RightHead.Source = ResourceHelper.LoadBitmapFromResource("Images/MeasuringHeadRight.bmp");
                // Only code 0 sets the head margins, to a top offset of 20. Other codes leave the
                // margins as they were, so an earlier 0 keeps its offset.
                if (_type == 0)
                {
                    LeftHead.Margin = new Thickness(0, 20, 0, 0);
                    RightHead.Margin = new Thickness(0, 20,0, 0);
                }
                // Both boxes are hidden on every set, so any earlier ShowHeads call must be
                // repeated.
                LeftBox.Visibility = System.Windows.Visibility.Hidden;
                RightBox.Visibility = System.Windows.Visibility.Hidden;
            }
        }
        /// <summary>
        /// Each flag sets one side on its own: true makes that box visible, false hides it.
        /// </summary>
        public void ShowHeads(bool left, bool right)
        {
            if (left == true)
            {
                LeftBox.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Hidden keeps the box's layout space, so the axle picture does not shift when a
                // head is toggled.
                LeftBox.Visibility = System.Windows.Visibility.Hidden;
            }
            if (right == true)
            {
                RightBox.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                RightBox.Visibility = System.Windows.Visibility.Hidden;
            }
        }
    }
}
