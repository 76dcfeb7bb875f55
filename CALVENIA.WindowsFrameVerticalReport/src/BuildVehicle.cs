using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities;

namespace CALVENIA.WindowsFrameVerticalReport
{
    /// <summary>
    /// Contains methods and properties involved with building a vehicle overview
    /// </summary>
    class BuildVehicle
    {
        /// <summary>
        /// Object that contains data about the vehicle
        /// </summary>
        private VehicleCriteria vehicleCriteria;
        /// <summary>
        /// List of the criteria for the vehicles axles.
        /// </summary>
        private List<AxleCriteria> axleCriterias;
        /// <summary>
        /// List of all frame members on the vehicle
        /// </summary>
        private List<FrameMember> frameMembers;
        /// <summary>
        /// List of all of the frame points on the vehicle
        /// </summary>
        private List<FramePoint> allFramePoints;
        /// <summary>
        /// List of the frame points on the left side
        /// </summary>
        private List<FramePoint> leftFramePoints = new List<FramePoint>();
        /// <summary>
        /// List of the frame points on the right side
        /// </summary>
        private List<FramePoint> rightFramePoints = new List<FramePoint>();
        /// <summary>
        /// List for the textblocks that contain distance values
        /// </summary>
        private List<TextBlock> textBlocks = new List<TextBlock>();
        /// <summary>
        /// Object that creates the Canvas that contains our laser frame geometry
        /// </summary>
        private Canvas canvasVerticalFrameOverview = new Canvas();
        /// <summary>
        /// An object that WPFUtilities
        /// </summary>
        private LaserAMFrameUtils util = new LaserAMFrameUtils();
        /// <summary>
        /// The size of the vehicle overview canvas
        /// </summary>
        private System.Drawing.Size size;
        /// <summary>
        /// A line that acts as a guide to locate the left side front point
        /// </summary>
        private Line leftFrontLine = new Line();
        /// <summary>
        /// A line that acts as a guide to locate the left side rear point
        /// </summary>
        private Line leftRearLine = new Line();
        /// <summary>
        /// A line that acts as a guide to locate the right side front point
        /// </summary>
        private Line rightFrontLine = new Line();
        /// <summary>
        /// A line that acts as a guide to locate the right side rear point
        /// </summary>
        private Line rightRearLine = new Line();
        /// <summary>
        /// A line that represents the Left Frame Pipe in the machine
        /// </summary>
        private Rectangle leftFramePipe = new Rectangle();
        /// <summary>
        /// A line that represents the Right Frame Pipe in the machine
        /// </summary>
        private Rectangle rightFramePipe = new Rectangle();
        /// <summary>
        /// The pixels in one meter as they would appear on the screen
        /// </summary>
        private double oneMeterInPixels = 0d;
        /// <summary>
        /// The distance in terms of pixels between two guide scales
        /// </summary>
        private double distanceBetweenScales = 0d;
        /// <summary>
        /// The left sides zero position line that will act as the location for a 0 for the laser readings
        /// </summary>
        private double leftSideZeroPositionFrameLine = 0d;
        /// <summary>
        /// The right sides zero position line that will act as the location for a 0 for the laser readings
        /// </summary>
        private double rightSideZeroPositionFrameLine = 0d;
        /// <summary>
        /// Sets the standard font size for the changeable data.
        /// </summary>
        private double fontSize = 16;
        /// <summary>
        /// Sets the height for the FramePipes
        /// </summary>
        private double framePipeHeight = 40d;
        /// <summary>
        /// Sets the width for the framepoints
        /// </summary>
        private double framePointWidth = 12;
        /// <summary>
        /// Sets the height for the framepoints
        /// </summary>
        private double framepointHeight = 12;
        /// <summary>
        /// The Y location in pixels for the leftFramePipe rectangle
        /// </summary>
        private double yLocationLeftSideFramePipe = 0d;
        /// <summary>
        /// The Y location in pixels for the rightFramePipe rectangle
        /// </summary>
        private double yLocationRightSideFramePipe = 0d;
        /// <summary>
        /// The distance between the left side frame pipe and the start of the left side object in pixels
        /// </summary>
        private double leftSideFramePipeOffset = 0d;
        /// <summary>
        /// The distance between the right side frame pipe and the start of the right side object in pixels
        /// </summary>
        private double rightSideFramePipeOffset = 0d;
        /// <summary>
        /// The distance below the frame pipes that the distance text blocks begin;
        /// </summary>
        private double offsetTextDistance = 0d;
        /// <summary>
        /// The permanent value that will be the first left side frame point and will be used to displace all other values
        /// </summary>
        private double leftPermanentValue;
        /// <summary>
        /// The permanent value that will be the first right side frame point and will be used to displace all other values
        /// </summary>
        private double rightPermanentValue;
        /// <summary>
        /// Index for the drawing order of the left side Zigzag
        /// </summary>
        private int leftSideZIndex = 20;
        /// <summary>
        /// Index for the drawing order of the right side Zigzag
        /// </summary>
        private int rightSideZIndex = 15;
        /// <summary>
        /// Index for the framemembers
        /// </summary>
        private int frameMemberZIndex = 18;
        /// <summary>
        /// Index for the framepoint distances
        /// </summary>
        private int framepointInfoZIndex = 30;
        /// <summary>
        /// Index for the direction arrow
        /// </summary>
        private int arrowZIndex = 19;

