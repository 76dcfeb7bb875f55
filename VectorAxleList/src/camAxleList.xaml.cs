/*
 * Draws a vertical list of axle rows in listPanel and places camera drawings beside them in
 * listPanelLeft and listPanelRight. Add appends a seven-column grid per axle, with the Axle in the
 * narrow middle column. For measured axles it also adds three indicator canvases on each side,
 * which SetMeasurementResult colors and ClearMeasurementResults resets to yellow. Axle numbers are
 * 1-based positions in listPanel.Children, so a frame divider inserted by Add shifts the numbers
 * of all later axles. ShowCamera puts one camera at an axle's vertical position, and MoveCamera
 * animates it to another axle and then raises MoveFinished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using VectorAxle;

namespace VectorAxleList
{
    public partial class camAxleList : UserControl
    {
        /// <summary>
        /// Desired height of the most recently shown camera, overwritten on each ShowCamera and
        /// used as the vertical center of the front-facing rotation.
        /// </summary>
        double _headHeight;
        public enum BrandColor { RED, BLUE, SILVER };

        /// <summary>
        /// Applied only when a camera is created, so changing it does not recolor a camera already
        /// shown.
        /// </summary>
        public BrandColor ColorCamera { get; set; }
        /// <summary>
        /// Copied into each Axle when Add runs, so a change affects only axles added afterwards.
        /// </summary>
        public bool RightSteer;

        /// <summary>
        /// Each value is also a grid column. Front, Block and Rear map to columns 0 to 2 on the
        /// left and 4 to 6 on the right. All maps to column 3 or 7, where no canvas sits, so
        /// SetMeasurementResult does nothing for it.
        /// </summary>
        public enum ClickType { Front, Block, Rear, All }

        public event EventHandler MoveFinished;

        public camAxleList()
        {
            InitializeComponent();
            // Removes any children InitializeComponent put in listPanel, so rows come only from
            // Add.
            listPanel.Children.Clear();
        }

        /// <summary>
        /// Removes axle rows and dividers only; cameras in the side panels stay.
        /// </summary>
        public void Clear() => listPanel.Children.Clear();

        public void ClearMeasurementResults()
        {
            // Only canvases that are direct children of row grids are found, so divider Axles and
            // rows added without measurement contribute none.
            IEnumerable<Canvas> allCanvases = listPanel.Children.OfType<Grid>().SelectMany(x => { return x.Children.OfType<Canvas>(); });
            foreach (var canvas in allCanvases)
            {
                canvas.Background = Brushes.Yellow;
            }
        }

        /// <summary>
        /// axleNumber must lie between 1 and the child count, because TryFetchAxle indexes
        /// directly. Example: a frame-1 axle followed by a frame-2 axle gives a divider at position
        /// 2, so the second axle is number 3. On the right side, Rear (2) becomes column 6.
        /// </summary>
        public void SetMeasurementResult(int axleNumber, bool isRightSide, ClickType clickType, bool isValidResult)
        {
            if (!TryFetchAxle(axleNumber, out Grid grid, out _))
                return;

            Canvas canvas;
            if (isRightSide)
            {
                canvas = grid.Children.OfType<Canvas>().FirstOrDefault(x => Grid.GetColumn(x) == (int)clickType + 4);
            }
            else
            {
                canvas = grid.Children.OfType<Canvas>().FirstOrDefault(x => Grid.GetColumn(x) == (int)clickType);
            }

            if (canvas == null)
                return;

            canvas.Background = isValidResult ? Brushes.LimeGreen : Brushes.Red;
        }

        /// <summary>
        /// Yellow is the neutral state that ClearMeasurementResults restores. The margin of 2 on
        /// each side keeps neighbouring indicators apart.
        /// </summary>
        private Canvas CreateDefaultCanvas(int canvasSize) => new Canvas()
        {
            VerticalAlignment = VerticalAlignment.Center,
            HorizontalAlignment = HorizontalAlignment.Center,
            Height = canvasSize,
            Width = canvasSize,
            Background = Brushes.Yellow,
            Margin = new Thickness(2)
        };

        private Line CreateLine(double x1, double y1, double x2, double y2) => new Line()
        {
            X1 = x1,
            Y1 = y1,
            X2 = x2,
            Y2 = y2,
            StrokeThickness = 2,
            Stroke = Brushes.Black
        };

        /// <summary>
        /// For a size of 25 the margin is 5, so the lines run (5,12.5) to (12.5,5) to (20,12.5),
        /// forming a caret that points up.
        /// </summary>
        private Canvas CreateUpArrowCanvas(int canvasSize)
        {
            double margin = canvasSize * 0.2;
            Canvas canvas = CreateDefaultCanvas(canvasSize);

            Line line1 = CreateLine(margin, canvasSize / 2d, canvasSize / 2d, margin);
            Line line2 = CreateLine(canvasSize / 2d, margin, canvasSize - margin, canvasSize / 2d);
            canvas.Children.Add(line1);
            canvas.Children.Add(line2);

            return canvas;
        }

        /// <summary>
        /// For a size of 25 the lines run (5,12.5) to (12.5,20) to (20,12.5), forming a caret that
        /// points down.
        /// </summary>
        private Canvas CreateDownArrowCanvas(int canvasSize)
        {
            double margin = canvasSize * 0.2;
            Canvas canvas = CreateDefaultCanvas(canvasSize);

            Line line1 = CreateLine(margin, canvasSize / 2d, canvasSize / 2d, canvasSize - margin);
            Line line2 = CreateLine(canvasSize / 2d, canvasSize - margin, canvasSize - margin, canvasSize / 2d);
            canvas.Children.Add(line1);
            canvas.Children.Add(line2);

            return canvas;
        }

        /// <summary>
        /// For a size of 25 the lines run (5,20) to (12.5,5) to (20,20), and a third line closes
        /// the base along y 20.
        /// </summary>
        private Canvas CreateDeltaCanvas(int canvasSize)
        {
            double margin = canvasSize * 0.2;
            Canvas canvas = CreateDefaultCanvas(canvasSize);

            Line line1 = CreateLine(margin, canvasSize - margin, canvasSize / 2d, margin);
            Line line2 = CreateLine(canvasSize / 2d, margin, canvasSize - margin, canvasSize - margin);
            Line line3 = CreateLine(margin, canvasSize - margin, canvasSize - margin, canvasSize - margin);
            canvas.Children.Add(line1);
            canvas.Children.Add(line2);
            canvas.Children.Add(line3);

            return canvas;
        }

        public void Add(VectorAxle.Axle.EnumAxleType type, bool driven, bool willBeMeasured, int frameNumber = 1)
        {
            // The first time an axle of a later frame follows a frame-1 axle, an extra Axle with
            // FrameNumber 2 is put in before it as a divider. It is only checked when the last
            // child is a grid holding an Axle.
            if (frameNumber > 1)
            {
                // Example: adding frames 1, 1, 2, 2 inserts one divider before the first frame-2
                // row; the next Add sees a frame-2 axle last and inserts nothing.
                if (listPanel.Children.Count >= 1)
                    if ((listPanel.Children[listPanel.Children.Count - 1] as Grid)?.Children.OfType<VectorAxle.Axle>().FirstOrDefault() is VectorAxle.Axle lastButOneAxle)
                    {
                        if (lastButOneAxle.FrameNumber == 1)
                        {
                            VectorAxle.Axle endFrameDivider = new VectorAxle.Axle
                            {
                                FrameNumber = 2
                            };
                            listPanel.Children.Add(endFrameDivider);
                        }
                    }
            }

            Grid axleGrid = new Grid();
            // Six columns of 25 stars and a middle column of 1 star total 151 shares, so the Axle
            // column gets 1/151 of the row width.
            axleGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(25, GridUnitType.Star) });
            axleGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(25, GridUnitType.Star) });
            axleGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(25, GridUnitType.Star) });
            axleGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            axleGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(25, GridUnitType.Star) });
            axleGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(25, GridUnitType.Star) });
            axleGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(25, GridUnitType.Star) });

            VectorAxle.Axle tmpAxle = new VectorAxle.Axle
            {
                Driven = driven,
                FrameNumber = frameNumber,
                AxleType = type,
                RightSteer = RightSteer
            };

            if (willBeMeasured)
            {
                Canvas leftUpArrow = CreateUpArrowCanvas(25);
                Canvas leftDelta = CreateDeltaCanvas(25);
                Canvas leftDownArrow = CreateDownArrowCanvas(25);
                Canvas rightUpArrow = CreateUpArrowCanvas(25);
                Canvas rightDelta = CreateDeltaCanvas(25);
                Canvas rightDownArrow = CreateDownArrowCanvas(25);

                // These columns must match the ClickType value plus 0 for the left side or plus 4
                // for the right, which SetMeasurementResult uses to find the canvas.
                Grid.SetColumn(leftUpArrow, 0);
                Grid.SetColumn(leftDelta, 1);
                Grid.SetColumn(leftDownArrow, 2);

                Grid.SetColumn(rightUpArrow, 4);
                Grid.SetColumn(rightDelta, 5);
                Grid.SetColumn(rightDownArrow, 6);

                axleGrid.Children.Add(leftUpArrow);
                axleGrid.Children.Add(leftDelta);
                axleGrid.Children.Add(leftDownArrow);

                axleGrid.Children.Add(rightUpArrow);
                axleGrid.Children.Add(rightDelta);
                axleGrid.Children.Add(rightDownArrow);
            }

            // TryFetchAxle finds the Axle by type, not by column, so its column can change without
            // breaking the lookup.
            Grid.SetColumn(tmpAxle, 3);

            axleGrid.Children.Add(tmpAxle);
            listPanel.Children.Add(axleGrid);
        }

        /// <summary>
        /// Returns true only for a Grid that holds an Axle; a divider entry is a bare Axle and
        /// gives false.
        /// </summary>
        private bool TryFetchAxle(int axleNr, out Grid grid, out VectorAxle.Axle axle)
        {
            grid = null;
            axle = null;

            if (!(listPanel.Children[axleNr - 1] is Grid lookedUpGrid))
                return false;

            grid = lookedUpGrid;
            axle = lookedUpGrid.Children.OfType<VectorAxle.Axle>().FirstOrDefault();
            return axle != null;
        }

        private Point GetAxlePositionRelativeToThis(int axleNr)
        {
            // On failure the point (0,0) is returned, so a camera shown for a divider or non-row
            // entry lands at the top of the panel.
            if (!TryFetchAxle(axleNr, out Grid _, out VectorAxle.Axle axle))
                return new Point();

            // Needs the axle to be in this control's visual tree; the result is the axle's
            // top-left corner in this control's coordinates.
            return axle.TransformToAncestor(this).Transform(new Point(0, 0));
        }

        public void ShowLeftCamera(int axleNr, bool front, bool beam)
        {
            ShowCamera(axleNr, front, beam, listPanelLeft);
        }

        public void ShowRightCamera(int axleNr, bool front, bool beam)
        {
            ShowCamera(axleNr, front, beam, listPanelRight);
        }

        public void HideLeftCamera() => listPanelLeft.Children.Clear();

        public void HideRightCamera() => listPanelRight.Children.Clear();

        /// <summary>
        /// The camera is first shown at the source axle, so the animation starts from where the
        /// camera already sits.
        /// </summary>
        public void MoveLeftCamera(int fromAxleNr, int toAxleNr, bool front, bool beam)
        {
            ShowCamera(fromAxleNr, front, beam, listPanelLeft);
            MoveCamera(fromAxleNr, toAxleNr, listPanelLeft);
        }

        public void MoveRightCamera(int fromAxleNr, int toAxleNr, bool front, bool beam)
        {
            ShowCamera(fromAxleNr, front, beam, listPanelRight);
            MoveCamera(fromAxleNr, toAxleNr, listPanelRight);
        }

        private void ShowCamera(int axleNr, bool front, bool beam, System.Windows.Controls.Panel panel)
        {
            Point axleAbsPos = GetAxlePositionRelativeToThis(axleNr);

            var cam = new CameraRear();
            cam.ChangeColor(ColorCamera);
            if (beam)
                cam.ShowBeam();
            else
                cam.HideBeam();

            // Uses the panel's current ActualWidth and measures with unbounded height to get the
            // camera's natural height for the rotation center.
            cam.Width = panel.ActualWidth;
            cam.Measure(new Size(panel.ActualWidth, Double.PositiveInfinity));
            var size = cam.DesiredSize;
            _headHeight = size.Height;
            if (front)
            {
                // Rotates about the camera's own center, so it flips 180 degrees in place and
                // faces the other way.
                cam.RenderTransform = new RotateTransform(180, cam.Width / 2, _headHeight / 2);
            }
            // Keeps at most one camera per panel; MoveCamera relies on Children[0] being that
            // camera.
            panel.Children.Clear();
            panel.Children.Add(cam);
            // Assumes the panel and this control share an origin offset, so the axle's Y is used
            // as is.
            Canvas.SetTop(cam, axleAbsPos.Y);
        }

        private void MoveCamera(int fromAxleNr, int toAxleNr, Panel panel)
        {
            double fromCoordY = GetAxlePositionRelativeToThis(fromAxleNr).Y;
            double toCoordY = GetAxlePositionRelativeToThis(toAxleNr).Y;

            var moveAnimation = new DoubleAnimation();
            var storyboard = new Storyboard();
            moveAnimation.From = fromCoordY;
            moveAnimation.To = toCoordY;
            // One second, written as 1000 milliseconds.
            moveAnimation.Duration = new TimeSpan(0, 0, 0, 0, 1000);

            storyboard.Children.Add(moveAnimation);                                     // storyboard
            Storyboard.SetTarget(moveAnimation, panel.Children[0]);                     // cam
            Storyboard.SetTargetProperty(moveAnimation, new PropertyPath(Canvas.TopProperty));   // Y-position

            storyboard.Children.Add(moveAnimation);
            // A new storyboard is made per call. If a second move replaces the camera before the
            // first finishes, both storyboards still complete, and each raises MoveFinished.
            storyboard.Completed += StoryBoard_Completed;

            // Animates Canvas.Top of the camera from the source axle's Y to the target axle's Y.
            storyboard.Begin();
        }

        /// <summary>
        /// Sends this control as the sender with empty event arguments.
        /// </summary>
        private void StoryBoard_Completed(object sender, EventArgs e) => MoveFinished?.Invoke(this, new EventArgs());
    }
}
