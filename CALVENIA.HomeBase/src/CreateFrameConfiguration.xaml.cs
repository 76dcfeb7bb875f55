/*
 * Provides a WPF panel for building or editing a vehicle frame configuration: a frame type
 * (straight, Y-shaped or combined), a vehicle length, a cab tower length and a throat length.
 * Initialize must run first. It stores the caller's FrameConfiguration, sets loadedForm so later
 * edits take effect, and sets up the frameConfigurationOverview1 drawing. After that, the string
 * properties, the slider and the three frame-type click handlers parse and check input, write
 * accepted lengths into frameConfiguration, redraw the overview through ChangeConfiguration and
 * rebuild a name. Outside edit mode each rebuilt name is raised through NewFileName.
 * GetFrameConfiguration copies the overview's components back into the configuration.
 */
using CALVENIA.HomeBase.cs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using CALVENIA.WPFUtilities;
using CALVENIA.HomeBase.Controls;
using CALVENIA.HomeBase.Data;
using FrameType = CALVENIA.HomeBase.cs.FrameType;

namespace CALVENIA.HomeBase
{
    /// <summary>
    /// Interaction logic for CreateFrameConfiguration.xaml
    /// </summary>
    public partial class CreateFrameConfiguration : UserControl, INotifyPropertyChanged
    {
        #region Private Members

        /// <summary>
        /// Used until the VehicleLength setter or LoadFrameConfiguration replaces it.
        /// ValidateVehicleLength divides the canvas height by this value.
        /// </summary>
        private double vehicleLengthInMeters = 10;
        /// <summary>
        /// Backing values for CabTowerLength and ThroatLength. The Straight and Y handlers can
        /// overwrite them with -100000, and LoadFrameConfiguration raises anything below 1 to 1.
        /// </summary>
        private double cabTowerLength = 1;
        private double throatLength = 1;
        /// <summary>
        /// Multiplied into the pixel lengths in ValidateDistances and into componentWidth in
        /// Initialize.
        /// </summary>
        private double oneMeterInPixels = 0;
        private double cabTowerLengthPixels = 0;
        private double throatLengthPixels = 0;

        private double offsetLengthLines = 0;
        private double offsetLengthLinesEnd = 0;
        /// <summary>
        /// Added to util.XMOD in Initialize to give offsetLengthLines.
        /// </summary>
        private double offsetVehiclePath = 65;

        private double componentWidth=0;
        private double offsetCompnents = 0;
        /// <summary>
        /// Multiplier for componentWidth and offsetLengthLinesEnd in Initialize;
        /// ValidateVehicleLength uses the same figure as a literal.
        /// </summary>
        private double widthRatio = 3.28;

        private double frameConfigurationWidth = 0;
        private double frameConfigurationHeight = 0;

        /// <summary>
        /// Gate for NewVehicleLength, ChangeCabTowerLength and ChangeThroatLength. Until Initialize
        /// sets it, property and slider changes only update fields and never touch
        /// frameConfiguration or the overview.
        /// </summary>
        private bool loadedForm = false;
        /// <summary>
        /// When true, CreateName neither rebuilds the name nor raises NewFileName, so an edited
        /// configuration keeps the caller's name.
        /// </summary>
        private bool edit = false;
        private string name = string.Empty;

        /// <summary>
        /// Replaced in Initialize once the height and frame length are known; Initialize reads its
        /// XMOD afterwards.
        /// </summary>
        private CALVENIA.WPFUtilities.LaserAMFrameUtils util = new CALVENIA.WPFUtilities.LaserAMFrameUtils();
        private List<TextBlock> generatedTextBlocks = new List<TextBlock>();
        private List<VehicleFrameComponent> vehicleComponents = new List<VehicleFrameComponent>();

        private Line topLine = new Line();
        private Line topSegmentLine = new Line();
        private Line rearSegmentLine = new Line();
        private Line bottomLine = new Line();
        private TextBlock tb = new TextBlock();

        private Line topCabTowerLengthLine = new Line();
        private Line topCabTowerLengthSegmentLine = new Line();
        private Line rearCabTowerLengthSegmentLine = new Line();
        private Line bottomCabTowerLengthLine = new Line();
        private TextBlock tbCabTowerLength = new System.Windows.Controls.TextBlock();

