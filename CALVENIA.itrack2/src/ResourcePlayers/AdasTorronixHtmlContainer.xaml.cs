/*
 * Drives an HTML canvas page hosted in HtmlContainer from WPF dependency properties, turning each
 * property change into a JavaScript call on the page. Scene and Vehicle changes both go through
 * Update, which picks one showSequence call from the current Scene and Vehicle together. The
 * rotation, distance, arrow and height properties instead push only their own new value straight
 * to one page function and never call Update. Property callbacks run their page calls through the
 * control's Dispatcher. Outside design mode the constructor sets up and loads the page once, and
 * each time the control becomes visible Update sends the current scene again.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.WPFUtilities.HtmlContainer;
using System.ComponentModel;

namespace CALVENIA.itrack2.ResourcePlayers {
	/// <summary>
	/// Interaction logic for AdasTorronixHtmlContainer.xaml
	/// </summary>
	public partial class AdasTorronixHtmlContainer : UserControl {
		/// <summary>
		/// Scene defaults to None, for which Update sends nothing; any change runs Update, which
		/// also reads the current Vehicle.
		/// </summary>
		public static readonly DependencyProperty SceneProperty = DependencyProperty.Register(nameof(Scene), typeof(SceneType), typeof(AdasTorronixHtmlContainer), new PropertyMetadata(SceneType.None, PropertyChanged));

		public SceneType Scene {
			get { return (SceneType)GetValue(SceneProperty); }
			set { SetValue(SceneProperty, value); }
		}

		/// <summary>
		/// Change callback for Scene only; it ignores the old and new values and lets Update read
		/// the properties itself.
		/// </summary>
		private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if (d is AdasTorronixHtmlContainer control) {
				control.Dispatcher.Invoke(() => {
					control.Update();
				});
			}
		}

		public enum SceneType {
			None,
			Level,
			PositionRadarStand,
			SetupVehicle,
			PositionVehicleScales,
			Rotation,
			Height
		}

		/// <summary>
		/// Vehicle matters only for scenes that pass vehicleStr; changing it runs Update so the
		/// scene already chosen is sent again with the new vehicle keyword.
		/// </summary>
		public static readonly DependencyProperty VehicleProperty = DependencyProperty.Register(nameof(Vehicle), typeof(VehicleType), typeof(AdasTorronixHtmlContainer), new PropertyMetadata(VehicleType.None, VehiclePropertyChanged));

		public VehicleType Vehicle {
			get { return (VehicleType)GetValue(VehicleProperty); }
			set { SetValue(VehicleProperty, value); }
		}

		private static void VehiclePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if (d is AdasTorronixHtmlContainer control) {
				control.Dispatcher.Invoke(() => {
					control.Update();
				});
			}
		}

		public enum VehicleType {
			None,
			Bus,
			Truck
		}

		/// <summary>
		/// Defaults to null; a null new value fails the type check in the callback, so clearing the
		/// property makes no page call.
		/// </summary>
		public static readonly DependencyProperty RotationProperty = DependencyProperty.Register(nameof(Rotation), typeof(RotationValue), typeof(AdasTorronixHtmlContainer), new PropertyMetadata(null, RotationPropertyChanged));

		/// <summary>
		/// Holds plain properties with no change notification, so changing fields on the instance
		/// already assigned raises no callback; a new instance must be assigned to reach the page.
		/// </summary>
		public class RotationValue {
			public double Value { get; set; }
			public bool Approved { get; set; }
		}

		public RotationValue Rotation {
			get { return (RotationValue)GetValue(RotationProperty); }
			set { SetValue(RotationProperty, value); }
		}

		private static void RotationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			RotationValue rot;
			if (d is AdasTorronixHtmlContainer control && e.NewValue is RotationValue) {
				rot = e.NewValue as RotationValue;
				control.Dispatcher.Invoke(() => {
					// Value goes through as a number and Approved is turned into the string "true"
					// or "false", e.g. Value 1.5 with Approved true calls setRotationValue(1.5,
					// "true").
					control.HtmlContainer.ExecuteJavaScriptFunction("setRotationValue", rot.Value, rot.Approved ? "true":"false");
				});
			}
		}

		public static readonly DependencyProperty DistanceLeftProperty = DependencyProperty.Register(nameof(DistanceLeft), typeof(DistanceValue), typeof(AdasTorronixHtmlContainer), new PropertyMetadata(null, DistanceLeftPropertyChanged));

		/// <summary>
		/// Shared by DistanceLeft, DistanceRight and DistanceCenter; a fresh instance sends empty
		/// text in black.
		/// </summary>
		public class DistanceValue {
			public string Text { get; set; } = "";
			public string Color { get; set; } = "black";
		}

		public DistanceValue DistanceLeft {
			get { return (DistanceValue)GetValue(DistanceLeftProperty); }
			set { SetValue(DistanceLeftProperty, value); }
		}

		private static void DistanceLeftPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			DistanceValue adj;
			if (d is AdasTorronixHtmlContainer control && e.NewValue is DistanceValue) {
				adj = e.NewValue as DistanceValue;
				control.Dispatcher.Invoke(() => {
					// The second argument names which label to set; the three distance callbacks
					// differ only in "left", "right" or "center".
					control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustmentText", adj.Text, "left", adj.Color);
				});
			}
		}

		public static readonly DependencyProperty DistanceRightProperty = DependencyProperty.Register(nameof(DistanceRight), typeof(DistanceValue), typeof(AdasTorronixHtmlContainer), new PropertyMetadata(null, DistanceRightPropertyChanged));

		public DistanceValue DistanceRight {
			get { return (DistanceValue)GetValue(DistanceRightProperty); }
			set { SetValue(DistanceRightProperty, value); }
		}

		private static void DistanceRightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			DistanceValue adj;
			if (d is AdasTorronixHtmlContainer control && e.NewValue is DistanceValue) {
				adj = e.NewValue as DistanceValue;
				control.Dispatcher.Invoke(() => {
					control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustmentText", adj.Text, "right", adj.Color);
				});
			}
		}

		public static readonly DependencyProperty DistanceCenterProperty = DependencyProperty.Register(nameof(DistanceCenter), typeof(DistanceValue), typeof(AdasTorronixHtmlContainer), new PropertyMetadata(null, DistanceCenterPropertyPropertyChanged));

		public DistanceValue DistanceCenter {
			get { return (DistanceValue)GetValue(DistanceCenterProperty); }
			set { SetValue(DistanceCenterProperty, value); }
		}

		private static void DistanceCenterPropertyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			DistanceValue adj;
			if (d is AdasTorronixHtmlContainer control && e.NewValue is DistanceValue) {
				adj = e.NewValue as DistanceValue;
				control.Dispatcher.Invoke(() => {
					control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustmentText", adj.Text, "center", adj.Color);
				});
			}
		}

		public enum ArrowType {
			None,
			Forward,
			Backward
		}

		/// <summary>
		/// ArrowLeft and ArrowRight each start at None and send a keyword only when their value
		/// changes.
		/// </summary>
		public static readonly DependencyProperty ArrowLeftProperty = DependencyProperty.Register(nameof(ArrowLeft), typeof(ArrowType), typeof(AdasTorronixHtmlContainer), new PropertyMetadata(ArrowType.None, ArrowLeftPropertyPropertyChanged));

		public ArrowType ArrowLeft {
			get { return (ArrowType)GetValue(ArrowLeftProperty); }
			set { SetValue(ArrowLeftProperty, value); }
		}

		private static void ArrowLeftPropertyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ArrowType arr;
			if (d is AdasTorronixHtmlContainer control && e.NewValue is ArrowType) {
				arr = (ArrowType)e.NewValue;
				control.Dispatcher.Invoke(() => {
					string type = "hide";
					// Forward maps to "forward" and Backward to "backward"; None keeps the default
					// "hide".
					switch (arr) {
						case ArrowType.Forward:
							type = "forward";
							break;
						case ArrowType.Backward:
							type = "backward";
							break;
					}
					control.HtmlContainer.ExecuteJavaScriptFunction("adjustmentArrow", "left", type);
				});
			}
		}

		public static readonly DependencyProperty ArrowRightProperty = DependencyProperty.Register(nameof(ArrowRight), typeof(ArrowType), typeof(AdasTorronixHtmlContainer), new PropertyMetadata(ArrowType.None, ArrowRightPropertyPropertyChanged));

		public ArrowType ArrowRight {
			get { return (ArrowType)GetValue(ArrowRightProperty); }
			set { SetValue(ArrowRightProperty, value); }
		}

		private static void ArrowRightPropertyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ArrowType arr;
			if (d is AdasTorronixHtmlContainer control && e.NewValue is ArrowType) {
				arr = (ArrowType)e.NewValue;
				control.Dispatcher.Invoke(() => {
					string type = "hide";
					switch (arr) {
						case ArrowType.Forward:
							type = "forward";
							break;
						case ArrowType.Backward:
							type = "backward";
							break;
					}
					control.HtmlContainer.ExecuteJavaScriptFunction("adjustmentArrow", "right", type);
				});
			}
		}

		/// <summary>
		/// The centre arrow points sideways, so it has its own enum instead of ArrowType.
		/// </summary>
		public enum CenterArrowType {
			None,
			Left,
			Right
		}

		public static readonly DependencyProperty ArrowCenterProperty = DependencyProperty.Register(nameof(ArrowCenter), typeof(CenterArrowType), typeof(AdasTorronixHtmlContainer), new PropertyMetadata(CenterArrowType.None, ArrowCenterPropertyPropertyChanged));

		public CenterArrowType ArrowCenter {
			get { return (CenterArrowType)GetValue(ArrowCenterProperty); }
			set { SetValue(ArrowCenterProperty, value); }
		}

		private static void ArrowCenterPropertyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			CenterArrowType arr;
			if (d is AdasTorronixHtmlContainer control && e.NewValue is CenterArrowType) {
				arr = (CenterArrowType)e.NewValue;
				control.Dispatcher.Invoke(() => {
					string type = "hide";
					switch (arr) {
						case CenterArrowType.Left:
							type = "left";
							break;
						case CenterArrowType.Right:
							type = "right";
							break;
					}
					// The centre arrow is sent "hide" before the chosen direction, so every change
					// makes two calls; for None both calls send "hide".
					control.HtmlContainer.ExecuteJavaScriptFunction("adjustmentArrow", "center", "hide");
					control.HtmlContainer.ExecuteJavaScriptFunction("adjustmentArrow", "center", type);
				});
			}
		}

		public static readonly DependencyProperty HeightValueProperty = DependencyProperty.Register(nameof(HeightValue), typeof(HeightValueType), typeof(AdasTorronixHtmlContainer), new PropertyMetadata(null, HeightValuePropertyChanged));

		/// <summary>
		/// Same Text and Color defaults as DistanceValue, plus High, which picks between the two
		/// keywords sent to setHeight.
		/// </summary>
		public class HeightValueType {
			public string Text { get; set; } = "";
			public string Color { get; set; } = "black";
			public bool High { get; set; } = false;
		}

		public HeightValueType HeightValue {
			get { return (HeightValueType)GetValue(HeightValueProperty); }
			set { SetValue(HeightValueProperty, value); }
		}

		private static void HeightValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			HeightValueType hi;
			if (d is AdasTorronixHtmlContainer control && e.NewValue is HeightValueType) {
				hi = e.NewValue as HeightValueType;
				control.Dispatcher.Invoke(() => {
					// Argument order differs from setAdjustmentText: the level keyword comes
					// first, then Color, then Text, e.g. High false, Color "red", Text "12" calls
					// setHeight("low", "red", "12").
					control.HtmlContainer.ExecuteJavaScriptFunction("setHeight", hi.High ? "high" : "low", hi.Color, hi.Text);
				});
			}
		}

		public AdasTorronixHtmlContainer() {
			InitializeComponent();
			// In the designer all page setup is skipped, so the control shows only its XAML there.
			if (!DesignerProperties.GetIsInDesignMode(this)) {
				// Page paths are resolved against the assembly that contains this control.
				HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(AdasTorronixHtmlContainer));
				HtmlContainer.Url = "Html/AdasTorronix/ADAS Torronix Canvas.html";
				HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.PAGE_LOAD;
				this.IsVisibleChanged += VisibilityChanged;
				// The resource assembly, Url and WaitFor are set before Activate starts loading
				// the page.
				Activate();
			}
		}

		private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e) {
			// Becoming visible sends the current scene again; becoming hidden sends nothing.
			if ((bool)e.NewValue) {
				Update();
			}
		}

		/// <summary>
		/// Runs LoadHtml on the control's Dispatcher; the constructor calls it once, and it is
		/// public so callers can call it again.
		/// </summary>
		public void Activate() {
			Dispatcher.Invoke(() => {
				HtmlContainer.LoadHtml();
			});
		}

		private void Update() {
			// Any Vehicle other than Bus, None included, gives "truck".
			string vehicleStr = this.Vehicle == VehicleType.Bus ? "bus" : "truck";
			// Level and Rotation send only the sequence name, the other scenes add the vehicle
			// keyword, and None matches no case so nothing is sent.
			switch (this.Scene) {
				case SceneType.Level:
					HtmlContainer.ExecuteJavaScriptFunction("showSequence", "level");
					break;
				case SceneType.PositionRadarStand:
					HtmlContainer.ExecuteJavaScriptFunction("showSequence", "positionradarstand", vehicleStr);
					break;
				case SceneType.PositionVehicleScales:
					HtmlContainer.ExecuteJavaScriptFunction("showSequence", "positionvehiclescales", vehicleStr);
					break;
				case SceneType.Rotation:
					HtmlContainer.ExecuteJavaScriptFunction("showSequence", "rotation");
					break;
				case SceneType.Height:
					HtmlContainer.ExecuteJavaScriptFunction("showSequence", "height", vehicleStr);
					break;
				case SceneType.SetupVehicle:
					// SetupVehicle is sent as "setupvehiclescales".
					HtmlContainer.ExecuteJavaScriptFunction("showSequence", "setupvehiclescales", vehicleStr);
					break;
			}
		}
	}
}
