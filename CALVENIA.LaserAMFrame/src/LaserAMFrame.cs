/*
 * Hosts the frame measurement screen: a summary of measured and adjusted frame points, plus three
 * editing views (centerline, vertical, distortion) that take turns as the child of
 * dockPanelContent. The Controller setter passes the plugin host on and hooks application
 * activation events, which are forwarded to the current view when it implements ISaveOption;
 * Disable removes those hooks. InitializeFrameMeasurement must run after Controller is set,
 * because it draws the vertical button icon from controller data. Opening an editing view hides
 * the navigation buttons and shows the measure/adjust radio buttons; Save & Exit saves,
 * deactivates and rebuilds the summary.
 */
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.WPFUtilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using CALVENIA.LaserAMFrame.Translations;

namespace CALVENIA.LaserAMFrame
{
    /// <summary>
    /// Interaction logic for LaserAMFrame.xaml
    /// </summary>
    public partial class LaserAMFrame : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        #region members
        /// <summary>
        /// Source of vehicle data, point lists, save flags and drawing helpers. Every view built
        /// here is constructed with it, and nearly every method reads it without a null check.
        /// </summary>
        private Controller controller;
        private IPluginHost pluginHost;
        /// <summary>
        /// Backing field for CurrentNavigation. Most code writes through the property so
        /// ShowMeasureBorder stays in step; buttonPrevious_Click writes the field directly.
        /// </summary>
        private INavigation currentNavigation;
        private MeasureFrameCenterLine centerLine;
        private VerticalMeasurement verticalMeasure;
        private FrameSummary frameSummary;
        private DistortionView distortionView;
        /// <summary>
        /// Only ShowCenterlineMeasure pushes onto this stack. The Controller setter,
        /// InitializeFrameMeasurement and ShowFrameSummary clear it, and buttonPrevious_Click pops
        /// from it.
        /// </summary>
        private Stack<INavigation> navigationStack = new Stack<INavigation>();
        private bool showMeasureBorder;
        #region combobox initial values
        /// <summary>
        /// Combo box captions, read from the Strings resources once when the control is
        /// constructed.
        /// </summary>
        private string centerline = Strings.SideBend;
        private string both = Strings.VerticalSideBend;
        private string vertical = Strings.VerticalBend;
        private string showValue = Strings.ShowScaleDifference;
        private string hideValue = Strings.HideScaleDifference;
        #endregion

        /// <summary>
        /// The same four item instances are reused on every InitializeFrameMeasurement call; their
        /// order in the combo box decides the index that FrameSummaryVisibility switches on.
        /// </summary>
        private ComboBoxItem comboBoxItemCenterline = new ComboBoxItem();
        private ComboBoxItem comboBoxItemBoth = new ComboBoxItem();
        private ComboBoxItem comboBoxItemVertical = new ComboBoxItem();
        private ComboBoxItem comboboxItemTwist = new ComboBoxItem();
        /// <summary>
        /// Attached as the toggle button's tooltip in InitializeFrameMeasurement, where its Content
        /// is set to match the current toggle state.
        /// </summary>
        private ToolTip toolTipToggleScaleValueDifference = new ToolTip();
        /// <summary>
        /// True means scale value differences are displayed. Every view receives this flag through
        /// DisplayScaleValueDifference, both when it is opened and when the toggle is clicked.
        /// </summary>
        private bool toggleScaleValueDifference = true;
        #endregion

        #region constructor
        /// <summary>
        /// UserControl for Frame Measurement
        /// </summary>
        public LaserAMFrame()
        {
            InitializeComponent();
            // Makes the control its own binding source, so bindings to ShowMeasureBorder resolve
            // against this instance and update through PropertyChanged.
            this.DataContext = this;
        }
        #endregion

        #region functions and events
        /// <summary>
        /// Write-only. Set PluginHost first, because the setter copies the current pluginHost into
        /// the controller. A null value fails at the PluginHost assignment.
        /// </summary>
        internal Controller Controller
        {
            set
            {
                // Any history from an earlier controller is dropped, because its views refer to
                // that controller.
                navigationStack.Clear();                  
                controller = value;
                controller.PluginHost = pluginHost;
                // These subscriptions are removed only by Disable, which must run against the same
                // controller instance.
                controller.OnApplicationDeactivated += controller_OnApplicationDeactivated;
                controller.OnApplicationActivated += controller_OnApplicationActivated;
            }
        }