        private Line topThroatLengthLine = new Line();
        private Line topThroatLengthSegmentLine = new Line();
        private Line rearThroatLengthSegmentLine = new Line();
        private Line bottomThroatLengthLine = new Line();
        private TextBlock tbThroatLength = new System.Windows.Controls.TextBlock();

        /// <summary>
        /// Replaced by the caller's configuration in Initialize. Every handler writes into it, and
        /// GetFrameConfiguration returns it.
        /// </summary>
        private FrameConfiguration frameConfiguration = new FrameConfiguration();

        private List<FrameConfiguration> frameConfigurations = new List<FrameConfiguration>();
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised by OnNameChanged with the name built in CreateName.
        /// </summary>
        public event EventHandler<EventArgs<string>> NewFileName;

        public CreateFrameConfiguration()
        {
            InitializeComponent();
            // Lets any bindings in the markup resolve against this control's own properties.
            this.DataContext = this;
        }
        #region Helper Methods

        /// <summary>
        /// Returns true when both length boxes parse, and then copies the parsed lengths into the
        /// fields that the current frame type uses before recomputing the pixel lengths.
        /// </summary>
        public bool ValidateDistances()
        {
            double cab = 0;
            double throat = 0;
            bool isReturn = false;

            // Unlike the property setters, these parses use the current culture with no comma
            // swap, so "2,5" can succeed or fail depending on the machine's settings.
            bool isCab = double.TryParse(textBoxCabTowerLength.Text, out cab);
            bool isThroat = double.TryParse(textBoxThroatLength.Text, out throat);

            if (isCab && isThroat)
            {
                // Combined takes both lengths; Y-shaped takes only the throat. Straight leaves
                // both fields as they were, yet the method still returns true.
                if (this.frameConfiguration.FrameType == CALVENIA.HomeBase.cs.FrameType.Combined)
                {
                    this.cabTowerLength = cab;
                    this.throatLength = throat;
                }
                if (this.frameConfiguration.FrameType == CALVENIA.HomeBase.cs.FrameType.YShaped)
                {
                    this.throatLength = throat;
                }
                // Pixel lengths are recomputed from the fields for every frame type, including
                // values the type skipped above.
                this.cabTowerLengthPixels = this.cabTowerLength * this.oneMeterInPixels;
                this.throatLengthPixels = this.throatLength * this.oneMeterInPixels;
                isReturn = true;
            }
            return isReturn;
        }

        public void Initialize(double width, double height, bool edit, bool laserAMInfo, FrameConfiguration frameConfiguration)
        {
            // MouseOver and MouseLeave cast Tag to bool, so the tags must hold a bool before the
            // pointer first enters an image.
            this.ImageCombined.Tag = false;
            this.ImageStraight.Tag = false;
            this.ImageY.Tag = false;
            this.Width = width;
            this.Height = height;
            this.gridContainer.Width = width;
            this.gridContainer.Height = height - 38;
            this.canvasContainer.Width = gridContainer.Width;
            this.canvasContainer.Height = gridContainer.Height;
            // The configuration must be stored before LoadFrameConfiguration and the overview read
            // it.
            this.frameConfiguration = frameConfiguration;
            this.loadedForm = true;
            
            this.edit = edit;
            if (this.edit)
            {
                // In edit mode the fields and text boxes are filled from the stored configuration,
                // and the length boxes are shown or hidden for its type.
                this.LoadFrameConfiguration(height);
            }

            
            // Must be created before offsetLengthLines is computed below, because that value reads
            // util.XMOD.
            this.util = new CALVENIA.WPFUtilities.LaserAMFrameUtils(height * (frameConfiguration.FrameLength), 175);
            this.frameConfigurationWidth = width - this.canvasContainer.Margin.Left;
            this.frameConfigurationHeight = this.canvasContainer.Height - this.canvasContainer.Margin.Top - this.canvasContainer.Margin.Bottom - 10;

            this.textBoxVehicleLength.Text = frameConfiguration.FrameLength.ToString();

            frameConfigurationOverview1.EnableToolTip = false;

            // Axles are shown as present only for a new configuration that already carries
            // components, such as entries supplied with the laser data.
            if (frameConfiguration.FrameComponents.Count > 0 && !edit)
            {
                frameConfigurationOverview1.HasAxles = true;
            }

            frameConfigurationOverview1.Initialize(new System.Windows.Size(this.frameConfigurationWidth, frameConfigurationHeight), frameConfiguration, 10);
            frameConfigurationOverview1.EnableFrameMember = true;
            frameConfigurationOverview1.EnableAxles = true;
            // When the length comes from laser data, both ways of changing the vehicle length are
            // disabled.
            if (laserAMInfo)
            {
                textBoxVehicleLength.IsEnabled = false;
                sliderDistance.IsEnabled = false;
            }
            
            this.componentWidth = oneMeterInPixels * widthRatio;
            this.offsetCompnents = 18d;
            this.offsetLengthLines = this.offsetVehiclePath + this.util.XMOD;
            this.offsetLengthLinesEnd = componentWidth + offsetCompnents + 20 * widthRatio - offsetLengthLines;
            this.Width = width;
            this.Height = height;

           
            // Emits an initial name for a new configuration; in edit mode this call does nothing.
            this.CreateName();
        }

