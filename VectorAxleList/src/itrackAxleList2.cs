/*
 * Draws a vehicle's axles as Axle controls, each wrapped in a Viewbox inside listPanel. The axles
 * are grouped by frame: each frame gets a front indicator or start divider before it, an end
 * divider after it and an optional towbar tool. Two head images are placed on the side canvases
 * listPanelLeft and listPanelRight, level with a chosen axle. Setting Axles clears the panel and
 * calls Add for each item, and every Add rebuilds the whole divider layout. LeftHead and RightHead
 * show, hide or move each image with a 200 ms animation. The blink timer reuses the stored head
 * positions, and its tick handler is attached only when Grid_Loaded runs.
 */
using CALVENIA.WPFUtilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using VectorAxle;

#nullable disable
namespace VectorAxleList
{
  public partial class itrackAxleList2 : UserControl
    {
        public static readonly DependencyProperty SteeringLockVisibleProperty = DependencyProperty.Register(nameof (SteeringLockVisible), typeof (bool), typeof (itrackAxleList2), new PropertyMetadata(false, new PropertyChangedCallback(itrackAxleList2.SteeringLockVisiblePropertyChanged)));
        /// <summary>
        /// Ticks do nothing until Grid_Loaded runs TimerLoad, which attaches the handler and sets
        /// the interval.
        /// </summary>
        private readonly DispatcherTimer _dispatcherTimer = new DispatcherTimer();
        /// <summary>
        /// -1 means no left head. Any other value is a 1-based axle number.
        /// </summary>
        public static readonly DependencyProperty LeftHeadProperty = DependencyProperty.Register(nameof (LeftHead), typeof (int), typeof (itrackAxleList2), new PropertyMetadata(-1, new PropertyChangedCallback(itrackAxleList2.LeftHeadPropertyPropertyChanged)));
        public static readonly DependencyProperty RightHeadProperty = DependencyProperty.Register(nameof (RightHead), typeof (int), typeof (itrackAxleList2), new PropertyMetadata(-1, new PropertyChangedCallback(itrackAxleList2.RightHeadPropertyPropertyChanged)));
        /// <summary>
        /// The default null leaves the panel empty.
        /// </summary>
        public static readonly DependencyProperty AxlesProperty = DependencyProperty.Register(nameof (Axles), typeof (List<AxleItem>), typeof (itrackAxleList2), new PropertyMetadata(null, new PropertyChangedCallback(itrackAxleList2.AxlesPropertyPropertyChanged)));
        /// <summary>
        /// The last axle each head was shown at or moved to. Blinking and StopTimer redraw the
        /// heads here. The initial 0 is treated as axle 1 by CalculateTopHead.
        /// </summary>
        private int _currentAxleForLeftHead;
        private int _currentAxleForRightHead;
        private readonly Storyboard _storyBoardRight;
        private readonly Storyboard _storyBoardLeft;
        /// <summary>
        /// Tells which half of the blink cycle the next tick performs: true shows the heads, false
        /// hides them. It flips on every tick.
        /// </summary>
        private bool _ShowHide = true;
        private readonly bool _toggleLeft = true;
        private readonly bool _toggleRight = true;
        private readonly Image _LeftImage = new Image();
        private readonly Image _RightImage = new Image();
        /// <summary>
        /// Measured height of the last head image shown. The Move methods use it for both the start
        /// and the end position.
        /// </summary>
        private double _headHeight;
        private bool _showFrameDividers = true;
        private int _towbarToolFrameNumber = -1;

        public bool SteeringLockVisible
        {
            get => (bool) this.GetValue(itrackAxleList2.SteeringLockVisibleProperty);
            set => this.SetValue(itrackAxleList2.SteeringLockVisibleProperty, value);
        }

