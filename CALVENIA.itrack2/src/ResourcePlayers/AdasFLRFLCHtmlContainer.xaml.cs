/*
 * Drives a bundled HTML page inside HtmlContainer by calling named JavaScript functions whenever
 * the control's dependency properties change, and turns the page's "selection" event back into the
 * IsFLC property. The constructor wires the handlers and loads the page. Scene and Vehicle
 * changes, and the control becoming visible, all run Update, which picks one showSequence call for
 * the current scene. The other properties each push their new value straight to the page from
 * their own callback, always through Dispatcher.Invoke. IsFLC changes are copied onto the
 * DataContext when it is an Adas_FLRFLC.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.itrack2.Menus;
using System.ComponentModel;
using System.Reflection;
using CALVENIA.WPFUtilities.HtmlContainer;


namespace CALVENIA.itrack2.ResourcePlayers
{
    public partial class AdasFLRFLCHtmlContainer

    {
        /// <summary>
        /// Scene and Vehicle both default to None and share Update as their effect. With Scene None
        /// no case in Update matches, so nothing is sent to the page until a real scene is set.
        /// </summary>
        public static readonly DependencyProperty SceneProperty =
        DependencyProperty.Register(nameof(Scene), typeof(SceneType), typeof(AdasFLRFLCHtmlContainer),
            new PropertyMetadata(SceneType.None, PropertyChanged));

        public static readonly DependencyProperty VehicleProperty =
        DependencyProperty.Register(nameof(Vehicle), typeof(VehicleType), typeof(AdasFLRFLCHtmlContainer),
        new PropertyMetadata(VehicleType.None, VehiclePropertyChanged));

        /// <summary>
        /// Defaults to null, and the callback acts only when the new value is a RotationValue.
        /// Setting it back to null sends nothing, so the page keeps showing the last rotation.
        /// </summary>
        public static readonly DependencyProperty RotationProperty =
        DependencyProperty.Register(nameof(Rotation), typeof(RotationValue), typeof(AdasFLRFLCHtmlContainer),
            new PropertyMetadata(null, RotationPropertyChanged));

        /// <summary>
        /// The three distance properties share DistanceValue and differ only in the side name,
        /// "left", "right" or "center", that is passed to setAdjustmentText.
        /// </summary>
        public static readonly DependencyProperty DistanceLeftProperty =
        DependencyProperty.Register(nameof(DistanceLeft), typeof(DistanceValue), typeof(AdasFLRFLCHtmlContainer),
            new PropertyMetadata(null, DistanceLeftPropertyChanged));

        public static readonly DependencyProperty DistanceRightProperty =
        DependencyProperty.Register(nameof(DistanceRight), typeof(DistanceValue), typeof(AdasFLRFLCHtmlContainer),
            new PropertyMetadata(null, DistanceRightPropertyChanged));

        public static readonly DependencyProperty DistanceCenterProperty =
        DependencyProperty.Register(nameof(DistanceCenter), typeof(DistanceValue), typeof(AdasFLRFLCHtmlContainer),
            new PropertyMetadata(null, DistanceCenterPropertyPropertyChanged));

        /// <summary>
        /// The default is None, and change callbacks fire only on an actual change. Leaving an
        /// arrow at None never calls the page, while going from Forward back to None sends "hide".
        /// </summary>
        public static readonly DependencyProperty ArrowLeftProperty =
        DependencyProperty.Register(nameof(ArrowLeft), typeof(ArrowType), typeof(AdasFLRFLCHtmlContainer),
            new PropertyMetadata(ArrowType.None, ArrowLeftPropertyPropertyChanged));

        public static readonly DependencyProperty ArrowRightProperty =
        DependencyProperty.Register(nameof(ArrowRight), typeof(ArrowType), typeof(AdasFLRFLCHtmlContainer),
            new PropertyMetadata(ArrowType.None, ArrowRightPropertyPropertyChanged));

        public static readonly DependencyProperty ArrowCenterProperty =
        DependencyProperty.Register(nameof(ArrowCenter), typeof(CenterArrowType), typeof(AdasFLRFLCHtmlContainer),
            new PropertyMetadata(CenterArrowType.None, ArrowCenterPropertyPropertyChanged));

        public static readonly DependencyProperty HeightValueProperty =
        DependencyProperty.Register(nameof(HeightValue), typeof(HeightValueType), typeof(AdasFLRFLCHtmlContainer),
       new PropertyMetadata(null, HeightValuePropertyChanged));

        /// <summary>
        /// Stored as bool? with a null default, while the CLR wrapper exposes plain bool. Because
        /// of this, the first assignment of false still counts as a change from null and runs
        /// IsFLCPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty IsFLCProperty =
        DependencyProperty.Register(nameof(IsFLC), typeof(bool?), typeof(AdasFLRFLCHtmlContainer),
         new PropertyMetadata(null, IsFLCPropertyChanged));



        public AdasFLRFLCHtmlContainer()
        {
            InitializeComponent();

            // In the designer the method returns before the page source is set, so no page is
            // loaded and no handlers are attached there.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // The page is named by a relative path together with this control's assembly.
            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(AdasFLRFLCHtmlContainer));

            HtmlContainer.Url = "Html/AdasSingleboard/ADAS Torronix Canvas.html";
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.PAGE_LOAD;
            // Subscribed so that showing the control again replays the current scene on the page.
            IsVisibleChanged += VisibilityChanged;

            // Subscribed before Activate loads the page, so events the page raises are already
            // handled when loading starts.
            HtmlContainer.JsEventReceived += OnJsEventReceived;

            Activate();
        }

        private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to visible triggers a refresh. Hiding the control sends nothing.
            if (((bool)e.NewValue))
            {
                Update();
            }
        }

        public void Activate()
        {
            // Dispatcher.Invoke runs the load synchronously on the control's dispatcher thread, so
            // Activate can be called from another thread.
            Dispatcher.Invoke(() => { HtmlContainer.LoadHtml(); });
        }

        private void Update()
        {
            // Any vehicle other than Bus maps to "truck". For example, Vehicle None with Scene
            // Height sends showSequence("height", "truck").
            var type = Vehicle == VehicleType.Bus ? "bus" : "truck";
            // Level and Rotation pass no vehicle type. SelectSesnor also sets the two sensor
            // labels, and FLRSetup clears the distance text. FLRDistance does not change the
            // sequence; it only writes text into whatever sequence is already showing.
            switch (Scene)
            {
                case SceneType.Level:
                    HtmlContainer.ExecuteJavaScriptFunction("showSequence", "level");
                    break;

                case SceneType.PositionRadarStand:
                    HtmlContainer.ExecuteJavaScriptFunction("showSequence", "positionradarstand", type);
                    break;

                case SceneType.PositionVehicleScales:
                    HtmlContainer.ExecuteJavaScriptFunction("showSequence", "positionvehiclescales", type);
                    break;

                case SceneType.Rotation:
                    HtmlContainer.ExecuteJavaScriptFunction("showSequence", "rotation");
                    break;

                case SceneType.Height:
                    HtmlContainer.ExecuteJavaScriptFunction("showSequence", "height", type);
                    break;

                case SceneType.SetupVehicle:
                    HtmlContainer.ExecuteJavaScriptFunction("showSequence", "setupvehiclescales", type);
                    break;

                case SceneType.SelectSesnor:
                    HtmlContainer.ExecuteJavaScriptFunction("showSequence", "selectsensor", type);
                    HtmlContainer.ExecuteJavaScriptFunction("setAdasLabels", "FLC", "FLR");
                    break;

                case SceneType.FLRSetup:
                    HtmlContainer.ExecuteJavaScriptFunction("showSequence", "distance", type);
                    HtmlContainer.ExecuteJavaScriptFunction("setDistanceText", "", "");
                    break;

                case SceneType.FLRDistance:
                    HtmlContainer.ExecuteJavaScriptFunction("setDistanceText", "1000mm", "vehiclefront");
                    break;
            }
        }

        public SceneType Scene
        {
            get => (SceneType)GetValue(SceneProperty);
            set => SetValue(SceneProperty, value);
        }

        /// <summary>
        /// Runs the full Update, so a new scene is sent with the current vehicle type.
        /// Dispatcher.Invoke keeps the page calls on the control's thread even when the property is
        /// set elsewhere.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdasFLRFLCHtmlContainer control)
            {
                control.Dispatcher.Invoke(() => { control.Update(); });
            }
        }

        public VehicleType Vehicle
        {
            get => (VehicleType)GetValue(VehicleProperty);
            set => SetValue(VehicleProperty, value);
        }

        /// <summary>
        /// A vehicle change replays the whole current scene, so the page switches bus/truck artwork
        /// without the scene being set again.
        /// </summary>
        private static void VehiclePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdasFLRFLCHtmlContainer control)
            {
                control.Dispatcher.Invoke(() => { control.Update(); });
            }
        }

        public RotationValue Rotation
        {
            get => (RotationValue)GetValue(RotationProperty);
            set => SetValue(RotationProperty, value);
        }

        /// <summary>
        /// The approval flag is passed to the page as the string "true" or "false", while the
        /// rotation itself goes as a double.
        /// </summary>
        private static void RotationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdasFLRFLCHtmlContainer control && e.NewValue is RotationValue rot)
            {
                control.Dispatcher.Invoke(() =>
                {
                    control.HtmlContainer.ExecuteJavaScriptFunction("setRotationValue", rot.Value,
                        rot.Approved ? "true" : "false");
                });
            }
        }

        public DistanceValue DistanceLeft
        {
            get => (DistanceValue)GetValue(DistanceLeftProperty);
            set => SetValue(DistanceLeftProperty, value);
        }

        /// <summary>
        /// Sends the text and colour for the left side. A null new value is ignored, so the
        /// previous text stays on the page.
        /// </summary>
        private static void DistanceLeftPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdasFLRFLCHtmlContainer control && e.NewValue is DistanceValue adj)
            {
                control.Dispatcher.Invoke(() =>
                {
                    control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustmentText", adj.Text, "left", adj.Color);
                });
            }
        }

        public DistanceValue DistanceRight
        {
            get => (DistanceValue)GetValue(DistanceRightProperty);
            set => SetValue(DistanceRightProperty, value);
        }

        /// <summary>
        /// Same as the left side, but targets the "right" slot of setAdjustmentText.
        /// </summary>
        private static void DistanceRightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdasFLRFLCHtmlContainer control && e.NewValue is DistanceValue adj)
            {
                control.Dispatcher.Invoke(() =>
                {
                    control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustmentText", adj.Text, "right", adj.Color);
                });
            }
        }

        public DistanceValue DistanceCenter
        {
            get => (DistanceValue)GetValue(DistanceCenterProperty);
            set => SetValue(DistanceCenterProperty, value);
        }

        /// <summary>
        /// Same as the other sides, but targets the "center" slot.
        /// </summary>
        private static void DistanceCenterPropertyPropertyChanged(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
        {
            if (d is AdasFLRFLCHtmlContainer control && e.NewValue is DistanceValue adj)
            {
                control.Dispatcher.Invoke(() =>
                {
                    control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustmentText", adj.Text, "center", adj.Color);
                });
            }
        }

        public ArrowType ArrowLeft
        {
            get => (ArrowType)GetValue(ArrowLeftProperty);
            set => SetValue(ArrowLeftProperty, value);
        }

        public enum ArrowType
        {
            None,
            Forward,
            Backward
        }

        /// <summary>
        /// Forward and Backward map to their names, and None becomes "hide", which removes the left
        /// arrow from the page.
        /// </summary>
        private static void ArrowLeftPropertyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdasFLRFLCHtmlContainer control && e.NewValue is ArrowType arr)
            {
                control.Dispatcher.Invoke(() =>
                {
                    var directionStr = "hide";
                    switch (arr)
                    {
                        case ArrowType.Forward:
                            directionStr = "forward";
                            break;
                        case ArrowType.Backward:
                            directionStr = "backward";
                            break;
                    }

                    control.HtmlContainer.ExecuteJavaScriptFunction("adjustmentArrow", "left", directionStr);
                });
            }
        }

        public ArrowType ArrowRight
        {
            get => (ArrowType)GetValue(ArrowRightProperty);
            set => SetValue(ArrowRightProperty, value);
        }

        /// <summary>
        /// Same mapping as the left arrow, applied to the "right" arrow.
        /// </summary>
        private static void ArrowRightPropertyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdasFLRFLCHtmlContainer control && e.NewValue is ArrowType arr)
            {
                control.Dispatcher.Invoke(() =>
                {
                    var directionStr = "hide";
                    switch (arr)
                    {
                        case ArrowType.Forward:
                            directionStr = "forward";
                            break;
                        case ArrowType.Backward:
                            directionStr = "backward";
                            break;
                    }

                    control.HtmlContainer.ExecuteJavaScriptFunction("adjustmentArrow", "right", directionStr);
                });
            }
        }

        public CenterArrowType ArrowCenter
        {
            get => (CenterArrowType)GetValue(ArrowCenterProperty);
            set => SetValue(ArrowCenterProperty, value);
        }

        public enum CenterArrowType
        {
            None,
            Left,
            Right
        }

        /// <summary>
        /// Maps Left and Right to their names and None to "hide" for the centre arrow.
        /// </summary>
        private static void ArrowCenterPropertyPropertyChanged(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
        {
            if (d is AdasFLRFLCHtmlContainer control && e.NewValue is CenterArrowType arr)
            {
                control.Dispatcher.Invoke(() =>
                {
                    var directionStr = "hide";
                    switch (arr)
                    {
                        case CenterArrowType.Left:
                            directionStr = "left";
                            break;
                        case CenterArrowType.Right:
                            directionStr = "right";
                            break;
                    }

                    // The centre arrow is always hidden first and then set. For None this sends
                    // "hide" twice; for Left or Right it clears the previous direction before
                    // drawing the new one.
                    control.HtmlContainer.ExecuteJavaScriptFunction("adjustmentArrow", "center", "hide");
                    control.HtmlContainer.ExecuteJavaScriptFunction("adjustmentArrow", "center", directionStr);
                });
            }
        }

        public HeightValueType HeightValue
        {
            get => (HeightValueType)GetValue(HeightValueProperty);
            set => SetValue(HeightValueProperty, value);
        }

        private static void HeightValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdasFLRFLCHtmlContainer control && e.NewValue is HeightValueType hi)
            {
                control.Dispatcher.Invoke(() =>
                {
                    // The page receives the arguments in the order target position, colour, text,
                    // measuring position, which is not the order of the fields in HeightValueType.
                    control.HtmlContainer.ExecuteJavaScriptFunction("setHeight", hi.TargetPosition, hi.Color, hi.Text,
                        hi.MeasuringPosition);
                });
            }
        }

        public bool IsFLC
        {
            // A null stored value, which is the default, reads as false.
            get => (bool?)GetValue(IsFLCProperty) ?? false;
            set => SetValue(IsFLCProperty, value);
        }

        /// <summary>
        /// The value is copied to the DataContext only when it is an Adas_FLRFLC. Any other
        /// DataContext is left untouched and the value lives only on this control.
        /// </summary>
        private static void IsFLCPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdasFLRFLCHtmlContainer control && e.NewValue is bool isFLC)
            {
                control.Dispatcher.Invoke(() =>
                {
                    if (control.DataContext is Adas_FLRFLC fc)
                    {
                        fc.IsFlc = (bool)e.NewValue;
                    }
                });
            }
        }

        /// <summary>
        /// Only the "selection" event is handled: "0" selects FLC, "1" selects FLR, and any other
        /// data throws inside Dispatcher.Invoke, which passes the exception to this handler's
        /// caller. Other event names are ignored.
        /// </summary>
        private void OnJsEventReceived(object sender, StringEventArgs e)
        {
            Dispatcher.Invoke(() =>
            {
                if (e.EventName == "selection")
                {
                    if (e.Data == "0")
                    {
                        // Setting IsFLC runs IsFLCPropertyChanged, so a click in the page ends up
                        // in Adas_FLRFLC.IsFlc. Picking the same sensor twice changes nothing the
                        // second time.
                        IsFLC = true;
                    }
                    else if (e.Data == "1")
                    {
                        IsFLC = false;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                }
            });
        }

        /// <summary>
        /// Change callbacks compare by reference. A new instance must be assigned for the page to
        /// update, because changing Value or Approved on the instance already set sends nothing.
        /// </summary>
        public class RotationValue
        {
            public double Value { get; set; }
            public bool Approved { get; set; }
        }

        /// <summary>
        /// By default the text is empty and drawn in black. The same rule about assigning a new
        /// instance applies here.
        /// </summary>
        public class DistanceValue
        {
            public string Text { get; set; } = "";
            public string Color { get; set; } = "black";
        }

        /// <summary>
        /// The two positions have no default and stay null unless set, and they are passed to
        /// setHeight as they are.
        /// </summary>
        public class HeightValueType
        {
            public string Text { get; set; } = "";
            public string Color { get; set; } = "black";
            public string MeasuringPosition { get; set; }
            public string TargetPosition { get; set; }
        }

        /// <summary>
        /// Every value except None has its own case in Update.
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
            SelectSesnor,
            FLRSetup,
            FLRDistance
        }

        /// <summary>
        /// Update sends only "bus" or "truck", so None is shown as truck.
        /// </summary>
        public enum VehicleType
        {
            None,
            Bus,
            Truck
        }
    }
}