        #endregion

        #region Properties

        public string CabTowerLength
        {
            get { return Convert.ToString(this.cabTowerLength); }
            set
            {
                string text = value;
                double cabTowerLength = 0;
                NumberStyles style= NumberStyles.Float;
                CultureInfo culture=CultureInfo.InvariantCulture;
                // Commas are turned into dots and the text is parsed invariantly, so "2,5" and
                // "2.5" both give 2.5. Text with a thousands separator, such as "1,000.5", becomes
                // "1.000.5" and fails.
                if (Double.TryParse(text.Replace(',', '.'), style,culture, out cabTowerLength))
                {
                    this.textBoxCabTowerLength.Background = Brushes.White;
                    this.cabTowerLength = cabTowerLength;
                    // The field is updated first, and ChangeCabTowerLength then decides whether
                    // frameConfiguration accepts the value.
                    this.ChangeCabTowerLength();
                    OnPropertyChanged("CabTowerLength");
                }
                else
                {
                    // On a failed parse, the red background is the only effect; the field and the
                    // configuration keep their last valid values.
                    this.textBoxCabTowerLength.Background = Brushes.Red;
                }
            }
        }

        public string ThroatLength
        {
            get { return Convert.ToString(this.throatLength); }
            set
            {
                string text = value;
                double throatLength = 0;
                // Same comma handling as CabTowerLength; an accepted value is passed to
                // ChangeThroatLength for the range check.
                if (Double.TryParse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out throatLength))
                {
                    this.textBoxThroatLength.Background = Brushes.White;
                    this.throatLength = throatLength;
                    ChangeThroatLength();
                    OnPropertyChanged("ThroatLength");
                }
                else
                {
                    this.textBoxThroatLength.Background = Brushes.Red;
                }
            }
        }

