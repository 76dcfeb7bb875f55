/*
 * Shows frame measurement results: three numeric dependency properties become formatted text in
 * text boxes, and a bound FrameRenderModel is handed to FrameRenderer. A check box decides whether
 * the renderer shows the true vertical bend, and its state is stored on the current order detail
 * through the plugin host's data layer. Each time the control becomes visible, the check box is
 * reloaded from that order detail. A newly bound render model takes over the renderer's current
 * flag, so the saved choice and the drawing stay in step.
 */
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities.CustomControls.VehicleRender;

namespace CALVENIA.CamAligner.Controls
{
    /// <summary>
    /// Interaction logic for FrameMainPageContentControl.xaml
    /// </summary>
    public partial class FrameMainPageContentControl : UserControl
    {
        public FrameMainPageContentControl()
        {
            InitializeComponent();
            // Holds what Global.LanguageService.Translate yields at construction; it is not
            // refreshed later.
            Translation = Global.LanguageService.Translate;

            IsVisibleChanged += FrameMainPageContentControl_IsVisibleChanged;
        }

        private void FrameMainPageContentControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                // Read again each time the control is shown, so a change of the current order
                // detail is picked up.
                ShowTrueVerticalBendCheckbox.IsChecked =
                    Global.PluginHost.DataLayer.OrderDetails.Find(Global.PluginHost.CurrentOrderDetailId)
                        .FrameTrueVerticalBend;
            }
        }

        public object Translation { get; }

        /// <summary>
        /// Like Twist and VehicleLength, defaults to NaN so the text box stays empty until a value
        /// is bound.
        /// </summary>
        public static readonly DependencyProperty TiltProperty = DependencyProperty.Register
        (
            "Tilt",
            typeof(double),
            typeof(FrameMainPageContentControl),
            new PropertyMetadata(double.NaN, new PropertyChangedCallback(TiltChanged))
        );

        public double Tilt
        {
            get
            {
                return (double)GetValue(TiltProperty);
            }
            set
            {
                SetValue(TiltProperty, value);
            }
        }

        private static void TiltChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameMainPageContentControl c)
            {
                if (e.NewValue is double value)
                {
                    // N0 rounds to whole millimetres with culture group separators, so 1234.6
                    // becomes "1,235 mm" in an English culture; NaN clears the box.
                    c.TiltTextBox.Text = double.IsNaN(value) ? string.Empty : $"{value:N0} mm";
                }
            }
        }

        public static readonly DependencyProperty TwistProperty = DependencyProperty.Register
        (
            "Twist",
            typeof(double),
            typeof(FrameMainPageContentControl),
            new PropertyMetadata(double.NaN, new PropertyChangedCallback(TwistChanged))
        );

        public double Twist
        {
            get
            {
                return (double)GetValue(TwistProperty);
            }
            set
            {
                SetValue(TwistProperty, value);
            }
        }

        private static void TwistChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameMainPageContentControl c)
            {
                if (e.NewValue is double value)
                {
                    c.TwistTextBox.Text = double.IsNaN(value) ? string.Empty : $"{value:N0} mm";
                }
            }
        }        
        
        public static readonly DependencyProperty VehicleLengthProperty = DependencyProperty.Register
        (
            "VehicleLength",
            typeof(double),
            typeof(FrameMainPageContentControl),
            new PropertyMetadata(double.NaN, new PropertyChangedCallback(VehicleLengthChanged))
        );

        public double VehicleLength
        {
            get
            {
                return (double)GetValue(VehicleLengthProperty);
            }
            set
            {
                SetValue(VehicleLengthProperty, value);
            }
        }

        private static void VehicleLengthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameMainPageContentControl c)
            {
                if (e.NewValue is double value)
                {
                    // N1 keeps one decimal, so 12.46 shows "12.5 m".
                    c.VehicleLengthTextBox.Text = double.IsNaN(value) ? string.Empty : $"{value:N1} m";
                }
            }
        }

        public static readonly DependencyProperty FrameRenderModelProperty = DependencyProperty.Register
        (
            "FrameRenderModel",
            typeof(FrameRenderModel),
            typeof(FrameMainPageContentControl),
            new PropertyMetadata(new PropertyChangedCallback(FrameRenderModelChanged))
        );

        public FrameRenderModel FrameRenderModel
        {
            get { return (FrameRenderModel)GetValue(FrameRenderModelProperty); }
            set { SetValue(FrameRenderModelProperty, value); }
        }

        private static void FrameRenderModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameMainPageContentControl c)
            {
                if (e.NewValue is FrameRenderModel value)
                {
                    // Copies the renderer's current flag onto the incoming model before assigning
                    // it, so replacing the model does not reset the check box choice; a null new
                    // value is ignored.
                    value.ShowTrueVerticalBend = c.FrameRenderer.ShowTrueVerticalBend;
                    c.FrameRenderer.FrameRenderModel = value;
                }
            }
        }

        /// <summary>
        /// Treats an indeterminate (null) check state as false, saves the new state to the current
        /// order detail, then applies the stored value to the renderer.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox c)
            {
                bool v = c.IsChecked ?? false;

                IOrderDetails o = Global.PluginHost.DataLayer.OrderDetails;
                OrderDetail d = o.Find(Global.PluginHost.CurrentOrderDetailId);

                // The order detail is written only when the flag differs, avoiding a redundant
                // update.
                if (d.FrameTrueVerticalBend != v)
                {
                    d.FrameTrueVerticalBend = v;

                    o.Update(d);
                }

                FrameRenderer.ShowTrueVerticalBend = d.FrameTrueVerticalBend;
            }
        }
    }
}
