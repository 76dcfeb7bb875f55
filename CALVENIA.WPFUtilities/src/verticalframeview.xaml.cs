/*
 * Draws a vehicle frame as a skewed pseudo-3D view on Canvas3D and, in input mode, computes a
 * twist from corner values typed into four text boxes. AddPoints replaces the left, right or
 * centerline series and redraws all of them. Each side series gets vertical height lines, a
 * polyline joining their tops, diamond markers with tooltips and difference labels, and green
 * cross lines between left and right lines at matching positions. The centerline series becomes an
 * outline and a translucent filled copy. The corner value properties parse their input, turn off
 * the opposite box on the same axle and call CalculateTwist, which feeds two-point series back
 * through AddPoint. VehicleLength must be called before any drawing, because every distance
 * conversion divides by the length or by the pixel scale derived from it.
 */
using CALVENIA.LaserAMFrame.Translations;
using CALVENIA.WPFUtilities.ValidationRules;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace CALVENIA.WPFUtilities
{
	/// <summary>
	/// Interaction logic for VerticalFrameView.xaml
	/// </summary>
	public partial class VerticalFrameView : UserControl, INotifyPropertyChanged, IDataErrorInfo
	{
		/// <summary>
		/// Length that sets the horizontal scale; distance ticks run from 0 to this value and are
		/// labelled with an "m" suffix.
		/// </summary>
		private double vehicleLength;
		/// <summary>
		/// Set to 300 / vehicleLength, so a length of 10 gives 30 px per unit. Side point X values
		/// are already in pixels and are divided by this for tooltips, while centerline X values
		/// are multiplied by it.
		/// </summary>
		private double oneMeterInPixels;
		/// <summary>
		/// Sentinel for "no value entered". CalculateTwist compares corner values against it by
		/// equality, and the corner setters turn its string form into an empty string.
		/// </summary>
		private double noValue = -100000;
		/// <summary>
		/// Reference heights taken from the first Y of each series, or set by CalculateTwist. Each
		/// point is drawn at its offset from the reference (reference − Y).
		/// </summary>
		private double rightPermanentValue;
		private double leftPermanentValue;
		private double centerlinePermanentValue;



		/// <summary>
		/// Vertical pixel offsets for the tops of left and right height lines, and the ±limit that
		/// side offsets are clamped to. The IsInputControl setter restores these same values.
		/// </summary>
		private int leftHeightStart = 40;
		private int rightHeightStart = -40;
		private int rangeCheck = 100;


		/// <summary>
		/// Front and rear values chosen by CalculateTwist; the left corner wins when it is set,
		/// otherwise the right corner is used.
		/// </summary>
		private double frontScaleValue;
		private double rearScaleValue;

		/// <summary>
		/// Whether difference labels may be shown. A label group becomes visible only when this
		/// flag and that group's layer flag are both true.
		/// </summary>
		private bool displayScaleValueDifference = true;

		private bool showVerticalData;
		private bool showCenterlineData;
		private bool showValuesForPrint;


		/// <summary>
		/// Read only inside DrawDots, so changing it affects markers only from the next AddPoints
		/// call onward.
		/// </summary>
		public bool ShowCenterline { get; set; }

		/// <summary>
		/// Distance tick labels added by DrawTextDistance; RemoveTextDistances takes them off the
		/// canvas before new ones are drawn.
		/// </summary>
		private List<TextBlock> genetratedTextBlocks = new List<TextBlock>();


		/// <summary>
		/// Series points in input order. X is the distance and Y the scale value; for the two sides
		/// X is in pixels.
		/// </summary>
		private List<Point> leftPoints = new List<Point>();
		private List<Point> rightPoints = new List<Point>();
		private List<Point> centerLinePoints = new List<Point>();

		/// <summary>
		/// One Line per side point. CreateSideLine joins their top ends (X2, Y2), and DrawCrossLine
		/// pairs left with right entries.
		/// </summary>
		private List<Line> leftHeightLines = new List<Line>();
		private List<Line> rightHeightLines = new List<Line>();



		/// <summary>
		/// Every marker of all three series. DrawDots clears and rebuilds it, and the toggle
		/// methods filter it by orientation.
		/// </summary>
		private List<Dot> Dots = new List<Dot>();

		/// <summary>
		/// Difference labels per layer, so each layer's labels can be shown or hidden separately.
		/// Every label is also appended to scaleValueDifferenceTextBlocks.
		/// </summary>
		private List<TextBlock> centerlineTextBlocks = new List<TextBlock>();
		private List<TextBlock> rightVerticalTextBlocks = new List<TextBlock>();
		private List<TextBlock> leftVerticalTextBlocks = new List<TextBlock>();
		private List<TextBlock> scaleValueDifferenceTextBlocks = new List<TextBlock>();

		/// <summary>
		/// Added to the canvas once in the constructor; CreateCenterline only replaces their
		/// points.
		/// </summary>
		private Polyline centerline = new Polyline();
		private Polyline filledCenterline = new Polyline();

		/// <summary>
		/// Keeps a marker polyline together with the series it belongs to, so the toggle methods
		/// can show or hide centerline and side markers separately.
		/// </summary>
		private class Dot
		{
			public Polyline Circle;
			public TruckOrientation TruckOrientation;
			public int Height;
			public double Distance;

			public Dot(TruckOrientation truckOrientation, Polyline circle, int height, double distance)
			{
				this.Circle = circle;
				this.TruckOrientation = truckOrientation;
				this.Distance = distance;
				this.Height = height;
			}
		}



		/// <summary>
		/// Recomputed on every CalculateTwist call: true when either corner on that axle holds
		/// something other than noValue.
		/// </summary>
		private bool hasFrontValue = false;
		private bool hasRearValue = false;
		private bool isInputControl = false;

		/// <summary>
		/// The corner pair that the current twist was built from. ToggleValuesForPrint shows only
		/// the text boxes of this pair.
		/// </summary>
		private TwistFramePoint currentFrontTwistFramePoint;
		private TwistFramePoint currentRearTwistFramePoint;
		/// <summary>
		/// Every corner starts at the same -100000 as noValue, so it counts as empty until a value
		/// is parsed.
		/// </summary>
		private TwistFramePoint leftFrontTwistFramePoint = new TwistFramePoint(FrameCorner.LeftFront, -100000);
		private TwistFramePoint leftRearTwistFramePoint = new TwistFramePoint(FrameCorner.LeftRear, -100000);
		private TwistFramePoint rightFrontTwistFramePoint = new TwistFramePoint(FrameCorner.RightFront, -100000);
		private TwistFramePoint rightRearTwistFramePoint = new TwistFramePoint(FrameCorner.RightRear, -100000);

		/// <summary>
		/// Its FormatData call turns reference − height into the text of each difference label.
		/// </summary>
		private LaserAMFrameUtils util = new LaserAMFrameUtils();

		/// <summary>
		/// Localized label texts used to build tooltips and the twist caption.
		/// </summary>
		private string stringDistance = Strings.Distance;
		private string stringScaleValue = Strings.ScaleValue;
		private string stringTwist = Strings.Twist;

		/// <summary>
		/// Reused across redraws. Their points are replaced, and each is removed before being
		/// re-added so that the canvas never holds it twice.
		/// </summary>
		private Polyline leftSideline = new Polyline();
		private Polyline rightSideline = new Polyline();
		private List<Line> CrossLines = new List<Line>();

		/// <summary>
		/// Checks non-blank corner values for the IDataErrorInfo indexer.
		/// </summary>
		private ValidateInput validateInput = new ValidateInput();

		/// <summary>
		/// InitializeComponent has to run first, because every named element used below comes from
		/// it. Setting DataContext to the control itself makes its own properties the source for
		/// bindings in its markup.
		/// </summary>
		public VerticalFrameView()
		{
			InitializeComponent();
			this.HideCanvasLines();

			// Starting on the left corners means ToggleValuesForPrint shows the left boxes until a
			// twist picks another pair.
			currentFrontTwistFramePoint = new TwistFramePoint(FrameCorner.LeftFront, noValue);
			currentRearTwistFramePoint = new TwistFramePoint(FrameCorner.LeftRear, noValue);
			textBlockTwist.Text = string.Empty;

			// These two polylines are added only here; every later centerline redraw works on
			// these same instances.
			Canvas3D.Children.Add(centerline);
			Canvas3D.Children.Add(filledCenterline);
			this.DataContext = this;
		}

		/// <summary>
		/// Hides the fixed line elements from the markup so that only the generated shapes show.
		/// </summary>
		private void HideCanvasLines()
		{
			LeftLine1.Visibility = Visibility.Hidden;
			LeftLine2.Visibility = Visibility.Hidden;
			LeftLine3.Visibility = Visibility.Hidden;
			LeftLine4.Visibility = Visibility.Hidden;

			RightLine1.Visibility = Visibility.Hidden;
			RightLine2.Visibility = Visibility.Hidden;
			RightLine3.Visibility = Visibility.Hidden;
			RightLine4.Visibility = Visibility.Hidden;

			LeftLine.Visibility = Visibility.Hidden;
			RightLine.Visibility = Visibility.Hidden;

			LeftRightLine1.Visibility = Visibility.Hidden;
			LeftRightLine2.Visibility = Visibility.Hidden;
			LeftRightLine3.Visibility = Visibility.Hidden;
			LeftRightLine4.Visibility = Visibility.Hidden;
		}

		/// <summary>
		/// Shows or hides the four corner text boxes. Only turning it on resets the offsets and
		/// clamp; turning it off leaves them as they are.
		/// </summary>
		public bool IsInputControl
		{
			get { return isInputControl; }
			set
			{
				isInputControl = value;
				if (isInputControl)
				{
					textBoxLeftFront.Visibility = Visibility.Visible;
					textBoxLeftRear.Visibility = Visibility.Visible;
					textBoxRightFront.Visibility = Visibility.Visible;
					textBoxRightRear.Visibility = Visibility.Visible;
					leftHeightStart = 40;
					rightHeightStart = -40;
					rangeCheck = 100;
				}
				else
				{
					textBoxLeftFront.Visibility = Visibility.Hidden;
					textBoxLeftRear.Visibility = Visibility.Hidden;
					textBoxRightFront.Visibility = Visibility.Hidden;
					textBoxRightRear.Visibility = Visibility.Hidden;
				}
			}
		}

		/// <summary>
		/// Hands out the live list itself, so callers see later redraws and clears.
		/// </summary>
		public IEnumerable<Point> LeftPoints
		{
			get { return leftPoints; }
		}

		public IEnumerable<Point> RightPoints
		{
			get { return rightPoints; }
		}

		/// <summary>
		/// Sets the length and pixel scale; for example, 12 gives 25 px per unit. Markers, ticks
		/// and centerline points that are already drawn keep their old positions until they are
		/// redrawn.
		/// </summary>
		public void VehicleLength(double vehicleLength)
		{
			this.vehicleLength = vehicleLength;
			oneMeterInPixels = 300 / vehicleLength;
		}

		/// <summary>
		/// Appends one point and its height line. TwistLeftSide goes left and every other
		/// orientation goes right. The reference value, side line, markers and cross lines are not
		/// touched here; CalculateTwist redraws markers and cross lines itself afterwards.
		/// </summary>
		public void AddPoint(TruckOrientation orientation, Point point)
		{
			if (orientation == TruckOrientation.TwistLeftSide)
			{
				leftPoints.Add(point);
			}
			else
			{
				rightPoints.Add(point);
			}

			CreateHeightLine(orientation, point);
		}

		/// <summary>
		/// Replaces one whole series, then rebuilds markers, cross lines and distance ticks for
		/// every series. Hiding the twist caption here means a measured series replaces any twist
		/// view.
		/// </summary>
		public void AddPoints(TruckOrientation orientation, List<Point> points)
		{
			textBlockTwist.Visibility = Visibility.Hidden;

			switch (orientation)
			{
				case TruckOrientation.LeftSide:
					leftPoints.Clear();
					this.RemoveHeightLines(orientation);
					// The first point becomes the reference before height lines are built, so the
					// first point always draws at offset 0. An empty list keeps the previous
					// reference.
					if(points.Count > 0)
						this.leftPermanentValue = points[0].Y;
					foreach (Point p in points)
					{
						leftPoints.Add(p);
						CreateHeightLine(orientation, p);
					}

					RemoveSideLines(orientation);

					// A polyline needs two points, so a single point gets no side line.
					if (leftPoints.Count > 1)
					{
						CreateSideLine(orientation);
					}

					break;
				case TruckOrientation.RightSide:
					rightPoints.Clear();
					this.RemoveHeightLines(orientation);
					if (points.Count > 0)
						this.rightPermanentValue = points[0].Y;
					foreach (Point p in points)
					{
						rightPoints.Add(p);
						CreateHeightLine(orientation, p);
					}

					RemoveSideLines(orientation);

					if (rightPoints.Count > 1)
					{
						CreateSideLine(orientation);
					}
					break;
				// The centerline reference is not set here; CreateCenterlinePoint reads it from
				// the first point on each call.
				case TruckOrientation.Centerline:
					centerLinePoints.Clear();

					centerLinePoints.AddRange(points);
					CreateCenterline();

					break;
			}

			DrawDots();

			DrawCrossLine();

			this.DrawTextDistance();
		}

		/// <summary>
		/// LeftSide and TwistLeftSide select the left polyline, and every other orientation selects
		/// the right one.
		/// </summary>
		private void RemoveSideLines(TruckOrientation orientation)
		{
			if (orientation == TruckOrientation.LeftSide || orientation == TruckOrientation.TwistLeftSide)
			{
				Canvas3D.Children.Remove(leftSideline);
			}
			else
			{
				Canvas3D.Children.Remove(rightSideline);
			}
		}

		/// <summary>
		/// Worked left example with reference 20 and p = (50, −30): yValue = 20 − (−30) = 50, which
		/// is inside ±100. X1 = X2 = LeftBar.Points[0].X + 50, Y1 = 1.1·50 + 160 = 215 and Y2 = 55
		/// + 40 − 50 = 45. Larger offsets pull the top upward, and an offset of 250 would be
		/// clamped to 100.
		/// </summary>
		private void CreateHeightLine(TruckOrientation orientation, Point p)
		{
			Line line = new Line();
			if (orientation == TruckOrientation.LeftSide || orientation == TruckOrientation.TwistLeftSide)
			{
				double yValue = leftPermanentValue - p.Y;
				if (yValue < -rangeCheck)
				{
					yValue = -rangeCheck;
				}
				if (yValue > rangeCheck)
				{
					yValue = rangeCheck;
				}

				line.X1 = LeftBar.Points[0].X + p.X;
				line.Y1 = 1.1 * p.X + 160;
				line.X2 = LeftBar.Points[0].X + p.X;
				line.Y2 = 1.1 * p.X + leftHeightStart - yValue;
				line.Stroke = System.Windows.Media.Brushes.Red;
			}
			else
			{
				double yValue = rightPermanentValue - p.Y;
				if (yValue < -rangeCheck)
				{
					yValue = -rangeCheck;
				}
				if (yValue > rangeCheck)
				{
					yValue = rangeCheck;
				}


				// The right side uses a base of +80 and the rightHeightStart offset instead, so
				// both sides follow the same 1.1 slope but sit at different heights.
				line.X1 = RightBar.Points[0].X + p.X;
				line.Y1 = 1.1 * p.X + 80;

				line.X2 = RightBar.Points[0].X + p.X;
				line.Y2 = 1.1 * p.X + rightHeightStart - yValue;
				line.Stroke = System.Windows.Media.Brushes.Blue;
			}
			// Lines start hidden; ToggleVerticalLines or ToggleRedLines make them visible.
			line.Visibility = Visibility.Hidden;

			line.StrokeThickness = 4;
			Canvas.SetLeft(line, 0);

			if (orientation == TruckOrientation.LeftSide || orientation == TruckOrientation.TwistLeftSide)
			{
				leftHeightLines.Add(line);
			}
			else
			{
				rightHeightLines.Add(line);
			}
			Canvas3D.Children.Add(line);
		}

		/// <summary>
		/// Removes all markers and the three label groups, then recreates them from the current
		/// series. Convert.ToInt32 rounds halves to even, so a Y of 2.5 becomes 2 and 3.5 becomes 4
		/// before the difference is taken.
		/// </summary>
		private void DrawDots()
		{
			this.RemoveDots();
			this.RemoveScaleValueDifferenceTextBlocks();

			foreach (Point point in leftPoints)
			{
				CreateDot(TruckOrientation.LeftSide, Convert.ToInt32(point.Y), point.X);
			}
			foreach (Point point in rightPoints)
			{
				CreateDot(TruckOrientation.RightSide, Convert.ToInt32(point.Y), point.X);
			}
			if (ShowCenterline)
			{
				foreach (Point point in centerLinePoints)
				{
					CreateDot(TruckOrientation.Centerline, Convert.ToInt32(point.Y), point.X);
				}
			}
		}

		/// <summary>
		/// Draws one tick per integer from 0 up to vehicleLength. Only the first and last ticks
		/// carry a number. For a length of 10 there are 11 ticks, and tick 5 sits at top Y + 50 +
		/// 5·33 and left X − 10 + 5·30. With a length of 10.5 the loop runs 0..11, no index equals
		/// 10.5, and so the last tick gets no number.
		/// </summary>
		private void DrawTextDistance()
		{
			this.RemoveTextDistances();

			TextBlock txtBlock;
			double twoMetersinPixels = 330 / vehicleLength;

			for (int i = 0; i < vehicleLength + 1; i++)
			{
				txtBlock = new TextBlock();
				txtBlock.Text = (i == 0 || i == vehicleLength) ? "- " + i.ToString() + "m" : "-";
				txtBlock.FontSize = 16;

				if (i == 0 || i == vehicleLength)
				{
					if (i == 0)
					{
						Canvas.SetTop(txtBlock, LeftBar.Points[0].Y + 35 + i * twoMetersinPixels);
						Canvas.SetLeft(txtBlock, LeftBar.Points[0].X - 40 + i * oneMeterInPixels);
					}
					if (i == vehicleLength)
					{
						Canvas.SetTop(txtBlock, LeftBar.Points[0].Y + 55 + i * twoMetersinPixels);
						Canvas.SetLeft(txtBlock, LeftBar.Points[0].X - 5 + i * oneMeterInPixels);
					}
				}
				else
				{
					Canvas.SetTop(txtBlock, LeftBar.Points[0].Y + 50 + i * twoMetersinPixels);
					Canvas.SetLeft(txtBlock, LeftBar.Points[0].X - 10 + i * oneMeterInPixels);
				}
				Canvas3D.Children.Add(txtBlock);
				genetratedTextBlocks.Add(txtBlock);
			}
		}

		/// <summary>
		/// Takes every tick created so far off the canvas.
		/// </summary>
		private void RemoveTextDistances()
		{
			foreach (var item in this.genetratedTextBlocks)
			{
				Canvas3D.Children.Remove(item);
			}
		}

		/// <summary>
		/// Draws a diamond marker: four vertices 7 px from the centre, plus the first vertex again
		/// to close the shape. For the sides, actualDistance converts pixels back to units rounded
		/// to one decimal, so 150 px at 30 px per unit gives 5. For the centerline, actualDistance
		/// is the raw distance, because centerline X values are already in units.
		/// </summary>
		private void CreateDot(TruckOrientation orientation, int height, double distance)
		{
			Polyline scaleValue = new Polyline();
			scaleValue.Stroke = System.Windows.Media.Brushes.Red;
			scaleValue.Fill = System.Windows.Media.Brushes.Red;
			scaleValue.Visibility = Visibility.Hidden;
			int zIndex = 0;
			double actualDistance = 0;
            if (distance != 0)
            {
                actualDistance = System.Math.Round(distance / oneMeterInPixels, 1);
            }
			string toolTipString = string.Empty;

			switch (orientation)
			{
				case TruckOrientation.LeftSide:
					// Same clamped offset as CreateHeightLine, so a side marker sits exactly on
					// top of its height line.
					double yValue = leftPermanentValue - height;
					if (yValue < -rangeCheck)
					{
						yValue = -rangeCheck;
					}
					if (yValue > rangeCheck)
					{
						yValue = rangeCheck;
					}

					Point point = new Point(
				LeftBar.Points[0].X - 7 + distance,
						1.1 * distance + leftHeightStart - yValue - 0);
					scaleValue.Points.Add(point);

					point = new Point(LeftBar.Points[0].X + 0 + distance, 1.1 * distance + leftHeightStart - yValue - 7);
					scaleValue.Points.Add(point);

					point = new Point(LeftBar.Points[0].X + 7 + distance, 1.1 * distance + leftHeightStart - yValue + 0);
					scaleValue.Points.Add(point);

					point = new Point(LeftBar.Points[0].X - 0 + distance, 1.1 * distance + leftHeightStart - yValue + 7);
					scaleValue.Points.Add(point);

					scaleValue.Points.Add(new Point(LeftBar.Points[0].X - 7 + distance, 1.1 * distance + leftHeightStart - yValue - 0));

					toolTipString = stringDistance + ": " + actualDistance.ToString() + ", " + stringScaleValue + ": " + height.ToString();

					// Side markers use z-order 11 so they draw above the side polylines (10);
					// centerline markers use 9.
					zIndex = 11;

					break;

				case TruckOrientation.RightSide:
					yValue = rightPermanentValue - height;
					if (yValue < -rangeCheck)
					{
						yValue = -rangeCheck;
					}
					if (yValue > rangeCheck)
					{
						yValue = rangeCheck;
					}


					scaleValue.Stroke = System.Windows.Media.Brushes.Blue;
					scaleValue.Fill = System.Windows.Media.Brushes.Blue;

					Point rPoint = new Point(RightBar.Points[0].X - 7 + distance, 1.1 * distance + rightHeightStart - yValue - 0);
					scaleValue.Points.Add(rPoint);

					rPoint = new Point(RightBar.Points[0].X + 0 + distance, 1.1 * distance + rightHeightStart - yValue - 7);
					scaleValue.Points.Add(rPoint);

					rPoint = new Point(RightBar.Points[0].X + 7 + distance, 1.1 * distance + rightHeightStart - yValue + 0);
					scaleValue.Points.Add(rPoint);

					rPoint = new Point(RightBar.Points[0].X - 0 + distance, 1.1 * distance + rightHeightStart - yValue + 7);
					scaleValue.Points.Add(rPoint);

					scaleValue.Points.Add(new Point(RightBar.Points[0].X - 7 + distance, 1.1 * distance + rightHeightStart - yValue - 0));

					toolTipString = stringDistance + ": " + actualDistance.ToString() + ", " + stringScaleValue + ": " + height.ToString();

					zIndex = 11;

					break;


				case TruckOrientation.Centerline:
					// The marker centre comes from the same mapping as the centerline outline, so
					// the marker lands on its vertex.
					Point centerPoint = this.CreateCenterlinePoint(distance, height);

					Point point1 = new Point(centerPoint.X - 7, centerPoint.Y); // left
					scaleValue.Points.Add(point1);

					Point point2 = new Point(centerPoint.X, centerPoint.Y - 7); // up
					scaleValue.Points.Add(point2);

					Point point3 = new Point(centerPoint.X + 7, centerPoint.Y); // right
					scaleValue.Points.Add(point3);

					Point point4 = new Point(centerPoint.X, centerPoint.Y + 7); // down
					scaleValue.Points.Add(point4);

					actualDistance = distance;

					scaleValue.Points.Add(point1);

					toolTipString = stringDistance + ": " + distance + ", " + stringScaleValue + ": " + height.ToString();

					zIndex = 9;

					break;
			}

			ToolTip toolTip = new ToolTip();
			toolTip.Placement = PlacementMode.MousePoint;
			toolTip.HorizontalOffset = -10;

			System.Windows.Controls.Primitives.BulletDecorator bullet = new System.Windows.Controls.Primitives.BulletDecorator();
			Polyline bulletShape = new Polyline();
			Point BulletPoint0 = new Point(-5, 0);
			bulletShape.Points.Add(BulletPoint0);
			Point BulletPoint1 = new Point(0, -5);
			bulletShape.Points.Add(BulletPoint1);
			Point BulletPoint2 = new Point(5, 0);
			bulletShape.Points.Add(BulletPoint2);
			Point BulletPoint3 = new Point(0, 5);
			bulletShape.Points.Add(BulletPoint3);
			bulletShape.Points.Add(BulletPoint0);

			bulletShape.Fill = System.Windows.Media.Brushes.Red;
			bullet.Bullet = bulletShape;

			toolTip.Content = toolTipString;

			// Markers at either end get no tooltip. With a length of 10, the checks exclude
			// distance 0 and distance Convert.ToInt32(10·30) = 300.
			if (distance != 0  && distance != Convert.ToInt32(vehicleLength * oneMeterInPixels) && distance != vehicleLength)
			{
				scaleValue.ToolTip = toolTip;
			}

			Panel.SetZIndex(scaleValue, zIndex);
			Canvas3D.Children.Add(scaleValue);


			// End markers get no difference label. A side marker at 300 px converts to 10, which
			// equals the length, so it is skipped.
			if (actualDistance != 0 && actualDistance != vehicleLength)
			{
				Point baseMiddlePoint;

				// Vertex 1 is the top vertex and vertex 0 the left one, so this pair is the
				// diamond's centre.
				baseMiddlePoint = new Point(scaleValue.Points[1].X, scaleValue.Points[0].Y);
				TextBlock toolTipText = new TextBlock();
				toolTipText.FontSize = 16;

				if (orientation == TruckOrientation.LeftSide)
				{
					// The label shows reference − height. For example, reference 20 and height −30
					// is formatted from 50.
					toolTipText.Text = this.util.FormatData(this.leftPermanentValue - height); ;
					leftVerticalTextBlocks.Add(toolTipText);
				}

				if (orientation == TruckOrientation.RightSide)
				{
					toolTipText.Text = this.util.FormatData(this.rightPermanentValue - height);
					rightVerticalTextBlocks.Add(toolTipText);
				}

				if (orientation == TruckOrientation.Centerline)
				{
					toolTipText.Text = this.util.FormatData(this.centerlinePermanentValue - height);
					centerlineTextBlocks.Add(toolTipText);
				}


				this.scaleValueDifferenceTextBlocks.Add(toolTipText);

				// The offsets use the control's FontSize, not the label's 16. Centerline labels go
				// to the left of the marker, and side labels go to the right and above it.
				if (orientation == TruckOrientation.Centerline)
				{
					Canvas.SetLeft(toolTipText, baseMiddlePoint.X - (this.FontSize * 3));
					Canvas.SetTop(toolTipText, baseMiddlePoint.Y);
				}
				else
				{
					Canvas.SetLeft(toolTipText, baseMiddlePoint.X + 5);
					Canvas.SetTop(toolTipText, baseMiddlePoint.Y - (this.FontSize * 2));
				}

				Canvas3D.Children.Add(toolTipText);
			}

			Dot dot = new Dot(orientation, scaleValue, height, distance);
			Dots.Add(dot);
		}


		/// <summary>
		/// Stores the flag and applies it only to layers whose data is currently shown. Labels of
		/// hidden layers stay hidden, and the stored flag takes effect when that layer is toggled
		/// on.
		/// </summary>
		public void DisplayScaleValueDifference(bool showValue)
		{
			this.displayScaleValueDifference = showValue;

			if (this.showCenterlineData)
			{
				foreach (var item in this.centerlineTextBlocks)
				{
					if (showValue)
					{
						item.Visibility = Visibility.Visible;
					}
					else
					{
						item.Visibility = Visibility.Hidden;
					}
				}
			}

			if (this.showVerticalData)
			{
				foreach (var item in this.leftVerticalTextBlocks)
				{
					if (showValue)
					{
						item.Visibility = Visibility.Visible;
					}
					else
					{
						item.Visibility = Visibility.Hidden;
					}
				}

				foreach (var item in this.rightVerticalTextBlocks)
				{
					if (showValue)
					{
						item.Visibility = Visibility.Visible;
					}
					else
					{
						item.Visibility = Visibility.Hidden;
					}
				}
			}
		}

		/// <summary>
		/// Takes the three per-layer label groups off the canvas and empties them, so the next
		/// DrawDots starts without old labels.
		/// </summary>
		private void RemoveScaleValueDifferenceTextBlocks()
		{
			foreach (var item in this.centerlineTextBlocks)
			{
				Canvas3D.Children.Remove(item);
			}

			foreach (var item in this.leftVerticalTextBlocks)
			{
				Canvas3D.Children.Remove(item);
			}

			foreach (var item in this.rightVerticalTextBlocks)
			{
				Canvas3D.Children.Remove(item);
			}

			centerlineTextBlocks.Clear();
			leftVerticalTextBlocks.Clear();
			rightVerticalTextBlocks.Clear();
		}

		/// <summary>
		/// Takes every marker off the canvas and forgets it.
		/// </summary>
		private void RemoveDots()
		{
			foreach (Dot dot in Dots)
			{
				Canvas3D.Children.Remove(dot.Circle);
			}
			Dots.Clear();
		}

		/// <summary>
		/// Rebuilds a side polyline from the tops of that side's height lines, in the order the
		/// points were added. Removing it first is needed because WPF rejects adding an element
		/// that is already a child of the canvas.
		/// </summary>
		private void CreateSideLine(TruckOrientation orientation)
		{
			if (orientation == TruckOrientation.LeftSide || orientation == TruckOrientation.TwistLeftSide)
			{
				try
				{
					Canvas3D.Children.Remove(leftSideline);
				}
				catch { }
				leftSideline.Points.Clear();

				foreach (var item in leftHeightLines)
				{
					Point p = new Point(item.X2, item.Y2);
					leftSideline.Points.Add(p);
				}

				leftSideline.Visibility = Visibility.Hidden;
				leftSideline.StrokeThickness = 4;
				leftSideline.Stroke = System.Windows.Media.Brushes.Red;

				// z-order 10 puts the side line above centerline markers but below side markers.
				Panel.SetZIndex(leftSideline, 10);

				Canvas3D.Children.Add(leftSideline);
			}
			else
			{
				try
				{
					Canvas3D.Children.Remove(rightSideline);
				}
				catch { }
				rightSideline.Points.Clear();

				foreach (var item in rightHeightLines)
				{
					Point p = new Point(item.X2, item.Y2);
					rightSideline.Points.Add(p);
				}

				rightSideline.Visibility = Visibility.Hidden;
				rightSideline.StrokeThickness = 4;
				rightSideline.Stroke = System.Windows.Media.Brushes.Blue;

				Panel.SetZIndex(rightSideline, 10);

				Canvas3D.Children.Add(rightSideline);
			}
		}

		/// <summary>
		/// The outline starts at LeftBarDown vertex 3, passes through every centerline point and
		/// ends at vertex 0, so the filled copy encloses the area between the bar and the curve. An
		/// empty series leaves both polylines empty.
		/// </summary>
		private void CreateCenterline()
		{
			filledCenterline.Fill = System.Windows.Media.Brushes.Red;
			filledCenterline.Opacity = 0.3;

			centerline.StrokeThickness = 4;
			centerline.Stroke = System.Windows.Media.Brushes.Red;
			centerline.Points.Clear();
			filledCenterline.Points.Clear();

			if (centerLinePoints.Count > 0)
			{
				centerline.Points.Add(new Point(LeftBarDown.Points[3].X, LeftBarDown.Points[3].Y));
				filledCenterline.Points.Add(new Point(LeftBarDown.Points[3].X, LeftBarDown.Points[3].Y));
			}


			foreach (Point point in centerLinePoints)
			{
				centerline.Points.Add(this.CreateCenterlinePoint(point.X, point.Y));
				filledCenterline.Points.Add(this.CreateCenterlinePoint(point.X, point.Y));
			}

			if (centerLinePoints.Count > 0)
			{
				centerline.Points.Add(new Point(LeftBarDown.Points[0].X, LeftBarDown.Points[0].Y));
				filledCenterline.Points.Add(new Point(LeftBarDown.Points[0].X, LeftBarDown.Points[0].Y));
			}
		}

		/// <summary>
		/// Maps a centerline point in units to canvas coordinates. The clamped offset (±50, not
		/// rangeCheck) shifts the point sideways. Example with length 10 (30 and 33 px per unit),
		/// reference 20, distance 4 and value −10: offset = 30, X = (LeftBarDown[3].X − 68) + 120 +
		/// 30 and Y = LeftBarDown[3].Y + 30 + 132. The method also resets centerlinePermanentValue
		/// from the first series point.
		/// </summary>
		private Point CreateCenterlinePoint(double distance, double scaleValue)
		{
			double xValue = 0;
			double twoMetersinPixels = 330 / vehicleLength;
			double yValue = 0;

			if (centerLinePoints.Count > 0)
			{
				centerlinePermanentValue = centerLinePoints[0].Y;
			}

			double xDiff = LeftBarDown.Points[3].X - Convert.ToInt32(68.4);
			double yDiff = LeftBarDown.Points[3].Y + 30;

			yValue = centerlinePermanentValue - scaleValue;
			if (yValue > 50)
			{
				yValue = 50;
			}
			if (yValue < -50)
			{
				yValue = -50;
			}

			xValue = (distance * oneMeterInPixels) + yValue;

			return new Point(xDiff + xValue, yDiff + distance * twoMetersinPixels);
		}

		/// <summary>
		/// Replaces all cross lines. Each left height line is compared with each right one, and a
		/// pair is joined when the right X2 minus 180 lies within 10 px of the left X2; for
		/// example, 200 and 385 give |200 − 205| = 5. One left line can pair with several right
		/// lines. New cross lines start visible whatever ToggleCrossLines last set.
		/// </summary>
		private void DrawCrossLine()
		{
			foreach (Line line in CrossLines)
			{
				Canvas3D.Children.Remove(line);
			}
			CrossLines.Clear();

			foreach (Line leftLine in leftHeightLines)
			{
				foreach (Line rightLine in rightHeightLines)
				{
					if (System.Math.Abs((leftLine.X2) - (rightLine.X2 - 180)) < 10)
					{
						Line line = new Line();
						line.X1 = leftLine.X2;
						line.Y1 = leftLine.Y2;
						line.X2 = rightLine.X2;
						line.Y2 = rightLine.Y2;
						line.Visibility = Visibility.Visible;
						line.StrokeThickness = 4;
						line.Stroke = System.Windows.Media.Brushes.Green;
						CrossLines.Add(line);
						Canvas3D.Children.Add(line);
					}
				}
			}
		}

		/// <summary>
		/// LeftSide and TwistLeftSide clear the left lines, and every other orientation clears the
		/// right ones.
		/// </summary>
		private void RemoveHeightLines(TruckOrientation orientation)
		{
			//Remove old lines
			if (orientation == TruckOrientation.LeftSide || orientation == TruckOrientation.TwistLeftSide)
			{
				foreach (Line line in leftHeightLines)
				{
					Canvas3D.Children.Remove(line);
				}
				leftHeightLines.Clear();
			}
			else
			{
				foreach (Line line in rightHeightLines)
				{
					Canvas3D.Children.Remove(line);
				}
				rightHeightLines.Clear();
			}
		}

		/// <summary>
		/// Replaces the render transform rather than combining with it, so 150 always means 1.5×
		/// and not 1.5× of the current zoom. The centre values are the X and Y spans from the first
		/// to the second-to-last LeftBar point, so LeftBar needs at least two points.
		/// </summary>
		public void Zoom(int procent)
		{
			double width = (LeftBar.Points[LeftBar.Points.Count - 2].X - LeftBar.Points[0].X);
			double height = (LeftBar.Points[LeftBar.Points.Count - 2].Y - LeftBar.Points[0].Y);
			ScaleTransform scale = new ScaleTransform((double)procent / 100, (double)procent / 100, width, height);
			Canvas3D.RenderTransform = scale;
		}

		/// <summary>
		/// Shows or hides the height lines of both sides together.
		/// </summary>
		private void ToggleRedLines(bool visible)
		{
			if (visible)
			{
				foreach (Line line in leftHeightLines)
				{
					line.Visibility = Visibility.Visible;
				}
				foreach (Line line in rightHeightLines)
				{
					line.Visibility = Visibility.Visible;
				}
			}
			else
			{
				foreach (Line line in leftHeightLines)
				{
					line.Visibility = Visibility.Hidden;
				}
				foreach (Line line in rightHeightLines)
				{
					line.Visibility = Visibility.Hidden;
				}
			}
		}

		/// <summary>
		/// Changes only the two side polylines; height lines, markers and labels keep their state.
		/// </summary>
		public void ToggleSideLines(bool visible)
		{
			if (visible)
			{
				leftSideline.Visibility = Visibility.Visible;
				rightSideline.Visibility = Visibility.Visible;
			}
			else
			{
				leftSideline.Visibility = Visibility.Hidden;
				rightSideline.Visibility = Visibility.Hidden;
			}
		}

		/// <summary>
		/// Affects only the cross lines that already exist; the next DrawCrossLine creates visible
		/// ones again.
		/// </summary>
		public void ToggleCrossLines(bool visible)
		{
			if (visible)
			{
				foreach (Line CrossLine in CrossLines)
				{
					CrossLine.Visibility = Visibility.Visible;
				}
			}
			else
			{
				foreach (Line CrossLine in CrossLines)
				{
					CrossLine.Visibility = Visibility.Hidden;
				}
			}
		}

		/// <summary>
		/// Switches the centerline outline, the filled shape and the centerline markers, then
		/// records the layer flag so its labels follow displayScaleValueDifference.
		/// </summary>
		public void ToggleCenterline(bool visible)
		{
			if (visible)
			{
				centerline.Visibility = Visibility.Visible;
				filledCenterline.Visibility = Visibility.Visible;
			}
			else
			{
				centerline.Visibility = Visibility.Hidden;
				filledCenterline.Visibility = Visibility.Hidden;
			}

			foreach (Dot dot in Dots)
			{
				if (dot.TruckOrientation == TruckOrientation.Centerline)
				{
					if (visible)
					{
						dot.Circle.Visibility = Visibility.Visible;
					}
					else
					{
						dot.Circle.Visibility = Visibility.Hidden;
					}
				}
			}

			this.showCenterlineData = visible;

			foreach (var item in this.centerlineTextBlocks)
			{
				if (this.displayScaleValueDifference && this.showCenterlineData)
				{
					item.Visibility = Visibility.Visible;
				}
				else
				{
					item.Visibility = Visibility.Hidden;
				}
			}
		}

		/// <summary>
		/// Switches everything on the two sides: polylines, height lines, markers and labels. The
		/// recorded flag is also what DisplayScaleValueDifference checks.
		/// </summary>
		public void ToggleVerticalLines(bool visible)
		{
			if (visible)
			{
				leftSideline.Visibility = Visibility.Visible;
				rightSideline.Visibility = Visibility.Visible;
				ToggleRedLines(true);
			}
			else
			{
				leftSideline.Visibility = Visibility.Hidden;
				rightSideline.Visibility = Visibility.Hidden;
				ToggleRedLines(false);
			}

			foreach (Dot dot in Dots)
			{
				if (dot.TruckOrientation == TruckOrientation.LeftSide || dot.TruckOrientation == TruckOrientation.RightSide)
				{
					if (visible)
					{
						dot.Circle.Visibility = Visibility.Visible;
					}
					else
					{
						dot.Circle.Visibility = Visibility.Hidden;
					}
				}
			}

			this.showVerticalData = visible;

			foreach (var item in this.leftVerticalTextBlocks)
			{
				if (this.displayScaleValueDifference && this.showVerticalData)
				{
					item.Visibility = Visibility.Visible;
				}
				else
				{
					item.Visibility = Visibility.Hidden;
				}
			}

			foreach (var item in this.rightVerticalTextBlocks)
			{
				if (this.displayScaleValueDifference && this.showVerticalData)
				{
					item.Visibility = Visibility.Visible;
				}
				else
				{
					item.Visibility = Visibility.Hidden;
				}
			}
		}

		/// <summary>
		/// Hides all four boxes first. When printing values, it shows only the boxes of the current
		/// twist pair, without borders; for example, after a right-front and left-rear twist only
		/// those two appear.
		/// </summary>
		public void ToggleValuesForPrint(bool showValue)
		{
			textBoxLeftFront.Visibility = Visibility.Hidden;
			textBoxLeftRear.Visibility = Visibility.Hidden;
			textBoxRightFront.Visibility = Visibility.Hidden;
			textBoxRightRear.Visibility = Visibility.Hidden;

			this.showValuesForPrint = showValue;

			if (this.showValuesForPrint)
			{
				if (this.currentFrontTwistFramePoint.FrameCorner == FrameCorner.LeftFront)
				{
					this.textBoxLeftFront.Visibility = Visibility.Visible;
					textBoxLeftFront.BorderThickness = new Thickness(0);
				}
				else
				{
					this.textBoxRightFront.Visibility = Visibility.Visible;
					textBoxRightFront.BorderThickness = new Thickness(0);
				}

				if (this.currentRearTwistFramePoint.FrameCorner == FrameCorner.LeftRear)
				{
					this.textBoxLeftRear.Visibility = Visibility.Visible;
					textBoxLeftRear.BorderThickness = new Thickness(0);
				}
				else
				{
					this.textBoxRightRear.Visibility = Visibility.Visible;
					textBoxRightRear.BorderThickness = new Thickness(0);
				}
			}
		}

		/// <summary>
		/// Goes through the matching property setter, so the value is parsed, the opposite box is
		/// disabled and CalculateTwist runs. Passing −100000 becomes the string "-100000", which
		/// equals noValue's text and therefore clears that corner.
		/// </summary>
		public void TwistValue(FrameCorner frameCorner, int scaleValue)
		{
			this.RemoveScaleValueDifferenceTextBlocks();

			textBlockTwist.Visibility = Visibility.Visible;

			if (frameCorner == FrameCorner.LeftFront)
			{
				this.LeftFrontValue = scaleValue.ToString();
			} if (frameCorner == FrameCorner.RightFront)
			{
				this.RightFrontValue = scaleValue.ToString();
			} if (frameCorner == FrameCorner.LeftRear)
			{
				this.LeftRearValue = scaleValue.ToString();
			} if (frameCorner == FrameCorner.RightRear)
			{
				this.RightRearValue = scaleValue.ToString();
			}
		}

		/// <summary>
		/// Both flags are updated only inside CalculateTwist, so they reflect the corners as of the
		/// last setter call.
		/// </summary>
		public bool HasFrontValue
		{
			get
			{
				return hasFrontValue;
			}
		}

		public bool HasRearValue
		{
			get
			{
				return hasRearValue;
			}
		}

		/// <summary>
		/// Does nothing visible until at least one front and one rear corner hold a value. The text
		/// boxes that are still enabled show which corners are in use, since each setter disables
		/// its axle partner. Two corners on the same side give a same-side layout; corners on
		/// opposite sides give a diagonal one. Either way both series are rebuilt as two points at
		/// distances 0 and 300.
		/// </summary>
		private void CalculateTwist(FrameCorner frameCorner, double scaleValue)
		{
			hasFrontValue = (leftFrontTwistFramePoint.ScaleValue != noValue || rightFrontTwistFramePoint.ScaleValue != noValue);
			hasRearValue = (leftRearTwistFramePoint.ScaleValue != noValue || rightRearTwistFramePoint.ScaleValue != noValue);

			if (hasFrontValue && hasRearValue)
			{
				List<Point> leftPoints = new List<Point>();
				List<Point> rightPoints = new List<Point>();

				double difference = 0;


				double point1Difference = 0;

                frontScaleValue = leftFrontTwistFramePoint.ScaleValue != noValue ? leftFrontTwistFramePoint.ScaleValue : rightFrontTwistFramePoint.ScaleValue;
                rearScaleValue = leftRearTwistFramePoint.ScaleValue != noValue ? leftRearTwistFramePoint.ScaleValue : rightRearTwistFramePoint.ScaleValue;

				// Same-side example with left front 2 and left rear 5: left points are (0, −10)
				// and (300, −25), the right side is flat at 0, and both references are 0. The
				// front height offset is then 0 − (−10) = 10, and the caption shows |2 − 5| = 3.
				if ((textBoxLeftFront.IsEnabled && textBoxLeftRear.IsEnabled) || (textBoxRightFront.IsEnabled && textBoxRightRear.IsEnabled))
				{
					difference = System.Math.Abs(frontScaleValue - rearScaleValue);

					point1Difference = this.frontScaleValue;
					if (this.rearScaleValue < this.frontScaleValue)
					{
						point1Difference = this.rearScaleValue;
						difference = this.rearScaleValue;
					}

					point1Difference = point1Difference * 5;
					difference = difference * 5;

					if (this.frontScaleValue == 0 || this.rearScaleValue == 0)
					{
						if (frontScaleValue == 0)
						{
							frontScaleValue = 0;
						}
						if (rearScaleValue == 0)
						{
							rearScaleValue = 0;
						}
					}

					if (textBoxLeftFront.IsEnabled && textBoxLeftRear.IsEnabled)
					{
						leftPoints.Add(new Point(0, -(frontScaleValue * 5)));
						leftPoints.Add(new Point(300, -(rearScaleValue * 5)));
						rightPoints.Add(new Point(0, 0));
						rightPoints.Add(new Point(300, 0));

						this.leftPermanentValue = 0;
						this.rightPermanentValue = 0;

						this.currentFrontTwistFramePoint = leftFrontTwistFramePoint;
						this.currentRearTwistFramePoint = leftRearTwistFramePoint;
					}

					if (textBoxRightFront.IsEnabled && textBoxRightRear.IsEnabled)
					{
						leftPoints.Add(new Point(0, 0));
						leftPoints.Add(new Point(300, 0));
						rightPoints.Add(new Point(0, -(frontScaleValue * 5)));
						rightPoints.Add(new Point(300, -(rearScaleValue * 5)));

						this.leftPermanentValue = 0;
						this.rightPermanentValue = 0;

						this.currentFrontTwistFramePoint = rightFrontTwistFramePoint;
						this.currentRearTwistFramePoint = rightRearTwistFramePoint;
					}

					textBlockTwist.Text = stringTwist + ": " + System.Math.Abs(frontScaleValue - rearScaleValue).ToString();
				}

				// Diagonal example with left front 2 and right rear 3: difference = |2 + 3|·10 =
				// 50. Left points are (0, 30) and (300, 50), right points are (0, 50) and (300,
				// 20), and both references are 50. The offsets come out as 20 at left front and 30
				// at right rear, and the caption shows 5.
				if ((textBoxLeftFront.IsEnabled && textBoxRightRear.IsEnabled) || (textBoxRightFront.IsEnabled && textBoxLeftRear.IsEnabled))
				{
					difference = System.Math.Abs(frontScaleValue + rearScaleValue) * 10;

					if (frontScaleValue == 0 || rearScaleValue == 0)
					{
						if (frontScaleValue == 0)
						{
							frontScaleValue = 0;
						}
						if (rearScaleValue == 0)
						{
							rearScaleValue = 0;
						}
					}

					if (textBoxLeftFront.IsEnabled && textBoxRightRear.IsEnabled)
					{
						leftPoints.Add(new Point(0, difference - frontScaleValue * 10));
						leftPoints.Add(new Point(300, difference));
						rightPoints.Add(new Point(0, difference));
						rightPoints.Add(new Point(300, difference - rearScaleValue * 10));
						this.leftPermanentValue = difference;
						this.rightPermanentValue = difference;

						this.currentFrontTwistFramePoint = leftFrontTwistFramePoint;
						this.currentRearTwistFramePoint = rightRearTwistFramePoint;
					}

					if (textBoxRightFront.IsEnabled && textBoxLeftRear.IsEnabled)
					{
						leftPoints.Add(new Point(0, difference));
						leftPoints.Add(new Point(300, difference - rearScaleValue * 10));
						rightPoints.Add(new Point(0, difference - frontScaleValue*10));
						rightPoints.Add(new Point(300, difference));
						this.leftPermanentValue = difference;
						this.rightPermanentValue = difference;
						this.currentFrontTwistFramePoint = rightFrontTwistFramePoint;
						this.currentRearTwistFramePoint = leftRearTwistFramePoint;
					}

					textBlockTwist.Text = stringTwist + ": " + System.Math.Abs(frontScaleValue +rearScaleValue).ToString();
				}

				// The lists filled above are locals that hide the fields; this.leftPoints and
				// this.rightPoints are the drawn series being replaced.
				this.leftPoints.Clear();
				this.rightPoints.Clear();

				RemoveHeightLines(TruckOrientation.TwistLeftSide);
				RemoveHeightLines(TruckOrientation.TwistRightSide);


				foreach (Point point in leftPoints)
				{
					this.AddPoint(TruckOrientation.TwistLeftSide, point);
				}

				foreach (Point point in rightPoints)
				{
					this.AddPoint(TruckOrientation.TwistRightSide, point);
				}

				DrawCrossLine();
				DrawDots();

				// The new height lines and markers are created hidden, so this is what makes the
				// twist visible.
				this.ToggleVerticalLines(true);
			}
			// With a corner pair incomplete in input mode, the twist drawing is taken away. Cross
			// lines are only hidden here, not removed.
			if (!hasFrontValue || !hasRearValue)
			{
				if (this.IsInputControl)
				{
					textBlockTwist.Text = null;
					this.RemoveSideLines(TruckOrientation.TwistLeftSide);
					this.RemoveSideLines(TruckOrientation.TwistRightSide);

					this.RemoveHeightLines(TruckOrientation.TwistLeftSide);
					this.RemoveHeightLines(TruckOrientation.TwistRightSide);

					this.RemoveDots();
					this.ToggleCrossLines(false);
				}
			}
		}

		/// <summary>
		/// Returns true when either front corner holds something other than noValue.
		/// </summary>
		private bool ValidateFrontValue()
		{
			if (leftFrontTwistFramePoint.ScaleValue == noValue && rightFrontTwistFramePoint.ScaleValue == noValue)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the live corner object; the value setters write ScaleValue through these
		/// properties.
		/// </summary>
		public TwistFramePoint LeftFrontTwistFramePoint
		{
			get { return leftFrontTwistFramePoint; }
		}

		public TwistFramePoint LeftRearTwistFramePoint
		{
			get { return leftRearTwistFramePoint; }
		}

		public TwistFramePoint RightFrontTwistFramePoint
		{
			get { return rightFrontTwistFramePoint; }
		}

		public TwistFramePoint RightRearTwistFramePoint
		{
			get { return rightRearTwistFramePoint; }
		}

		private string leftFrontValue;
		/// <summary>
		/// Maps the noValue string to empty and raises the change notification before parsing. A
		/// number (parsed with the current culture) is stored, disables the right-front box and
		/// recalculates. Blank input re-enables that box, resets the corner to noValue and
		/// recalculates. Any other text disables the box but keeps the previous number and skips
		/// recalculation.
		/// </summary>
		public string LeftFrontValue
		{
			get { return this.leftFrontValue; }
			set
			{
				leftFrontValue = value == noValue.ToString() ? string.Empty : value;
				this.OnPropertyChanged("LeftFrontValue");
				double parsedDouble;
				if (double.TryParse(this.leftFrontValue, out parsedDouble))
				{
					this.LeftFrontTwistFramePoint.ScaleValue = parsedDouble;
					textBoxRightFront.IsEnabled = false;
					CalculateTwist(FrameCorner.LeftFront, parsedDouble);
				}
				else if (string.IsNullOrWhiteSpace(this.leftFrontValue))
				{
					textBoxRightFront.IsEnabled = true;
					this.LeftFrontTwistFramePoint.ScaleValue = noValue;
					CalculateTwist(FrameCorner.LeftFront, noValue);
				}
				else
				{
					textBoxRightFront.IsEnabled = false;
				}
			}
		}

		private string rightFrontValue;
		/// <summary>
		/// Follows the LeftFrontValue pattern, with the left-front box as its axle partner.
		/// </summary>
		public string RightFrontValue
		{
			get { return this.rightFrontValue; }
			set
			{
				rightFrontValue = value == noValue.ToString() ? string.Empty : value;
				this.OnPropertyChanged("RightFrontValue");
				double parsedDouble;
				if (double.TryParse(this.rightFrontValue, out parsedDouble))
				{
					this.RightFrontTwistFramePoint.ScaleValue = parsedDouble;
					textBoxLeftFront.IsEnabled = false;
					CalculateTwist(FrameCorner.RightFront, parsedDouble);
				}
				else if (string.IsNullOrWhiteSpace(this.rightFrontValue))
				{
					textBoxLeftFront.IsEnabled = true;
					this.RightFrontTwistFramePoint.ScaleValue = noValue;
					CalculateTwist(FrameCorner.RightFront, noValue);
				}
				else
				{
					textBoxLeftFront.IsEnabled = false;
				}
			}
		}

		private string leftRearValue;
		/// <summary>
		/// Follows the LeftFrontValue pattern, with the right-rear box as its axle partner.
		/// </summary>
		public string LeftRearValue
		{
			get { return this.leftRearValue; }
			set
			{
				leftRearValue = value == noValue.ToString() ? string.Empty : value;
				this.OnPropertyChanged("LeftRearValue");
				double parsedDouble;
				if (double.TryParse(this.leftRearValue, out parsedDouble))
				{
					this.LeftRearTwistFramePoint.ScaleValue = parsedDouble;
					textBoxRightRear.IsEnabled = false;
					CalculateTwist(FrameCorner.LeftRear, parsedDouble);
				}
				else if (string.IsNullOrWhiteSpace(this.leftRearValue))
				{
					textBoxRightRear.IsEnabled = true;
					this.LeftRearTwistFramePoint.ScaleValue = noValue;
					CalculateTwist(FrameCorner.LeftRear, noValue);
				}
				else
				{
					textBoxRightRear.IsEnabled = false;
				}
			}
		}

		private string rightRearValue;
		/// <summary>
		/// Follows the LeftFrontValue pattern, with the left-rear box as its axle partner.
		/// </summary>
		public string RightRearValue
		{
			get { return this.rightRearValue; }
			set
			{
				rightRearValue = value == noValue.ToString() ? string.Empty : value;
				this.OnPropertyChanged("RightRearValue");
				double parsedDouble;
				if (double.TryParse(this.rightRearValue, out parsedDouble))
				{
					this.RightRearTwistFramePoint.ScaleValue = parsedDouble;
					textBoxLeftRear.IsEnabled = false;
					CalculateTwist(FrameCorner.RightRear, parsedDouble);
				}
				else if (string.IsNullOrWhiteSpace(this.rightRearValue))
				{
					textBoxLeftRear.IsEnabled = true;
					this.RightRearTwistFramePoint.ScaleValue = noValue;
					CalculateTwist(FrameCorner.LeftRear, noValue);
				}
				else
				{
					textBoxLeftRear.IsEnabled = false;
				}
			}
		}

		/// <summary>
		/// Raises PropertyChanged for the given property name when any handler is attached.
		/// </summary>
		private void OnPropertyChanged(string p)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(p));

			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// An empty string reports no object-level error; errors are reported per property by the
		/// indexer.
		/// </summary>
		public string Error
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Per-property validation for the four corner values. Blank input and unknown names return
		/// an empty string, meaning no error; anything else goes to ValidatePermanentValue.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				string result = string.Empty;

				switch (columnName)
				{
					case "LeftFrontValue":
						if (!string.IsNullOrWhiteSpace(LeftFrontValue))
						{
							result = this.validateInput.ValidatePermanentValue(LeftFrontValue);
						}
						break;
					case "RightFrontValue":
						if (!string.IsNullOrWhiteSpace(RightFrontValue))
						{
							result = this.validateInput.ValidatePermanentValue(RightFrontValue);
						}
						break;
					case "LeftRearValue":
						if (!string.IsNullOrWhiteSpace(LeftRearValue))
						{
							result = this.validateInput.ValidatePermanentValue(LeftRearValue);
						}
						break;
					case "RightRearValue":
						if (!string.IsNullOrWhiteSpace(this.RightRearValue))
						{
							result = this.validateInput.ValidatePermanentValue(RightRearValue);
						}
						break;
				}

				return result;
			}
		}

	}
}
