/*
 * Draws a top-down centerline overview of a vehicle frame onto a WPF Canvas and exports it as PNG
 * bytes for a report. The constructor first derives the scales from the target pixel size. It then
 * adds axles, the vehicle outline, frame members, the measured frame points with their connecting
 * line, meter labels and the two scale lines, in that order, so later children are drawn over
 * earlier ones. Vertical position is distance along the vehicle times pixels per meter, while a
 * frame point's horizontal position comes from a clamped deviation of its scale value.
 * VehicleStream then lays out the finished canvas and renders it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using CALVENIA.WPFUtilities;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.WindowsFrameCenterlineReport
{
    /// <summary>
    /// Builds up canvas with all the graphical components that need to be drawn.
    /// </summary>
    class BuildVehicle
    {
        #region Fields
        System.Drawing.Size size;
        VehicleCriteria vehicleCriteria;
        List<AxleCriteria> axleCriterias;
        List<FrameMember> frameMembers;
        List<TextBlock> textBlocks = new List<TextBlock>();
        /// <summary>
        /// Holds only points of PointGroup 0, in the order set by the SortFramePoints comparer,
        /// while allFramePoints keeps every point as passed in.
        /// </summary>
        List<FramePoint> framePoints = new List<FramePoint>();
        List<FramePoint> allFramePoints;
        Canvas canvasCenterLineOverview = new Canvas();

        LaserAMFrameUtils util = new LaserAMFrameUtils();
        List<VehicleFrameComponent> vehicleFrameComponents = new List<VehicleFrameComponent>();
        Line frontScaleMainLine = new Line();
        Line rearScaleMainLine = new Line();
        Path vehiclePath;
        /// <summary>
        /// Vertical scale: canvas height divided by vehicle length, so the whole length fills the
        /// height; the horizontal axle scale is kept separately in axleWidth.
        /// </summary>
        double oneMeterInPixels;
        double componentOffset;
        /// <summary>
        /// Reference scale value from which frame point x positions are measured; stays 0 when no
        /// points are given.
        /// </summary>
        double permanentValue;
        double distanceBetweenScales;
        double fontSize = 16;
        double widthOfInfo;
        double maxAxleWidth;
        double widthRatio = 3.28;
        double axleWidth;
        /// <summary>
        /// Center x of the frame-point band; points are clamped to 76 pixels either side of it, and
        /// both scale lines start at its left edge, x = 74.
        /// </summary>
        double startValueFramePointLineConnector = 150;
        #endregion

        #region Constructors
        /// <summary>
        /// Derives all scales from size before drawing anything. Example: a 1200×1000 size and a
        /// length of 10 give 100 pixels per meter and a drawn axle width of 100 × 3.28 = 328, which
        /// fits the 1200 − 476 = 724 pixels available, so componentOffset = 1200 − 328 − 175 = 697.
        /// </summary>
        public BuildVehicle(VehicleCriteria vehicleCriteria, IEnumerable<AxleCriteria> axleCriterias, IEnumerable<FrameMember> frameMembers, IEnumerable<FramePoint> framePoints, System.Drawing.Size size)
        {
            this.vehicleCriteria = vehicleCriteria;
            this.axleCriterias = axleCriterias.ToList<AxleCriteria>();
            this.frameMembers = frameMembers.ToList<FrameMember>();
            this.allFramePoints = framePoints.ToList<FramePoint>();
            SortFramePoints(this.allFramePoints);

            //This font size is good for the reports
            fontSize = 18;
            if (framePoints.Count() > 0)
            {
                // framePoints here is the constructor parameter, which hides the field, so the
                // reference is the first point as passed in, before group filtering and sorting.
                this.permanentValue = framePoints.ElementAt<FramePoint>(0).ScaleValue;
            }

            widthOfInfo = startValueFramePointLineConnector + 76 + 250;
            maxAxleWidth = (size.Width - widthOfInfo);

            oneMeterInPixels = size.Height / vehicleCriteria.Length;
            axleWidth = size.Height / vehicleCriteria.Length;
            distanceBetweenScales = size.Height;
            componentOffset = size.Width - oneMeterInPixels * widthRatio - 45 - 130;

            // Shrinks the axle drawing when it would overlap the 476-pixel info area on the left;
            // componentOffset is recomputed so the drawing stays right-aligned 175 pixels from the
            // edge.
            if ((oneMeterInPixels * widthRatio) > maxAxleWidth)
            {
                axleWidth = maxAxleWidth / widthRatio;
                componentOffset = size.Width - axleWidth * widthRatio - 45 - 130;
            }
            // Checked last, so on short canvases it overrides the shrink above and fixes the drawn
            // width at 200 pixels; oneMeterInPixels itself is not changed, so vertical spacing
            // still follows the height.
            if (oneMeterInPixels < 100)
            {
                axleWidth = 200 / widthRatio;
                componentOffset = size.Width - axleWidth * widthRatio - 45 - 130;
            }

            // Must be set before the drawing calls below, since AddAxles and AddFrameMembers read
            // size.Width.
            this.size = size;
            canvasCenterLineOverview.Width = size.Width;
            canvasCenterLineOverview.Height = size.Height;

            // Order matters: DrawScales reads the position of vehiclePath, so AddVehiclePath must
            // run before it, and each call's elements are drawn over those added earlier.
            AddAxles();
            AddVehiclePath();
            AddFrameMembers();
            DrawFramePointsAndConnectingLine();
            DrawDistances();
            DrawScales();
        }
        private void SortFramePoints(IEnumerable<FramePoint> allFramePoints)
        {
            // Clearing first keeps a repeated call from duplicating points.
            framePoints.Clear();
            foreach (FramePoint framePoint in allFramePoints)
            {
                int group = framePoint.PointGroup;
                if (group == 0)
                {
                    framePoints.Add(framePoint);
                }
            }

            SortFramePoints sortFramePoint = new SortFramePoints();
            framePoints.Sort(sortFramePoint);
        }
        #endregion

        #region Method
        // This method will add the red points and the red line betwen them
        private void DrawFramePointsAndConnectingLine()
        {
            Ellipse ellipse = new Ellipse();
            Polyline polyLine = new Polyline();
            PointCollection pointCollection = new PointCollection();
            TextBlock textBlock = new TextBlock();

            polyLine.StrokeThickness = 2;
            polyLine.Stroke = Brushes.Red;

            double pointIndex = 0;
            foreach (FramePoint framePoint in framePoints)
            {
                ellipse.Width = 12;
                ellipse.Height = 12;
                ellipse.Fill = Brushes.Red;

                double x = FramePointXLocationOnScaleAndInputControl(framePoint.ScaleValue);
                // The +10 matches the top offset given to vehiclePath, so distance 0 lines up with
                // the top of the outline.
                double y = framePoint.Distance * oneMeterInPixels + 10;

                canvasCenterLineOverview.Children.Add(ellipse);
                Canvas.SetLeft(ellipse, x - ellipse.Width / 2);
                Canvas.SetTop(ellipse, y - ellipse.Height / 2);
                
                // pointIndex counts points, so this skips the labels on the two end points; with a single
                // point nothing is labelled.
                if (pointIndex != 0 && pointIndex != (framePoints.Count() - 1))
                {
                    textBlock.FontSize = fontSize;
                    // The label is the difference from the first sorted point, not from
                    // permanentValue, formatted by util.FormatData.
                    textBlock.Text = util.FormatData(framePoints[0].ScaleValue - framePoint.ScaleValue);
                    canvasCenterLineOverview.Children.Add(textBlock);
                    Canvas.SetLeft(textBlock, x + 10);
                    Canvas.SetTop(textBlock, y - 10);
                }
                pointIndex++;

                // A new TextBlock and Ellipse are needed each pass because a WPF element can have
                // only one parent, and adding the same instance twice throws.
                textBlock = new TextBlock();
                ellipse = new Ellipse();
                pointCollection.Add(new Point(x, y));
            }
            // The line joins the points in sorted-list order and is added after the dots, so it is
            // drawn over them.
            polyLine.Points = pointCollection;
            canvasCenterLineOverview.Children.Add(polyLine);
        }

        /// <summary>
        /// Maps a scale value to an x coordinate: the deviation from permanentValue is multiplied
        /// by 1.52 and clamped to ±76 pixels around 150, giving 74 to 226. Example: a deviation of
        /// 20 gives 150 + 30.4 = 180.4, while any deviation beyond ±50 lands on a clamp edge.
        /// </summary>
        private double FramePointXLocationOnScaleAndInputControl(double frameValue)
        {
            double x = permanentValue - frameValue;

            double width = 76.0;

            x *= 1.52;//500 mm = 760

            double positionInScale = 0;
            if ((startValueFramePointLineConnector + x) > (startValueFramePointLineConnector + width))
                 positionInScale = (startValueFramePointLineConnector + width);
            else if ((startValueFramePointLineConnector + x) < (startValueFramePointLineConnector - width))
                positionInScale = (startValueFramePointLineConnector - width);
            else
                positionInScale = startValueFramePointLineConnector + x;
            return positionInScale;
        }
       
        /// <summary>
        /// Places each axle right-aligned 175 pixels from the canvas edge, at its front distance
        /// times pixels per meter; an axle with front distance 0 is built but never added to the
        /// canvas or to vehicleFrameComponents.
        /// </summary>
        private void AddAxles()
        {
            foreach (AxleCriteria axle in this.axleCriterias)
            {
                VehicleFrameComponent vehicleAxle = new VehicleFrameComponent(axle, 1);

                vehicleAxle.SetDistance(axle.FrontDistance);
                vehicleAxle.SetSize(axleWidth, widthRatio);
                Canvas.SetLeft(vehicleAxle, size.Width - vehicleAxle.ImageComponentWidth - 45 - 130);
                Canvas.SetTop(vehicleAxle, axle.FrontDistance * oneMeterInPixels);
                vehicleAxle.ShowDistanceText = false;

                //Second axle in a frame type 0 does not have a location.
                if (axle.FrontDistance != 0)
                {
                    canvasCenterLineOverview.Children.Add(vehicleAxle);
                    vehicleFrameComponents.Add(vehicleAxle);
                }
            }
        }

        private void AddFrameMembers()
        {
            foreach(FrameMember frameMember in this.frameMembers)
            {
                VehicleFrameComponent vehicleFrameMember = new VehicleFrameComponent();

                double frameMemberDistance = frameMember.Distance;

                vehicleFrameMember.SetSize(axleWidth, widthRatio);
                vehicleFrameMember.SetDistance(frameMemberDistance);
                Canvas.SetLeft(vehicleFrameMember, size.Width - vehicleFrameMember.ImageComponentWidth - 45 - 130);
                Canvas.SetTop(vehicleFrameMember, frameMemberDistance * oneMeterInPixels);
                vehicleFrameMember.ShowDistanceText = true;

                // Both sides carry the same factor, so members lying beyond the cab tower length
                // get the narrow picture, and the rest get the wide one, including a member
                // exactly at that length.
                if (frameMemberDistance * oneMeterInPixels > (vehicleCriteria.CabTowerLength * oneMeterInPixels))
                {
                    vehicleFrameMember.SetPicture(WPFUtilities.FrameMemberType.FrameMemberNarrow);
                }
                else
                {
                    vehicleFrameMember.SetPicture(WPFUtilities.FrameMemberType.FrameMemberWide);
                }
                
                vehicleFrameMember.ShowDistanceText = false;

                canvasCenterLineOverview.Children.Add(vehicleFrameMember);
            }
        }

        /// <summary>
        /// Chooses the outline shape by frame type; other frame types leave vehiclePath unassigned,
        /// yet the positioning below and DrawScales both read it.
        /// </summary>
        private void AddVehiclePath()
        {
            switch (vehicleCriteria.FrameType)
            {
                case FrameType.TwoBearingMachine:
                    vehiclePath = util.DrawCombinedVehicle(distanceBetweenScales, vehicleCriteria.Length, vehicleCriteria.CabTowerLength, vehicleCriteria.ThroatLength, axleWidth, widthRatio);
                    break;

                case FrameType.SlantBedMachine:
                    vehiclePath = util.DrawYShapedVehicle(distanceBetweenScales, vehicleCriteria.Length, vehicleCriteria.ThroatLength, axleWidth, widthRatio);
                    break;

                case FrameType.HeavyDutyMachine:
                    vehiclePath = util.DrawStraightVehicle(distanceBetweenScales, vehicleCriteria.Length, axleWidth, widthRatio);
                    break;

                case FrameType.HeavyDutySingleMainFrameMachine:
                    vehiclePath = util.DrawCombinedVehicle(distanceBetweenScales, 10, 1, 1, axleWidth, widthRatio);
                    break;

                default:
                    break;
            }

            //These lines of code are needed because the narrowing will not be chaged when the
            // machine gets bigger. This will enable the user to run the vehicle template that
            // measures the frame memebers, because otherwise they will not be in the right positiion.
            double divideConstant = 400 / (axleWidth * widthRatio);
            Canvas.SetTop(vehiclePath, 10);
            // The 143-pixel inset is given for a 400-pixel drawn width and scales with it: 143 /
            // divideConstant equals 143 × axleWidth × widthRatio / 400, about 117.3 pixels at a
            // drawn width of 328.
            Canvas.SetLeft(vehiclePath, componentOffset + 45 + ((143 / divideConstant) - (util.StrokeThickness / 2)));
            canvasCenterLineOverview.Children.Add(vehiclePath); 

        }

        /// <summary>
        /// Writes the meter numbers 0 through the vehicle length down the left edge at x = 10, one
        /// every oneMeterInPixels; a length of 10 gives 11 labels.
        /// </summary>
        private void DrawDistances()
        {
            TextBlock textBlock = new TextBlock();

            double height = 10;
            double x = 10;

            for (int n = 0; n < vehicleCriteria.Length + 1; n++)
            {
                textBlock.FontSize = fontSize;
                height = oneMeterInPixels * n;
                textBlock.Text = n.ToString();
                Canvas.SetLeft(textBlock, x);
                Canvas.SetTop(textBlock, height);
                canvasCenterLineOverview.Children.Add(textBlock);

                textBlock = new TextBlock();
                textBlocks.Add(textBlock);
            }
        }

        /// <summary>
        /// Draws two horizontal scale lines from the left edge of the frame-point band to the
        /// vehicle outline: the front one at the outline's top, the rear one at
        /// distanceBetweenScales + 10, reaching further by util.NarrowingMod.
        /// </summary>
        private void DrawScales()
        {
            if (permanentValue != -100000)
            {
                // The lines are reused fields, so they are removed before being added again;
                // otherwise a repeated call would add the same element twice.
                canvasCenterLineOverview.Children.Remove(frontScaleMainLine);
                canvasCenterLineOverview.Children.Remove(rearScaleMainLine);

                frontScaleMainLine.Stroke = Brushes.Black;
                frontScaleMainLine.StrokeThickness = 2;
                frontScaleMainLine.X1 = startValueFramePointLineConnector - 76;
                frontScaleMainLine.Y1 = Canvas.GetTop(vehiclePath);
                frontScaleMainLine.X2 = Canvas.GetLeft(vehiclePath) - (vehiclePath.StrokeThickness / 2);
                frontScaleMainLine.Y2 = Canvas.GetTop(vehiclePath);
                canvasCenterLineOverview.Children.Add(frontScaleMainLine);

                rearScaleMainLine.Stroke = Brushes.Black;
                rearScaleMainLine.StrokeThickness = 2;
                rearScaleMainLine.X1 = startValueFramePointLineConnector - 76;
                rearScaleMainLine.Y1 = distanceBetweenScales + 10;
                rearScaleMainLine.X2 = Canvas.GetLeft(vehiclePath) + util.NarrowingMod - (vehiclePath.StrokeThickness / 2);
                rearScaleMainLine.Y2 = distanceBetweenScales + 10;
                canvasCenterLineOverview.Children.Add(rearScaleMainLine);
            }
        }

        /// <summary>
        /// Returns the canvas rendered as PNG bytes at the constructor's pixel size and 96 DPI.
        /// </summary>
        public byte[] VehicleStream()
        {
            Canvas vehicleOverview = canvasCenterLineOverview;
            Transform transform = vehicleOverview.LayoutTransform;
            // The layout transform is cleared so the bitmap gets the untransformed size, and it is
            // restored before returning.
            vehicleOverview.LayoutTransform = null;

            //Rendering the image on a RenderTargetBitmap
            System.Drawing.Size size = new System.Drawing.Size(this.size.Width, this.size.Height);
            // The canvas is not hosted in a window, so it must be measured and arranged explicitly
            // before it can render with a layout.
            vehicleOverview.Measure(new Size(size.Width, size.Height));
            vehicleOverview.Arrange(new Rect(new Size(size.Width, size.Height)));

            RenderTargetBitmap bmp = new RenderTargetBitmap(
                size.Width, size.Height, 96, 96, PixelFormats.Pbgra32);

            bmp.Render(vehicleOverview);

            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bmp));

            byte[] byteImageData;
            using (System.IO.MemoryStream msImageStream = new System.IO.MemoryStream())
            {
                encoder.Save(msImageStream);
                msImageStream.Position = 0;
                byteImageData = new byte[msImageStream.Length];
                msImageStream.Read(byteImageData, 0, (int)msImageStream.Length);
                msImageStream.Close();
            }
            vehicleOverview.LayoutTransform = transform;
            return byteImageData;
        }
        #endregion
    }
}
