using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using CALVENIA.WPFUtilities;
using System.ComponentModel;
using System.Windows.Shapes;
using CALVENIA.LaserAMFrame.Translations;
using System.Globalization;

namespace CALVENIA.LaserAMFrame
{
    using Math = System.Math; // inside CALVENIA the name Math would mean the CALVENIA.Math namespace
    /// <summary>
    /// Used for both the scale value and distance events, and it carries the new value as text.
    /// </summary>
    public delegate void NewValueEventHandler(object sender, TextChangingEvent e);

    /// <summary>
    /// Interaction logic for UserControlScaleAndInput.xaml
    /// </summary>
    public partial class UserControlScaleAndInput : UserControl, INotifyPropertyChanged, IDataErrorInfo
    {
        #region Eventhandlers

        public event EventHandler Remove;

        // Event which passes the new value when the "Enter" key is pressed
        // in the input box.
        public event NewValueEventHandler FramePointValueChanged;

        // Event which is used when the distance is changed and passes the new value.
        public event NewValueEventHandler DistanceChanged;

        public bool IsDragging
        {
            get
            {
                return isDragging;
            }
            set
            {
                // Leaving drag mode clears the tooltip and resets the hand. Entering drag mode
                // leaves both as they are.
                isDragging = value;
                if (!isDragging)
                {
                    // Removes the tooltip text from the label.
                    this.labelDrag.ToolTip = null;
                    this.imageHand.Source = handGrab;
                }
            }
        }
        #endregion
        internal Point MyLocation
        {
            get;
            set;
        }

        internal Point PreviousLocation
        {
            get;
            set;
        }
        #region private fields

        /// <summary>
        /// -100000 is the "no value" marker used throughout this control. ScaleValue shows it as an
        /// empty string, and validation lets it through.
        /// </summary>
        private CALVENIA.WPFUtilities.LaserAMFrameUtils util = new CALVENIA.WPFUtilities.LaserAMFrameUtils();

        private Ellipse framePointEllipse = new Ellipse();

        // Internal defined points.
        private GUIFramePoint myFramePoint;

        // The boolean that tells the class if the userinputbox is for a permanent framepoint.
        private bool isPermanent;

        // The boolean that tells the class if the user is dragging the input window.
        private bool isDragging;

        private int minScaleValue = 0;
        private int minDistanceValue = 0;
        private double distance;

        // The values to test the scale input with
        private double testScaleValue;

        private BitmapImage handGrab = new BitmapImage();
        private BitmapImage handPinch = new BitmapImage();
        private double vehicleLengthInMeters;
        bool scaleValueIsEnabled = true;
        private Point verticalArrowOffset;
        private Point horizontalArrowOffset;
        private bool verticalMode;
        private bool horizontalMode;
        private int maxScaleValue = 400;

        /// <summary>
        /// If an error occours apend new sentences to this string.
        /// </summary>
        private string errorDescription = string.Empty;

        /// <summary>
        /// The distance in meter. Used Set and Get.
        /// </summary>
        private string inputDistance = string.Empty;
        #endregion

        #region constructors

        public UserControlScaleAndInput()
        {
            InitializeComponent();
            InitializeVariables();
            this.DataContext = this;
            // Only the parameterless constructor marks the control permanent. It also skips
            // SetEmptyFramePoint, the hand images and HorizontalMode, so both mode flags stay
            // false.
            isPermanent = true;
        }

        public UserControlScaleAndInput(Point startLocation, double vehicleLengthInMeters, bool verticalMode = false)
        {
            InitializeComponent();
            this.InitializeVariables();
            this.vehicleLengthInMeters = vehicleLengthInMeters;
            // This must run after InitializeVariables and before DataContext is set, so the
            // bindings first see the empty placeholder point.
            this.SetEmptyFramePoint();
            this.handGrab = new BitmapImage(new Uri("/CALVENIA.LaserAMFrame;component/Images/hand_grab.png", UriKind.RelativeOrAbsolute));
            this.handPinch = new BitmapImage(new Uri("/CALVENIA.LaserAMFrame;component/Images/hand_pinch.png", UriKind.RelativeOrAbsolute));
            this.imageHand.Source = this.handGrab;
            this.DataContext = this;
            // Setting horizontal mode also clears VerticalMode, because the two setters keep each
            // other opposite.
            this.HorizontalMode = true;
            this.VerticalMode = verticalMode;
            // The vertical arrow tip is the first point of its polyline, moved by half the stroke
            // width. With (10,0) and thickness 2, that is (11, 0).
            this.verticalArrowOffset = new Point(this.polyLineVerticalCenterIndicator.Points[0].X + this.polyLineVerticalCenterIndicator.StrokeThickness / 2, this.polyLineVerticalCenterIndicator.Points[0].Y);
            this.HorizontalArrowOffset = this.polylineCenterIndicator.Points[0];
        }
        #endregion