        /// <summary>
        /// Only the first axle present when the value changes is affected. Axles added later
        /// through Add or Axles do not receive the setting.
        /// </summary>
        private static void SteeringLockVisiblePropertyChanged(
          DependencyObject d,
          DependencyPropertyChangedEventArgs e)
        {
            ((itrackAxleList2) d).ShowSteeringLock((bool) e.NewValue);
        }

        public bool ShowFrameDividers
        {
            get => this._showFrameDividers;
            set
            {
                // Returning early on an unchanged value avoids rebuilding the panel.
                if (this._showFrameDividers == value)
                    return;
                this._showFrameDividers = value;
                // Turning dividers on regroups the existing axles with fresh dividers. Turning
                // them off strips every non-axle child, including the front indicator and the
                // towbar tool.
                if (this._showFrameDividers)
                    this.UpdateFrameDividers();
                else
                    this.RemoveFrameDividers();
            }
        }

        public int LeftHead
        {
            get => (int) this.GetValue(itrackAxleList2.LeftHeadProperty);
            set => this.SetValue(itrackAxleList2.LeftHeadProperty, value);
        }

        private static void LeftHeadPropertyPropertyChanged(
          DependencyObject d,
          DependencyPropertyChangedEventArgs e)
        {
            itrackAxleList2 list = (itrackAxleList2) d;
            // Any value to -1 hides the image. -1 to an axle number shows it there directly. One
            // axle number to another animates the move. Example: 3 to 5 runs MoveLeftHead(3, 5).
            if ((int) e.NewValue == -1)
                list.HideLeftHead();
            else if ((int) e.OldValue == -1)
                list.ShowLeftHead((int) e.NewValue);
            else
                list.MoveLeftHead((int) e.OldValue, (int) e.NewValue);
        }

        public int RightHead
        {
            get => (int) this.GetValue(itrackAxleList2.RightHeadProperty);
            set => this.SetValue(itrackAxleList2.RightHeadProperty, value);
        }

        private static void RightHeadPropertyPropertyChanged(
          DependencyObject d,
          DependencyPropertyChangedEventArgs e)
        {
            itrackAxleList2 list = (itrackAxleList2) d;
            // Uses the same transitions as the left head, applied to the right canvas and the
            // right storyboard.
            if ((int) e.NewValue == -1)
                list.HideRightHead();
            else if ((int) e.OldValue == -1)
                list.ShowRightHead((int) e.NewValue);
            else
                list.MoveRightHead((int) e.OldValue, (int) e.NewValue);
        }

        public List<AxleItem> Axles
        {
            get => (List<AxleItem>) this.GetValue(itrackAxleList2.AxlesProperty);
            set => this.SetValue(itrackAxleList2.AxlesProperty, value);
        }

        private static void AxlesPropertyPropertyChanged(
          DependencyObject d,
          DependencyPropertyChangedEventArgs e)
        {
            itrackAxleList2 list = (itrackAxleList2) d;
            List<AxleItem> newValue = (List<AxleItem>) e.NewValue;
            // Clear also removes the dividers. Items are then added in list order, and Add numbers
            // them 1, 2, 3 by their position. The callback fires only when a different list
            // instance is assigned, so editing the current list in place does not refresh the
            // panel.
            list.Clear();
            if (newValue == null)
                return;
            foreach (AxleItem axleItem in newValue)
                list.Add(axleItem.type, axleItem.driven, axleItem.rightSteer, axleItem.frameNumber);
        }

        public itrackAxleList2()
        {
            this.InitializeComponent();
            this._LeftImage.Source = ResourceHelper.LoadBitmapFromResource("Images/JT731Left.png");
            this._RightImage.Source = ResourceHelper.LoadBitmapFromResource("Images/JT731Right.png");
            this._storyBoardLeft = new Storyboard();
            this._storyBoardRight = new Storyboard();
        }

        /// <summary>
        /// Removes axles, dividers and the towbar tool. The head canvases and their images are left
        /// as they are.
        /// </summary>
        public void Clear() => this.listPanel.Children.Clear();