        public string VehicleLength
        {
            get { return Convert.ToString(this.vehicleLengthInMeters); }
            set
            {
                string text = value;
                double vehicleLengthInMeters = 0;
                // An accepted value goes through NewVehicleLength, which may still reject it
                // against the cab and throat lengths.
                if (Double.TryParse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out vehicleLengthInMeters))
                {
                    this.textBoxVehicleLength.Background = Brushes.White;
                    this.vehicleLengthInMeters = vehicleLengthInMeters;
                    NewVehicleLength(this.vehicleLengthInMeters);
                    OnPropertyChanged("VehicleLength");
                }
                else
                {
                    this.textBoxVehicleLength.Background = Brushes.Red;
                }
            }
        }

        #endregion

        /// <summary>
        /// Any exception is written to the console, and the remaining steps, including the
        /// visibility update, are skipped.
        /// </summary>
        private void LoadFrameConfiguration(double height)
        {
            try
            {
                this.textBoxVehicleLength.Text = this.frameConfiguration.FrameLength.ToString();
                this.vehicleLengthInMeters = this.frameConfiguration.FrameLength;
                this.cabTowerLength = this.frameConfiguration.CabTowerLength;
                this.throatLength = this.frameConfiguration.ThroatLength;
                // A stored length below 1 is shown and held as 1, the same floor the frame-type
                // handlers apply.
                if (this.cabTowerLength < 1) { this.cabTowerLength = 1; }
                if (this.throatLength < 1) { this.throatLength = 1; }
                this.textBoxCabTowerLength.Text = this.cabTowerLength.ToString();
                this.textBoxThroatLength.Text = this.throatLength.ToString();
                HideShowButtonBasedOnFrameType();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Frame types other than these three leave visibility unchanged.
        /// </summary>
        private void HideShowButtonBasedOnFrameType()
        {
            if (frameConfiguration.FrameType == CALVENIA.HomeBase.cs.FrameType.Straight)
            {
                this.textBoxCabTowerLength.Visibility = Visibility.Hidden;
                this.textBoxThroatLength.Visibility = Visibility.Hidden;
                this.textBlockCabTowerLength.Visibility = Visibility.Hidden;
                this.textBlockThroatLength.Visibility = Visibility.Hidden;
            }
            if (frameConfiguration.FrameType == CALVENIA.HomeBase.cs.FrameType.YShaped)
            {
                this.textBoxCabTowerLength.Visibility = Visibility.Hidden;
                this.textBlockCabTowerLength.Visibility = Visibility.Hidden;
                this.textBoxThroatLength.Visibility = Visibility.Visible;
                this.textBlockThroatLength.Visibility = System.Windows.Visibility.Visible;
            }
            if (frameConfiguration.FrameType == CALVENIA.HomeBase.cs.FrameType.Combined)
            {
                this.textBoxCabTowerLength.Visibility = System.Windows.Visibility.Visible;
                this.textBoxThroatLength.Visibility = System.Windows.Visibility.Visible;
                this.textBlockCabTowerLength.Visibility = System.Windows.Visibility.Visible;
                this.textBlockThroatLength.Visibility = System.Windows.Visibility.Visible;
            }
        }

        #region Events

        /// <summary>
        /// This shares the NewVehicleLength path with the VehicleLength setter, so both apply the
        /// same length checks.
        /// </summary>
        private void sliderDistance_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.NewVehicleLength(sliderDistance.Value);
        }

        private void NewVehicleLength(double paramVehicleLength)
        {
            if (this.loadedForm)
            {
                double vehicleLength = paramVehicleLength;
                // A length shorter than the parts it must hold is ignored. For example, a Combined
                // frame with cab 2 and throat 3 rejects 4, and the slider and text box are not
                // updated.
                if (frameConfiguration.FrameType == CALVENIA.HomeBase.cs.FrameType.Combined && vehicleLength < frameConfiguration.CabTowerLength + frameConfiguration.ThroatLength)
                {
                    return;
                }
                else if (frameConfiguration.FrameType == CALVENIA.HomeBase.cs.FrameType.YShaped && vehicleLength < frameConfiguration.ThroatLength)
                {
                    return;

                }
                // Setting the slider raises ValueChanged, which re-enters this method with the
                // same value; the comparisons here stop a second update.
                if (vehicleLength != this.sliderDistance.Value)
                {

                    this.sliderDistance.Value = vehicleLength;
                }
                if (vehicleLength != this.vehicleLengthInMeters)
                {
                    textBoxVehicleLength.Text = vehicleLength.ToString();
                }
                // The accepted length is written to the configuration before the overview is
                // redrawn and the name rebuilt, since both read it.
                frameConfiguration.FrameLength = vehicleLength;
                frameConfigurationOverview1.ChangeConfiguration(frameConfiguration.FrameType, frameConfiguration.FrameLength, frameConfiguration.CabTowerLength, frameConfiguration.ThroatLength);
                CreateName();
                
            }
        }

        /// <summary>
        /// Checks whether the vehicle fits the canvas when one metre is scaled to the canvas height
        /// divided by the vehicle length. A length of 0 gives an infinite scale and fails the first
        /// test.
        /// </summary>
        private bool ValidateVehicleLength()
        {
            bool result = true;

            double oneMeter = this.canvasContainer.Height / this.vehicleLengthInMeters;

            // Example: a height of 500 and a length of 10 give 50 pixels per metre. 50 × 3.28 + 18
            // = 182 must not exceed the usable width.
            if ((oneMeter * 3.28 + this.offsetCompnents) > this.canvasContainer.Width - this.canvasContainer.Margin.Left)
            {
                result = false;
            }

            // Count × height / length exceeds the height exactly when the component count is
            // greater than the vehicle length in metres. For example, 12 components fail on a
            // 10-metre vehicle.
            if ((oneMeter) * this.vehicleComponents.Count() > this.canvasContainer.Height)
            {
                result = false;
            }

            return result;
        }

        private double ValidateTextToDouble(string textToConvert)
        {
            double convertedValue = 0.0;
            // Swaps the comma and parses invariantly, like the property setters. Failure yields 0.
            Double.TryParse(textToConvert.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out convertedValue);
            return convertedValue;
        }

        /// <summary>
        /// Accepts a non-zero cab length only if it plus the configured throat fits the frame. With
        /// frame 10 and throat 3, a cab of 8 gives 11 and is rejected. The field keeps 8, while
        /// frameConfiguration keeps its old value.
        /// </summary>
        private void ChangeCabTowerLength()
        {
            if (this.loadedForm)
            {

                double i = this.cabTowerLength;
                if (i != 0 && (i + frameConfiguration.ThroatLength <= frameConfiguration.FrameLength))
                {
                    frameConfiguration.CabTowerLength = i;
                    frameConfigurationOverview1.ChangeConfiguration(frameConfiguration.FrameType, frameConfiguration.FrameLength, frameConfiguration.CabTowerLength, frameConfiguration.ThroatLength);
                    CreateName();
                }
            }
        }

        private void ChangeThroatLength()
        {
            if (this.loadedForm)
            {
               
            
                double i = this.throatLength;
                // For Straight and Y frames the cab length is -100000, so the sum test always
                // passes and the extra Y clause enforces throat ≤ frame. For example, a throat of
                // 12 on a 10-metre Y frame is rejected.
                if (i != 0 && (i + frameConfiguration.CabTowerLength <= frameConfiguration.FrameLength)
                    && (frameConfiguration.FrameType != CALVENIA.HomeBase.cs.FrameType.YShaped || i <= frameConfiguration.FrameLength))
                {
                    frameConfiguration.ThroatLength = i;
                    frameConfigurationOverview1.ChangeConfiguration(frameConfiguration.FrameType, frameConfiguration.FrameLength, frameConfiguration.CabTowerLength, frameConfiguration.ThroatLength);
                    CreateName();
                }
            }
        }

        private void buttonFrameMember_Click(object sender, RoutedEventArgs e)
        {
            if (frameConfigurationOverview1 != null)
            {
                // The member is added by the overview, and CreateName then counts it in the -X
                // suffix.
                frameConfigurationOverview1.AddFrameMember(0.5);
            }
            CreateName();
        }

        private void buttonCombinedFrame_Click(object sender, RoutedEventArgs e)
        {
            frameConfiguration.FrameType = FrameType.Combined;
            // A box that fails to parse gives 0, which is then raised to the floor of 1 below.
            double cabLength = ValidateTextToDouble(this.textBoxCabTowerLength.Text);
            double throatLength = ValidateTextToDouble(this.textBoxThroatLength.Text);
            HideShowButtonBasedOnFrameType();
            if (cabLength < 1) { cabLength = 1; }
            if (throatLength < 1) { throatLength = 1; }
            // Only frameConfiguration is written here; the cabTowerLength and throatLength fields
            // keep whatever they held.
            frameConfiguration.CabTowerLength = cabLength;
            frameConfiguration.ThroatLength = throatLength;
            ImageCombined.Opacity = 1;
            ImageStraight.Opacity = 0.25;
            ImageY.Opacity = 0.25;
            ImageCombined.Tag = true;
            ImageStraight.Tag = false;
            ImageY.Tag = false;
            frameConfigurationOverview1.ChangeConfiguration(frameConfiguration.FrameType, frameConfiguration.FrameLength, frameConfiguration.CabTowerLength, frameConfiguration.ThroatLength);
            CreateName();
        }

        private void buttonStraightFrame_Click(object sender, RoutedEventArgs e)
        {
            frameConfiguration.FrameType = CALVENIA.HomeBase.cs.FrameType.Straight;
            // With both lengths at -100000, the sums in ChangeCabTowerLength and
            // ChangeThroatLength stay below any positive frame length.
            frameConfiguration.CabTowerLength = -100000;
            frameConfiguration.ThroatLength = -100000;
            cabTowerLength = -100000;
            throatLength = -100000;
            HideShowButtonBasedOnFrameType();
            ImageStraight.Opacity = 1;
            ImageY.Opacity = 0.25;
            ImageCombined.Opacity = 0.25;
            ImageCombined.Tag = false;
            ImageStraight.Tag = true;
            ImageY.Tag = false;
            frameConfigurationOverview1.ChangeConfiguration(frameConfiguration.FrameType, frameConfiguration.FrameLength, frameConfiguration.CabTowerLength, frameConfiguration.ThroatLength);
            CreateName();
        }

        private void buttonYFrame_Click(object sender, RoutedEventArgs e)
        {
            frameConfiguration.FrameType = CALVENIA.HomeBase.cs.FrameType.YShaped;
            frameConfiguration.CabTowerLength = -100000;
            cabTowerLength = -100000;
            HideShowButtonBasedOnFrameType();
            // The throat is read from its box, which HideShowButtonBasedOnFrameType has just made
            // visible, and a parse failure gives the floor of 1.
            double throatLength = ValidateTextToDouble(this.textBoxThroatLength.Text);
            if (throatLength < 1) { throatLength = 1; }
            frameConfiguration.ThroatLength = throatLength;
            ImageY.Opacity = 1;
            ImageCombined.Opacity = 0.25;
            ImageStraight.Opacity = 0.25;
            ImageCombined.Tag = false;
            ImageStraight.Tag = false;
            ImageY.Tag = true;
            frameConfigurationOverview1.ChangeConfiguration(frameConfiguration.FrameType, frameConfiguration.FrameLength, frameConfiguration.CabTowerLength, frameConfiguration.ThroatLength);
            CreateName();
        }

        /// <summary>
        /// Example: a Combined frame of length 10 with cab 2, throat 3 and four overview components
        /// gives "Combined-A10-B2-C3-X4".
        /// </summary>
        private void CreateName()
        {
            if (!edit)
            {
                // Lengths are formatted with the current culture, so 2.5 can appear as "2,5" in
                // the name.
                name = frameConfiguration.FrameType.ToString() + "-A" + frameConfiguration.FrameLength.ToString();
                if (frameConfiguration.FrameType == CALVENIA.HomeBase.cs.FrameType.Combined)
                {
                    name = name + "-B" + frameConfiguration.CabTowerLength.ToString() + "-C" + frameConfiguration.ThroatLength;
                }
                else if (frameConfiguration.FrameType == CALVENIA.HomeBase.cs.FrameType.YShaped)
                {
                    name = name + "-C" + frameConfiguration.ThroatLength;
                }
                // The suffix counts the overview's components, not the entries already in
                // FrameComponents.
                if (frameConfigurationOverview1.VehicleFrameComponents.Count > 0)
                {
                    name = name + "-X" + frameConfigurationOverview1.VehicleFrameComponents.Count.ToString();
                }
                this.OnNameChanged();
            }
        }

        /// <summary>
        /// The selected image has Tag true and keeps full opacity. Only unselected images brighten
        /// to 0.5 on hover, and MouseLeave returns them to 0.25.
        /// </summary>
        private void MouseOver(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (sender is System.Windows.Controls.Image)
            {
                System.Windows.Controls.Image originalSource = sender as System.Windows.Controls.Image;
                if (!(bool)originalSource.Tag)
                {
                    originalSource.Opacity = .5;
                }
            }
        }

        private void MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (sender is System.Windows.Controls.Image)
            {
                System.Windows.Controls.Image originalSource = sender as System.Windows.Controls.Image;
                if (!(bool)originalSource.Tag)
                {
                    originalSource.Opacity = .25;
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Replaces the frame members in FrameComponents with the overview components, so repeated
        /// calls do not add them again. Axle entries, such as those taken from the laser
        /// measurement, are not in the overview and are kept.
        /// </summary>
        public FrameConfiguration GetFrameConfiguration()
        {
            // Non-axle entries are removed first, so the overview's list is the single source of
            // frame members on each call.
            frameConfiguration.FrameComponents.RemoveAll(component => !component.IsAxle);
            // Every overview component is appended as a new helper entry with its axle type,
            // distance, axle flag, driven flag, axle number and frame number.
            foreach (VehicleFrameComponent vehicleComponent in this.frameConfigurationOverview1.VehicleFrameComponents)
            {
                frameConfiguration.FrameComponents.Add(
                    new VehicleFrameComponentHelper(vehicleComponent.AxleType,
                                              vehicleComponent.Distance,
                                              vehicleComponent.IsAxle,
                                              vehicleComponent.Driven,
                                              vehicleComponent.AxleNumber,
                                              vehicleComponent.FrameNumber)
                    );
            }
            return frameConfiguration;
        }

        #endregion
        public void OnNameChanged()
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            EventHandler<EventArgs<string>> handler = NewFileName;
            if (handler != null)
            {
                // Sends the most recent name; in edit mode that is whatever name held when edit
                // was set.
                handler(this, new EventArgs<string>(this.name));
            }
        }

        public void OnPropertyChanged(string propertyName)
        {
            // Same local-copy pattern as OnNameChanged; the setters pass their own property names
            // after a successful parse.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
