/*
 * A clickable picture of one piece of a vehicle frame, either a frame member or an axle depending
 * on which constructor is used, with a distance label. Axle instances keep their type, driven
 * flag, axle number, frame number and frame criteria id as read-only state. Frame members show a
 * wide or narrow member image. Frame members write the distance into the left label and axles into
 * the right label, and the unused label is hidden. SetSize scales the image from a
 * pixels-per-metre value, and mouse presses and releases are re-raised as ClickedMe and
 * ReleasedMe.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// Interaction logic for FrameComponent.xaml
    /// </summary>
    public partial class VehicleFrameComponent
    {
        /// <summary>
        /// Raised with this component as sender and empty EventArgs; the handler decides what a
        /// press or a release means.
        /// </summary>
        public event EventHandler ClickedMe;
        public event EventHandler ReleasedMe;

        /// <summary>
        /// The type most recently set
        /// </summary>
        private FrameMemberType _componentType;
        
        /// <summary>
        /// This initial instance is replaced in every constructor by one of the two label blocks
        /// from the XAML. DistanceText, SetDistance and ShowDistanceText all write to whichever
        /// block was chosen.
        /// </summary>
        private readonly TextBlock _activeTextBlock = new TextBlock();
        /// <summary>
        /// Raw value stored by SetDistance; Distance reports it rounded to one decimal.
        /// </summary>
        private double _distance;
        private bool _isAxle;
        private bool _showDistanceText = true;
        /// <summary>
        /// These read-only fields are assigned only by the axle constructor. Frame-member instances
        /// keep the default values.
        /// </summary>
        private readonly int _frameNumber;        // what frame does axle go onto
        private readonly AxleTypes _myAxleType;   // what axle type is it
        private readonly bool _myDriven;        // driven
        private readonly int _myFrameCriteriaId;
        /// <summary>
        /// Starts at 1, so a frame-member instance still reports axle number 1.
        /// </summary>
        private readonly int _myAxleNr = 1;

        /// <summary>
        /// Default
        /// </summary>
        public VehicleFrameComponent()
        {
            InitializeComponent();
            // The narrow type is recorded before any picture is loaded. A later
            // SetPicture(FrameMemberNarrow) still loads the image, because Source is still null.
            _componentType = FrameMemberType.FrameMemberNarrow;
            _activeTextBlock = textBlockDistanceLeft;
            textBlockDistanceRight.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="componentType">What kind of component to create</param>
        public VehicleFrameComponent(FrameMemberType componentType)
        {
            // InitializeComponent must run first so that imageComponent and both labels exist.
            InitializeComponent();
            _activeTextBlock = textBlockDistanceLeft;
            textBlockDistanceRight.Visibility = System.Windows.Visibility.Hidden;
            // Source is still null at this point, so the picture loads even when componentType
            // equals the field's starting value.
            SetPicture(componentType);
        }

        /// <summary>
        /// New axle component
        /// </summary>
        /// <param name="type"></param>
        /// <param name="driven"></param>
        /// <param name="AxleNumber"></param>
        /// <param name="frameNumber"></param>
        public VehicleFrameComponent(AxleTypes type, bool driven, int AxleNumber, int frameNumber, int frameId)
        {
            InitializeComponent();
            _myAxleType = type;
            _myDriven = driven;
            _myAxleNr = AxleNumber;
            _myFrameCriteriaId = frameId;
            // Marks the component as an axle, so SetSize gives it a full one-metre height.
            _isAxle = true;
            _frameNumber = frameNumber;
            // Axles show their distance on the right label; frame members use the left one.
            _activeTextBlock = textBlockDistanceRight;
            textBlockDistanceLeft.Visibility = System.Windows.Visibility.Hidden;
            SetPicture(type, driven);

        }

        /// <summary>
        /// New axle component from the axle's criteria
        /// </summary>
        public VehicleFrameComponent(AxleCriteria axleCriteria, int frameNumber)
            : this((AxleTypes)axleCriteria.AxleType, axleCriteria.Driven, axleCriteria.AxleNumber, frameNumber, axleCriteria.FrameCriteriaId)
        {
        }

        /// <summary>
        /// The distance
        /// </summary>
        public double Distance { get => System.Math.Round(_distance, 1); }
        /// <summary>
        /// Height of image display
        /// </summary>
        public double ImageComponentHeight { get => imageComponent.Height; }
        /// <summary>
        /// Width of image display
        /// </summary>
        public double ImageComponentWidth { get => imageComponent.Width; }
        /// <summary>
        /// Where does the image start, in the x coordinate
        /// </summary>
        public double ImageComponentOffset { get => (double)imageComponent.GetValue(Canvas.LeftProperty); }

        /// <summary>
        /// Distance to draw text
        /// </summary>
        public string DistanceText
        {
            get { return _activeTextBlock.Text; }
            set
            {
                _activeTextBlock.Text = value;
            }
        }

        /// <summary>
        /// Is the component an axle
        /// </summary>
        public bool IsAxle { get => _isAxle; set => _isAxle = value; }

        /// <summary>
        /// What axle type is it
        /// </summary>
        public AxleTypes AxleType { get => _myAxleType; }
        /// <summary>
        /// Driven
        /// </summary>
        public bool Driven { get => _myDriven; }
        /// <summary>
        /// What axle nr is it
        /// </summary>
        public int AxleNumber { get => _myAxleNr; }

        /// <summary>
        /// This is the frame number
        /// </summary>
        public int FrameNumber { get => _frameNumber; }

        public int FrameCriteriaId { get => _myFrameCriteriaId; }

        /// <summary>
        /// Are we showing the distance text
        /// </summary>
        public bool ShowDistanceText
        {
            get => _showDistanceText;
            set
            {
                // Only the active label is toggled; the other label stays hidden, as the
                // constructor left it.
                _showDistanceText = value;
                if (_showDistanceText)
                {
                    _activeTextBlock.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    _activeTextBlock.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Turn this frame into an axle (double whammy, but c'est la vie)
        /// </summary>
        /// <param name="type">What type of axle</param>
        /// <param name="driven">Is it driven</param>
        public void SetPicture(AxleTypes type, bool driven)
        {
            // An exception from building the image is caught and ignored, and the previous picture
            // stays in place.
            try
            {
                // A type with no case here leaves the current image unchanged. The driven flag
                // only matters for the OtherSteering, NonSteeringDm, NonSteeringTag and
                // NonSteeringSelectable groups.
                switch (type)
                {
                    // All four independent non-steering variants share one image, whatever driven
                    // says.
                    case AxleTypes.IndependentNonSteering:
                    case AxleTypes.IndependentNonSteeringDM:
                    case AxleTypes.IndependentNonSteeringTag:
                    case AxleTypes.IndependentNonSteeringLift:
                        imageComponent.Source = new BitmapImage(new Uri("/CALVENIA.WPFUtilities;component/Images/IndependentNonSteeringNoAir.png", UriKind.RelativeOrAbsolute));
                        break;
                    case AxleTypes.OtherSteering:
                    case AxleTypes.OtherSteeringDM:
                        if (driven)
                        {
                            imageComponent.Source = new BitmapImage(new Uri("/CALVENIA.WPFUtilities;component/Images/OtherSteeringDrNoAir.png", UriKind.RelativeOrAbsolute));
                        }
                        else
                        {
                            imageComponent.Source = new BitmapImage(new Uri("/CALVENIA.WPFUtilities;component/Images/otherSteeringNoAir.png", UriKind.RelativeOrAbsolute));
                        }

                        break;
                    case AxleTypes.NonSteeringND:
                        imageComponent.Source = new BitmapImage(new Uri("/CALVENIA.WPFUtilities;component/Images/NonSteeringNdNoAir.png", UriKind.RelativeOrAbsolute));
                        break;
                    case AxleTypes.NonSteeringDm:
                        if (driven)
                        {
                            imageComponent.Source = new BitmapImage(new Uri("/CALVENIA.WPFUtilities;component/Images/NonSteeringDrDMNoAir.png", UriKind.RelativeOrAbsolute));
                        }
                        else
                        {
                            imageComponent.Source = new BitmapImage(new Uri("/CALVENIA.WPFUtilities;component/Images/NonSteeringNdDMNoAir.png", UriKind.RelativeOrAbsolute));
                        }
                        break;
                    case AxleTypes.NonSteeringTag:
                        if (driven)
                        {
                            imageComponent.Source = new BitmapImage(new Uri("/CALVENIA.WPFUtilities;component/Images/TagDrNoAir.png", UriKind.RelativeOrAbsolute));
                        }
                        else
                        {
                            imageComponent.Source = new BitmapImage(new Uri("/CALVENIA.WPFUtilities;component/Images/TagNdNoAir.png", UriKind.RelativeOrAbsolute));
                        }
                        break;
                    case AxleTypes.NonSteeringSelectable:
                        if (driven)
                        {
                            imageComponent.Source = new BitmapImage(new Uri("/CALVENIA.WPFUtilities;component/Images/NonSteeringDrNoAir.png", UriKind.RelativeOrAbsolute));
                        }
                        else
                        {
                            imageComponent.Source = new BitmapImage(new Uri("/CALVENIA.WPFUtilities;component/Images/NonSteeringNdNoAir.png", UriKind.RelativeOrAbsolute));
                        }
                        break;
                    // Lift axles always use the driven non-steering image, whatever driven says.
                    case AxleTypes.NonSteeringLift:
                        imageComponent.Source = new BitmapImage(new Uri("/CALVENIA.WPFUtilities;component/Images/NonSteeringDrNoAir.png", UriKind.RelativeOrAbsolute));
                        break;
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Convert this frame to a frame member
        /// </summary>
        /// <param name="componentType">What kind of frame member</param>
        public void SetPicture(FrameMemberType componentType)
        {
            // Reloads only when the type changes or no image exists yet. For example, calling
            // SetPicture(FrameMemberWide) twice creates only one BitmapImage.
            if (_componentType != componentType || imageComponent.Source == null)
            {
                _componentType = componentType;
                // Any other value records the new type but leaves the image as it was.
                switch (componentType)
                {
                    case FrameMemberType.FrameMemberWide:
                        imageComponent.Source = new BitmapImage(new Uri("/CALVENIA.WPFUtilities;component/Images/FrameMemberWideNoAir.png", UriKind.RelativeOrAbsolute));
                        break;
                    case FrameMemberType.FrameMemberNarrow:
                        imageComponent.Source = new BitmapImage(new Uri("/CALVENIA.WPFUtilities;component/Images/FrameMemberSmalNoAir.png", UriKind.RelativeOrAbsolute));
                        break;
                }
            }
        }


        /// <summary>
        /// Stores the raw value and shows it with one decimal in the current culture's format. For
        /// example, 2.36 shows as 2.4, with the culture's decimal separator.
        /// </summary>
        public void SetDistance(double distance)
        {
            _distance = distance;
            _activeTextBlock.Text = _distance.ToString("f1");
        }

        /// <summary>
        /// Doesn't move the canvas, but simply makes the object larger or smaller
        /// </summary>
        /// <param name="oneMeterInPixels"></param>
        public void SetSize(double oneMeterInPixels, double ratioBetweenHeightAndWidth)
        {
            // Width is one metre in pixels times the ratio. For example, 100 px per metre and a
            // ratio of 0.5 give a width of 50.
            imageComponent.Width = oneMeterInPixels * ratioBetweenHeightAndWidth;
            if (!_isAxle)
            {
                // Frame members are drawn at a fixed fraction of a metre's height; at 100 px per
                // metre this is about 23.9 px.
                imageComponent.Height = oneMeterInPixels / 4.1875;
            }
            else
            {
                // Axles are drawn one metre tall, for example 100 px at 100 px per metre.
                imageComponent.Height = oneMeterInPixels;
            }
        }

        public FrameMemberType FrameMemberType
        {
            get => _componentType;
        }

        /// <summary>
        /// Fires on a press of any mouse button over the control.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ClickedMe?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Fires on the release of any mouse button over the control, so ReleasedMe can come
        /// without a matching ClickedMe if the press started elsewhere.
        /// </summary>
        private void UserControl_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReleasedMe?.Invoke(this, new EventArgs());
        }
    }
}
