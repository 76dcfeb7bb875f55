/*
 * Drives an embedded HTML page by calling JavaScript functions in it. FLRFLCHtmlAction is an
 * immutable value built only through its static factories, each of which picks a view mode, a
 * vehicle type and the arguments for that mode's secondary JavaScript call. Assigning an action to
 * FLRFLCHtmlContainer.HtmlAction sends the brand color, then a showSequence call, then the
 * secondary function named by FLRFLCViewModeExtensions. The container also listens for a
 * "selection" event from the page and maps it onto IsFLC.
 */
using CALVENIA.CamAligner.VehicleModelData;
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.HtmlContainer;
using System;
using System.Linq;
using System.Reflection;
using CallaRio.CameraController.Adapter.Enums;

namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasFLRFLC {
    using Math = System.Math;

  public class FLRFLCHtmlAction {
    /// <summary>
    /// The private constructor forces callers through the factories, which fix the count and order
    /// of the arguments passed to the secondary JavaScript function.
    /// </summary>
    private FLRFLCHtmlAction(FLRFLCViewMode viewMode, VehicleType vehicleType, params object[] secondaryJsFuncArgs) {
      ViewMode = viewMode;
      VehicleType = vehicleType;
      SecondaryJsFuncArgs = secondaryJsFuncArgs;
    }
    /// <summary>
    /// Builds the text for setDistanceText, followed by the reference type's JS string. For
    /// example, distance 1200 with tolerance 5 gives "1200 ± 5 mm", and tolerance 0 gives "1200
    /// mm".
    /// </summary>
    static public FLRFLCHtmlAction DistanceUnit(VehicleType vehicleType, DistanceReferenceType distanceReferenceType, int distance, int tolerance = 0, string unit = "mm") {
      return new FLRFLCHtmlAction(FLRFLCViewMode.DistanceUnit, vehicleType, ToDistanceText(distance, tolerance, unit), distanceReferenceType.ToJsString());
    }
    /// <summary>
    /// Uses the same view mode and argument layout as DistanceUnit, but the caller supplies the
    /// finished distance text.
    /// </summary>
    static public FLRFLCHtmlAction Distance(VehicleType vehicleType, DistanceReferenceType distanceReferenceType, string distance) {
      return new FLRFLCHtmlAction(FLRFLCViewMode.DistanceUnit, vehicleType, distance, distanceReferenceType.ToJsString());
    }
    /// <summary>
    /// Level mode sends no vehicle. Its setHeight call gets the marker, the color, and an empty
    /// string in the slot where SetHeightCamera passes its distance text.
    /// </summary>
    static public FLRFLCHtmlAction LevelUnit(bool displayLowMarker, string color) {
      return new FLRFLCHtmlAction(FLRFLCViewMode.LevelUnit, VehicleType.Any, ToHighLowString(displayLowMarker), color, string.Empty);
    }
    /// <summary>
    /// Side and target are sent as lower-cased enum names, so renaming an enum member changes the
    /// string the page receives.
    /// </summary>
    static public FLRFLCHtmlAction MeasureTarget(VehicleType vehicleType, Side side, CameraTarget targetPosition) {
      return new FLRFLCHtmlAction(FLRFLCViewMode.MeasureTarget, vehicleType, side.ToString().ToLower(), targetPosition.ToString().ToLower());
    }
    /// <summary>
    /// Sends the angle as a double and the flag as "true" or "false". Repeated AdjustAngle actions
    /// skip showSequence, so setRotationValue is then the only call made.
    /// </summary>
    static public FLRFLCHtmlAction AdjustAngle(double currentAngle, bool ok) {
      return new FLRFLCHtmlAction(FLRFLCViewMode.AdjustAngle, VehicleType.Any, currentAngle, ok.ToString().ToLower());
    }
    static public FLRFLCHtmlAction AdjustHorizontal(double currentPosition) {
      return new FLRFLCHtmlAction(FLRFLCViewMode.AdjustHorizontal, VehicleType.Any, ClosestHalf(currentPosition));
    }
    /// <summary>
    /// Uses the same setHeight layout as LevelUnit, adding the formatted height and the fixed
    /// reference "frompattern".
    /// </summary>
    static public FLRFLCHtmlAction SetHeightCamera(VehicleType vehicleType, bool displayLowMarker, string color, int height, int tolerance = 0, string unit = "mm") {
      return new FLRFLCHtmlAction(FLRFLCViewMode.SetHeight, vehicleType, ToHighLowString(displayLowMarker), color, ToDistanceText(height, tolerance, unit), "frompattern");
    }
    /// <summary>
    /// Puts the literal "radar" where the camera variant puts "low" or "high", passes the value
    /// text unformatted, and uses "fromedge".
    /// </summary>
    static public FLRFLCHtmlAction SetHeightRadar(VehicleType vehicleType, string color, string value) {
      return new FLRFLCHtmlAction(FLRFLCViewMode.SetHeightRadar, vehicleType, "radar", color, value, "fromedge");
    }
    static public FLRFLCHtmlAction SelectSensor(VehicleType vehicleType, string camera, string radar) {
      return new FLRFLCHtmlAction(FLRFLCViewMode.SelectSensor, vehicleType, camera, radar);
    }
    public FLRFLCViewMode ViewMode { get; }
    public VehicleType VehicleType { get; }
    public object[] SecondaryJsFuncArgs { get; }

    static private string ToHighLowString(bool displayLowMarker) =>
      displayLowMarker ? "low" : "high";
    static private string ToDistanceText(int distance, int tolerance, string unit) {
      string str = tolerance == 0 ? string.Empty : $" ± {tolerance}";
      return $"{distance}{str} {unit}";
    }
    /// <summary>
    /// Doubles the value, rounds half away from zero, then halves it. Examples: 1.3 → 2.6 → 3 →
    /// 1.5; 1.25 → 2.5 → 3 → 1.5; -1.25 → -2.5 → -3 → -1.5.
    /// </summary>
    static private double ClosestHalf(double value) => Math.Round(value * 2.0, MidpointRounding.AwayFromZero) / 2.0;
  }

  public partial class FLRFLCHtmlContainer : System.Windows.Controls.UserControl {
    private const string URL = "Html/Adas_FLRFLC/ADAS Torronix Canvas.html";

    public readonly static System.Windows.DependencyProperty HtmlActionDp =
      System.Windows.DependencyProperty.Register(nameof(HtmlAction),
                                                 typeof(FLRFLCHtmlAction),
                                                 typeof(FLRFLCHtmlContainer),
                                                 new System.Windows.PropertyMetadata(null, HtmlActionChanged));

    public readonly static System.Windows.DependencyProperty IsFLCProperty =
      System.Windows.DependencyProperty.Register(nameof(IsFLC),
                                                 typeof(bool),
                                                 typeof(FLRFLCHtmlContainer),
                                                 new System.Windows.PropertyMetadata(false));
    /// <summary>
    /// Holds the mode of the last action sent and starts at the enum's default value.
    /// ExecuteJsShowSequence compares against it to decide whether to skip showSequence.
    /// </summary>
    FLRFLCViewMode _lastSetViewMode;

    /// <summary>
    /// The resource assembly, URL, wait event and JS event handler are all set up before Activate
    /// calls LoadHtml.
    /// </summary>
    public FLRFLCHtmlContainer() {
      InitializeComponent();
      HtmlContainer.ResourceAssembly = System.Reflection.Assembly.GetAssembly(typeof(FLRFLCHtmlContainer));
      HtmlContainer.Url = URL;
      HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.DomContentLoaded;
      HtmlContainer.JsEventReceived += OnJsEventReceived;
      Activate();
    }

    public FLRFLCHtmlAction HtmlAction {
      get => (FLRFLCHtmlAction)GetValue(HtmlActionDp);
      set => SetValue(HtmlActionDp, value);
    }

    public bool IsFLC {
      get => (bool)GetValue(IsFLCProperty);
      set => SetValue(IsFLCProperty, value);
    }

    /// <summary>
    /// WPF calls this only when the value changes, and the action class has no value equality, so
    /// reassigning the same instance sends nothing. A null action is ignored. The brand color is
    /// resent on every action, before the sequence calls.
    /// </summary>
    static private void HtmlActionChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e) {
      if (d is FLRFLCHtmlContainer control
          && e.NewValue is FLRFLCHtmlAction newAction) {
        // Dispatcher.Invoke runs the calls synchronously on the control's thread, so the
        // HtmlAction setter blocks until they finish.
        control.Dispatcher.Invoke(() => {
          control.ExecuteJsSetBrandColor();
          control.ExecuteJsShowSequence(newAction);
        });
      }
    }

    public void Activate() {
      Dispatcher.Invoke(() => HtmlContainer.LoadHtml());
    }

    protected void ExecuteJsSetBrandColor() {
      HtmlContainer.ExecuteJavaScriptFunction("setBrandColor", BrandColor);
    }

    protected void ExecuteJsShowSequence(FLRFLCHtmlAction action) {
      // showSequence is skipped only when both this action and the previous one are AdjustAngle.
      // Every other mode always resends it; for example, two DistanceUnit actions in a row both
      // call showSequence.
      var viewModeUnchanged = _lastSetViewMode == action.ViewMode;
      var viewModeNotDistanceSetup = action.ViewMode != FLRFLCViewMode.AdjustAngle;

      if (!viewModeUnchanged || viewModeNotDistanceSetup) {
        // These four modes send the vehicle type as a second argument. SetHeightRadar also sends
        // the vehicle and adds true, because its mode string "height" is the same as SetHeight's.
        // The remaining modes send only the mode string.
        if (FLRFLCViewMode.DistanceUnit == action.ViewMode
            || FLRFLCViewMode.MeasureTarget == action.ViewMode
            || FLRFLCViewMode.SetHeight == action.ViewMode
            || FLRFLCViewMode.SelectSensor == action.ViewMode) {
          HtmlContainer.ExecuteJavaScriptFunction("showSequence", action.ViewMode.ToJsString(), action.VehicleType.ToJsString());
        }
        else if (FLRFLCViewMode.SetHeightRadar == action.ViewMode) {
          HtmlContainer.ExecuteJavaScriptFunction("showSequence", action.ViewMode.ToJsString(), action.VehicleType.ToJsString(), true);
        }
        else {
          HtmlContainer.ExecuteJavaScriptFunction("showSequence", action.ViewMode.ToJsString());
        }
      }
      // This runs for every action, including when showSequence was skipped, and passes the
      // factory's argument array.
      HtmlContainer.ExecuteJavaScriptFunction(action.ViewMode.SecondaryJsFunction(), action.SecondaryJsFuncArgs);
      _lastSetViewMode = action.ViewMode;
    }

    private void OnJsEventReceived(object sender, CALVENIA.WPFUtilities.HtmlContainer.StringEventArgs e) {
      // The update runs through Dispatcher.Invoke on the thread that owns the control, since IsFLC
      // is a dependency property.
      Dispatcher.Invoke(() => {
        switch (e.EventName) {
          case "selection":
            // "0" sets IsFLC to true and "1" sets it to false. Any other data throws
            // ArgumentOutOfRangeException out of Dispatcher.Invoke into whoever raised
            // JsEventReceived. Other event names are ignored.
            if (e.Data == "0") {
              IsFLC = true;
            }
            else if (e.Data == "1") {
              IsFLC = false;
            }
            else {
              throw new ArgumentOutOfRangeException();
            }
            break;
          default:
            break;
        }
      });
    }

    static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();
  }

  public static class FLRFLCViewModeExtensions {
    /// <summary>
    /// SetHeight and SetHeightRadar map to the same "height" string, and an unlisted mode yields an
    /// empty string.
    /// </summary>
    public static string ToJsString(this FLRFLCViewMode me) => me switch {
      FLRFLCViewMode.DistanceUnit => "distance",
      FLRFLCViewMode.LevelUnit => "level",
      FLRFLCViewMode.MeasureTarget => "measure",
      FLRFLCViewMode.AdjustAngle => "rotation",
      FLRFLCViewMode.AdjustHorizontal => "horizontal",
      FLRFLCViewMode.SetHeight or FLRFLCViewMode.SetHeightRadar => "height",
      FLRFLCViewMode.SelectSensor => "selectsensor",
      _ => string.Empty
    };

    /// <summary>
    /// The three height-like modes share setHeight, which is why their factories all begin with a
    /// marker-or-"radar" string followed by a color.
    /// </summary>
    public static string SecondaryJsFunction(this FLRFLCViewMode me) => me switch {
      FLRFLCViewMode.DistanceUnit => "setDistanceText",
      FLRFLCViewMode.LevelUnit or FLRFLCViewMode.SetHeight or FLRFLCViewMode.SetHeightRadar => "setHeight",
      FLRFLCViewMode.MeasureTarget => "aimCamera",
      FLRFLCViewMode.AdjustAngle => "setRotationValue",
      FLRFLCViewMode.AdjustHorizontal => "setAdjustValue",
      FLRFLCViewMode.SelectSensor => "setAdasLabels",
      _ => string.Empty
    };
  }

}