        private void controller_OnApplicationActivated(object sender, EventArgs e)
        {
            // Forwards to the current view; nothing happens if that view does not implement
            // ISaveOption.
            Activated();
        }

        private void controller_OnApplicationDeactivated(object sender, EventArgs e)
        {
            Deactivate();
        }

        /// <summary>
        /// Performs any initialization of the frame
        /// </summary>
        public void InitializeFrameMeasurement()
        {
            // Resets all view state before deciding what to show. With no valid order the content
            // area stays empty.
            navigationStack.Clear();
            dockPanelContent.Child = null;
            CurrentNavigation = null;
            centerLine = null;
            verticalMeasure = null;
            
            // CurrentOrderDetailId of -1 is treated as "no order selected", so no summary is built
            // and frameSummary keeps whatever value it had before.
            if (pluginHost != null && pluginHost.CurrentOrderDetailId != -1)
            {
                ShowFrameSummary();
            }

            #region tooltip
            buttonCenterLineMeasurement.ToolTip = Strings.CenterlineMeasure;
            buttonVerticalMeasurement.ToolTip = Strings.VerticalMeasure;
            buttonViewDistortion.ToolTip = Strings.ViewTwist;
            radioButtonMeasure.ToolTip = Strings.BeforeAdjustment;
            radioButtonAdjust.ToolTip = Strings.AfterAdjustment;
            // The ToolTip object is attached here and its Content is updated a few lines down. The
            // click handler later replaces it with a plain string.
            buttonToggleScaleValueDifference.ToolTip = toolTipToggleScaleValueDifference;        
            #endregion
            
            #region vertical button image
            // Requires controller to be set, since the icon is drawn from controller.Util and
            // controller.VcInfo.
            CreateVerticalButtonCanvas();
            #endregion

            //Populate the ComboBox in the Main frame display with the four possible orientations
            comboBoxSelectOrientation.Items.Clear();
            // Items are added in the order Both, Centerline, Vertical, Twist, giving indexes 0 to
            // 3, which match the cases in FrameSummaryVisibility. Clearing first lets the same
            // items be added again on a repeat call.
            comboBoxSelectOrientation.Items.Add(comboBoxItemBoth);
            comboBoxSelectOrientation.Items.Add(comboBoxItemCenterline);
            comboBoxSelectOrientation.Items.Add(comboBoxItemVertical);
            comboBoxSelectOrientation.Items.Add(comboboxItemTwist);
            comboBoxItemCenterline.Content = centerline;
            comboBoxItemBoth.Content = both;
            comboBoxItemVertical.Content = vertical;
            comboboxItemTwist.Content = Strings.Twist;
            // Setting the index can raise SelectionChanged, which calls FrameSummaryVisibility; that
            // does nothing until ShowFrameSummary above has built the summary.
            comboBoxSelectOrientation.SelectedIndex = 0;

            // Shows the icon and tooltip that offer the opposite action: when differences are
            // displayed, the hide icon and hide text appear.
            if (toggleScaleValueDifference == true)
            {
                imageToggleScaleValueDifference.Source = new BitmapImage(new Uri("/CALVENIA.LaserAMFrame;component/Images/hidenumber.png", UriKind.RelativeOrAbsolute));
                toolTipToggleScaleValueDifference.Content = hideValue;
            }
            else
            {
                imageToggleScaleValueDifference.Source = new BitmapImage(new Uri("/CALVENIA.LaserAMFrame;component/Images/symbol_hash.png", UriKind.RelativeOrAbsolute));
                toolTipToggleScaleValueDifference.Content = showValue;
            }
        }