        public void Add(int type, bool driven, bool rightSteer, int frameNumber)
        {
            Viewbox viewbox = new Viewbox();
            // AxleNumber counts only existing Axle children, not dividers, so the n-th axle added
            // gets number n whatever its frame.
            Axle axle = new Axle()
            {
                AxleNumber = this.GetAxlesFromPanel().Count + 1,
                Driven = driven,
                FrameNumber = frameNumber,
                AxleType = (Axle.EnumAxleType) type,
                RightSteer = rightSteer
            };
            this.listPanel.Children.Add(viewbox);
            viewbox.Child = axle;
            // The whole panel is rebuilt on every call: the new Viewbox is regrouped by frame with
            // fresh dividers.
            this.UpdateFrameDividers();
        }

        /// <summary>
        /// Returns the Canvas.Top that centres a head image axleHeight/2.3 (scaled) above the
        /// bottom of axle axleNr. Child heights are summed unscaled and then multiplied by
        /// Axleview.ActualHeight / total panel height to give on-screen units. The height of the
        /// axle whose number equals the axle count is used as the height of every axle.
        /// </summary>
        private double CalculateTopHead(int axleNr, double imageHeight)
        {
            List<Axle> axlesFromPanel = this.GetAxlesFromPanel();
            if (axleNr < 1)
                axleNr = 1;
            // With a towbar tool, the tool's height replaces one axle height for axles from the
            // first axle of the towbar frame onward. If that frame has no axle, the first number
            // is -1 and every axle counts as past the tool.
            bool towbarToolToAxle = false;
            if (this.UseTowbarTool)
            {
                IEnumerable<Axle> towbarFrameAxles = this.listPanel.Children.OfType<Viewbox>().Select<Viewbox, UIElement>(x => x.Child).OfType<Axle>().Where<Axle>(x => x.FrameNumber == this.TowbarToolFrameNumber);
                int firstTowbarFrameAxle = towbarFrameAxles != null ? towbarFrameAxles.OrderBy<Axle, int>(x => x.AxleNumber).FirstOrDefault<Axle>()?.AxleNumber ?? -1 : -1;
                towbarToolToAxle = axleNr >= firstTowbarFrameAxle;
            }
            double totalHeight = 0.0;
            double dividersHeightBefore = 0.0;
            double towbarToolHeight = 0.0;
            int lastAxleNumber = -1;
            Axle axle = null;
            // Every child is cast to Viewbox, which holds for the children built by Add and
            // UpdateFrameDividers. A divider counts as lying before the head only while the last
            // axle seen has a lower number than axleNr. For the first axle of frame 2, that
            // includes the front indicator, frame 1's end divider and frame 2's start divider.
            foreach (Viewbox child in this.listPanel.Children)
            {
                if (child.Child is Axle childAxle)
                {
                    lastAxleNumber = childAxle.AxleNumber;
                    if (childAxle.AxleNumber == axlesFromPanel.Count)
                        axle = childAxle;
                    else if (axleNr == 0 && axle == null)
                        axle = childAxle;
                }
                else if (child.Child is TowbarTool towbarTool)
                    towbarToolHeight = towbarTool.ActualHeight;
                else if (child.Child is TowbarToolSemiTrailer semiTrailerTool)
                    towbarToolHeight = semiTrailerTool.ActualHeight;
                else if (lastAxleNumber < axleNr)
                    dividersHeightBefore += child.ActualHeight;
                totalHeight += child.ActualHeight;
            }
            // A panel with no axles gives a top of 0.
            if (axle == null)
                return 0.0;
            double axleHeight = axle.ActualHeight;
            double scale = this.Axleview.ActualHeight / totalHeight;
            double axlesHeight;
            if (towbarToolToAxle)
                axlesHeight = (double) (axleNr - 1) * axleHeight + towbarToolHeight;
            else
                axlesHeight = (double) axleNr * axleHeight;
            // Example: axleNr 2, axleHeight 100, 20 of divider height before it, scale 0.5 and a
            // 40-high image. axleBottom is (200 + 20) × 0.5 = 110, headOffset is 100 / 2.3 × 0.5 ≈
            // 21.7, and the top is 110 − 20 − 21.7 ≈ 68.3.
            double axleBottom = (axlesHeight + dividersHeightBefore) * scale;
            double headOffset = axleHeight / 2.3 * scale;
            return axleBottom - imageHeight / 2.0 - headOffset;
        }

