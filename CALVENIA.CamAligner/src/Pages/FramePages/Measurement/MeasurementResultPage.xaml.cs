/*
 * Displays frame measurement results. The owner sets dependency properties for side and vertical
 * bending, twist, length, distance, the measured point pairs and a take-value command. Each
 * property's change callback writes a rounded, culture-invariant string, or the object itself,
 * into a named XAML control. The page also reads and writes the true-vertical-bend flag of the
 * current order detail through Global.PluginHost.DataLayer. It loads that flag into the checkbox
 * whenever the page becomes visible, and saves it and relayouts the point table's columns when the
 * checkbox changes.
 */
using CALVENIA.CamAligner.Pages.FramePages.Measurement.Utility;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CALVENIA.CamAligner.Pages.FramePages.Measurement
{
    using Math = System.Math;

    /// <summary>
    /// Interaction logic for MeasurementResultPage.xaml
    /// </summary>
    public partial class MeasurementResultPage : UserControl
    {
        public MeasurementResultPage()
        {
            this.InitializeComponent();
            // The change callbacks fire only when a value differs from the default, and the
            // default for these doubles is 0. Seeding the boxes with "0" means they show a value
            // even if the owner never sets one.
            this.TwistTextBox.Text = "0";
            this.SideBendingTextBox.Text = "0";
            this.VerticalBendingTextBox.Text = "0";
            this.LengthTextBox.Text = "0";
            this.DistanceTextBox.Text = "0";

            // Re-reading the flag on each visibility change keeps the checkbox in step with
            // whichever order detail is current when the page is shown.
            this.IsVisibleChanged += MeasurementResultPage_IsVisibleChanged;
        }
        private void MeasurementResultPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the transition to visible (NewValue true) loads the flag; hiding the page does
            // nothing.
            if ((bool)e.NewValue)
            {
                ShowTrueVerticalBendCheckbox.IsChecked = Global.PluginHost.DataLayer.OrderDetails.Find(Global.PluginHost.CurrentOrderDetailId).FrameTrueVerticalBend;
            }
        }

        public MeasuredPointPairViewModelList MeasuredPointsPairs
        {
            get => (MeasuredPointPairViewModelList)this.GetValue(MeasuredPointsPairsProperty);
            set => this.SetValue(MeasuredPointsPairsProperty, value);
        }
        public static readonly DependencyProperty MeasuredPointsPairsProperty = DependencyProperty.Register("MeasuredPointsPairs",
            typeof(MeasuredPointPairViewModelList),
            typeof(MeasurementResultPage),
            new PropertyMetadata(new PropertyChangedCallback(MeasuredPointsChanged)));

        /// <summary>
        /// This sets the list view's ItemsSource directly instead of through a binding. A null or
        /// differently typed new value leaves the previous source in place.
        /// </summary>
        private static void MeasuredPointsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MeasurementResultPage obj)
            {
                if (e.NewValue is MeasuredPointPairViewModelList points)
                {
                    obj.ReferencePointsListView.ItemsSource = points;
                }
            }
        }

        public double SideBending
        {
            get => (double)this.GetValue(SideBendingProperty);
            set => this.SetValue(SideBendingProperty, value);
        }

        public static readonly DependencyProperty SideBendingProperty = DependencyProperty.Register("SideBending",
            typeof(double),
            typeof(MeasurementResultPage),
            new PropertyMetadata(new PropertyChangedCallback(SideBendingChanged)));

        /// <summary>
        /// NaN is shown as "---". Any other value is rounded to whole units with Math.Round's
        /// default to-even midpoint rule, so 12.5 shows as "12" and 13.5 as "14".
        /// </summary>
        private static void SideBendingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            if (d is MeasurementResultPage obj)
            {
                if (e.NewValue is double value)
                {
                    //Round value to 0-Digits
                    if (double.IsNaN(value))
                    {
                        obj.SideBendingTextBox.Text = "---";
                    }
                    else
                    {
                        // With zero digits no separator appears. InvariantCulture still keeps the
                        // minus sign and digits independent of the user's locale.
                        obj.SideBendingTextBox.Text = Math.Round(value, 0).ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        public double VerticalBending
        {
            get => (double)this.GetValue(VerticalBendingProperty);
            set => this.SetValue(VerticalBendingProperty, value);
        }

        public static readonly DependencyProperty VerticalBendingProperty = DependencyProperty.Register("VerticalBending",
            typeof(double),
            typeof(MeasurementResultPage),
            new PropertyMetadata(new PropertyChangedCallback(VerticalBendingChanged)));

        /// <summary>
        /// Follows the same rule as side bending: NaN becomes "---" and anything else is rounded to
        /// whole units.
        /// </summary>
        private static void VerticalBendingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MeasurementResultPage obj)
            {
                if (e.NewValue is double value)
                {
                    //Round value to 0-Digits
                    if (double.IsNaN(value))
                    {
                        obj.VerticalBendingTextBox.Text = "---";
                    }
                    else
                    {
                        obj.VerticalBendingTextBox.Text = Math.Round(value, 0).ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        public double Distance
        {
            get => (double)this.GetValue(DistanceProperty);
            set => this.SetValue(DistanceProperty, value);
        }

        public static readonly DependencyProperty DistanceProperty = DependencyProperty.Register("Distance",
            typeof(double),
            typeof(MeasurementResultPage),
            new PropertyMetadata(new PropertyChangedCallback(DistanceChanged)));

        /// <summary>
        /// NaN becomes "---"; other values keep one decimal.
        /// </summary>
        private static void DistanceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MeasurementResultPage obj)
            {
                if (e.NewValue is double value)
                {
                    //Round value to 1-Digit
                    if (double.IsNaN(value))
                    {
                        obj.DistanceTextBox.Text = "---";
                    }
                    else
                    {
                        // InvariantCulture forces a point as the decimal separator, so 3.14159
                        // shows as "3.1" even on a locale that would write "3,1".
                        obj.DistanceTextBox.Text = Math.Round(value, 1).ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        public ICommand TakeValueCommand
        {
            get => (ICommand)this.GetValue(TakeValueCommandProperty);
            set => this.SetValue(TakeValueCommandProperty, value);
        }

        public static readonly DependencyProperty TakeValueCommandProperty = DependencyProperty.Register("TakeValueCommand",
            typeof(ICommand),
            typeof(MeasurementResultPage),
            new PropertyMetadata(new PropertyChangedCallback(TakeValueCommandChanged)));

        /// <summary>
        /// The command is assigned straight onto the button. A null new value fails the type test,
        /// so the previously assigned command stays on the button.
        /// </summary>
        private static void TakeValueCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MeasurementResultPage obj)
            {
                if (e.NewValue is ICommand command)
                {
                    obj.TakeValueButton.Command = command;
                }
            }
        }

        public double Twist
        {
            get => (double)this.GetValue(TwistProperty);
            set => this.SetValue(TwistProperty, value);
        }

        public static readonly DependencyProperty TwistProperty = DependencyProperty.Register("Twist",
            typeof(double),
            typeof(MeasurementResultPage),
            new PropertyMetadata(new PropertyChangedCallback(TwistChanged)));

        /// <summary>
        /// Rounds to whole units with the to-even midpoint rule, so -2.6 shows as "-3" and 0.5 as
        /// "0".
        /// </summary>
        private static void TwistChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MeasurementResultPage obj)
            {
                if (e.NewValue is double value)
                {
                    //Round value to 0-Digits
                    obj.TwistTextBox.Text = Math.Round(value, 0).ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        public double Length
        {
            get => (double)this.GetValue(LengthProperty);
            set => this.SetValue(LengthProperty, value);
        }

        public static readonly DependencyProperty LengthProperty = DependencyProperty.Register("Length",
            typeof(double),
            typeof(MeasurementResultPage),
            new PropertyMetadata(new PropertyChangedCallback(LengthChanged)));

        /// <summary>
        /// Keeps one decimal with invariant formatting, so 1234.56 shows as "1234.6".
        /// </summary>
        private static void LengthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MeasurementResultPage obj)
            {
                if (e.NewValue is double value)
                {
                    //Round value to 1-Digit
                    obj.LengthTextBox.Text = Math.Round(value, 1).ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Saves the checkbox state to the current order detail, then switches the reference point
        /// table between two column layouts.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox cb)
            {
                // An indeterminate (null) checkbox state is treated as unchecked.
                bool showTrueVertBend = cb.IsChecked ?? false;
                var orderDetails = Global.PluginHost.DataLayer.OrderDetails;
                var orderDetail = orderDetails.Find(Global.PluginHost.CurrentOrderDetailId);
                // Update is called only when the stored flag differs. A checkbox change that
                // merely mirrors the stored value, such as the one made when the page becomes
                // visible, causes no write.
                if(orderDetail.FrameTrueVerticalBend != showTrueVertBend)
                {
                    orderDetail.FrameTrueVerticalBend = showTrueVertBend;
                    orderDetails.Update(orderDetail);
                }
                // With the flag on, every column is 173 wide and the two height-difference columns
                // are shown at 173. With it off, the columns are 232 wide and the
                // height-difference columns shrink to width 0, hiding them.
                int width = showTrueVertBend ? 173 : 0;
                int angleWidth = showTrueVertBend ? 173 : 232; 
                foreach(GridViewColumn c in ReferencePointsGridView.Columns)
                {
                    c.Width = angleWidth;
                }
                // These two widths are set after the loop, so they take precedence over the width
                // the loop assigned.
                LeftHeightDiffColumn.Width = RightHeightDiffColumn.Width = width;
            }
        }
    }
}