        /// <summary>
        /// Builds a small frame drawing as the vertical button's content: two rails offset sideways
        /// to suggest depth, with one cross member per axle.
        /// </summary>
        private void CreateVerticalButtonCanvas()
        {
            Canvas VehicleIcon = new Canvas();
            VehicleIcon.Width = buttonVerticalMeasurement.Width;
            VehicleIcon.Height = buttonVerticalMeasurement.Height;
            VehicleIcon.Margin = new Thickness(5);

            SolidColorBrush pipeBrush = new SolidColorBrush();
            pipeBrush.Color = System.Windows.Media.Color.FromRgb(156, 158, 159);

            // Both rails get the same length. For a button 100 wide with a margin of 5, the top
            // rail gets 100 - 5 - 15 = 80 and the bottom rail gets 100 - 15 - 5 = 80.
            Rectangle FrameTop = controller.Util.DrawFramePipe(VehicleIcon.Width - VehicleIcon.Margin.Left - VehicleIcon.Margin.Right * 3, 10, .5, pipeBrush, Brushes.Black);
            Rectangle FrameBottom = controller.Util.DrawFramePipe(VehicleIcon.Width - VehicleIcon.Margin.Left * 3 - VehicleIcon.Margin.Right, 10, .5, pipeBrush, Brushes.Black);
            VehicleIcon.Children.Add(FrameTop);
            VehicleIcon.Children.Add(FrameBottom);
            // The top rail sits at y 30 and x 5, the bottom rail at y 10 and x 10. The 5-unit
            // horizontal shift between them gives the slanted look.
            Canvas.SetTop(FrameTop, 10 + 20);
            Canvas.SetTop(FrameBottom, 10);
            Canvas.SetLeft(FrameTop, 5);
            Canvas.SetLeft(FrameBottom, 10);

            // i moves in step with the foreach, so ElementAt(i) returns the same distance as each.
            int i = 0;
            foreach (double each in controller.VcInfo.AxleDistancesCollection)
            {
                GUIFrameMember m = new GUIFrameMember(5, 10 - 1, 20, 3, controller.VcInfo.AxleDistancesCollection.ElementAt(i), pipeBrush, Brushes.Black, .5);
                VehicleIcon.Children.Add(m);
                Panel.SetZIndex(m, 4);
                Canvas.SetTop(m, 10);
                // Axle distances are scaled into icon space by FrameTop.Width / VehicleLength. For
                // example, a width of 80, a vehicle length of 8000 and an axle at 2000 give x =
                // 2000 * 0.01 = 20.
                Canvas.SetLeft(m, controller.VcInfo.AxleDistancesCollection.ElementAt(i) * (FrameTop.Width / controller.VcInfo.VehicleLength));
                i++;
            }
            // Z-order: top rail 5, cross members 4, bottom rail 3, so members pass over the bottom
            // rail and under the top rail.
            Panel.SetZIndex(FrameTop, 5);
            Panel.SetZIndex(FrameBottom, 3);
            buttonVerticalMeasurement.Content = VehicleIcon;
        }
        /// <summary>
        /// Property to access plugin host
        /// </summary>
        public IPluginHost PluginHost
        {
            // Write-only. The value reaches the controller only when the Controller setter runs
            // afterwards.
            set
            {
                pluginHost = value;
            }
        }

        /// <summary>
        /// Click event to show vertical measure
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonVerticalMeasurement_Click(object sender, RoutedEventArgs e)
        {
            ShowVerticalMeasure();
        }

        /// <summary>
        /// Click event to show center line measure
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCenterLineMeasurement_Click(object sender, RoutedEventArgs e)
        {
            ShowCenterlineMeasure();
        }

        /// <summary>
        /// Click event to show distortion view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonViewDistortion_Click(object sender, RoutedEventArgs e)
        {
            ShowDistortionView();
        }

        /// <summary>
        /// Builds a fresh FrameSummary on every call, so its values reflect the controller's
        /// current point lists.
        /// </summary>
        private void ShowFrameSummary()
        {
            // Cleared before the buttons are reset so ShowMeasureBorder turns on while the content
            // is swapped; it turns off again once the summary is assigned.
            CurrentNavigation = null;
            ShowHideNavigationButtons(true);
            dockPanelContent.Child = null;
            dockPanelContent.Margin = new Thickness { Left = 50, Top = 10, Right = 10, Bottom = 10 };
            frameSummary = new FrameSummary();
            // The summary must be initialized before the scale toggle and the orientation filter
            // are applied to it.
            frameSummary.Initialize(controller);
            frameSummary.DisplayScaleValueDifference(toggleScaleValueDifference);
            navigationStack.Clear();
            CurrentNavigation = frameSummary;
            // Reapplies the orientation currently selected in the combo box, because the new
            // summary starts without that filter.
            FrameSummaryVisibility(comboBoxSelectOrientation.SelectedIndex);
            dockPanelContent.Child = frameSummary;
            Grid.SetRow(dockPanelContent, 1);
        }