        /// <summary>
        /// The margin is half the width not taken by Axleview. Example: width 300, Axleview 200 and
        /// image 40 give a margin of 50, so the left head goes to 50 − 40 = 10 and the right head
        /// to −50 + 40 = −10.
        /// </summary>
        private double CalculateLeftHead(bool leftHead, double imageWidth)
        {
            if (leftHead)
            {
                return (this.ActualWidth - this.Axleview.ActualWidth) / 2.0 - imageWidth;
            }
            double margin = (this.ActualWidth - this.Axleview.ActualWidth) / 2.0;
            return -1.0 * margin + imageWidth;
        }

        public void ShowSteeringLock(bool show)
        {
            // Affects the first axle by frame, then by number. Nothing happens when the panel has
            // no axles.
            this.GetAxlesFromPanel().FirstOrDefault<Axle>()?.ShowSteeringlock(show);
        }

        private void ResetHeadAnimation(Storyboard storyboard)
        {
            if (storyboard == null)
                return;
            // Remove detaches the held animation, so a Canvas.Top set afterwards is no longer
            // overridden by the animated value. Clearing Children stops animations from piling up
            // in the reused storyboard.
            storyboard.Remove();
            storyboard.Children.Clear();
        }

        public void ShowLeftHead(int axleNr)
        {
            this.ResetHeadAnimation(this._storyBoardLeft);
            // UpdateLayout brings the actual sizes up to date before they are used for sizing and
            // for CalculateTopHead.
            this.UpdateLayout();
            this._LeftImage.Width = this.listPanelLeft.ActualWidth;
            // The width is fixed to the canvas width and the height left unbounded, so DesiredSize
            // gives the height that matches that width.
            this._LeftImage.Measure(new Size(this.listPanelLeft.ActualWidth, double.PositiveInfinity));
            double height = this._LeftImage.DesiredSize.Height;
            double width = this._LeftImage.DesiredSize.Width;
            this._headHeight = height;
            // The canvas holds only this image, which MoveLeftHead relies on when it targets
            // Children[0].
            this.listPanelLeft.Children.Clear();
            this.listPanelLeft.Children.Add(this._LeftImage);
            Canvas.SetTop(this._LeftImage, this.CalculateTopHead(axleNr, height));
            Canvas.SetLeft(this._LeftImage, this.CalculateLeftHead(true, width));
            this._currentAxleForLeftHead = axleNr;
        }

        /// <summary>
        /// Follows the same steps as ShowLeftHead on the right canvas and the right storyboard.
        /// </summary>
        public void ShowRightHead(int axleNr)
        {
            this.ResetHeadAnimation(this._storyBoardRight);
            this.UpdateLayout();
            this._RightImage.Width = this.listPanelRight.ActualWidth;
            this._RightImage.Measure(new Size(this.listPanelLeft.ActualWidth, double.PositiveInfinity));
            double height = this._RightImage.DesiredSize.Height;
            double width = this._RightImage.DesiredSize.Width;
            this._headHeight = height;
            this.listPanelRight.Children.Clear();
            this.listPanelRight.Children.Add(this._RightImage);
            Canvas.SetTop(this._RightImage, this.CalculateTopHead(axleNr, height));
            Canvas.SetLeft(this._RightImage, this.CalculateLeftHead(false, width));
            this._currentAxleForRightHead = axleNr;
        }