        /// <summary>
        /// Internal method that initalizes the private variables
        /// and properties when a new instance of this class is created.
        /// </summary>
        private void InitializeVariables()
        {
            // Have to set a dummy framepoint because the GUIFramePoint does not
            // accept nulls in the constructor.
            this.myFramePoint = new GUIFramePoint(-100000, new Rect(10, 5, 5, 5), new Point(0, 0));
        }

        /// <summary>
        /// Check if this userdinputwindow is for a permanent framepoint.
        /// </summary>
        public bool IsPermanent
        {
            get
            {
                return this.isPermanent;
            }
        }

        internal double Distance
        {
            // Rounds to one decimal, with halves going to the even digit. For example, 2.25 gives
            // 2.2 and 2.35 gives 2.4.
            get { return Math.Round(this.distance, 1, MidpointRounding.ToEven); }
        }

        internal Point VerticalArrowOffset
        {
            get { return this.verticalArrowOffset; }
        }
        public bool VerticalMode
        {
            get { return this.verticalMode; }
            set
            {
                // The inequality check stops VerticalMode and HorizontalMode from calling each
                // other forever. Each one sets the other only on a real change.
                if (this.verticalMode != value)
                {
                    this.verticalMode = value;
                    this.HorizontalMode = !value;
                    this.OnPropertyChanged("VerticalMode");
                }
            }
        }

        public bool HorizontalMode
        {
            get { return this.horizontalMode; }
            set
            {
                if (this.horizontalMode != value)
                {
                    this.horizontalMode = value;
                    this.VerticalMode = !value;
                    this.OnPropertyChanged("HorizontalMode");
                }
            }
        }

        #region Properties accessable to other classes

        /// <summary>
        /// THe frame point that is shared with another class.
        /// </summary>
        public GUIFramePoint MyFramePoint
        {
            get { return this.myFramePoint; }
            set
            {
                // Only non-permanent points copy their value in through the ScaleValue setter,
                // which checks it and raises FramePointValueChanged.
                this.myFramePoint = value;
                // Only get the framepoint from this inputwindows 
                // if this is a permanent framept input window.
                if (!this.myFramePoint.IsPermanent)
                {
                    this.ScaleValue = this.myFramePoint.ScaleValue.ToString();
                }
            }
        }

        public void ChangeCenter(Point newLocation)
        {
            this.myFramePoint.ChangeCenter(newLocation);
        }
        /// <summary>
        /// Turns a pixel position into metres from the front scale, using Y in horizontal mode and
        /// X in vertical mode. For example, Y 250, offset 50 and 100 px per metre give "2.0".
        /// </summary>
        public void UpdateDistanceToFrontScale(Point currentLocation, double offset, double vehicleLenghtInMeterPixels)
        {
            if (!this.VerticalMode)
            {
                // A zero pixel scale gives Infinity or NaN. The string that results then fails
                // validation and is kept without raising DistanceChanged.
                this.InputDistance = Math.Round((currentLocation.Y - offset) / vehicleLenghtInMeterPixels, 1).ToString("f1");
            }
            else
            {
                this.InputDistance = Math.Round((currentLocation.X - offset) / vehicleLenghtInMeterPixels, 1).ToString("f1");
            }
        }
        public void UpdateDistanceToFrontScale(Point currentLocation, double ucYOffset)
        {
        }
        #endregion


        #region Eventhandlers

        private void buttonRemove_Click(object sender, RoutedEventArgs e)
        {
            this.RemoveFramePoint();
        }

        private void RemoveFramePoint()
        {
            // Subscribers are told first, then the control resets itself to the empty point.
            if (Remove != null)
            {
                Remove(this, new EventArgs());
            }
            this.SetEmptyFramePoint();
        }