        private void ShowCenterlineMeasure()
        {
            // The view opens only when VehicleLength differs from NoValue. Otherwise the click
            // does nothing.
            if (controller.VcInfo.VehicleLength != controller.NoValue)
            {
                dockPanelContent.Child = null;

                // The adjust option stays hidden unless the controller allows saving against
                // centerline adjustment. The summary's ShowHideNavigationButtons(true) left both
                // radios hidden.
                if (controller.CanSaveAgainstCenterlineAdjustment)
                {
                    radioButtonAdjust.Visibility = System.Windows.Visibility.Visible;
                    // Setting IsChecked raises Checked only when the value changes. The explicit
                    // SaveAgainstMeasure line after it covers the case where the radio was already
                    // checked. Here the Checked handler still sees the previous view, because
                    // CurrentNavigation is assigned later.
                    radioButtonAdjust.IsChecked = true;
                    controller.SaveAgainstMeasure = false;
                }
                else
                {
                    radioButtonMeasure.IsChecked = true;
                }

                // Fixed drawing size of 640 by 400 for the centerline view.
                centerLine = new MeasureFrameCenterLine(controller, 640, 400); 
                CurrentNavigation = centerLine;
                // This is the only view pushed onto navigationStack, so it is the only one
                // buttonPrevious_Click can pop back from.
                navigationStack.Push(currentNavigation);
                ShowHideNavigationButtons(false);
                currentNavigation.DisplayScaleValueDifference(toggleScaleValueDifference);
                buttonSaveExit.ToolTip = Strings.Save;
                radioButtonMeasure.Visibility = System.Windows.Visibility.Visible;
                dockPanelContent.Margin = new Thickness { Left = 5, Top = 5, Right = 5, Bottom = 5 };
                dockPanelContent.Child = centerLine;
            }
        }

        private void ShowVerticalMeasure()
        {
            // Same VehicleLength guard as the centerline view: without a known length, the click
            // does nothing.
            if (controller.VcInfo.VehicleLength != controller.NoValue)
            {
                dockPanelContent.Child = null;
                // Fixed drawing size of 950 by 450. Unlike the centerline view, it is not pushed
                // onto navigationStack.
                verticalMeasure = new VerticalMeasurement(controller, 950, 450);
                CurrentNavigation = verticalMeasure;
                ShowHideNavigationButtons(false);
                radioButtonMeasure.Visibility = System.Windows.Visibility.Visible;
                currentNavigation.DisplayScaleValueDifference(toggleScaleValueDifference);
                buttonSaveExit.ToolTip = Strings.Save;
                // CurrentNavigation is already the new view at this point, so a Checked event
                // raised here calls Save and SwitchSaveTarget on the vertical view itself.
                if (controller.CanSaveAgainstVerticalAdjustment)
                {
                    radioButtonAdjust.Visibility = System.Windows.Visibility.Visible;
                    radioButtonAdjust.IsChecked = true;
                    controller.SaveAgainstMeasure = false;
                }
                else
                {
                    radioButtonMeasure.IsChecked = true;
                }

                dockPanelContent.Child = verticalMeasure;
            }
        }

        /// <summary>
        /// Unlike the other two views, this opens with no VehicleLength check.
        /// </summary>
        private void ShowDistortionView()
        {
            dockPanelContent.Child = null;
            // The size comes from the content area's ActualWidth and ActualHeight, which reflect
            // the last layout pass and not a fresh measure.
            distortionView = new DistortionView(controller, new Size(dockPanelContent.ActualWidth, dockPanelContent.ActualHeight));
            CurrentNavigation = distortionView;
            ShowHideNavigationButtons(false);
            dockPanelContent.Child = distortionView;
            currentNavigation.DisplayScaleValueDifference(toggleScaleValueDifference);
            buttonSaveExit.ToolTip = Strings.Save;
            radioButtonMeasure.Visibility = System.Windows.Visibility.Visible;

            // The adjust radio appears and is preselected only when saving against a twist
            // adjustment is allowed; otherwise measure is checked.
            if (controller.CanSaveAgainstTwistedAdjustment)
            {
                radioButtonAdjust.Visibility = System.Windows.Visibility.Visible;
                radioButtonAdjust.IsChecked = true;
                controller.SaveAgainstMeasure = false;
            }
            else
            {
                radioButtonMeasure.IsChecked = true;
            }
        }

        /// <summary>
        /// Property to know what pages has been navigated to
        /// </summary>
        private INavigation CurrentNavigation
        {
            get { return currentNavigation; }
            set
            {
                // Any value other than a FrameSummary, including null, turns the measure border
                // on. For example, setting null after Save & Exit gives ShowMeasureBorder = true
                // until the new summary is assigned.
                currentNavigation = value; 
                
                if (currentNavigation is FrameSummary)
                {
                    ShowMeasureBorder = false;
                }
                else
                {
                    ShowMeasureBorder = true;
                }
            }
        }