        /// <summary>
        /// Only the image is removed; the stored axle stays, so blinking and StopTimer bring the
        /// head back to the same place.
        /// </summary>
        public void HideLeftHead() => this.listPanelLeft.Children.Clear();

        public void HideRightHead() => this.listPanelRight.Children.Clear();

        /// <summary>
        /// First snaps the head to fromAxleNr, which also cancels a running move. Canvas.Top is
        /// then animated to toAxleNr over 200 ms. The default HoldEnd fill keeps the head at the
        /// end position until the next reset.
        /// </summary>
        public void MoveLeftHead(int fromAxleNr, int toAxleNr)
        {
            this.ShowLeftHead(fromAxleNr);
            double fromTop = this.CalculateTopHead(fromAxleNr, this._headHeight);
            double toTop = this.CalculateTopHead(toAxleNr, this._headHeight);
            DoubleAnimation element = new DoubleAnimation()
            {
                From = new double?(fromTop),
                To = new double?(toTop),
                Duration = (Duration) new TimeSpan(0, 0, 0, 0, 200)
            };
            Storyboard.SetTarget(element, this.listPanelLeft.Children[0]);
            Storyboard.SetTargetProperty(element, new PropertyPath(Canvas.TopProperty));
            this._storyBoardLeft.Children.Add(element);
            // Stored before Begin, so a blink tick during the move redraws the head at the
            // destination.
            this._currentAxleForLeftHead = toAxleNr;
            this._storyBoardLeft.Begin();
        }

        /// <summary>
        /// Follows the same steps as MoveLeftHead on the right canvas and the right storyboard.
        /// </summary>
        public void MoveRightHead(int fromAxleNr, int toAxleNr)
        {
            this.ShowRightHead(fromAxleNr);
            double fromTop = this.CalculateTopHead(fromAxleNr, this._headHeight);
            double toTop = this.CalculateTopHead(toAxleNr, this._headHeight);
            DoubleAnimation element = new DoubleAnimation()
            {
                From = new double?(fromTop),
                To = new double?(toTop),
                Duration = (Duration) new TimeSpan(0, 0, 0, 0, 200)
            };
            Storyboard.SetTarget(element, this.listPanelRight.Children[0]);
            Storyboard.SetTargetProperty(element, new PropertyPath(Canvas.TopProperty));
            this._storyBoardRight.Children.Add(element);
            this._currentAxleForRightHead = toAxleNr;
            this._storyBoardRight.Begin();
        }

        public void StartTimer() => this._dispatcherTimer.Start();

        /// <summary>
        /// Redraws both heads at their stored axles after stopping, so a head hidden by the last
        /// tick does not stay hidden.
        /// </summary>
        public void StopTimer()
        {
            this._dispatcherTimer.Stop();
            this.ShowLeftHead(this._currentAxleForLeftHead);
            this.ShowRightHead(this._currentAxleForRightHead);
        }