        private void textBoxInput_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // if "Enter" is pressed update the new value in livehandler so
            // the live object and all other objects can be synced and adjusted.
            // This settings has no effect on the negativ fl sd permanent framepoints!

            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Sending the box text back through the setter runs the same parsing and
                // validation as a binding update.
                ScaleValue = this.textBoxInput.Text;
            }
        }

        /// <summary>
        /// Method that bubbles up the eventhandler for this class and calls
        /// a custom designed eventhandler. Used when sending data to othe rclasses.
        /// </summary>
        private void OnScaleValueChanged()
        {
            if (FramePointValueChanged != null)
            {
                FramePointValueChanged(this, new TextChangingEvent(this.ScaleValue));
            }
        }
        #endregion

        #region Eventhandlers used in xaml
        /// <summary>
        /// Class that communicates with GUIFramepoint when Value is changed.
        /// </summary>
        public string ScaleValue
        {
            get
            {
                // The -100000 marker is never shown, so an empty point shows an empty box.
                if (this.myFramePoint.ScaleValue != -100000)
                {
                    return System.Convert.ToString(this.myFramePoint.ScaleValue);
                }
                else
                {
                    return string.Empty;
                }
            }
            set { SetScaleValue(value); }
        }

        private void SetScaleValue(string scaleValue)
        {
            // Do not update the value in liveHandler if we have an invalid vlaue.
            if (double.TryParse(scaleValue.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out testScaleValue))
            {
                // An unchanged value raises no event, but the property notification below still
                // refreshes the box.
                if (this.myFramePoint.ScaleValue != testScaleValue)
                {
                    // A value outside the limits is not stored. The binding's error text comes
                    // from the indexer, which reads testScaleValue.
                    if (ValidScaleValue(this.testScaleValue))
                    {
                        this.myFramePoint.ScaleValue = this.testScaleValue;
                        OnScaleValueChanged();
                    }
                }
                OnPropertyChanged("ScaleValue");
            }
            else
            {
                // If the scalevalue is empty and the framepoint is not migrated
                // to database remove the framepoint from the userinterface.
                if ((this.myFramePoint != null) && (this.myFramePoint.FramePoint) != null)
                {
                    // Empty or unreadable text removes only points whose id is below zero. Points
                    // with a zero or positive id stay, and so does their old value.
                    if (this.myFramePoint.FramePoint.FramePointId < 0)
                    {
                        this.RemoveFramePoint();
                    }
                }
            }
        }

        /// <summary>
        /// Class that communicates with GUIFramepoint when Distance is entered. Used
        /// when converting.
        /// </summary>
        public string InputDistance
        {
            get
            {
                return inputDistance;
            }
            set
            {
                // Only return a new distance  if its valid and we are set to recieved a command yet.
                if ((!this.IsDragging) && (this.inputDistance != value))
                {
                    inputDistance = value;
                    // When the value is invalid the new text is still stored, but no event is
                    // raised and no property notification is sent.
                    if (!string.IsNullOrWhiteSpace(inputDistance) && ValidDistanceValue(this.inputDistance))
                    {
                        OnDistanceChanged();
                        OnPropertyChanged("InputDistance");
                    }
                }
                else
                {
                    inputDistance = value;
                    OnPropertyChanged("InputDistance");
                }
            }
        }

        /// <summary>
        /// Initializes the framepoint to a empty 
        /// </summary>
        internal void SetEmptyFramePoint()
        {
            // The placeholder point carries -100000, so the assignment below finds no change,
            // raises no event, and only refreshes the binding.
            this.myFramePoint = new GUIFramePoint(new Point(0, 0), 0, new CALVENIA.HomeBase.cs.FramePoint(0, 0, 0, 0, 0, 0, -100000), false);
            this.ScaleValue = "-100000";
        }

        /// <summary>
        /// Method that checks if the eventhandles is ready to be called and if they are
        /// pass the eventhandle with the value.
        /// </summary>
        private void OnDistanceChanged()
        {
            if (DistanceChanged != null)
            {
                DistanceChanged(this, new TextChangingEvent(InputDistance));
            }
        }

        /// <summary>
        /// Change the mouse to a hand that indicates that the user can
        /// drag this user control.
        /// </summary>
        private void labelDrag_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.imageHand.Source = this.handPinch;
            this.labelDrag.ToolTip = new ToolTip();
            (this.labelDrag.ToolTip as ToolTip).Content = Strings.PressAndHold;
        }

        /// <summary>
        /// Change back the eventhandle.
        /// </summary>
        private void labelDrag_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Keeps the pinch image while the button is held, so a drag that leaves the label
            // still shows the grab state.
            if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
            {
                this.imageHand.Source = this.handGrab;
                // Removes the tooltip text from the label.
                this.labelDrag.ToolTip = null;
            }
        }

        /// <summary>
        /// Method that runs when the user clicks down on the image that represents
        /// the hand with the pan. Signals to the UI window that this user control
        /// shall be dragged.
        /// </summary>
        private void labelDrag_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.imageHand.Source = this.handPinch;
            this.IsDragging = true;
        }

        /// <summary>
        /// Change back the eventhandle and bool that this user control shall not
        /// be dragged on the canvas.
        /// </summary>
        private void labelDrag_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.IsDragging = false;
            this.imageHand.Source = this.handGrab;
            // Removes the tooltip text from the label.
            this.labelDrag.ToolTip = null;
        }

        /// <summary>
        /// Lets the parent end a drag when the mouse is released outside this control's label.
        /// </summary>
        public void MouseReleased()
        {
            this.IsDragging = false;
        }

        #endregion
        #region INotifyPropertyChanged Members

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool ScaleValueInputIsEnabled
        {
            get
            {
                return scaleValueIsEnabled;
            }
            set
            {
                if (scaleValueIsEnabled != value)
                {
                    scaleValueIsEnabled = value;
                    if (!scaleValueIsEnabled)
                    {
                        // Reads this control's own tooltip, not the text box's. A new one is
                        // usually created, and then attached to the text box.
                        ToolTip tooltip = this.ToolTip as ToolTip;
                        if (tooltip == null)
                        {
                            tooltip = new ToolTip();
                        }
                        tooltip.Content = Strings.WarningZeroBasedValue;
                        this.textBoxInput.ToolTip = tooltip;
                    }
                    else
                    {
                        textBoxInput.ToolTip = null;
                    }
                    OnPropertyChanged("ScaleValueInputIsEnabled");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// Error returns empty string if nothig is incorrect, otherwise returns a string which describes tehe erorr.
        /// </summary>
        public string Error
        {
            get { return this.errorDescription; }
        }

        public Point HorizontalArrowOffset
        {
            get
            {
                return this.horizontalArrowOffset;
            }
            set
            {
                this.horizontalArrowOffset = value;
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Cleared on every lookup, so only the result for the property asked about is
                // returned.
                this.errorDescription = string.Empty;
                switch (columnName)
                {
                    case "ScaleValue":
                        // Checks the last parsed value, not the argument, so the message matches
                        // the last text typed.
                        this.ValidScaleValue(this.testScaleValue);
                        break;
                    case "InputDistance":
                        this.ValidDistanceValue(this.InputDistance);
                        break;
                }
                return this.errorDescription;
            }
        }

        /// <summary>
        /// The -100000 check reads the field, not the argument. The upper limit 400 is written out
        /// here, while maxScaleValue is used only in the message. If both limits fail, the minimum
        /// message wins.
        /// </summary>
        private bool ValidScaleValue(double testValue)
        {
            bool valid = true;

            if (testScaleValue != -100000)
            {
                if (testValue > 400)
                {
                    this.errorDescription = string.Format(Strings.WarningValueMax, maxScaleValue);
                    valid = false;
                }
                if (testValue < 0)
                {
                    this.errorDescription = string.Format(Strings.WarningValueMin, this.minScaleValue);
                    valid = false;
                }
            }
            return valid;
        }

        private bool ValidDistanceValue(string testValue)
        {
            bool valid = true;
            double value;
            // Parses with the current culture, unlike SetScaleValue. On a comma-decimal system,
            // the "f1" text from UpdateDistanceToFrontScale parses the same way.
            if (double.TryParse(testValue, out value))
            {
                if (value < 0.0 )
                {
                    this.errorDescription = string.Format(Strings.WarningDistanceMin, minDistanceValue);
                    valid = false;
                }
                // The value is compared with vehicleLengthInMeters, which stays 0 for the
                // parameterless constructor. There, any positive distance fails.
                if (value > this.vehicleLengthInMeters)
                {
                    errorDescription = string.Format(Strings.WarningDistanceMax, this.vehicleLengthInMeters);
                    valid = false;
                }
            }
            else
            {
                errorDescription = Strings.WarningDistanceInvalid;
                valid = false;
            }
            if (valid)
            {
                // Only valid values reach Distance. On success the error text becomes null rather
                // than empty.
                this.distance = value;
                errorDescription = null;
            }
            return valid;
        }

        #endregion
    }
}