        /// <summary>
        /// Hides navigation buttons when navigating a page
        /// </summary>
        private void ShowHideNavigationButtons(bool show)
        {
            // true gives summary mode: navigation buttons and combo box visible, save and both
            // radios hidden. Hidden keeps each element's layout space, unlike Collapsed.
            if (show)
            {
                buttonSaveExit.Visibility = System.Windows.Visibility.Hidden;
                buttonCenterLineMeasurement.Visibility = System.Windows.Visibility.Visible;
                buttonVerticalMeasurement.Visibility = System.Windows.Visibility.Visible;
                buttonViewDistortion.Visibility = System.Windows.Visibility.Visible;
                comboBoxSelectOrientation.Visibility = System.Windows.Visibility.Visible;
                radioButtonMeasure.Visibility = System.Windows.Visibility.Hidden;
                radioButtonAdjust.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                // Editing mode leaves the radio buttons alone; each Show method sets their
                // visibility and checked state itself.
                buttonSaveExit.Visibility = System.Windows.Visibility.Visible;
                buttonCenterLineMeasurement.Visibility = System.Windows.Visibility.Hidden;
                buttonVerticalMeasurement.Visibility = System.Windows.Visibility.Hidden;
                buttonViewDistortion.Visibility = System.Windows.Visibility.Hidden;
                comboBoxSelectOrientation.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Property to show measure border
        /// </summary>
        public bool ShowMeasureBorder
        {
            get { return showMeasureBorder; }
            set
            {
                showMeasureBorder = value;
                // Raised on every set, even when the value does not change.
                OnPropertyChanged("ShowMeasureBorder");
            }
        }

        private void buttonSaveExit_Click(object sender, RoutedEventArgs e)
        {
            // Save and Deactivate both act on currentNavigation, so they must run before it is
            // cleared. Afterwards the summary is rebuilt to show the saved values.
            Save();
            Deactivate();
            CurrentNavigation = null;
            dockPanelContent.Child = null;
            ShowFrameSummary();
        }

        private void Save()
        {
            // Does nothing for views that do not implement ISaveOption, such as the summary, or
            // for a null current view. It also skips saving when CanSave is false.
            if (currentNavigation is ISaveOption)
            {
                ISaveOption saveOption = currentNavigation as ISaveOption;

                if (saveOption.CanSave)
                {
                    saveOption.Save();
                }
            }
        }

        /// <summary>
        /// Forwarded from the controller's application-activated event; only ISaveOption views
        /// react.
        /// </summary>
        private void Activated()
        {
            if (currentNavigation is ISaveOption)
            {
                ISaveOption saveOption = currentNavigation as ISaveOption;
                saveOption.Activated();
            }
        }

        private void Deactivate()
        {
            if (currentNavigation is ISaveOption)
            {
                ISaveOption saveOption = currentNavigation as ISaveOption;
                saveOption.Deactivate();
            }
        }

        /// <summary>
        /// Disable any type of plugin events
        /// </summary>
        internal void Disable()
        {
            // Unsubscribes from the controller currently held, then deactivates the current view
            // so it can release anything it holds while active.
            controller.OnApplicationActivated -= controller_OnApplicationActivated;
            controller.OnApplicationDeactivated -= controller_OnApplicationDeactivated;
            Deactivate();
        }
        #endregion
        #region events
        #region button events
        private void buttonPrevious_Click(object sender, RoutedEventArgs e)
        {
            // With no current view there is nothing to step back from.
            if (currentNavigation == null)
            {
                return;
            }
            // Hides the view-switching buttons without changing the save button, combo box or
            // radios.
            buttonCenterLineMeasurement.Visibility = System.Windows.Visibility.Hidden;
            buttonVerticalMeasurement.Visibility = System.Windows.Visibility.Hidden;
            buttonViewDistortion.Visibility = System.Windows.Visibility.Hidden;
            // Pops twice and keeps the second item. With A on top and B below, A and B both leave
            // the stack and currentNavigation becomes B. The field is written directly, so
            // ShowMeasureBorder and dockPanelContent stay as they were.
            if (currentNavigation.CanGoPrevious && navigationStack.Count() >= 2)
            {
                navigationStack.Pop();
                currentNavigation = navigationStack.Pop();
            }

            // When the view, possibly just restored, reports that it cannot go back, it is asked
            // to step back internally through MoveBackward.
            if (!currentNavigation.CanGoPrevious)
            {
                currentNavigation.MoveBackward();
            }
        }
        #endregion

        #region radio button events
        private void radioButtonMeasure_Checked(object sender, RoutedEventArgs e)
        {
            // Guards against the event arriving before Controller is set. currentNavigation itself
            // is not checked.
            if (controller != null)
            {
                // Saving first commits pending values to the old target before the flag and the
                // view switch to the measure target.
                Save();
                controller.SaveAgainstMeasure = true;
                currentNavigation.SwitchSaveTarget(true);
            }
        }

        private void radioButtonAdjust_Checked(object sender, RoutedEventArgs e)
        {
            if (controller != null)
            {
                // Same sequence as the measure radio, but switches the controller flag and the
                // current view to the adjusted target.
                Save();
                controller.SaveAgainstMeasure = false;
                currentNavigation.SwitchSaveTarget(false);
            }
        }
        #endregion

        private void buttonToggleScaleValueDifference_Click(object sender, RoutedEventArgs e)
        {
            // Flips the flag and swaps the icon. The tooltip is set as a plain string here,
            // replacing the ToolTip object that InitializeFrameMeasurement attached.
            if (toggleScaleValueDifference == true)
            {
                imageToggleScaleValueDifference.Source = new BitmapImage(new Uri("/CALVENIA.LaserAMFrame;component/Images/symbol_hash.png", UriKind.RelativeOrAbsolute));
                buttonToggleScaleValueDifference.ToolTip = showValue;
                toggleScaleValueDifference = false;
            }
            else
            {
                imageToggleScaleValueDifference.Source = new BitmapImage(new Uri("/CALVENIA.LaserAMFrame;component/Images/hidenumber.png", UriKind.RelativeOrAbsolute));
                buttonToggleScaleValueDifference.ToolTip = hideValue;
                toggleScaleValueDifference = true;
            }
            // Applies the new flag to the open view immediately. Views opened later read the flag
            // when they are shown.
            if (currentNavigation != null)
            {
                currentNavigation.DisplayScaleValueDifference(toggleScaleValueDifference);
            }
        }

        /// <summary>
        /// Also raised when InitializeFrameMeasurement sets SelectedIndex, and whenever the user
        /// picks a different orientation.
        /// </summary>
        private void comboBoxSelectOrientation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FrameSummaryVisibility(comboBoxSelectOrientation.SelectedIndex);
        }

        private void FrameSummaryVisibility(int index)
        {
            // The combo box can change before any summary exists, for example when no order was
            // selected.
            if (frameSummary == null)
            {
                return;
            }
            // The index follows the combo box order. Any other value, including -1 when nothing is
            // selected, falls through to the combined left, right and centerline display.
            switch (index)
            {
                case 0:
                    FrameSummaryShowBoth();
                    break;
                case 1:
                    FrameSummaryShowCenterline();
                    break;
                case 2:
                    FrameSummaryShowVerticalLines();
                    break;
                case 3:
                    FrameSummmaryShowTwist();
                    break;
                default:
                    FrameSummaryShowBoth();
                    break;
            }
        }

        private void FrameSummmaryShowTwist()
        {
            // All four corners in both views are first reset to NoValue, so a corner with no valid
            // point shows no value instead of a stale one.
            frameSummary.verticalFrameViewMeasure.TwistValue(FrameCorner.uppperLeft, controller.NoValue);
            frameSummary.verticalFrameViewMeasure.TwistValue(FrameCorner.lowerLeft, controller.NoValue);
            frameSummary.verticalFrameViewMeasure.TwistValue(FrameCorner.upperRight, controller.NoValue);
            frameSummary.verticalFrameViewMeasure.TwistValue(FrameCorner.lowerRight, controller.NoValue);

            frameSummary.verticalFrameViewAdjust.TwistValue(FrameCorner.uppperLeft, controller.NoValue);
            frameSummary.verticalFrameViewAdjust.TwistValue(FrameCorner.lowerLeft, controller.NoValue);
            frameSummary.verticalFrameViewAdjust.TwistValue(FrameCorner.upperRight, controller.NoValue);
            frameSummary.verticalFrameViewAdjust.TwistValue(FrameCorner.lowerRight, controller.NoValue);

            // Values are written only when each side has at least two points. Index 0 fills the
            // front value and index 1 the rear; a point whose ScaleValue equals NoValue leaves its
            // corner empty.
            if (controller.MeasuredLeftTwistFramePoints.Count > 1 && controller.MeasuredRightTwistFramePoints.Count > 1)
            {
                if (controller.MeasuredLeftTwistFramePoints[0].ScaleValue != controller.NoValue)
                {
                    frameSummary.verticalFrameViewMeasure.LeftFrontValue = controller.MeasuredLeftTwistFramePoints[0].ScaleValue.ToString();
                }
                if (controller.MeasuredLeftTwistFramePoints[1].ScaleValue != controller.NoValue)
                {
                    frameSummary.verticalFrameViewMeasure.LeftRearValue = controller.MeasuredLeftTwistFramePoints[1].ScaleValue.ToString();
                }
                if (controller.MeasuredRightTwistFramePoints[0].ScaleValue != controller.NoValue)
                {
                    frameSummary.verticalFrameViewMeasure.RightFrontValue = controller.MeasuredRightTwistFramePoints[0].ScaleValue.ToString();
                }
                if (controller.MeasuredRightTwistFramePoints[1].ScaleValue != controller.NoValue)
                {
                    frameSummary.verticalFrameViewMeasure.RightRearValue = controller.MeasuredRightTwistFramePoints[1].ScaleValue.ToString();
                }
            }

            if (controller.AdjustedLeftTwistFramePoints.Count > 1 && controller.AdjustedRightTwistFramePoints.Count > 1)
            {
                if (controller.AdjustedLeftTwistFramePoints[0].ScaleValue != controller.NoValue)
                {
                    frameSummary.verticalFrameViewAdjust.LeftFrontValue = controller.AdjustedLeftTwistFramePoints[0].ScaleValue.ToString();
                }
                if (controller.AdjustedLeftTwistFramePoints[1].ScaleValue != controller.NoValue)
                {
                    frameSummary.verticalFrameViewAdjust.LeftRearValue = controller.AdjustedLeftTwistFramePoints[1].ScaleValue.ToString();
                }
                if (controller.AdjustedRightTwistFramePoints[0].ScaleValue != controller.NoValue)
                {
                    frameSummary.verticalFrameViewAdjust.RightFrontValue = controller.AdjustedRightTwistFramePoints[0].ScaleValue.ToString();
                }
                if (controller.AdjustedRightTwistFramePoints[1].ScaleValue != controller.NoValue)
                {
                    frameSummary.verticalFrameViewAdjust.RightRearValue = controller.AdjustedRightTwistFramePoints[1].ScaleValue.ToString();
                }
            }
            frameSummary.verticalFrameViewMeasure.ToggleValuesForPrint(false);
            frameSummary.verticalFrameViewAdjust.ToggleValuesForPrint(false);

            // Lines need only one point per side, so with exactly one point on each side the lines
            // are drawn but no corner values are written.
            if (controller.MeasuredLeftTwistFramePoints.Count > 0 && controller.MeasuredRightTwistFramePoints.Count > 0)
            {
                frameSummary.verticalFrameViewMeasure.ToggleCrossLines(true);
                frameSummary.verticalFrameViewMeasure.ToggleVerticalLines(true);
            }
            else
            {
                frameSummary.verticalFrameViewMeasure.ToggleCrossLines(false);
                frameSummary.verticalFrameViewMeasure.ToggleVerticalLines(false);
            }
            if (controller.AdjustedLeftTwistFramePoints.Count > 0 && controller.AdjustedRightTwistFramePoints.Count > 0)
            {
                frameSummary.verticalFrameViewAdjust.ToggleCrossLines(true);
                frameSummary.verticalFrameViewAdjust.ToggleVerticalLines(true);
            }
            else
            {
                frameSummary.verticalFrameViewAdjust.ToggleCrossLines(false);
                frameSummary.verticalFrameViewAdjust.ToggleVerticalLines(false);
            }

            // Side lines and the centerline are switched off in both views, leaving only the twist
            // lines and corner values.
            frameSummary.verticalFrameViewMeasure.ToggleSideLines(false);
            frameSummary.verticalFrameViewAdjust.ToggleSideLines(false);

            frameSummary.verticalFrameViewMeasure.ToggleCenterline(false);
            frameSummary.verticalFrameViewAdjust.ToggleCenterline(false);
        }

        /// <summary>
        /// Loads left and right side points into both views, measured and adjusted, and shows only
        /// the vertical lines.
        /// </summary>
        private void FrameSummaryShowVerticalLines()
        {
            frameSummary.verticalFrameViewMeasure.AddPoints(TruckOrientation.LeftSide, controller.MeasuredLeftDistortionPoints);
            frameSummary.verticalFrameViewMeasure.AddPoints(TruckOrientation.RightSide, controller.MeasuredRightDistortionPoints);
            frameSummary.verticalFrameViewAdjust.AddPoints(TruckOrientation.LeftSide, controller.AdjustedLeftDistortionPoints);
            frameSummary.verticalFrameViewAdjust.AddPoints(TruckOrientation.RightSide, controller.AdjustedRightDistortionPoints);

            frameSummary.verticalFrameViewMeasure.ToggleValuesForPrint(false);
            frameSummary.verticalFrameViewAdjust.ToggleValuesForPrint(false);

            frameSummary.verticalFrameViewMeasure.ToggleCenterline(false);
            frameSummary.verticalFrameViewAdjust.ToggleCenterline(false);
            frameSummary.verticalFrameViewMeasure.ToggleVerticalLines(true);
            frameSummary.verticalFrameViewAdjust.ToggleVerticalLines(true);
            frameSummary.verticalFrameViewMeasure.ToggleCrossLines(false);
            frameSummary.verticalFrameViewAdjust.ToggleCrossLines(false);
        }

        /// <summary>
        /// Loads centerline points into both views and shows only the centerline, with vertical and
        /// cross lines off.
        /// </summary>
        private void FrameSummaryShowCenterline()
        {
            frameSummary.verticalFrameViewMeasure.AddPoints(TruckOrientation.Centerline, controller.MeasuredCenterlineDistortionPoints);
            frameSummary.verticalFrameViewAdjust.AddPoints(TruckOrientation.Centerline, controller.AdjustedCenterlineDistortionPoints);

            frameSummary.verticalFrameViewMeasure.ToggleValuesForPrint(false);
            frameSummary.verticalFrameViewAdjust.ToggleValuesForPrint(false);

            frameSummary.verticalFrameViewMeasure.ToggleCenterline(true);
            frameSummary.verticalFrameViewAdjust.ToggleCenterline(true);
            frameSummary.verticalFrameViewMeasure.ToggleVerticalLines(false);
            frameSummary.verticalFrameViewAdjust.ToggleVerticalLines(false);
            frameSummary.verticalFrameViewMeasure.ToggleCrossLines(false);
            frameSummary.verticalFrameViewAdjust.ToggleCrossLines(false);
        }

        /// <summary>
        /// Loads side and centerline points into both views and shows the centerline and vertical
        /// lines together; cross lines stay off.
        /// </summary>
        private void FrameSummaryShowBoth()
        {
            frameSummary.verticalFrameViewMeasure.AddPoints(TruckOrientation.LeftSide, controller.MeasuredLeftDistortionPoints);
            frameSummary.verticalFrameViewMeasure.AddPoints(TruckOrientation.RightSide, controller.MeasuredRightDistortionPoints);
            frameSummary.verticalFrameViewAdjust.AddPoints(TruckOrientation.LeftSide, controller.AdjustedLeftDistortionPoints);
            frameSummary.verticalFrameViewAdjust.AddPoints(TruckOrientation.RightSide, controller.AdjustedRightDistortionPoints);
            frameSummary.verticalFrameViewMeasure.AddPoints(TruckOrientation.Centerline, controller.MeasuredCenterlineDistortionPoints);
            frameSummary.verticalFrameViewAdjust.AddPoints(TruckOrientation.Centerline, controller.AdjustedCenterlineDistortionPoints);

            frameSummary.verticalFrameViewMeasure.ToggleValuesForPrint(false);
            frameSummary.verticalFrameViewAdjust.ToggleValuesForPrint(false);

            frameSummary.verticalFrameViewMeasure.ToggleCenterline(true);
            frameSummary.verticalFrameViewAdjust.ToggleCenterline(true);
            frameSummary.verticalFrameViewMeasure.ToggleVerticalLines(true);
            frameSummary.verticalFrameViewAdjust.ToggleVerticalLines(true);
            frameSummary.verticalFrameViewMeasure.ToggleCrossLines(false);
            frameSummary.verticalFrameViewAdjust.ToggleCrossLines(false);
        }
        #endregion

        #region ON PROPERTY CHANGED
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given name when there are subscribers, such as bindings
        /// that use this control as their DataContext.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
