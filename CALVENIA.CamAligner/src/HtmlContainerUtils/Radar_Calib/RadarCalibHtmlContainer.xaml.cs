/*
 * Loads an embedded HTML page and drives it through JavaScript calls whenever HtmlAction is set:
 * first the brand color, then showSequence, then the mode's secondary and tertiary functions. The
 * brand color is sent only once per control instance. The change callback calls JavaScript on the
 * setting thread without Dispatcher.Invoke. No events from the page are handled. _lastSetViewMode
 * changes only when showSequence is actually sent.
 */
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.HtmlContainer;
using System.Reflection;

namespace CALVENIA.CamAligner.HtmlContainerUtils.Radar_Calib {
  /// <summary>
  /// Interaction logic for RadarCalibHtmlContainer.xaml
  /// </summary>
  public partial class RadarCalibHtmlContainer : System.Windows.Controls.UserControl {
    /// <summary>
    /// Starts at the enum's default value and is updated only inside the showSequence branch.
    /// </summary>
    RadarCalibViewMode _lastSetViewMode;
    /// <summary>
    /// Guards setBrandColor so it is sent once per control instance. The flag is set before the
    /// call, so a call that fails is not repeated.
    /// </summary>
    bool _isBrandColorSet = false;

    public readonly static System.Windows.DependencyProperty HtmlActionDependencyProperty =
            System.Windows.DependencyProperty.Register(nameof(HtmlAction),
                                                       typeof(RadarCalibHtmlAction),
                                                       typeof(RadarCalibHtmlContainer),
                                                       new System.Windows.PropertyMetadata(null, HtmlActionChanged));

    readonly string URL = "Html/Radar_Calib_Html/ACC radar reference calibration.html";

    public RadarCalibHtmlContainer() {
      InitializeComponent();
      HtmlContainer.ResourceAssembly = System.Reflection.Assembly.GetAssembly(typeof(RadarCalibHtmlContainer));
      HtmlContainer.Url = URL;
      HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.DomContentLoaded;
      Activate();
    }

    public RadarCalibHtmlAction HtmlAction {
      get => (RadarCalibHtmlAction)GetValue(HtmlActionDependencyProperty);
      set => SetValue(HtmlActionDependencyProperty, value);
    }

    /// <summary>
    /// Runs on whichever thread set HtmlAction. Senders of another type and null actions are
    /// ignored.
    /// </summary>
    static void HtmlActionChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e) {
      var control = d as RadarCalibHtmlContainer;
      if (control != null) {
        var newAction = e.NewValue as RadarCalibHtmlAction;
        if (null != newAction) {
          control.ExecuteJsSetBrandColor();
          control.ExecuteJsShowSequence(newAction);
        }
      }
    }

    public void Activate() {
      Dispatcher.Invoke(() => HtmlContainer.LoadHtml());
    }

    protected void ExecuteJsShowSequence(RadarCalibHtmlAction action) {
      var viewModeUnchanged = _lastSetViewMode == action.ViewMode;
      var viewModeNotDistanceSetup = action.ViewMode != RadarCalibViewMode.AimCamera;
      // Skips showSequence only when both the previous and current mode are AimCamera, so repeated
      // AimCamera actions go straight to the later calls.
      if (!viewModeUnchanged || viewModeNotDistanceSetup) {
        HtmlContainer.ExecuteJavaScriptFunction("showSequence", action.ViewMode.ToJsString());
        _lastSetViewMode = action.ViewMode;
      }
      var jsSecond = action.ViewMode.SecondaryJsFunction();
      // An empty function name ends the sequence here. Only DistanceSetup has a secondary
      // function, so every other mode stops at this point.
      if (string.IsNullOrWhiteSpace(jsSecond)) return;
      HtmlContainer.ExecuteJavaScriptFunction(jsSecond, action.SecondaryJsFuncArgs);

      var jsThird = action.ViewMode.TertiaryJsFunction();
      if (string.IsNullOrWhiteSpace(jsThird)) return;
      HtmlContainer.ExecuteJavaScriptFunction(jsThird, action.TertiaryJsFuncArgs);
    }

    protected void ExecuteJsSetBrandColor() {
      if (_isBrandColorSet) {
        return;
      }
      _isBrandColorSet = true;
      HtmlContainer.ExecuteJavaScriptFunction("setBrandColor", BrandColor);
    }

    static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();
  }


  public static class RadarCalibViewModeExtension {
    public static string ToJsString(this RadarCalibViewMode RadarCalibViewMode) {
      return RadarCalibViewMode switch {
        RadarCalibViewMode.DistanceSetup => "distancesetup",
        RadarCalibViewMode.AimCamera => "aimcamera",
        RadarCalibViewMode.RotateAdapter => "rotateadapter",
        _ => string.Empty
      };
    }

    public static string SecondaryJsFunction(this RadarCalibViewMode RadarCalibViewMode) {
      return RadarCalibViewMode == RadarCalibViewMode.DistanceSetup ? "setDistanceText" : string.Empty;
    }

    /// <summary>
    /// Returns an empty string for every mode, so ExecuteJsShowSequence returns before any third
    /// call.
    /// </summary>
    public static string TertiaryJsFunction(this RadarCalibViewMode RadarCalibViewMode) {
      return string.Empty;
    }
  }

}
