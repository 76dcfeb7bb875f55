/*
 * Hosts an HTML page that draws ADAS calibration scenes and drives it from WPF dependency
 * properties. Each property-changed callback turns its new value into a JavaScript call on the
 * page. Scene and Vehicle both replay the whole scene through Update, and the other properties
 * send single values such as rotation, distances, arrows and height. The constructor sets the
 * assembly, URL and load condition before Activate starts loading, and Update runs again whenever
 * the control becomes visible. In the other direction, a "selection" event from the page sets
 * IsFLC, which copies the value into the view model's IsLPOS.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CALVENIA.itrack2.Menus;

namespace CALVENIA.itrack2.ResourcePlayers
{
    /// <summary>
    /// Interaction logic for AdasFLSLPOSHtmlContainer.xaml
    /// </summary>
    public partial class AdasFLSLPOSHtmlContainer : UserControl
    {
        public AdasFLSLPOSHtmlContainer()
        {
            this.InitializeComponent();

            // In the designer the HTML container is left unconfigured and nothing is loaded, so
            // the control renders without running the page or subscribing to events.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // The assembly, the relative URL and the wait condition are all set before
                // Activate calls LoadHtml, so the load uses this configuration.
                this.HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(AdasFLSLPOSHtmlContainer));
                this.HtmlContainer.Url = "Html/AdasSingleboard/ADAS Torronix Canvas.html";
                this.HtmlContainer.WaitFor = WPFUtilities.HtmlContainer.HtmlContainer.LoadedEvents.PAGE_LOAD;

                // Each time the control becomes visible the current scene is sent again, so the
                // page catches up with values set while it was hidden.
                IsVisibleChanged += new DependencyPropertyChangedEventHandler(VisibilityChanged);

                // The handler is attached before Activate starts the load, so events the page
                // raises on its own can reach OnJsEventReceived.
                this.HtmlContainer.JsEventReceived += this.OnJsEventReceived;

                this.Activate();
            }
        }

        /// <summary>
        /// IsVisible is a bool property, so NewValue is a boxed bool. Only a change to visible
        /// triggers Update, and becoming hidden does nothing.
        /// </summary>
        private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                this.Update();
            }
        }

        /// <summary>
        /// Dispatcher.Invoke runs the load synchronously on the control's UI thread, so Activate
        /// can be called from any thread. It is public, so callers can reload the page.
        /// </summary>
        public void Activate()
        {
            this.Dispatcher.Invoke(() => {
                this.HtmlContainer.LoadHtml();
            });
        }

        /// <summary>
        /// Maps Scene to one "showSequence" call. Vehicle only chooses between "bus" and "truck",
        /// and both None and Truck give "truck". For example, Scene Height with Vehicle Bus sends
        /// showSequence("height", "bus"). Level and Rotation send no vehicle argument, and Scene
        /// None matches no case, so nothing is sent.
        /// </summary>
        private void Update()
        {
            string vehicleString = this.Vehicle == VehicleType.Bus ? "bus" : "truck";

            switch (this.Scene)
            {
                case SceneType.Level:
                    this.HtmlContainer.ExecuteJavaScriptFunction("showSequence", "level");
                    break;
                case SceneType.PositionRadarStand:
                    this.HtmlContainer.ExecuteJavaScriptFunction("showSequence", "positionradarstand", vehicleString);
                    break;
                case SceneType.PositionVehicleScales:
                    this.HtmlContainer.ExecuteJavaScriptFunction("showSequence", "positionvehiclescales", vehicleString);
                    break;
                case SceneType.Rotation:
                    this.HtmlContainer.ExecuteJavaScriptFunction("showSequence", "rotation");
                    break;
                case SceneType.Height:
                    this.HtmlContainer.ExecuteJavaScriptFunction("showSequence", "height", vehicleString);
                    break;
                case SceneType.SetupVehicle:
                    // SetupVehicle is sent under the sequence name "setupvehiclescales", not a
                    // name of its own.
                    this.HtmlContainer.ExecuteJavaScriptFunction("showSequence", "setupvehiclescales", vehicleString);
                    break;
                case SceneType.SelectSesnor:
                    this.HtmlContainer.ExecuteJavaScriptFunction("showSequence", "selectsensor", vehicleString);
                    // The labels are sent after showSequence, with "LPOS" as the first argument
                    // and "FLS" as the second.
                    this.HtmlContainer.ExecuteJavaScriptFunction("setAdasLabels", "LPOS", "FLS");
                    break;
            }
        }

        public SceneType Scene
        {
            get { return (SceneType)GetValue(SceneProperty); }
            set { SetValue(SceneProperty, value); }
        }

        /// <summary>
        /// WPF calls PropertyChanged only when the new value differs from the old one, so setting
        /// the same scene twice does not replay it. Visibility changes go through Update instead.
        /// </summary>
        public static readonly DependencyProperty SceneProperty =
            DependencyProperty.Register("Scene", typeof(SceneType), typeof(AdasFLSLPOSHtmlContainer), new PropertyMetadata(SceneType.None, PropertyChanged));

        /// <summary>
        /// None is the registered default and maps to no JavaScript call in Update.
        /// </summary>
        public enum SceneType
        {
            None,
            Level,
            PositionRadarStand,
            SetupVehicle,
            PositionVehicleScales,
            Rotation,
            Height,
            SelectSesnor
        }

        /// <summary>
        /// The callback is static and receives the owning object as d. It resolves the control and
        /// replays the scene through Update on the control's dispatcher thread.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AdasFLSLPOSHtmlContainer control = d as AdasFLSLPOSHtmlContainer;
            if (control != null)
            {
                control.Dispatcher.Invoke(() => {
                    control.Update();
                });
            }
        }

        public VehicleType Vehicle
        {
            get { return (VehicleType)GetValue(VehicleProperty); }
            set { SetValue(VehicleProperty, value); }
        }

        /// <summary>
        /// Vehicle defaults to None, which Update sends as "truck". Changing it replays the current
        /// scene with the new vehicle string.
        /// </summary>
        public static readonly DependencyProperty VehicleProperty =
            DependencyProperty.Register("Vehicle", typeof(VehicleType), typeof(AdasFLSLPOSHtmlContainer), new PropertyMetadata(VehicleType.None, VehiclePropertyChanged));

        public enum VehicleType
        {
            None,
            Bus,
            Truck
        }

        private static void VehiclePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AdasFLSLPOSHtmlContainer control = d as AdasFLSLPOSHtmlContainer;
            if (control != null)
            {
                control.Dispatcher.Invoke(() => {
                    control.Update();
                });
            }
        }

        public RotationValue Rotation
        {
            get { return (RotationValue)GetValue(RotationProperty); }
            set { SetValue(RotationProperty, value); }
        }

        /// <summary>
        /// Rotation defaults to null, and the callback ignores null, so clearing the property
        /// leaves the page showing its last value.
        /// </summary>
        public static readonly DependencyProperty RotationProperty =
            DependencyProperty.Register("Rotation", typeof(RotationValue), typeof(AdasFLSLPOSHtmlContainer), new PropertyMetadata(null, RotationPropertyChanged));

        /// <summary>
        /// This is a plain class without change notification. WPF compares the old and new property
        /// values by Equals, which for this class is reference equality, so changing fields on the
        /// same instance triggers no callback. A new instance must be assigned.
        /// </summary>
        public class RotationValue
        {
            public double Value { get; set; }
            public bool Approved { get; set; }
        }

        private static void RotationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RotationValue rot;
            AdasFLSLPOSHtmlContainer control = d as AdasFLSLPOSHtmlContainer;
            if (control != null && ((rot = e.NewValue as RotationValue) != null))
            {
                control.Dispatcher.Invoke(() => {
                    // The value goes to the page as a number, and Approved goes as the strings
                    // "true" or "false".
                    control.HtmlContainer.ExecuteJavaScriptFunction("setRotationValue", rot.Value, rot.Approved ? "true" : "false");
                });
            }
        }

        public DistanceValue DistanceLeft
        {
            get { return (DistanceValue)GetValue(DistanceLeftProperty); }
            set { SetValue(DistanceLeftProperty, value); }
        }

        /// <summary>
        /// The left, right and center distances all call setAdjustmentText. They differ only in the
        /// side string passed as the second argument, and a null value is ignored in each case.
        /// </summary>
        public static readonly DependencyProperty DistanceLeftProperty =
            DependencyProperty.Register("DistanceLeft", typeof(DistanceValue), typeof(AdasFLSLPOSHtmlContainer), new PropertyMetadata(null, DistanceLeftPropertyChanged));

        private static void DistanceLeftPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DistanceValue adj;
            AdasFLSLPOSHtmlContainer control = d as AdasFLSLPOSHtmlContainer;
            if (control != null && ((adj = e.NewValue as DistanceValue) != null))
            {
                control.Dispatcher.Invoke(() => {
                    control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustmentText", adj.Text, "left", adj.Color);
                });
            }
        }
        public DistanceValue DistanceRight
        {
            get { return (DistanceValue)GetValue(DistanceRightProperty); }
            set { SetValue(DistanceRightProperty, value); }
        }

        public static readonly DependencyProperty DistanceRightProperty =
            DependencyProperty.Register("DistanceRight", typeof(DistanceValue), typeof(AdasFLSLPOSHtmlContainer), new PropertyMetadata(null, DistanceRightPropertyChanged));

        private static void DistanceRightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DistanceValue adj;
            AdasFLSLPOSHtmlContainer control = d as AdasFLSLPOSHtmlContainer;
            if (control != null && ((adj = e.NewValue as DistanceValue) != null))
            {
                control.Dispatcher.Invoke(() => {
                    control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustmentText", adj.Text, "right", adj.Color);
                });
            }
        }

        public DistanceValue DistanceCenter
        {
            get { return (DistanceValue)GetValue(DistanceCenterProperty); }
            set { SetValue(DistanceCenterProperty, value); }
        }

        public static readonly DependencyProperty DistanceCenterProperty =
            DependencyProperty.Register("DistanceCenter", typeof(DistanceValue), typeof(AdasFLSLPOSHtmlContainer), new PropertyMetadata(null, DistanceCenterPropertyPropertyChanged));

        /// <summary>
        /// New instances start with empty text and the colour "black". The same rule about
        /// assigning a new instance to trigger an update applies here.
        /// </summary>
        public class DistanceValue
        {
            public string Text { get; set; } = "";
            public string Color { get; set; } = "black";
        }

        private static void DistanceCenterPropertyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DistanceValue adj;
            AdasFLSLPOSHtmlContainer control = d as AdasFLSLPOSHtmlContainer;
            if (control != null && ((adj = e.NewValue as DistanceValue) != null))
            {
                control.Dispatcher.Invoke(() => {
                    control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustmentText", adj.Text, "center", adj.Color);
                });
            }
        }


        public ArrowType ArrowLeft
        {
            get { return (ArrowType)GetValue(ArrowLeftProperty); }
            set { SetValue(ArrowLeftProperty, value); }
        }

        /// <summary>
        /// The arrow defaults to None. Because WPF does not fire a callback for an unchanged value,
        /// the initial hide is never sent by this property.
        /// </summary>
        public static readonly DependencyProperty ArrowLeftProperty =
            DependencyProperty.Register("ArrowLeft", typeof(ArrowType), typeof(AdasFLSLPOSHtmlContainer), new PropertyMetadata(ArrowType.None, ArrowLeftPropertyPropertyChanged));

        public enum ArrowType
        {
            None = 0,
            Forward = 1,
            Backward = 2
        }

        /// <summary>
        /// Forward becomes "forward" and Backward becomes "backward". None, or any other integer
        /// cast to ArrowType, falls through to "hide". The side is fixed as "left".
        /// </summary>
        private static void ArrowLeftPropertyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrowType arr;
            AdasFLSLPOSHtmlContainer control = d as AdasFLSLPOSHtmlContainer;
            if (control != null && (e.NewValue is ArrowType))
            {
                arr = (ArrowType)e.NewValue;

                control.Dispatcher.Invoke(() => {
                    string arrString = "hide";
                    switch (arr)
                    {
                        case ArrowType.Forward:
                            arrString = "forward";
                            break;
                        case ArrowType.Backward:
                            arrString = "backward";
                            break;
                    }
                    control.HtmlContainer.ExecuteJavaScriptFunction("adjustmentArrow", "left", arrString);
                });
            }
        }

        public ArrowType ArrowRight
        {
            get { return (ArrowType)GetValue(ArrowRightProperty); }
            set { SetValue(ArrowRightProperty, value); }
        }

        public static readonly DependencyProperty ArrowRightProperty =
            DependencyProperty.Register("ArrowRight", typeof(ArrowType), typeof(AdasFLSLPOSHtmlContainer), new PropertyMetadata(ArrowType.None, ArrowRightPropertyPropertyChanged));

        /// <summary>
        /// This works like the left arrow, but the side argument is "right".
        /// </summary>
        private static void ArrowRightPropertyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrowType arr;
            AdasFLSLPOSHtmlContainer control = d as AdasFLSLPOSHtmlContainer;
            if (control != null && (e.NewValue is ArrowType))
            {
                arr = (ArrowType)e.NewValue;

                control.Dispatcher.Invoke(() => {
                    string arrString = "hide";
                    switch (arr)
                    {
                        case ArrowType.Forward:
                            arrString = "forward";
                            break;
                        case ArrowType.Backward:
                            arrString = "backward";
                            break;
                    }
                    control.HtmlContainer.ExecuteJavaScriptFunction("adjustmentArrow", "right", arrString);
                });
            }
        }

        public CenterArrowType ArrowCenter
        {
            get { return (CenterArrowType)GetValue(ArrowCenterProperty); }
            set { SetValue(ArrowCenterProperty, value); }
        }

        public static readonly DependencyProperty ArrowCenterProperty =
            DependencyProperty.Register("ArrowCenter", typeof(CenterArrowType), typeof(AdasFLSLPOSHtmlContainer), new PropertyMetadata(CenterArrowType.None, ArrowCenterPropertyPropertyChanged));

        public enum CenterArrowType
        {
            None = 0,
            Left = 1,
            Right = 2
        }

        /// <summary>
        /// Left becomes "left" and Right becomes "right". Anything else stays "hide".
        /// </summary>
        private static void ArrowCenterPropertyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CenterArrowType arr;
            AdasFLSLPOSHtmlContainer control = d as AdasFLSLPOSHtmlContainer;
            if (control != null && (e.NewValue is CenterArrowType))
            {
                arr = (CenterArrowType)e.NewValue;

                control.Dispatcher.Invoke(() => {
                    string arrString = "hide";
                    switch (arr)
                    {
                        case CenterArrowType.Left:
                            arrString = "left";
                            break;
                        case CenterArrowType.Right:
                            arrString = "right";
                            break;
                    }
                    // A hide is always sent before the final state, so the page never shows two
                    // center arrows at once. A switch from left to right passes through hidden,
                    // and with None the page receives "hide" twice.
                    control.HtmlContainer.ExecuteJavaScriptFunction("adjustmentArrow", "center", "hide");
                    control.HtmlContainer.ExecuteJavaScriptFunction("adjustmentArrow", "center", arrString);
                });
            }
        }
        public HeightValueType HeightValue
        {
            get { return (HeightValueType)GetValue(HeightValueProperty); }
            set { SetValue(HeightValueProperty, value); }
        }

        public static readonly DependencyProperty HeightValueProperty =
            DependencyProperty.Register("HeightValue", typeof(HeightValueType), typeof(AdasFLSLPOSHtmlContainer), new PropertyMetadata(null, HeightValuePropertyChanged));

        /// <summary>
        /// MeasuringPosition and TargetPosition have no initializer, so they reach the page as null
        /// unless set. Text and Color default like DistanceValue.
        /// </summary>
        public class HeightValueType
        {
            public string Text { get; set; } = "";
            public string Color { get; set; } = "black";
            public string MeasuringPosition { get; set; }
            public string TargetPosition { get; set; }
        }

        private static void HeightValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HeightValueType hi;
            AdasFLSLPOSHtmlContainer control = d as AdasFLSLPOSHtmlContainer;
            if (control != null && (hi = e.NewValue as HeightValueType) != null)
            {
                control.Dispatcher.Invoke(() => {
                    // The argument order differs from the field order: target position, colour,
                    // text, then measuring position.
                    control.HtmlContainer.ExecuteJavaScriptFunction("setHeight", hi.TargetPosition, hi.Color, hi.Text, hi.MeasuringPosition);
                });
            }
        }

        public bool IsFLC
        {
            // The property is stored as a nullable bool with a null default. The getter turns null
            // into false, so IsFLC reads false before any selection arrives.
            get { return (bool?)GetValue(IsFLCProperty) ?? false; }
            set { SetValue(IsFLCProperty, value); }
        }

        public static readonly DependencyProperty IsFLCProperty =
            DependencyProperty.Register("IsFLC", typeof(bool?), typeof(AdasFLSLPOSHtmlContainer), new PropertyMetadata(null, IsFLCPropertyChanged));

        private static void IsFLCPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AdasFLSLPOSHtmlContainer control = d as AdasFLSLPOSHtmlContainer;

            // A boxed null fails this type test, so clearing the property does not reach the view
            // model. Only true or false is copied.
            if(control != null && e.NewValue is bool?)
            {
                control.Dispatcher.Invoke(() => {
                    // The value is written to IsLPOS only when the DataContext is an Adas_FLSLPOS.
                    // Any other DataContext, or none, leaves the selection only in IsFLC.
                    Adas_FLSLPOS viewModel = control.DataContext as Adas_FLSLPOS;
                    if (viewModel != null)
                    {
                        // The new IsFLC value is copied unchanged, so IsFLC true sets IsLPOS true.
                        viewModel.IsLPOS = (bool)e.NewValue;
                    }
                });
            }
        }

        /// <summary>
        /// Page events are marshalled to the UI thread because dependency properties can only be
        /// set on the thread that owns the control. Event names other than "selection" are ignored.
        /// As an example, data "0" sets IsFLC to true, which runs IsFLCPropertyChanged and sets
        /// IsLPOS true. A repeated "0" changes nothing because the value is already true.
        /// </summary>
        private void OnJsEventReceived(object sender, WPFUtilities.HtmlContainer.StringEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                if (e.EventName == "selection")
                {
                    if (e.Data == "0")
                    {
                        this.IsFLC = true;
                    }
                    else if (e.Data == "1")
                    {
                        this.IsFLC = false;
                    }
                    else
                    {
                        // Any data other than "0" or "1" throws inside Dispatcher.Invoke. The
                        // exception comes back out of Invoke to whichever code raised
                        // JsEventReceived.
                        throw new ArgumentOutOfRangeException();
                    }
                }
            });
        }
    }
}
