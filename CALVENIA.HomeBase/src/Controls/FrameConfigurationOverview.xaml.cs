/*
 * Draws a vehicle frame on the canvas named canvasContainer, with the frame's length running top
 * to bottom at a shared pixels-per-metre scale. It adds labelled dimension brackets A, B and C for
 * the total, cab tower and throat lengths, and places frame members and axles that the user can
 * drag along the frame. A new FrameConfiguration, set through the dependency property or through
 * Initialize, takes the old components off the canvas, computes the scale in SetSize, redraws the
 * frame path and the brackets, and then adds the members again; SetFrameConfiguration also adds
 * the axles from AxleConfiguration. The scale, offsets and widthRatio are fields that every
 * drawing and placement step reads, so SetSize must run before members or axles are added. A drag
 * starts at a component's ClickedMe event and moves with the canvas MouseMove; on release, a frame
 * member dropped in the throat area is deleted.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.WPFUtilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using FrameType = CALVENIA.HomeBase.cs.FrameType;
using FrameMemberType = CALVENIA.WPFUtilities.FrameMemberType;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for FrameConfigurationOverview.xaml
    /// </summary>
    public partial class FrameConfigurationOverview : UserControl
    {
        #region variables
        /// <summary>
        /// These flags gate dragging in comp_clickedMe. A click on a frame member starts a drag
        /// only while EnableFrameMember is true, and a click on an axle only while EnableAxles is
        /// true. AddAxlesFromAxleConfiguration turns EnableAxles on for each frame it reads.
        /// </summary>
        public bool EnableFrameMember { get; set; } = false;
        public bool EnableAxles { get; set; } = false;
        /// <summary>
        /// When true, AddAxle gives each new axle a tooltip showing tooltipContent, placed relative
        /// to the axle. When false, axles get no tooltip.
        /// </summary>
        public bool EnableToolTip { get; set; } = false;

        /// <summary>
        /// Left canvas X of the frame path. AddVehicleImage sets it to the centred path position
        /// plus margin, and brackets and frame members are placed relative to it.
        /// </summary>
        private double offsetVehiclePath;
        /// <summary>
        /// Frame length in pixels: the canvas height minus the margin at both ends.
        /// ResizeFrameImage sets it, and AddVehicleImage shortens it while HasAxles is true.
        /// </summary>
        private double vehicleLengthPixles;
        private double vehicleLengthInMeters;
        /// <summary>
        /// Pixels per metre of frame length. SetSize(Size, FrameConfiguration) first sets it from
        /// the full height, then ResizeFrameImage recomputes it from vehicleLengthPixles. Example:
        /// height 600, margin 20 and a 12 m frame give 560 / 12 ≈ 46.67.
        /// </summary>
        private double oneMeterInPixels;
        /// <summary>
        /// Both places that set the scale keep this equal to oneMeterInPixels. Distances in metres
        /// are converted to and from canvas Y with this value.
        /// </summary>
        private double originalOneMeterPixel;
        /// <summary>
        /// Cab tower and throat lengths in pixels at the current scale, together with their metre
        /// values below. The brackets and the throat-area delete test in CheckRemoveComponent read
        /// the pixel values.
        /// </summary>
        private double cabTowerLengthPixels;
        private double throatLengthPixels;
        private double throatLength;
        private double cabTowerLength;

        private double componentWidth;
        private double offsetCompnents;
        private double offsetLengthLines;
        private double offsetLengthLinesEnd;

        /// <summary>
        /// Parts of bracket A (total length): two horizontal end lines, plus two vertical segments,
        /// one above and one below the label. They are created once and only repositioned after
        /// that; hasTotalLengthLines records whether they are in the canvas.
        /// </summary>
        private Line _topLine = new Line();
        private Line _topSegmentLine = new Line();
        private Line _rearSegmentLine = new Line();
        private Line _bottomLine = new Line();
        private TextBlock _tbTotalLine = new TextBlock();

        /// <summary>
        /// Parts of bracket B (cab tower length), built the same way as bracket A and tracked by
        /// hasCabTowerLengthLines.
        /// </summary>
        private Line topCabTowerLengthLine = new Line();
        private Line topCabTowerLengthSegmentLine = new Line();
        private Line rearCabTowerLengthSegmentLine = new Line();
        private Line bottomCabTowerLengthLine = new Line();
        private TextBlock tbCabTowerLength = new TextBlock();

        /// <summary>
        /// Parts of bracket C (throat length), built the same way and tracked by
        /// hasThroatLengthLines.
        /// </summary>
        private Line topThroatLengthLine = new Line();
        private Line topThroatLengthSegmentLine = new Line();
        private Line rearThroatLengthSegmentLine = new Line();
        private Line bottomThroatLengthLine = new Line();
        private TextBlock tbThroatLength = new TextBlock();

        /// <summary>
        /// Draws the frame Path for each frame type and supplies the widths used to place the
        /// brackets (CabTowerWidth, ThroatWidth, NarrowingMod). SetSize(Size, FrameConfiguration)
        /// replaces it for each new configuration.
        /// </summary>
        private LaserAMFrameUtils util = new LaserAMFrameUtils();
        private FrameConfiguration frameConfiguration = new FrameConfiguration();
        /// <summary>
        /// Every member and axle currently tracked for resizing, repositioning and removal. It is
        /// cleared for each new configuration.
        /// </summary>
        private List<VehicleFrameComponent> vehicleFrameComponents = new List<VehicleFrameComponent>();
        /// <summary>
        /// The frame drawing currently in the canvas. AddVehicleImage removes it and adds a new
        /// Path each time, so other code reads the path through this field instead of keeping its
        /// own reference.
        /// </summary>
        private Path vehiclePath = new Path();
        /// <summary>
        /// The component being dragged. comp_clickedMe sets it, and it is null while no drag is
        /// active; MouseMove does nothing while it is null.
        /// </summary>
        private VehicleFrameComponent currentVehicleFrameComponent = null;
        private ToolTip componentInformation = new ToolTip();

        /// <summary>
        /// Texts shown beside brackets A, B and C.
        /// </summary>
        private string totalLengthLabel = "A";
        private string cabTowerLengtLabel = "B";
        private string throatLengthLabel = "C";
        private string tooltipContent = "Click and drag the axle while keeping the mouse pressed";

        /// <summary>
        /// Multiplies the metre scale to give a component's width (oneMeterInPixels * widthRatio).
        /// Initialize and SetFrameConfiguration reset it to 3.28. AddVehicleImage lowers it to 2.28
        /// when the frame would pass the right edge, and it stays there until the next reset.
        /// </summary>
        private double widthRatio = 2.26;
        /// <summary>
        /// Canvas Y of the frame's front end; the frame path, the bracket tops and the member tops
        /// start here. Only Initialize sets it.
        /// </summary>
        private double topOffset = 0;
        /// <summary>
        /// Canvas Y where the next stacked axle goes. Each axle added through AddAxle moves it down
        /// by that axle's height, and a new configuration resets it to 0.
        /// </summary>
        private double nextAxleComponentYLocation = 0;
        /// <summary>
        /// Y of the mouse inside the grabbed component at the moment of the click. It is subtracted
        /// during the drag so the grab point stays under the pointer.
        /// </summary>
        private double yOffsetClickInComp = 0;
        private double currentCompyYLoc = 0;

        // Margin added at app start
        private double margin = 0;
        /// <summary>
        /// The margin passed to Initialize. SetSize restores margin from this value, which undoes
        /// the half-metre margin set by AddAxlesFromAxleConfiguration.
        /// </summary>
        private double originalMargin = 0;

        /// <summary>
        /// Left X of the frame path before the margin is added. AddVehicleImage recomputes it to
        /// centre the path horizontally.
        /// </summary>
        private double leftOffsetVehiclepath = 44;

        /// <summary>
        /// Record whether each bracket group is in canvasContainer.Children. The Add methods check
        /// these flags so no element is added twice, which WPF rejects with an exception; the
        /// Remove methods clear them.
        /// </summary>
        private bool hasCabTowerLengthLines = false;
        private bool hasThroatLengthLines = false;
        private bool hasTotalLengthLines = false;
        /// <summary>
        /// Only ValidateSizeAndLength sets this true. AddVehicleImage resets it to false before
        /// testing it.
        /// </summary>
        private bool outGrowSpace = false;
        private bool hasLoaded = false;

        /// <summary>
        /// Drawing order: the frame path (5) lies above frame members (4), which lie above axles
        /// (3). The path is made hit-test invisible so clicks still reach the components under it.
        /// </summary>
        private int zIndexVehiclePath = 5;
        private int zIndexFrameMember = 4;
        private int zIndexAxle = 3;
        #endregion

        #region constructors
        public FrameConfigurationOverview()
        {
            InitializeComponent();

            // Without this the frame path, drawn on top, would swallow the mouse-down events that
            // start a drag. The setting applies to this initial Path. AddVehicleImage
            // replaces the Path and sets the flag again on each new one.
            vehiclePath.IsHitTestVisible = false;
        }

        public FrameConfigurationOverview(double height, FrameConfiguration frameConfiguration)
        {
            InitializeComponent();
        }
        #endregion

        #region Dependency properties
        /// <summary>
        /// The default is a Y-shaped configuration with no components. Because it is a
        /// reference-type default in the metadata, one instance is shared by every control that
        /// keeps the default, and the change callback does not run for it.
        /// </summary>
        public static readonly DependencyProperty FrameConfigurationProperty = DependencyProperty.Register(
            nameof(FrameConfiguration),
            typeof(FrameConfiguration),
            typeof(FrameConfigurationOverview),
            new PropertyMetadata(
                new FrameConfiguration(10, 1, 1, FrameType.YShaped, new List<VehicleFrameComponentHelper>()),
                new PropertyChangedCallback(OnSetFrameConfiguration)));

        /// <summary>
        /// Setting this property adds the axles through OnSetAxleConfiguration.
        /// </summary>
        public static readonly DependencyProperty AxleConfigurationProperty = DependencyProperty.Register(
            nameof(AxleConfiguration),
            typeof(AxleConfiguration),
            typeof(FrameConfigurationOverview),
            new PropertyMetadata(
                new AxleConfiguration(),
                new PropertyChangedCallback(OnSetAxleConfiguration)));
        #endregion

        #region axles
        /// <summary>
        /// True once axles have been loaded. While it is true, axles are shown and enabled when
        /// added, and AddVehicleImage shortens the drawn frame.
        /// </summary>
        public bool HasAxles { get; set; }

        /// <summary>
        /// Returns the field itself, not a copy, so callers see later additions and removals.
        /// </summary>
        public List<VehicleFrameComponent> VehicleFrameComponents
        {
            get { return vehicleFrameComponents; }
        }
        #endregion
        
        /// <summary>
        /// Sets up the control for an explicit size. The margin becomes both the top offset and the
        /// base margin, state left from a previous configuration is reset, the old components are
        /// taken off the canvas, the frame is drawn at the given size, and the members from the
        /// configuration are added. Axles are not added here.
        /// </summary>
        public void Initialize(Size size, FrameConfiguration useFrameConfiguration, double useMargin)
        {
            topOffset = useMargin;
            margin = useMargin;
            originalMargin = useMargin;

            nextAxleComponentYLocation = 0;
            leftOffsetVehiclepath = 44;
            widthRatio = 3.28;

            frameConfiguration = useFrameConfiguration;

            offsetCompnents = 5;

            // Must come before SetSize, which clears the list. If the order were reversed, the old
            // components would stay on the canvas with nothing tracking them.
            RemoveFrameComponents();
            outGrowSpace = false;

            SetSize(new Size(size.Width, size.Height), frameConfiguration);
            AddFrameMembers();
        }

        public FrameConfiguration FrameConfiguration
        {
            get => (FrameConfiguration)GetValue(FrameConfigurationProperty);
            set => SetValue(FrameConfigurationProperty, value);
        }

        /// <summary>
        /// Runs when FrameConfiguration changes to a new non-null object and redraws everything
        /// from it. A value that is not a FrameConfiguration, null included, is ignored.
        /// </summary>
        private static void OnSetFrameConfiguration(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            if (dependencyObject is FrameConfigurationOverview navigationExample)
            {
                if (e.NewValue is FrameConfiguration enteredValue)
                {
                    navigationExample.SetFrameConfiguration(enteredValue);
                }
            }
        }

        public AxleConfiguration AxleConfiguration
        {
            get => (AxleConfiguration)GetValue(AxleConfigurationProperty);
            set => SetValue(AxleConfigurationProperty, value);
        }

        /// <summary>
        /// Loads the axles of a newly set AxleConfiguration. A value that is not an
        /// AxleConfiguration, null included, is not forwarded.
        /// </summary>
        private static void OnSetAxleConfiguration(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            if (dependencyObject is FrameConfigurationOverview navigationExample)
            {
                if (e.NewValue is AxleConfiguration enteredValue)
                {
                    navigationExample.AddAxlesFromAxleConfiguration(enteredValue);
                }
            }
        }


        /// <summary>
        /// Adds one axle control for each axle of each frame in the configuration. They are all
        /// stacked from the top, because distance 0 is passed. Throws when the control's
        /// AxleConfiguration property is null, and does nothing when Frames is null.
        /// </summary>
        public void AddAxlesFromAxleConfiguration(AxleConfiguration axleConfiguration)
        {
            if (AxleConfiguration == null)
            {
                throw new ArgumentNullException("axleConfiguration", "Can't iterate a null AxleConfiguration");
            }

            if (axleConfiguration.Frames != null)
            {
                //For other frames and axles
                if (axleConfiguration.Frames[0].Axles.Count > 0 && !HasAxles)
                {
                    // On the first load that has axles, margin becomes half a metre of canvas
                    // height (600 px for a 12 m frame gives 25 px). The frame is then redrawn, and
                    // because HasAxles is now true the redraw shortens it.
                    HasAxles = true;
                    margin = canvasContainer.Height / vehicleLengthInMeters / 2;
                    AddVehicleImage();
                }

                foreach (CALVENIA.HomeBase.Data.FrameType frameType in axleConfiguration.Frames)
                {
                    HasAxles = true;
                    EnableAxles = true;
                    // Axles and the A/B/C brackets are not shown together. The brackets come back
                    // the next time SetSize runs DrawTextDistances.
                    HideDistanceLines();

                    foreach (AxleType axle in frameType.Axles)
                    {
                        // Passing 0 as the distance makes AddAxle stack this axle below the
                        // previous one.
                        AddAxle((AxleTypes)axle.Type, 0, axle.Driven, axle.AxleNo, axle.FrameNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Applies a new configuration using whatever size is available: the control's own size,
        /// else the size of the ContentPresenter it is templated into, else a parent Grid's desired
        /// size. If none of these applies, no resize is done and the members are placed at the
        /// previous scale. Members and axles are added afterwards.
        /// </summary>
        public void SetFrameConfiguration(FrameConfiguration useFrameConfiguration)
        {
            nextAxleComponentYLocation = 0;
            leftOffsetVehiclepath = 44;
            widthRatio = 3.28;

            frameConfiguration = useFrameConfiguration;

            offsetCompnents = 5;

            RemoveFrameComponents();
            outGrowSpace = false;

            if (this.ActualHeight > 0 && this.ActualWidth > 0)
            {
                SetSize(new Size(this.ActualWidth, this.ActualHeight), useFrameConfiguration);
            }
            else if (this.TemplatedParent is ContentPresenter contentPress)
            {
                // With no arranged size, the presenter's larger desired dimension is used for both
                // width and height; for example, a desired size of 300×500 gives 500×500.
                double value = 0;
                value = contentPress.DesiredSize.Height;

                if (contentPress.DesiredSize.Width > value) value = contentPress.DesiredSize.Width;

                if (contentPress.ActualWidth > 0  && contentPress.ActualHeight > 0)
                { 
                    SetSize(new Size(contentPress.ActualWidth, contentPress.ActualHeight), useFrameConfiguration); 
                }
                else
                {
                    SetSize(new Size(value, value), useFrameConfiguration);
                }
            }
            else if (this.Parent is Grid containerInfo)
            {
                SetSize(new Size(containerInfo.DesiredSize.Width, containerInfo.DesiredSize.Height), useFrameConfiguration);
            }

            AddFrameMembers();
            AddAxlesFromAxleConfiguration(AxleConfiguration);
        }

        /// <summary>
        /// Hides the tooltip held in componentInformation as soon as the pointer enters it.
        /// </summary>
        private void componentInformation_MouseEnter(object sender, MouseEventArgs e)
        {
            componentInformation.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Derives the scale from the configuration for the given size, then calls SetSize(Size) to
        /// redraw. The scale here uses the full height, and ResizeFrameImage recomputes it with the
        /// margin. A FrameLength of zero gives an infinite or NaN scale rather than an exception,
        /// since this is double division.
        /// </summary>
        private void SetSize(Size size, FrameConfiguration useFrameConfiguration)
        {
            outGrowSpace = false;
            frameConfiguration = useFrameConfiguration;

            vehicleLengthInMeters = useFrameConfiguration.FrameLength;
            // Both callers have already taken the components off the canvas. Clearing the list
            // here leaves the component steps of SetSize(Size) with nothing to move on this path.
            vehicleFrameComponents.Clear();

            oneMeterInPixels = size.Height / useFrameConfiguration.FrameLength;
            originalOneMeterPixel = size.Height / useFrameConfiguration.FrameLength;

            throatLength = useFrameConfiguration.ThroatLength;
            cabTowerLength = useFrameConfiguration.CabTowerLength;

            cabTowerLengthPixels = cabTowerLength * oneMeterInPixels;
            throatLengthPixels = throatLength * oneMeterInPixels;

            util = new LaserAMFrameUtils(size.Height * vehicleLengthInMeters, 175);

            SetSize(size);
        }

        /// <summary>
        /// Changes the configuration in place and redraws it at the current canvas size. The list
        /// is not cleared, so existing members are resized, repositioned and given the matching
        /// picture, and any past the new length are dropped from the list.
        /// </summary>
        public void ChangeConfiguration(FrameType frameType, double frameLength, double useCabTowerLength, double useThroatLength)
        {
            frameConfiguration.FrameType = frameType;
            frameConfiguration.FrameLength = frameLength;
            frameConfiguration.CabTowerLength = useCabTowerLength;
            frameConfiguration.ThroatLength = useThroatLength;

            SetSize(new Size(canvasContainer.Width, canvasContainer.Height));
        }
        
        /// <summary>
        /// Redraw sequence, where order matters. ResizeFrameImage sets the scale and
        /// vehicleLengthPixles; AddVehicleImage then sets offsetVehiclePath and the bracket
        /// offsets, which the brackets and component positions read afterwards. A NaN width or
        /// height skips the redraw.
        /// </summary>
        protected void SetSize(Size size)
        {
            // Restores the base margin, so a half-metre margin set when axles were loaded does not
            // outlast this redraw.
            margin = originalMargin;

            canvasContainer.Width = size.Width;
            canvasContainer.Height = size.Height;

            if (canvasContainer.Width == 0 && canvasContainer.Height == 0)
            {
                //I dont know why we have no sizes, this is a fix for when is called from a 3D dialog box
                //but we have no idea why it calls the setsize funcion when hasn't been initialized yet
                canvasContainer.Measure(new Size(ActualWidth, ActualHeight));
            }

            if (!double.IsNaN(size.Width) && !double.IsNaN(size.Height))
            {
                ResizeFrameImage();
                AddVehicleImage();
                ResizeComponents(size);
                DrawTextDistances();
                UpdateComponentPosition();
                UpdateRemoveComponents();
            }
        }

        /// <summary>
        /// Draws the brackets each frame type has: A always; B and C for Combined; only C for
        /// YShaped, with B removed; and nothing besides A for Straight.
        /// </summary>
        private void DrawTextDistances()
        {
            AddTotalLengthLines();
            TotalLengthLine();

            switch (frameConfiguration.FrameType)
            {
                case FrameType.Combined:
                    CabTowerLengthLine();
                    AddCabTowerLengthLines();
                    ThroatLengthLine();
                    AddThroatLines();
                    break;
                case FrameType.YShaped:
                    if (hasCabTowerLengthLines == true)
                    {
                        RemoveCabTowerLengthLines();
                    }

                    ThroatLengthLine();
                    AddThroatLines();
                    break;
                case FrameType.Straight:
                    RemoveCabTowerLengthLines();
                    RemoveThroatLengthLines();
                    break;
            }
        }

        /// <summary>
        /// Puts each component's top at its distance converted to pixels plus margin, and lines up
        /// its left edge with the frame. Example: 3 m at 46.67 px per metre with margin 20 gives a
        /// top of 160.
        /// </summary>
        private void UpdateComponentPosition()
        {
            foreach (VehicleFrameComponent vehicleFrameComponent in vehicleFrameComponents)
            {
                Canvas.SetTop(vehicleFrameComponent, vehicleFrameComponent.Distance * originalOneMeterPixel + margin);

                // offsetAxle is 3 % of the component width, since 12 / (400 / w) = 0.03 w. With w
                // = 50 * 3.28 = 164 it is 4.92, and the left edge lands at offsetVehiclePath −
                // (62.63 + 46 − 7.38) = offsetVehiclePath − 101.25.
                double offsetAxle = (12 / (400 / (oneMeterInPixels * widthRatio)));
                Canvas.SetLeft(vehicleFrameComponent, offsetVehiclePath - ((152 * (oneMeterInPixels * widthRatio) / 398) + (46) - 1.5 * offsetAxle));
            }
        }

        /// <summary>
        /// Drops from the list every component whose distance is past the frame length.
        /// canvasContainer.Children is not changed here.
        /// </summary>
        private void UpdateRemoveComponents()
        {
            for (int i = 0; i <= vehicleFrameComponents.Count - 1; i++)
            {
                if (vehicleFrameComponents[i].Distance > frameConfiguration.FrameLength)
                {
                    vehicleFrameComponents.RemoveAt(i);
                    // Steps back so the element that shifted into index i is tested as well; for
                    // example, distances 2, 15 and 16 on a 12 m frame remove both 15 and 16.
                    i--;
                }
            }
        }

        /// <summary>
        /// Recomputes the scale from the canvas height minus the margin at both ends, then converts
        /// the cab tower and throat lengths with it. Example: 600 − 2·20 = 560 px over 12 m is
        /// about 46.67 px per metre.
        /// </summary>
        private void ResizeFrameImage()
        {
            vehicleLengthPixles = canvasContainer.Height - margin * 2;
            vehicleLengthInMeters = frameConfiguration.FrameLength;

            oneMeterInPixels = vehicleLengthPixles / vehicleLengthInMeters;

            originalOneMeterPixel = vehicleLengthPixles / frameConfiguration.FrameLength;

            throatLength = frameConfiguration.ThroatLength;
            cabTowerLength = frameConfiguration.CabTowerLength;

            cabTowerLengthPixels = cabTowerLength * oneMeterInPixels;
            throatLengthPixels = throatLength * oneMeterInPixels;
        }

        /// <summary>
        /// Updates each component to the current scale. Members also get the narrow or wide picture
        /// that matches their position.
        /// </summary>
        private void ResizeComponents(Size newSize)
        {
            foreach (VehicleFrameComponent vehicleFrameComponent in vehicleFrameComponents)
            {
                if (!vehicleFrameComponent.IsAxle)
                {
                    // Members behind the cab tower length use the narrow picture. Members at or
                    // in front of it use the wide picture. The same test appears in
                    // AddFrameMember and MoveCurrentComponent.
                    if ((vehicleFrameComponent.Distance * oneMeterInPixels) > cabTowerLength * oneMeterInPixels)
                    {
                        vehicleFrameComponent.SetPicture(FrameMemberType.FrameMemberNarrow);
                    }
                    else
                    {
                        vehicleFrameComponent.SetPicture(FrameMemberType.FrameMemberWide);
                    }
                }

                vehicleFrameComponent.SetSize(oneMeterInPixels, widthRatio);
            }
        }

        /// <summary>
        /// Takes every tracked component off the canvas but leaves the list as it is; SetSize(Size,
        /// FrameConfiguration) clears the list afterwards.
        /// </summary>
        private void RemoveFrameComponents()
        {
            foreach (VehicleFrameComponent vehicleFrameComponent in vehicleFrameComponents)
            {
                canvasContainer.Children.Remove(vehicleFrameComponent);
            }
        }
        
        /// <summary>
        /// Runs on release, and only ever deletes frame members, never axles. For Combined, a
        /// member is deleted when it lies wholly between cabTowerLengthPixels and that value plus
        /// throatLengthPixels: with 100 and 150 px, a 20 px member at top 130 (bottom 150) is
        /// deleted, while one at top 240 is kept. For YShaped, the test is whether the member's
        /// bottom lies between margin and throatLengthPixels.
        /// </summary>
        private void CheckRemoveComponent()
        {
            if (currentVehicleFrameComponent != null)
            {
                double componentTempYLocation = Canvas.GetTop(currentVehicleFrameComponent);

                if (!currentVehicleFrameComponent.IsAxle)
                {
                    if (frameConfiguration.FrameType == FrameType.Combined)
                    {
                        if ((componentTempYLocation) > cabTowerLengthPixels && (componentTempYLocation + currentVehicleFrameComponent.ImageComponentHeight) < cabTowerLengthPixels + throatLengthPixels)
                        {
                            vehicleFrameComponents.Remove(currentVehicleFrameComponent);
                            canvasContainer.Children.Remove(currentVehicleFrameComponent);
                        }
                    }

                    if (frameConfiguration.FrameType == FrameType.YShaped)
                    {
                        if (Canvas.GetTop(currentVehicleFrameComponent) + currentVehicleFrameComponent.ActualHeight > margin && Canvas.GetTop(currentVehicleFrameComponent) + currentVehicleFrameComponent.ActualHeight < throatLengthPixels)
                        {
                            vehicleFrameComponents.Remove(currentVehicleFrameComponent);
                            canvasContainer.Children.Remove(currentVehicleFrameComponent);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Wraps the arguments into an AxleCriteria, with empty strings and -100000 in each numeric
        /// field this overload does not take, and then adds the axle. A distance of 0.5 or less
        /// makes the axle stack instead of being placed.
        /// </summary>
        public void AddAxle(AxleTypes axleTypes, double distance, bool driven, int axleNumber, int frameNumber)
        {
            AddAxle(new AxleCriteria(0,
                                        0,
                                        string.Empty, //AxlePosition
                                        string.Empty, //Lugs
                                        string.Empty, //AF Stand FR
                                        string.Empty, //PF Stand FR
                                        (int)axleTypes, //AxleType
                                        axleNumber, //AxleNumber
                                        false, //hasMotion
                                        distance, //frontDistance
                                        -100000, //retentionForce
                                        -100000, //centerDriveTorque
                                        -100000, //retentionForceChange
                                        -100000, //axleSlack
                                        -100000, //rearWheelOffset
                                        -100000, //trackWidth
                                        -100000, //tireDiameter
                                        -100000, //freeAirMeasureHeight
                                        -100000, //loadedHeight
                                        -100000,
                                        -100000,
                                        -100000,
                                        -100000, //ActualVertical
                                        -100000, //ActualHorizontal
                                        -100000,
                                        -100000,
                                        -100000,
                                        -100000,
                                        -100000,
                                        -100000,
                                        driven,  //driven
                                        -100000,
                                        -100000
                ), frameNumber);
        }

        /// <summary>
        /// Creates an axle control, wires its drag events, sizes it, places it, and adds it to both
        /// the canvas and the list.
        /// </summary>
        public void AddAxle(AxleCriteria axleCriteria, int frameNumber)
        {
            VehicleFrameComponent vehicleFrameComponent = new VehicleFrameComponent((AxleTypes)axleCriteria.AxleType, axleCriteria.Driven, axleCriteria.AxleNumber, frameNumber, axleCriteria.FrameCriteriaId);

            vehicleFrameComponent.ClickedMe += new EventHandler(comp_clickedMe);
            vehicleFrameComponent.ReleasedMe += new EventHandler(comp_releasedMe);

            // The scale here comes from the drawn path's desired height rather than from
            // oneMeterInPixels, so it follows the Path as AddVehicleImage left it.
            vehicleFrameComponent.SetSize(vehiclePath.DesiredSize.Height / vehicleLengthInMeters, widthRatio);

            // A front distance of 0.5 m or less stacks the axle at nextAxleComponentYLocation and
            // takes its distance from its centre. Example: at 40 px per metre with 30 px tall
            // axles, the first gets top 0 and distance 15 / 40 = 0.375 m, and the second gets top
            // 30 and distance 1.125 m. Otherwise the axle is centred on FrontDistance.
            if (axleCriteria.FrontDistance <= 0.5)
            {
                vehicleFrameComponent.SetDistance((nextAxleComponentYLocation + vehicleFrameComponent.ImageComponentHeight / 2) / (originalOneMeterPixel));
                Canvas.SetTop(vehicleFrameComponent, nextAxleComponentYLocation);
            }
            else
            {
                vehicleFrameComponent.SetDistance(axleCriteria.FrontDistance);
                Canvas.SetTop(vehicleFrameComponent, axleCriteria.FrontDistance * (originalOneMeterPixel) - vehicleFrameComponent.ImageComponentHeight / 2);
            }

            Panel.SetZIndex(vehicleFrameComponent, zIndexAxle);

            double offsetAxle = (12 / (400 / (oneMeterInPixels * widthRatio)));

            vehicleFrameComponent.ShowDistanceText = true;
            // Moves the stacking point down for the next axle. This happens for placed axles as
            // well as stacked ones.
            nextAxleComponentYLocation += vehicleFrameComponent.ImageComponentHeight;

            if(EnableToolTip == true)
            {
                // A new ToolTip is created for each axle and stored in the field, so
                // componentInformation refers to the most recent one.
                componentInformation = new ToolTip()
                {
                    Placement = System.Windows.Controls.Primitives.PlacementMode.Relative,
                    HorizontalOffset = vehicleFrameComponent.ImageComponentWidth / 2 + 46,
                    VerticalOffset = vehicleFrameComponent.ImageComponentHeight / 2,
                    Content = this.tooltipContent
                };

                vehicleFrameComponent.ToolTip = componentInformation;
            }

            canvasContainer.Children.Add(vehicleFrameComponent);
            vehicleFrameComponents.Add(vehicleFrameComponent);

            //if the frame has axles, we show..
            if(HasAxles)
            {
                vehicleFrameComponent.Visibility = Visibility.Visible;
                vehicleFrameComponent.IsEnabled = true;
            }
            else
            {
                vehicleFrameComponent.Visibility = Visibility.Hidden;
                vehicleFrameComponent.IsEnabled = false;
            }

            // Measured now so DesiredSize.Width is available for centring before layout runs.
            vehicleFrameComponent.Measure(new Size(canvasContainer.Width, canvasContainer.Height));

            // Centres the axle on the middle of the frame path, then shifts it left by offsetAxle,
            // which is 3 % of the component width.
            double widthOffsetCenteredOnFrame = Canvas.GetLeft(vehiclePath) + vehiclePath.DesiredSize.Width / 2;
            double widthOffsetAxle = offsetAxle;
            Canvas.SetLeft(vehicleFrameComponent, widthOffsetCenteredOnFrame - vehicleFrameComponent.DesiredSize.Width / 2 - widthOffsetAxle);
        }

        /// <summary>
        /// Adds a draggable member at the given distance in metres from the front. Its top is
        /// distance × scale + topOffset, and its left edge uses the same formula as
        /// UpdateComponentPosition. Example: 2 m at 46.67 px per metre with topOffset 20 gives a
        /// top of 113.3.
        /// </summary>
        public void AddFrameMember(double distance)
        {
            VehicleFrameComponent vehicleFrameComponent = new VehicleFrameComponent();

            vehicleFrameComponent.SetSize(oneMeterInPixels, widthRatio);
            vehicleFrameComponent.SetDistance(distance);
            vehicleFrameComponent.ClickedMe += new EventHandler(comp_clickedMe);
            vehicleFrameComponent.ReleasedMe += new EventHandler(comp_releasedMe);

            Canvas.SetTop(vehicleFrameComponent, distance * (originalOneMeterPixel) + topOffset);
            vehicleFrameComponent.Margin = new Thickness(0, 0, 0, 0);

            double offsetAxle = (12 / (400 / (oneMeterInPixels * widthRatio)));
            Canvas.SetLeft(vehicleFrameComponent, offsetVehiclePath - ((152 * (oneMeterInPixels * widthRatio) / 398) + (46) - 1.5 * offsetAxle));

            Panel.SetZIndex(vehicleFrameComponent, zIndexFrameMember);
            vehicleFrameComponent.ShowDistanceText = true;

            // For a positive scale this is the same as distance > cabTowerLength; with a 2 m cab
            // tower, a member at 2 m is wide and one at 2.1 m is narrow.
            if ((distance * oneMeterInPixels) > cabTowerLength * oneMeterInPixels)
                vehicleFrameComponent.SetPicture(FrameMemberType.FrameMemberNarrow);
            else
                vehicleFrameComponent.SetPicture(FrameMemberType.FrameMemberWide);

            canvasContainer.Children.Add(vehicleFrameComponent);

            vehicleFrameComponents.Add(vehicleFrameComponent);
        }

        /// <summary>
        /// Realigns frame members only, using each one's ImageComponentOffset instead of the fixed
        /// formula; axles keep their position.
        /// </summary>
        public void SetOffsetFrameMembers()
        {
            foreach (VehicleFrameComponent vehicleFrameComponent in vehicleFrameComponents)
            {
                if (!vehicleFrameComponent.IsAxle)
                    Canvas.SetLeft(vehicleFrameComponent, offsetVehiclePath - vehicleFrameComponent.ImageComponentOffset);
            }
        }

        /// <summary>
        /// Adds a member for each non-axle entry in the configuration. Axle entries are skipped
        /// here, because axles come from AxleConfiguration.
        /// </summary>
        private void AddFrameMembers()
        {
            foreach (VehicleFrameComponentHelper vehicleFrameComponent in frameConfiguration.FrameComponents)
            {
                if (!vehicleFrameComponent.IsAxle)
                    AddFrameMember(vehicleFrameComponent.Distance);
            }
        }

        /// <summary>
        /// Replaces the frame Path for the current frame type and narrows it if it would pass the
        /// right edge. It then sets the horizontal offsets used by the brackets and members, and
        /// places the path at topOffset.
        /// </summary>
        private void AddVehicleImage()
        {
            if (vehiclePath != null)
            {
                canvasContainer.Children.Remove(vehiclePath);
            }

            outGrowSpace = false;
            vehiclePath = new Path();

            // With axles loaded, the drawn length is shortened first: by half a metre for
            // Combined, and by half the margin for the other types. Combined is drawn with the
            // scale taken from the full canvas height, the other types with oneMeterInPixels.
            // ResizeFrameImage resets vehicleLengthPixles on each SetSize.
            if (frameConfiguration.FrameType == FrameType.Combined)
            {
                if (HasAxles) vehicleLengthPixles -= canvasContainer.Height / vehicleLengthInMeters / 2;
                vehiclePath = util.DrawCombinedVehicle(vehicleLengthPixles, vehicleLengthInMeters, cabTowerLength, throatLength,
                                                        (canvasContainer.Height / vehicleLengthInMeters), widthRatio);
            }

            if (frameConfiguration.FrameType == FrameType.Straight)
            {
                if (HasAxles) vehicleLengthPixles -= margin / 2;
                vehiclePath = util.DrawStraightVehicle(vehicleLengthPixles, vehicleLengthInMeters, oneMeterInPixels, widthRatio);
            }

            if (frameConfiguration.FrameType == FrameType.YShaped)
            {
                if (HasAxles) vehicleLengthPixles -= margin / 2;
                vehiclePath = util.DrawYShapedVehicle(vehicleLengthPixles, vehicleLengthInMeters, throatLength, oneMeterInPixels, widthRatio);
            }

            if (double.IsNaN(vehiclePath.Width) && double.IsNaN(vehiclePath.Height))
            {
                //Got in here when its called from a 3D dialog window, but the sizes are yet not loaded in the graph area
                vehiclePath.Measure(new Size(canvasContainer.Width, canvasContainer.Height));
            }

            canvasContainer.Children.Add(vehiclePath);

            // componentWidthCalculate is the component width at the full-height scale, for example
            // 600 / 12 * 3.28 = 164 px. On a canvas 800 wide, a 600 px path gives 400 + 300 + 82 =
            // 782, which stays inside, while a 650 px path gives 807 and triggers the redraw.
            double componentWidthCalculate = (canvasContainer.Height / vehicleLengthInMeters) * widthRatio;

            // If the frame plus half a component width would pass the right edge, the frame is
            // redrawn narrower. The redraw uses the drawing for the current frame type.
            if ((canvasContainer.Width / 2 + vehiclePath.DesiredSize.Width / 2 + componentWidthCalculate / 2) > canvasContainer.Width)
            {
                //Got at this longer lengths and going to figure out if grows and this will readjust the we sizes
                widthRatio = 2.28;

                // The old path is removed before the narrower one is added, so only one frame path
                // is in the canvas.
                canvasContainer.Children.Remove(vehiclePath);

                if (frameConfiguration.FrameType == FrameType.Combined)
                    vehiclePath = util.DrawCombinedVehicle(vehicleLengthPixles, vehicleLengthInMeters, cabTowerLength, throatLength, oneMeterInPixels, widthRatio);
                if (frameConfiguration.FrameType == FrameType.Straight)
                    vehiclePath = util.DrawStraightVehicle(vehicleLengthPixles, vehicleLengthInMeters, oneMeterInPixels, widthRatio);
                if (frameConfiguration.FrameType == FrameType.YShaped)
                    vehiclePath = util.DrawYShapedVehicle(vehicleLengthPixles, vehicleLengthInMeters, throatLength, oneMeterInPixels, widthRatio);

                canvasContainer.Children.Add(vehiclePath);

                // Measured so that DesiredSize reflects the narrower drawing when the path is
                // centred below.
                vehiclePath.Measure(new Size(canvasContainer.Width, canvasContainer.Height));
            }

            // outGrowSpace was set false at the top of this method, so this block runs on each
            // call.
            if (!outGrowSpace)
            {
                componentWidth = oneMeterInPixels * widthRatio;
                // Centres the path. A canvas 800 wide and a path 300 wide give 250; with margin
                // 20, offsetVehiclePath is 270, and the B/C brackets start at 270 +
                // util.CabTowerWidth.
                leftOffsetVehiclepath = canvasContainer.Width / 2 - vehiclePath.DesiredSize.Width / 2;
                offsetVehiclePath = leftOffsetVehiclepath + margin;

                offsetLengthLines = offsetVehiclePath + util.CabTowerWidth;
                offsetLengthLinesEnd = offsetVehiclePath;

                offsetCompnents = oneMeterInPixels;
            }

            vehiclePath.IsHitTestVisible = false;
            // The path's left edge is offsetVehiclePath and its top is topOffset, the same origin
            // the members use.
            Canvas.SetLeft(vehiclePath, offsetVehiclePath);
            Canvas.SetTop(vehiclePath, topOffset);

            // Set z-index for the vehicle frame
            Panel.SetZIndex(vehiclePath, zIndexVehiclePath);
        }

        private void ValidateSizeAndLength()
        {
            //width of axle
            double componentWidthCalculate = (canvasContainer.Height / vehicleLengthInMeters) * widthRatio;

            //width of axle + offset  + 20 * widthratio
            double space = (componentWidthCalculate + offsetCompnents + 20 * widthRatio);

            double tempRightValue = canvasContainer.Width; //Right side of the frame

            double tempFrameAreaHeight = (canvasContainer.Height / vehicleLengthInMeters); //length of an meter
            if (HasAxles)
            {
                tempFrameAreaHeight -= canvasContainer.Height / vehicleLengthInMeters / 2;
            }
        
            double lengthVehiclePath = util.CheckXmodValue((canvasContainer.Height / vehicleLengthInMeters), widthRatio);

            if ((canvasContainer.Width / 2 + lengthVehiclePath / 2 + componentWidthCalculate / 2) > canvasContainer.Width)
            {
                outGrowSpace = true;
                double differenceSpace = 0;

                offsetVehiclePath = canvasContainer.Width / 2 - lengthVehiclePath / 2 - differenceSpace / 2;
                widthRatio = ((canvasContainer.Width / 2 + lengthVehiclePath / 2 + componentWidthCalculate / 2) / canvasContainer.Width);

                offsetVehiclePath = canvasContainer.Width / 2 - lengthVehiclePath / 2;
            }
        }
        
        /// <summary>
        /// Positions bracket A on the left of the frame. Its parts have Canvas.Left = margin, so
        /// their X values are relative to margin, while their Y values are canvas Y. The top line
        /// runs at topOffset and the bottom line at topOffset + vehicleLengthPixles.
        /// </summary>
        private void TotalLengthLine()
        {
            Point point = new Point(0, 0);
            double offset = 15;

            _tbTotalLine.FontSize = 26;
            _tbTotalLine.Text = totalLengthLabel;

            //topLine
            _topLine.Stroke = Brushes.Black;
            _topLine.StrokeThickness = 2;
            _topLine.X1 = point.X;
            // Half the stroke thickness is added so the 2 px stroke lies between Y 0 and 2 instead
            // of being cut in half at the edge.
            _topLine.Y1 = point.Y + _topLine.StrokeThickness / 2;
            _topLine.X2 = (point.X + offsetVehiclePath);
            _topLine.Y2 = point.Y + _topLine.StrokeThickness / 2;
            Canvas.SetLeft(_topLine, margin);
            Canvas.SetTop(_topLine, topOffset);

            // Height is never set on these TextBlocks, so it is always NaN here and DesiredSize is
            // refreshed before it is used for positions.
            if (double.IsNaN(_tbTotalLine.Height))
            {
                //measure not made yet
                _tbTotalLine.Measure(new Size(canvasContainer.Width, canvasContainer.Height));
            }

            _topSegmentLine.Stroke = Brushes.Black;
            _topSegmentLine.StrokeThickness = 2;
            _topSegmentLine.X1 = point.X + offset / 2;
            _topSegmentLine.Y1 = Canvas.GetTop(_topLine);
            _topSegmentLine.X2 = (point.X + offset / 2);
            // Example: with a 560 px frame and a 35 px label, the upper segment ends at 245 where
            // the label starts, and the lower segment runs from 280 to 560 + topOffset.
            _topSegmentLine.Y2 = vehicleLengthPixles / 2 - _tbTotalLine.DesiredSize.Height;
            Canvas.SetLeft(_topSegmentLine, margin);
            Canvas.SetLeft(_tbTotalLine, margin);
            Canvas.SetTop(_tbTotalLine, _topSegmentLine.Y2);

            _rearSegmentLine.Stroke = Brushes.Black;
            _rearSegmentLine.StrokeThickness = 2;
            _rearSegmentLine.X1 = point.X + offset / 2;
            _rearSegmentLine.Y1 = _topSegmentLine.Y2 + _tbTotalLine.DesiredSize.Height;
            _rearSegmentLine.X2 = (point.X + offset / 2);
            _rearSegmentLine.Y2 = vehicleLengthPixles + topOffset;
            Canvas.SetLeft(_rearSegmentLine, margin);

            _bottomLine.Stroke = Brushes.Black;
            _bottomLine.StrokeThickness = 2;
            _bottomLine.X1 = point.X;
            _bottomLine.Y1 = vehicleLengthPixles + topOffset - _topLine.StrokeThickness / 2;
            // The bottom line's length depends on the frame type. For Combined it reaches 15 plus
            // util.NarrowingMod past offsetVehiclePath, for YShaped 15 past it, and for Straight
            // exactly to offsetVehiclePath.
            if (frameConfiguration.FrameType == FrameType.Combined) _bottomLine.X2 = (point.X + offset + offsetVehiclePath + util.NarrowingMod);
            if (frameConfiguration.FrameType == FrameType.YShaped) _bottomLine.X2 = (point.X + offset + offsetVehiclePath);
            if (frameConfiguration.FrameType == FrameType.Straight) _bottomLine.X2 = (point.X + offsetVehiclePath);
            _bottomLine.Y2 = vehicleLengthPixles + topOffset - _topLine.StrokeThickness / 2;
            Canvas.SetLeft(_bottomLine, margin);
        }

        /// <summary>
        /// Positions bracket B to the right of the frame, spanning from topOffset to topOffset +
        /// cabTowerLengthPixels; its label is centred on cabTowerPixel / 2 without adding
        /// topOffset. These lines get no Canvas.Left/Top, so their X and Y are canvas coordinates.
        /// Example: offsetLengthLines 370 and offsetLengthLinesEnd 270 put the horizontal ends from
        /// 370 to 655 and the vertical segments at 647.5.
        /// </summary>
        private void CabTowerLengthLine()
        {
            Point point = new Point(offsetLengthLines, topOffset);
            double offset = 15;

            double cabTowerPixel = cabTowerLengthPixels;

            tbCabTowerLength.FontSize = 26;
            tbCabTowerLength.Text = cabTowerLengtLabel;

            topCabTowerLengthLine.Stroke = Brushes.Black;
            topCabTowerLengthLine.StrokeThickness = 2;
            topCabTowerLengthLine.X1 = point.X;
            topCabTowerLengthLine.Y1 = point.Y + topCabTowerLengthLine.StrokeThickness / 2;
            topCabTowerLengthLine.X2 = (point.X + offsetLengthLinesEnd + offset);
            topCabTowerLengthLine.Y2 = point.Y + topCabTowerLengthLine.StrokeThickness / 2;

            if (double.IsNaN(tbCabTowerLength.Height))
            {
                //measure not made yet
                tbCabTowerLength.Measure(new Size(canvasContainer.Width, canvasContainer.Height));
            }

            Canvas.SetLeft(tbCabTowerLength, (point.X + offsetLengthLinesEnd));
            Canvas.SetTop(tbCabTowerLength, cabTowerPixel / 2 - tbCabTowerLength.DesiredSize.Height / 2);

            topCabTowerLengthSegmentLine.Stroke = Brushes.Black;
            topCabTowerLengthSegmentLine.StrokeThickness = 2;
            topCabTowerLengthSegmentLine.X1 = point.X + offsetLengthLinesEnd + offset / 2;
            topCabTowerLengthSegmentLine.Y1 = point.Y;
            topCabTowerLengthSegmentLine.X2 = point.X + offsetLengthLinesEnd + offset / 2;
            topCabTowerLengthSegmentLine.Y2 = Canvas.GetTop(tbCabTowerLength);

            rearCabTowerLengthSegmentLine.Stroke = Brushes.Black;
            rearCabTowerLengthSegmentLine.StrokeThickness = 2;
            rearCabTowerLengthSegmentLine.X1 = point.X + offsetLengthLinesEnd + offset / 2;
            rearCabTowerLengthSegmentLine.Y1 = Canvas.GetTop(tbCabTowerLength) + tbCabTowerLength.DesiredSize.Height;
            rearCabTowerLengthSegmentLine.X2 = point.X + offsetLengthLinesEnd + offset / 2;
            rearCabTowerLengthSegmentLine.Y2 = cabTowerPixel;

            bottomCabTowerLengthLine.Stroke = Brushes.Black;
            bottomCabTowerLengthLine.StrokeThickness = 2;
            bottomCabTowerLengthLine.X1 = point.X;
            bottomCabTowerLengthLine.Y1 = point.Y + cabTowerPixel;
            bottomCabTowerLengthLine.X2 = (point.X + offsetLengthLinesEnd + offset);
            bottomCabTowerLengthLine.Y2 = point.Y + cabTowerPixel;
            Panel.SetZIndex(bottomCabTowerLengthLine, 1);
        }

        /// <summary>
        /// Positions bracket C for the throat span. For Combined it starts below the cab tower at
        /// cabTowerLengthPixels + topOffset, and for YShaped at topOffset. It is only called for
        /// these two types.
        /// </summary>
        private void ThroatLengthLine()
        {
            Point point = new Point(offsetLengthLines, 0);
            double offset = 15;

            double throatPixel = throatLengthPixels;

            tbThroatLength.FontSize = 26;
            tbThroatLength.Text = throatLengthLabel;

            if (frameConfiguration.FrameType == FrameType.Combined) point = new Point(offsetLengthLines, cabTowerLengthPixels + topOffset);
            if (frameConfiguration.FrameType == FrameType.YShaped) point = new Point(offsetLengthLines, topOffset);

            topThroatLengthLine.Stroke = Brushes.Black;
            topThroatLengthLine.StrokeThickness = 2;
            topThroatLengthLine.X1 = point.X;
            topThroatLengthLine.Y1 = point.Y + topThroatLengthLine.StrokeThickness / 2;
            topThroatLengthLine.X2 = (point.X + offsetLengthLinesEnd + offset);
            topThroatLengthLine.Y2 = point.Y + topThroatLengthLine.StrokeThickness / 2;


            if (double.IsNaN(tbThroatLength.Height))
            {
                //measure not made yet
                tbThroatLength.Measure(new Size(canvasContainer.Width, canvasContainer.Height));
            }

            topThroatLengthSegmentLine.Stroke = Brushes.Black;
            topThroatLengthSegmentLine.StrokeThickness = 2;
            topThroatLengthSegmentLine.X1 = point.X + offsetLengthLinesEnd + offset / 2;
            topThroatLengthSegmentLine.Y1 = point.Y;
            topThroatLengthSegmentLine.X2 = point.X + offsetLengthLinesEnd + offset / 2;

            // For Combined, the label is centred on the throat span and throatPixel becomes the
            // bottom Y on the canvas. Example: cab 100, throat 150 and topOffset 20 give a start
            // at 120, a label centre at 196 and a bottom at 270. For YShaped, the label centre and
            // the bottom use the throat pixels without topOffset.
            if (frameConfiguration.FrameType == FrameType.Combined)
            {
                topThroatLengthSegmentLine.Y2 = topThroatLengthLine.Y1 + throatPixel / 2 - tbThroatLength.DesiredSize.Height / 2;
                throatPixel += cabTowerLengthPixels + topOffset;
            }
            if (frameConfiguration.FrameType == FrameType.YShaped) topThroatLengthSegmentLine.Y2 = throatPixel / 2 - tbThroatLength.DesiredSize.Height / 2;

            Canvas.SetLeft(tbThroatLength, offsetLengthLines + offsetLengthLinesEnd);
            Canvas.SetTop(tbThroatLength, topThroatLengthSegmentLine.Y2);

            rearThroatLengthSegmentLine.Stroke = Brushes.Black;
            rearThroatLengthSegmentLine.StrokeThickness = 2;
            rearThroatLengthSegmentLine.X1 = point.X + offsetLengthLinesEnd + offset / 2;
            rearThroatLengthSegmentLine.Y1 = Canvas.GetTop(tbThroatLength) + tbThroatLength.DesiredSize.Height;
            rearThroatLengthSegmentLine.X2 = point.X + offsetLengthLinesEnd + offset / 2;
            rearThroatLengthSegmentLine.Y2 = throatPixel;

            bottomThroatLengthLine.Stroke = Brushes.Black;
            bottomThroatLengthLine.StrokeThickness = 2;

            // The bottom line's left end differs by type. Combined moves it left of point.X by
            // util.NarrowingMod, while YShaped starts it 2 px right of offsetVehiclePath +
            // util.ThroatWidth.
            if (frameConfiguration.FrameType == FrameType.Combined)
            {
                bottomThroatLengthLine.X1 = point.X - util.NarrowingMod; //Change because of the cab tower narrowing case
            }

            if (frameConfiguration.FrameType == FrameType.YShaped)
            {
                bottomThroatLengthLine.X1 = offsetVehiclePath + util.ThroatWidth + (bottomThroatLengthLine.StrokeThickness);
            }

            bottomThroatLengthLine.Y1 = rearThroatLengthSegmentLine.Y2 - bottomThroatLengthLine.StrokeThickness / 2;
            bottomThroatLengthLine.X2 = (point.X + offsetLengthLinesEnd + offset);
            bottomThroatLengthLine.Y2 = rearThroatLengthSegmentLine.Y2 - bottomThroatLengthLine.StrokeThickness / 2;
        }

        /// <summary>
        /// Adds the B parts once. Repeated calls do nothing until RemoveCabTowerLengthLines clears
        /// the flag.
        /// </summary>
        private void AddCabTowerLengthLines()
        {
            if (!hasCabTowerLengthLines)
            {
                canvasContainer.Children.Add(tbCabTowerLength);
                canvasContainer.Children.Add(topCabTowerLengthLine);
                canvasContainer.Children.Add(topCabTowerLengthSegmentLine);
                canvasContainer.Children.Add(rearCabTowerLengthSegmentLine);
                canvasContainer.Children.Add(bottomCabTowerLengthLine);

                hasCabTowerLengthLines = true;
            }
        }

        /// <summary>
        /// Adds the C parts once, guarded by hasThroatLengthLines.
        /// </summary>
        private void AddThroatLines()
        {
            if (!hasThroatLengthLines)
            {
                canvasContainer.Children.Add(tbThroatLength);
                canvasContainer.Children.Add(topThroatLengthLine);
                canvasContainer.Children.Add(topThroatLengthSegmentLine);
                canvasContainer.Children.Add(rearThroatLengthSegmentLine);
                canvasContainer.Children.Add(bottomThroatLengthLine);

                hasThroatLengthLines = true;
            }
        }

        /// <summary>
        /// Adds the A parts once, guarded by hasTotalLengthLines.
        /// </summary>
        private void AddTotalLengthLines()
        {
            if (!hasTotalLengthLines)
            {
                canvasContainer.Children.Add(_topLine);
                canvasContainer.Children.Add(_topSegmentLine);
                canvasContainer.Children.Add(_tbTotalLine);
                canvasContainer.Children.Add(_rearSegmentLine);
                canvasContainer.Children.Add(_bottomLine);

                hasTotalLengthLines = true;
            }
        }

        /// <summary>
        /// Takes the B parts off the canvas and clears the flag, so AddCabTowerLengthLines will add
        /// them again.
        /// </summary>
        private void RemoveCabTowerLengthLines()
        {
            canvasContainer.Children.Remove(topCabTowerLengthLine);
            canvasContainer.Children.Remove(topCabTowerLengthSegmentLine);
            canvasContainer.Children.Remove(rearCabTowerLengthSegmentLine);
            canvasContainer.Children.Remove(bottomCabTowerLengthLine);
            canvasContainer.Children.Remove(tbCabTowerLength);

            hasCabTowerLengthLines = false;
        }

        private void RemoveThroatLengthLines()
        {
            canvasContainer.Children.Remove(topThroatLengthLine);
            canvasContainer.Children.Remove(topThroatLengthSegmentLine);
            canvasContainer.Children.Remove(tbThroatLength);
            canvasContainer.Children.Remove(rearThroatLengthSegmentLine);
            canvasContainer.Children.Remove(bottomThroatLengthLine);

            hasThroatLengthLines = false;
        }

        private void RemoveTotalLengthLines()
        {
            canvasContainer.Children.Remove(_topLine);
            canvasContainer.Children.Remove(_topSegmentLine);
            canvasContainer.Children.Remove(_rearSegmentLine);
            canvasContainer.Children.Remove(_bottomLine);
            canvasContainer.Children.Remove(_tbTotalLine);

            hasTotalLengthLines = false;
        }

        /// <summary>
        /// Removes all three brackets and clears their flags. AddAxlesFromAxleConfiguration calls
        /// it so the brackets are not shown with axles.
        /// </summary>
        public void HideDistanceLines()
        {
            RemoveTotalLengthLines();
            RemoveThroatLengthLines();
            RemoveCabTowerLengthLines();
        }
        #region component movement
        /// <summary>
        /// Starts a drag if the component's kind is enabled: members need EnableFrameMember and
        /// axles need EnableAxles. The click's Y inside the component is stored for
        /// MoveCurrentComponent; otherwise the current component is cleared.
        /// </summary>
        private void comp_clickedMe(object sender, EventArgs e)
        {
            if (sender is VehicleFrameComponent)
            {
                currentVehicleFrameComponent = sender as VehicleFrameComponent;

                if ((!currentVehicleFrameComponent.IsAxle && EnableFrameMember) || (EnableAxles && currentVehicleFrameComponent.IsAxle))
                {
                    currentCompyYLoc = Canvas.GetTop(currentVehicleFrameComponent);
                    yOffsetClickInComp = Mouse.GetPosition(currentVehicleFrameComponent).Y;
                }
                else
                {
                    currentVehicleFrameComponent = null;
                }
            }
        }

        /// <summary>
        /// Ends a drag: a member dropped in the throat area is deleted, and then no component is
        /// current.
        /// </summary>
        private void comp_releasedMe(object sender, EventArgs e)
        {
            CheckRemoveComponent();
            currentVehicleFrameComponent = null;
        }

        /// <summary>
        /// Moves the dragged component to the pointer while keeping the grab offset; grabbed 12 px
        /// below its top with the pointer at Y 300, its top becomes 288. Both kinds are held
        /// between topOffset and the end of the frame path, and a move that hits either limit
        /// returns without updating the distance.
        /// </summary>
        private void MoveCurrentComponent(Point point, VehicleFrameComponent vehicleFrameComponent)
        {
            if (vehicleFrameComponent.IsAxle)
            {
                Canvas.SetTop(vehicleFrameComponent, point.Y - yOffsetClickInComp);
                double topComponent = Canvas.GetTop(vehicleFrameComponent);

                // Axles stop where their centre plus margin would pass the path's end, then sit 1
                // px inside it. Within range, the distance is (top + half a metre) / scale with no
                // topOffset subtracted; top 100 at 50 px per metre gives 2.5 m.
                if (topComponent + vehicleFrameComponent.ActualHeight / 2 + margin > Canvas.GetTop(vehiclePath) + vehiclePath.ActualHeight)
                {
                    double newTop = Canvas.GetTop(vehiclePath) + vehiclePath.ActualHeight - vehicleFrameComponent.ActualHeight / 2 - margin;
                    
                    Canvas.SetTop(vehicleFrameComponent, newTop - 1);

                    return;
                }
                else if (topComponent < topOffset)
                {
                    Canvas.SetTop(vehicleFrameComponent, topOffset);
                    return;
                }
                else
                    vehicleFrameComponent.SetDistance((Canvas.GetTop(vehicleFrameComponent) + originalOneMeterPixel / 2) / (originalOneMeterPixel));
            }


            // Members are limited by their full image height, and their distance is measured from
            // topOffset; top 170 with topOffset 20 at 50 px per metre is 3 m. The picture switches
            // between narrow and wide as the member crosses the cab tower length.
            if (!vehicleFrameComponent.IsAxle)
            {
                Canvas.SetTop(vehicleFrameComponent, point.Y - yOffsetClickInComp);
                double topComponent = Canvas.GetTop(vehicleFrameComponent);

                if (topComponent < topOffset)
                {
                    Canvas.SetTop(vehicleFrameComponent, topOffset);
                    return;
                }
                else if (topComponent + vehicleFrameComponent.ImageComponentHeight > Canvas.GetTop(vehiclePath) + vehiclePath.ActualHeight)
                {
                    // Members stop with their bottom 1 px inside the end of the path.
                    Canvas.SetTop(vehicleFrameComponent, Canvas.GetTop(vehiclePath) + vehiclePath.ActualHeight - vehicleFrameComponent.ImageComponentHeight - 1);
                    return;
                }
                else
                {
                    vehicleFrameComponent.SetDistance((Canvas.GetTop(vehicleFrameComponent) - topOffset) / (originalOneMeterPixel));

                    if ((vehicleFrameComponent.Distance * oneMeterInPixels) > cabTowerLength * oneMeterInPixels)
                        vehicleFrameComponent.SetPicture(FrameMemberType.FrameMemberNarrow);
                    else
                        vehicleFrameComponent.SetPicture(FrameMemberType.FrameMemberWide);

                }
            }
        }
        #endregion

        #region events

        /// <summary>
        /// Drives the drag. While a component is current and the left button is held, each move
        /// repositions it in canvas coordinates.
        /// </summary>
        private void canvasContainer_MouseMove(object sender, MouseEventArgs e)
        {
            if (currentVehicleFrameComponent != null && e.LeftButton == MouseButtonState.Pressed)
            {
                MoveCurrentComponent(e.GetPosition(canvasContainer), currentVehicleFrameComponent);
            }
        }

        /// <summary>
        /// Ends a drag released over the canvas. Whichever of this handler and comp_releasedMe runs
        /// second finds no current component, so its check does nothing.
        /// </summary>
        private void canvasContainer_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CheckRemoveComponent();
            currentVehicleFrameComponent = null;
        }

        private void canvasContainer_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Point mp = e.GetPosition(canvasContainer);
        }


        private void UserControl_LayoutUpdated(object sender, EventArgs e)
        {
            if (this.ActualWidth > 0)
            {
                double actualWidth = this.ActualWidth;
            }
        }


        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
        #endregion
    }
}