        /// <summary>
        /// Constructor for BuildVehicle Class
        /// </summary>
        /// <param name="vehicleCriteria">Object that contains information about the vehicle and its configuration</param>
        /// <param name="axleCriterias">List containing the axlecriteria for a vehicle</param>
        /// <param name="frameMembers">List containing the frame members for a vehicle</param>
        /// <param name="framePoints">List containing the frame points for a vehicle</param>
        /// <param name="size">The size of the canvas as a Hidden value</param>
        public BuildVehicle(VehicleCriteria vehicleCriteria, IEnumerable<AxleCriteria> axleCriterias, IEnumerable<FrameMember> frameMembers, IEnumerable<FramePoint> framePoints, System.Drawing.Size size)
        {
            this.vehicleCriteria = vehicleCriteria;
            this.axleCriterias = axleCriterias.ToList();
            this.frameMembers = frameMembers.ToList();
            this.allFramePoints = framePoints.ToList();

            //Takes all of the frame points and puts them in a sorted list. 
            //	Sorted by Left Side Points and Right Side Points. Then within those
            //	values they are sorted by Distance
            SortFramePoints(this.allFramePoints);

            //If the has more than 0 points
            //	Set the left side permanent value to the first point on the left side
            if (leftFramePoints.Count() > 0)
            {
                // Only the first point after sorting sets the zero for its side. If a side has no
                // points, its value stays 0, but then nothing is drawn for that side.
                this.leftPermanentValue = leftFramePoints.ElementAt(0).ScaleValue;
            }
            //Set the right permanet value to the first point on the right side
            if (rightFramePoints.Count() > 0)
            {
                this.rightPermanentValue = rightFramePoints.ElementAt(0).ScaleValue;
            }

            //Get the size for the Canvas
            //	Set the Width and Height of the canvas to the width and height of the get size
            this.size = size;
            canvasVerticalFrameOverview.Width = size.Width;
            canvasVerticalFrameOverview.Height = size.Height;

            //Put the Right Side FramePipe on top of the left side FramePipe
            yLocationRightSideFramePipe = framePipeHeight + 106.4;
            //Put the Left Side FramePipe on the bottom (with technically 40pixels of height)
            yLocationLeftSideFramePipe = size.Height - framePipeHeight;
            //Offset Text Distance is Offset way down from the Bottom FramePipe.
            offsetTextDistance = yLocationLeftSideFramePipe + fontSize-10;
            //Offset of the left side is half the width of a framepoint
            leftSideFramePipeOffset = framePointWidth / 2;
            //Offset of the right side is 128 pixels less half the width of a framepoint
            rightSideFramePipeOffset = (128) - (framePointWidth / 2);
            //Distance Between Scales is then how long the vehicle will be in terms of a linear line
            distanceBetweenScales = (size.Width - (128) - framePointWidth);
            //One meter is calculated by the distance between the laser readings divided by their length in meters
            oneMeterInPixels = distanceBetweenScales / vehicleCriteria.Length;

            //Draw the left and right side pipe and lines to seperate them on the screen
            PositionScalesAndLines();
            //Draw the framepipes for those references
            DrawFramePipes();
            //Draw the direction arrow.
            AddDirectionArrow();
            //Add Framemembers
            AddFrameMembers();
            //The meat and potatoes of this render. This will render the left and frmae points as well as the Distance Text and the Zigzag
            DrawFramePointsAndConnectingLine();
            //Draw the distance text both on top and bottom.
            DrawDistances();
        }
        /// <summary>
        /// Adds a direction arrow at position for both sides
        /// </summary>
        private void AddDirectionArrow()
        {
            DirectionArrow directionArrow = new DirectionArrow();
            canvasVerticalFrameOverview.Children.Add(directionArrow);
            
            // The arrow is centred vertically in the gap between the two pipes, less 75 pixels for
            // its own height.
            double root = yLocationLeftSideFramePipe - yLocationRightSideFramePipe - 75;
            Canvas.SetTop(directionArrow, yLocationRightSideFramePipe + (root / 2));
            Canvas.SetLeft(directionArrow, (this.rightSideFramePipeOffset / 2) + 30);
            Canvas.SetZIndex(directionArrow, arrowZIndex);
        }
        /// <summary>
        /// Sorts out all of the frame points into a list for each side and then puts that list in order for it's corresponding side.
        /// </summary>
        /// <param name="allFramePoints">List containing all of the frame points</param>
        private void SortFramePoints(IEnumerable<FramePoint> allFramePoints)
        {
            leftFramePoints.Clear();
            rightFramePoints.Clear();
            
            //Isolating the Left and the Right side values
            foreach (FramePoint framePoint in allFramePoints)
            {
                // Only groups 1 and 2 are kept. Points in any other group are dropped from the
                // drawing.
                switch (framePoint.PointGroup)
                {
                    case 1:
                        this.leftFramePoints.Add(framePoint);
                        break;
                    case 2:
                        this.rightFramePoints.Add(framePoint);
                        break;
                }
            }

            //Sorting the Left and the Right side
            SortFramePoints comparer = new SortFramePoints();
            leftFramePoints.Sort(comparer);
            rightFramePoints.Sort(comparer);
        }
        /// <summary>
        /// Positions the scales and lines so that the zero positions are in the same location
        /// </summary>
        private void PositionScalesAndLines()
        {
            //Each Zero position is the FramePipe's Y Coordinate offset by the distance 
            //	It takes for the line to go along the framepipe
            leftSideZeroPositionFrameLine = yLocationLeftSideFramePipe + 22.8;
            // Both zero lines sit 22.8 pixels below the top of their pipe, so readings equal to
            // the reference line up inside each rail.
            rightSideZeroPositionFrameLine = yLocationRightSideFramePipe + 22.8;

            //Need to set each of the scales in respect to their x locations
            Canvas.SetLeft(leftFrontLine, leftSideFramePipeOffset);
            Canvas.SetTop(leftFrontLine, leftSideZeroPositionFrameLine);
            Canvas.SetLeft(leftRearLine, leftSideFramePipeOffset + distanceBetweenScales);
            Canvas.SetTop(leftRearLine, leftSideZeroPositionFrameLine);
            Canvas.SetLeft(rightFrontLine, rightSideFramePipeOffset);
            Canvas.SetTop(rightFrontLine, rightSideZeroPositionFrameLine);
            Canvas.SetLeft(rightRearLine, rightSideFramePipeOffset + distanceBetweenScales);
            Canvas.SetTop(rightRearLine, rightSideZeroPositionFrameLine);

            //Adding the FramePipes to the canvas
            canvasVerticalFrameOverview.Children.Add(leftFramePipe);
            canvasVerticalFrameOverview.Children.Add(rightFramePipe);
        }
        /// <summary>
        /// This is the Draw Method. This method creates two zigzag lines that each represent a laser reading on the vehicle. 
        /// It uses the distance that the framepoint is on the vehicle to plot the point. It then uses the laser scale values
        /// and distance between guides to mape that value in "real" space
        /// </summary>
        private void DrawFramePointsAndConnectingLine()
        {
            //Zigzag Lines. 
            //One for Left Side Laser Readings
            //One for Right Side Laser Readings
            Polyline leftLine = new Polyline();
            Polyline rightLine = new Polyline();

            //A Point Collection for the Left and Right Zigzag
            //Need to use thi point collection rather than the controls point because we are styling them
            PointCollection leftPointCollection = new PointCollection();
            PointCollection rightLinePointCollection = new PointCollection();

            //An Ellipse and a text Block. Dynamically changed with each passing point for simplification
            Ellipse frameElipse = new Ellipse();
            TextBlock textBlock = new TextBlock();

            rightLine.StrokeThickness = 2;
            rightLine.Stroke = Brushes.Blue;
            leftLine.StrokeThickness = 2;
            leftLine.Stroke = Brushes.Red;


            //Initial settings and non changable text Block
            //2 Values. For distance text box and Textboxes next to each of the framepoints
            double count = 0;
            //Total Pixels for the left and the right side
            double leftSideTotalPixels = 106.4;
            double rightSideTotalPixels = 106.4;
            
            //Start the Left Side.
            if(leftFramePoints.Count > 0)
            {
                // The zigzag starts at the front corner of the pipe and ends at the rear corner
                // further down. This closes the line against the rail on both ends.
                leftPointCollection.Add(new Point(leftSideFramePipeOffset, yLocationLeftSideFramePipe));

                //Draw the ellipse and the textblock for each framepoint
                //Add the values into the point collection
                //Draw the two delineating lines
                foreach (FramePoint framePoint in leftFramePoints)
                {
                    //Set the ellipse paramters
                    frameElipse.Width = 12;
                    frameElipse.Height = 12;
                    frameElipse.Fill = Brushes.Red;

                    //The X location of the circle is
                    double xLoc = leftSideFramePipeOffset + (framePoint.Distance * oneMeterInPixels);
                    //The Y location is the Scale Value of the framepoint +- the  zero position
                    double yLoc = LeftSideFramePointYLocationOnScaleAndInputControl(framePoint.ScaleValue) - leftSideTotalPixels;

                    //Draw the Circle.
                    canvasVerticalFrameOverview.Children.Add(frameElipse);
                    Canvas.SetZIndex(frameElipse, leftSideZIndex);
                    Canvas.SetLeft(frameElipse, xLoc - (frameElipse.Width / 2));
                    Canvas.SetTop(frameElipse, yLoc - (frameElipse.Height /2));

                    //If Count = 0, then the textblock is not drawn
                    //	It is not something that the customer needs because it will always be 0
                    //	If the count is the number of Left Frame Points -1 then it will also fail to make a Textblock
                    if (count != 0 && count != leftFramePoints.Count()-1)
                    {
                        //Set the parameters of the textblock. 
                        //Right now this shows the difference between the first leftframepoint's Scale the 
                        //	current framepoint we are iterating through
                        textBlock.FontSize = fontSize;
                        // The label shows the first point's reading minus this one, so a point
                        // that reads higher than the reference gets a negative label.
                        textBlock.Text = util.FormatData(leftFramePoints[0].ScaleValue - framePoint.ScaleValue);
                        canvasVerticalFrameOverview.Children.Add(textBlock);
                        Canvas.SetLeft(textBlock, xLoc);
                        Canvas.SetTop(textBlock, yLoc - 30);
                        Canvas.SetZIndex(textBlock, framepointInfoZIndex);
                    }

                    //Count the framepoint number
                    count++;
                    //Instantiate a new textblock and Ellispe
                    textBlock = new TextBlock();
                    frameElipse = new Ellipse();

                    //Draw FramePoint
                    leftPointCollection.Add(new Point(xLoc, yLoc));
                    Line guideLines = new Line();
                    guideLines.StrokeThickness = 2;
                    guideLines.Stroke = Brushes.Red;
                    guideLines.X1 = xLoc;
                    guideLines.Y1 = yLoc;
                    guideLines.X2 = xLoc;
                    // The left guide lines drop down to the metre labels under the bottom pipe.
                    // The right guide lines stop at the top edge of the upper pipe.
                    guideLines.Y2 = offsetTextDistance;
                    canvasVerticalFrameOverview.Children.Add(guideLines);
                    Canvas.SetZIndex(guideLines, leftSideZIndex);
                }

                //Draw the last framepoint
                leftPointCollection.Add(new Point(leftSideFramePipeOffset + distanceBetweenScales, yLocationLeftSideFramePipe));
            }

            count = 0;
            
            //Start the Right Side. The operations are the same. Differences are due to the fact that the
            //	framepipe lengths differ.
            if (rightFramePoints.Count > 0)
            {
                rightLinePointCollection.Add(new Point(rightSideFramePipeOffset, yLocationRightSideFramePipe));

                foreach (FramePoint framePoint in rightFramePoints)
                {
                    frameElipse.Width = framePointWidth;
                    frameElipse.Height = framepointHeight;
                    frameElipse.Fill = Brushes.Blue;

                    double xLoc = rightSideFramePipeOffset + (framePoint.Distance * oneMeterInPixels);
                    // This uses the same 106.4 pixel lift as the left side. The right zero line is
                    // near the top of the canvas, so the result can be small or negative.
                    double yLoc = RightSideFramePointYLocationOnScaleAndInputControl(framePoint.ScaleValue) - rightSideTotalPixels;

                    //Control the movement of the circles
                    if (yLoc < 6)
                    {
                        yLoc = 6;
                    }

                    //Draw the Circle.
                    canvasVerticalFrameOverview.Children.Add(frameElipse);
                    Canvas.SetLeft(frameElipse, xLoc - (frameElipse.Width / 2));
                    Canvas.SetTop(frameElipse, yLoc - (frameElipse.Height /2));

                    if (count != 0 && count != rightFramePoints.Count()-1) 
                    {
                        textBlock.FontSize = fontSize;
                        textBlock.Text = util.FormatData(rightFramePoints[0].ScaleValue - framePoint.ScaleValue);
                        canvasVerticalFrameOverview.Children.Add(textBlock);
                        Canvas.SetLeft(textBlock, xLoc);
                        Canvas.SetTop(textBlock, yLoc - 30);
                        Canvas.SetZIndex(textBlock, framepointInfoZIndex);
                    }
                    count++;

                    textBlock = new TextBlock();
                    frameElipse = new Ellipse();

                    //Draw FramePoint
                    rightLinePointCollection.Add(new Point(xLoc, yLoc));
                    Line guideLines = new Line();
                    guideLines.StrokeThickness = 2;
                    guideLines.Stroke = Brushes.Blue;
                    guideLines.X1 = xLoc;
                    guideLines.Y1 = yLoc;
                    guideLines.X2 = xLoc;
                    guideLines.Y2 = yLocationRightSideFramePipe;
                    //Draw FramePoint Line.
                    canvasVerticalFrameOverview.Children.Add(guideLines);
                    Canvas.SetZIndex(guideLines, rightSideZIndex);
                }

                rightLinePointCollection.Add(new Point(rightSideFramePipeOffset + distanceBetweenScales, yLocationRightSideFramePipe));
            }

            leftLine.Points = leftPointCollection;
            rightLine.Points = rightLinePointCollection;

            canvasVerticalFrameOverview.Children.Add(leftLine);
            canvasVerticalFrameOverview.Children.Add(rightLine);
            // The left line's Z index is 27, which is above the pipes (20) and the frame members
            // (18). The right line's 17 puts it below the frame members.
            Canvas.SetZIndex(leftLine, 27);
            Canvas.SetZIndex(rightLine, 17);
        }
        /// <summary>
        /// Draws the FramePipes and configures their nature
        /// </summary>
        private void DrawFramePipes()
        {
            //Setting up the left framepipe
            leftFramePipe.Width = distanceBetweenScales;
            leftFramePipe.Height = 40;
            leftFramePipe.StrokeThickness = 2;
            leftFramePipe.Fill = Brushes.Gray;
            leftFramePipe.Stroke = Brushes.Black;
            // The two pipes reuse the side Z indexes, so the left pipe (20) draws above the frame
            // members and the right pipe (15) below them.
            Canvas.SetZIndex(leftFramePipe, leftSideZIndex);
            
            //Setting up the right framepipe
            rightFramePipe.Width = distanceBetweenScales;
            rightFramePipe.Height = 40;
            rightFramePipe.StrokeThickness = 2;
            rightFramePipe.Fill = Brushes.Gray;
            rightFramePipe.Stroke = Brushes.Black;
            Canvas.SetZIndex(rightFramePipe, rightSideZIndex);

            //Setting the coordinates to draw
            Canvas.SetLeft(leftFramePipe, leftSideFramePipeOffset);
            Canvas.SetLeft(rightFramePipe, rightSideFramePipeOffset);
            Canvas.SetTop(leftFramePipe, yLocationLeftSideFramePipe);
            Canvas.SetTop(rightFramePipe, yLocationRightSideFramePipe);
        }
        /// <summary>
        /// Draws the distance texts on both the left and right sides
        /// </summary>
        private void DrawDistances()
        {
            TextBlock textBlock = new TextBlock();

            //Draw the Bottom Text Blocks
            double textBlockHeight = offsetTextDistance;
            double left = 0d;
            // One label is drawn per whole metre up to Length. These labels are not shifted by the
            // left pipe offset, so they sit half a point width left of the scale.
            for (int i = 1; i <= vehicleCriteria.Length; i++)
            {
                textBlock.FontSize = fontSize;
                left = oneMeterInPixels * i;
                textBlock.Text = ((i).ToString() + "m");
                Canvas.SetLeft(textBlock, left);
                Canvas.SetTop(textBlock, textBlockHeight);
                // The final label is pulled left so that it stays inside the pipe end. Two-digit
                // values move 30 pixels, single digits 25.
                if (i == vehicleCriteria.Length)
                {
                    if (i >= 10)
                    {
                        Canvas.SetLeft(textBlock, left - 30);
                    }
                    else
                    {
                        Canvas.SetLeft(textBlock, left - 25);
                    }
                }
                canvasVerticalFrameOverview.Children.Add(textBlock);

                Canvas.SetZIndex(textBlock, 30);
                textBlock = new TextBlock();
            }

            //Draw the Top Text Blocks
            textBlockHeight = yLocationRightSideFramePipe + fontSize-10;
            textBlock = new TextBlock();
            for (int i = 1; i <= vehicleCriteria.Length; i++)
            {
                textBlock.FontSize = fontSize;
                left = (oneMeterInPixels * i) + rightSideFramePipeOffset;
                textBlock.Text = ((i).ToString() + "m");
                Canvas.SetLeft(textBlock, left);
                Canvas.SetTop(textBlock, textBlockHeight);
                if (i == vehicleCriteria.Length)
                {
                    if (i >= 10)
                    {
                        Canvas.SetLeft(textBlock, left - 30);
                    }
                    else
                    {
                        Canvas.SetLeft(textBlock, left - 25);
                    }
                }
                canvasVerticalFrameOverview.Children.Add(textBlock);

                Canvas.SetZIndex(textBlock, 30);
                textBlock = new TextBlock();
            }
        }
        /// <summary>
        /// Draws the blue and red cross lines to show discrepencies between left and rights side when matched by distance.
        /// </summary>
        private void DrawCrossLines()
        {
            double crossLineYCoord = 152;
            foreach (FramePoint leftFramePoint in leftFramePoints)
            {
                foreach (FramePoint rightFramePoint in rightFramePoints)
                {
                    // A left point and a right point are treated as matching when their distances
                    // are within 0.1 m of each other.
                    if (leftFramePoint.Distance <= rightFramePoint.Distance + .1 && leftFramePoint.Distance >= rightFramePoint.Distance - .1)
                    {
                        Line crossLine = new Line();
                        crossLine.X1 = this.leftSideFramePipeOffset + (leftFramePoint.Distance * oneMeterInPixels);
                        // Subtracting 152 lifts the line endpoints above the zero lines into the
                        // space between the rails.
                        crossLine.Y1 = this.LeftSideFramePointYLocationOnScaleAndInputControl(leftFramePoint.ScaleValue) - crossLineYCoord;
                        crossLine.X2 = this.rightSideFramePipeOffset + (rightFramePoint.Distance * oneMeterInPixels);
                        crossLine.Y2 = this.RightSideFramePointYLocationOnScaleAndInputControl(rightFramePoint.ScaleValue) - crossLineYCoord;
                        crossLine.Visibility = Visibility.Visible;
                        crossLine.StrokeThickness = 4;
                        crossLine.Stroke = Brushes.Green;
                        canvasVerticalFrameOverview.Children.Add(crossLine);
                    }
                }
            }
        }
        /// <summary>
        /// Method that returns the Y Value on the Left Side given that frame points scale value
        /// </summary>
        /// <param name="frameValue">The frame points scale value</param>
        /// <returns>the Y Value on the left side screen</returns>
        private double LeftSideFramePointYLocationOnScaleAndInputControl(double frameValue)
        {
            //Need to create the linear line
            //	First point is 0 <permanent value>. 
            double zeroPosition = leftPermanentValue;
            // A reading that is larger than the first point gives a positive offset, which moves
            // it down the canvas because WPF's Y axis grows downward.
            double screenLocation = frameValue - zeroPosition;

            double frameMaximumHeight = 38;

            //Scale the reading into pixels
            screenLocation = screenLocation * 1.52;
            double value = 0d;
            value = leftSideZeroPositionFrameLine + screenLocation;

            //If value is ever greater than the framepipe pixel range then displace it within the
            //	framepipe pixel range
            if (value > leftSideZeroPositionFrameLine + frameMaximumHeight)
            {
                value = leftSideZeroPositionFrameLine + frameMaximumHeight;
            }

            //If value is ever lesser the framepipe pixel range then displace it within the
            //	framepipe pixel range
            if (value < leftSideZeroPositionFrameLine - frameMaximumHeight)
            {
                value = leftSideZeroPositionFrameLine - frameMaximumHeight;
            }

            return value;
        }
        /// <summary>
        /// Method that returns the Y Value on the Right Side given that frame points scale value
        /// </summary>
        /// <param name="frameValue">The frame points scale value</param>
        /// <returns>the Y Value on the right side screen</returns>
        private double RightSideFramePointYLocationOnScaleAndInputControl(double frameValue)
        {
            // Same mapping as the left side: 1.52 pixels per unit, clamped to 38 pixels either
            // side of the right zero line.
            double zeroPosition = rightPermanentValue;
            double screenLocation = frameValue - zeroPosition;

            //Same variables as before
            double frameMaximumHeight = 38;
            screenLocation = screenLocation * 1.52;

            double value = 0d;
            value = rightSideZeroPositionFrameLine + screenLocation;

            if (value > rightSideZeroPositionFrameLine + frameMaximumHeight)
            {
                value = rightSideZeroPositionFrameLine + frameMaximumHeight;
            }

            if (value < rightSideZeroPositionFrameLine - frameMaximumHeight)
            {
                value = rightSideZeroPositionFrameLine - frameMaximumHeight;
            }

            return value;
        }
        /// <summary>
        /// Add FrameMembers to Canvas diagram
        /// </summary>
        private void AddFrameMembers()
        {
            foreach (FrameMember frameMember in frameMembers)
            {
                // Each member spans the vertical gap between the two pipe tops. For a height of
                // 600 that is 560 - 146.4 = 413.6 pixels.
                GUIFrameMember guiFrameMember = new GUIFrameMember(rightSideFramePipeOffset, framePipeHeight, Math.Abs(yLocationLeftSideFramePipe - yLocationRightSideFramePipe), 5, frameMember.Distance, Brushes.Gray, Brushes.Black);
                canvasVerticalFrameOverview.Children.Add(guiFrameMember);
                Canvas.SetZIndex(guiFrameMember, frameMemberZIndex);
                Canvas.SetTop(guiFrameMember, yLocationRightSideFramePipe);
                // X uses the left offset, and the member also receives the right offset,
                // presumably to draw the slant between the staggered rails.
                Canvas.SetLeft(guiFrameMember, this.leftSideFramePipeOffset + (frameMember.Distance * oneMeterInPixels));
            }
        }
        /// <summary>
        /// Renders the vehicle overview canvas to a PNG image.
        /// </summary>
        /// <returns>The bytes of the PNG image</returns>
        public byte[] VehicleStream()
        {
            byte[] returnValue;
            Canvas canvasVerticalOverview = this.canvasVerticalFrameOverview;
            Transform transform = canvasVerticalOverview.LayoutTransform;
            // The layout transform is cleared so the render matches the requested size exactly. It
            // is put back after encoding.
            canvasVerticalOverview.LayoutTransform = null;
            System.Drawing.Size size = new System.Drawing.Size(this.size.Width,this.size.Height);
            // Measure and Arrange are needed because the canvas is never shown, so without them
            // nothing would be laid out before rendering.
            canvasVerticalOverview.Measure(new System.Windows.Size(size.Width, size.Height));
            canvasVerticalOverview.Arrange(new Rect(new System.Windows.Size(size.Width, size.Height)));

            // At 96 DPI one device-independent unit is one image pixel, so the PNG matches the
            // canvas size.
            System.Windows.Media.Imaging.RenderTargetBitmap rtb = new System.Windows.Media.Imaging.RenderTargetBitmap(size.Width, size.Height, 96d, 96d, System.Windows.Media.PixelFormats.Pbgra32);
            rtb.Render(canvasVerticalOverview);

            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                System.Windows.Media.Imaging.PngBitmapEncoder pngImage = new System.Windows.Media.Imaging.PngBitmapEncoder();
                pngImage.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(rtb));
                pngImage.Save(stream);
                // The stream is rewound after Save so the Read call copies from the start.
                stream.Position = 0;
                
                returnValue = new Byte[stream.Length];
                stream.Read(returnValue, 0, (int)stream.Length);
                stream.Close();
            }
            canvasVerticalOverview.LayoutTransform = transform;

            return returnValue;
        }
    }
}
