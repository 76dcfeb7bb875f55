using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using CALVENIA.WPFUtilities;

namespace CALVENIA.LaserAMFrame
{
    /// <summary>
    /// Interaction logic for UserControlFramePoint.xaml
    /// </summary>
    public partial class UserControlFramePoint : UserControl
    {
        /// <summary>
        /// Raised only by the GUIFramePoint constructor's ellipse. The parameterless constructor
        /// never hooks the mouse, so it never fires for that control.
        /// </summary>
        public event EventHandler ClickedFramePoint;

        private Ellipse frameEllipse = new Ellipse();
        private GUIFramePoint myFramePoint;
        private bool isShadow;   
        
        public UserControlFramePoint()
        {
            InitializeComponent();
            // Creates an ellipse if this UserControl is empty.
            frameEllipse.Width = 12;
            frameEllipse.Height = 12;
            SolidColorBrush brush = new SolidColorBrush();
            brush.Color = Colors.Red;
            frameEllipse.StrokeThickness = 2;
            frameEllipse.Fill = brush;

            // The ellipse's left edge, not its centre, sits at the canvas midpoint. With the
            // canvas 24 wide, it starts at x = 12.
            Canvas.SetLeft(frameEllipse, canvasContainer.Width / 2);
            Canvas.SetTop(frameEllipse, 3);
            canvasContainer.Children.Add(frameEllipse);
            
        }
        /// <summary>
        /// Creates a UserControlFramePoint with a GUIFramePoint as parameter.
        /// </summary>
        /// <param name="framePoint">The GUIFramePoint that is shared with this UserControlFramePoint</param>
        public UserControlFramePoint(GUIFramePoint framePoint, bool isShadow, Brush brush)
        {
            InitializeComponent();

            // Adds an ellipse to the UserControl
            frameEllipse.StrokeThickness = 2;
            frameEllipse.Fill = brush;
            // The dot is sized from the point's occupied area when the control is built. A later
            // ChangedOccupiedArea does not resize it.
            frameEllipse.Width = framePoint.OccupiedArea.Width;
            frameEllipse.Height = framePoint.OccupiedArea.Height;
            
            Canvas.SetLeft(frameEllipse, canvasContainer.Width / 2);
            // Top offset 6 here against 3 in the parameterless constructor. The centre calculation
            // reads the actual Canvas.Top, so both work.
            Canvas.SetTop(frameEllipse, 6);
            canvasContainer.Children.Add(frameEllipse);

            this.myFramePoint = framePoint;
            this.isShadow = isShadow;

            frameEllipse.MouseUp += new System.Windows.Input.MouseButtonEventHandler(frameEllipse_MouseUp);
        }

        private void frameEllipse_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (ClickedFramePoint != null)
            {
                ClickedFramePoint(this, new EventArgs());
            }
        }

        internal bool ShadowFramePoint
        {
            get { return this.isShadow; }
        }

        internal double CanvasWidth
        {
            get { return this.canvasContainer.Width; }
        }

        internal double CanvasHeight
        {
            get { return this.canvasContainer.Height; }
        }

        internal GUIFramePoint MyFramePoint
        {
            get { return this.myFramePoint; }
        }

        /// <summary>
        /// Changes the framePointValue in the GUIFramePoint. This call 
        /// will make a call to FramePoint and change the actual value there.
        /// </summary>
        /// <param name="newFrameValue">The new value the frame point will have</param>
        internal void ChangeFrameValue(double newFrameValue)
        {
            // Writes through to the shared GUIFramePoint, so every holder of that object sees the
            // new value.
            myFramePoint.ScaleValue = newFrameValue;
        }

        /// <summary>
        /// Changes the occupied area in GUIFramePoint
        /// </summary>
        internal void ChangedOccupiedArea(Point newLocation)
        {
            myFramePoint.ChangeOccupiedArea(newLocation);
        }

        /// <summary>
        /// Returns the point that represents the center point of the red dot
        /// drawn by default in the control.
        /// </summary>
        internal Point CenterValueOfRedDotInControl
        {
            get
            {
                Point center = new Point();
                if (this.myFramePoint != null)
                {
                    // Centre = ellipse position + half the occupied area. For example, left 12,
                    // top 6 and a 10 by 10 area give (17, 11).
                    center = new Point(Canvas.GetLeft(frameEllipse) + (myFramePoint.OccupiedArea.Width / 2), Canvas.GetTop(frameEllipse) + (myFramePoint.OccupiedArea.Height / 2));
                }
                else
                {
                    center = new Point(Canvas.GetLeft(frameEllipse) + 6, Canvas.GetTop(frameEllipse) + 6);
                }
                return center;
            }
        }

        internal void ShowScaleDifference(bool showDifference, double difference)
        {
            // The text is always refreshed, even when hidden, so showing it later displays the
            // latest difference.
            this.textBlockScaleDifference.Text = FormatData(difference);
            if (showDifference)
            {
                this.textBlockScaleDifference.Visibility = Visibility.Visible;
            }
            else
            {
                this.textBlockScaleDifference.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Internal method that formats the data into a stringformat
        /// "+##0" means that always show plus "+" infron of a value larger
        /// than 0. "-##0" means show a minus "-" in front of values less
        /// than 0.
        /// 
        /// If the value is 0 just give back the value 0
        /// </summary>
        private string FormatData(double scaleValue)
        {
            // An exact zero gives "0" without a sign. A non-zero value that rounds to zero, such
            // as 0.3, gives "+0" or "-0". For example, 12.6 gives "+13" and -4.2 gives "-4".
            string formatted = string.Empty;
            if (scaleValue != 0.0)
                formatted = string.Format("{0:+##0;-##0}", scaleValue);
            else
                formatted = "0";

            return formatted;
        }
    }
}