        private void TimerLoad()
        {
            this._dispatcherTimer.Tick += new EventHandler(this.DispatcherTimer_Tick);
            // At 375 ms per tick, one full show-and-hide cycle takes 750 ms.
            this._dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 375);
        }

        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Ticks alternate: one redraws the heads at their stored axles, the next removes them.
            if (this._ShowHide)
            {
                if (this._toggleLeft)
                    this.ShowLeftHead(this._currentAxleForLeftHead);
                if (this._toggleRight)
                    this.ShowRightHead(this._currentAxleForRightHead);
            }
            else
            {
                if (this._toggleLeft)
                    this.HideLeftHead();
                if (this._toggleRight)
                    this.HideRightHead();
            }
            this._ShowHide = !this._ShowHide;
        }

        /// <summary>
        /// true starts toggling; false stops it and leaves both heads shown.
        /// </summary>
        public void Blink(bool start)
        {
            if (start)
                this.StartTimer();
            else
                this.StopTimer();
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e) => this.TimerLoad();

        /// <summary>
        /// Runs only once ShowFrameDividers is false. The index steps back after RemoveAt, so the
        /// element that shifts into that slot is checked too.
        /// </summary>
        private void RemoveFrameDividers()
        {
            if (this.ShowFrameDividers)
                return;
            for (int index = 0; index < this.listPanel.Children.Count; ++index)
            {
                if (!(this.listPanel.Children[index] is Viewbox viewbox && viewbox.Child is Axle))
                {
                    this.listPanel.Children.RemoveAt(index);
                    --index;
                }
            }
        }

        private void UpdateFrameDividers()
        {
            if (!this.ShowFrameDividers)
                return;
            // ToList evaluates the lazy query over Children before Clear runs. GroupBy keeps
            // frames in the order each frame number first appears in the panel, not sorted.
            // Example: axles in frames 1, 1, 2 give front indicator, axle 1, axle 2, end divider,
            // start divider, axle 3, end divider.
            List<IGrouping<int, Viewbox>> list = this.listPanel.Children.OfType<Viewbox>().Where<Viewbox>(x => x.Child is Axle).GroupBy<Viewbox, int>(x => ((Axle) x.Child).FrameNumber).ToList<IGrouping<int, Viewbox>>();
            this.listPanel.Children.Clear();
            foreach (IGrouping<int, Viewbox> grouping in list)
            {
                Viewbox frameStart = new Viewbox()
                {
                    Child = grouping.Key == 1 ? AxleCanvasCreator.CreateVehicleFrontIndicator() : AxleCanvasCreator.CreateStartFrameDivider()
                };
                this.listPanel.Children.Add(frameStart);
                // The towbar tool goes after the frame's start divider and before its axles.
                // TowbarSemiTrailerTool chooses which tool control is used.
                if (grouping.Key == this.TowbarToolFrameNumber && this.UseTowbarTool)
                {
                    Viewbox towbarBox = new Viewbox();
                    this.listPanel.Children.Add(towbarBox);
                    if (this.TowbarSemiTrailerTool)
                    {
                        towbarBox.Child = new TowbarToolSemiTrailer();
                    }
                    else
                    {
                        towbarBox.Child = new TowbarTool();
                    }
                }
                foreach (Viewbox viewbox in grouping.OrderBy<Viewbox, int>(x => ((Axle) x.Child).AxleNumber))
                    this.listPanel.Children.Add(viewbox);
                Viewbox frameEnd = new Viewbox()
                {
                    Child = AxleCanvasCreator.CreateEndFrameDivider()
                };
                this.listPanel.Children.Add(frameEnd);
            }
        }

        /// <summary>
        /// Returns only Axle children, ordered by frame and then by axle number, so Count is the
        /// number of axles, with dividers and tools excluded.
        /// </summary>
        private List<Axle> GetAxlesFromPanel()
        {
            return this.listPanel.Children.OfType<Viewbox>().Select<Viewbox, UIElement>(x => x.Child).OfType<Axle>().OrderBy<Axle, int>(x => x.FrameNumber).ThenBy<Axle, int>(x => x.AxleNumber).ToList<Axle>();
        }

        /// <summary>
        /// Changing the towbar settings does not rebuild the panel; the change appears at the next
        /// UpdateFrameDividers, such as the next Add.
        /// </summary>
        public bool UseTowbarTool { get; set; }

        public bool TowbarSemiTrailerTool { get; set; }

        public int TowbarToolFrameNumber
        {
            get => this._towbarToolFrameNumber;
            set
            {
                this._towbarToolFrameNumber = value;
                // A frame number of 0 or below turns the tool off, and a positive one turns it on.
                // Either way this overrides a value set directly on UseTowbarTool.
                this.UseTowbarTool = this._towbarToolFrameNumber > 0;
            }
        }
    }
}
