/*
 * Defines a WPF user control whose whole state is held in dependency properties: display texts and
 * values for a left and a right side, two slider positions, and a cross-caster text, value and
 * visibility. The code-behind holds no logic beyond InitializeComponent and the property wrappers.
 * All behaviour therefore comes from the control's XAML and from whoever sets or binds these
 * properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Controls {
  /// <summary>
  /// Interaction logic for AdjustCasterControl.xaml
  /// </summary>
  public partial class AdjustCasterControl : UserControl {
    /// <summary>
    /// Every property here is registered with no change callback, coercion or validation, so values
    /// are stored exactly as given. The string properties default to null, the two slider values to
    /// 0.0, and CrossCasterVisibility to Visible.
    /// </summary>
    public readonly static DependencyProperty LeftMainTextProperty = DependencyProperty.Register("LeftMainText", typeof(string), typeof(AdjustCasterControl), new PropertyMetadata(null));
    public readonly static DependencyProperty RightMainTextProperty = DependencyProperty.Register("RightMainText", typeof(string), typeof(AdjustCasterControl), new PropertyMetadata(null));
    public readonly static DependencyProperty LeftMainValueProperty = DependencyProperty.Register("LeftMainValue", typeof(string), typeof(AdjustCasterControl), new PropertyMetadata(null));
    public readonly static DependencyProperty RightMainValueProperty = DependencyProperty.Register("RightMainValue", typeof(string), typeof(AdjustCasterControl), new PropertyMetadata(null));
    /// <summary>
    /// No range is enforced on the slider values, so negative numbers, very large numbers or NaN
    /// are stored unchanged.
    /// </summary>
    public readonly static DependencyProperty LeftSliderValueProperty = DependencyProperty.Register("LeftSliderValue", typeof(double), typeof(AdjustCasterControl), new PropertyMetadata(0.0));
    public readonly static DependencyProperty RightSliderValueProperty = DependencyProperty.Register("RightSliderValue", typeof(double), typeof(AdjustCasterControl), new PropertyMetadata(0.0));
    /// <summary>
    /// The field is named LeftTextProperty, but the registered name is "LeftTextValue". Bindings
    /// and styles use the registered name, which matches the LeftTextValue wrapper below.
    /// RightTextProperty follows the same pattern.
    /// </summary>
    public readonly static DependencyProperty LeftTextProperty = DependencyProperty.Register("LeftTextValue", typeof(string), typeof(AdjustCasterControl), new PropertyMetadata(null));
    public readonly static DependencyProperty RightTextProperty = DependencyProperty.Register("RightTextValue", typeof(string), typeof(AdjustCasterControl), new PropertyMetadata(null));
    public readonly static DependencyProperty CrossCasterTextProperty = DependencyProperty.Register("CrossCasterText", typeof(string), typeof(AdjustCasterControl), new PropertyMetadata(null));
    public readonly static DependencyProperty LeftValueProperty = DependencyProperty.Register("LeftValue", typeof(string), typeof(AdjustCasterControl), new PropertyMetadata(null));
    public readonly static DependencyProperty RightValueProperty = DependencyProperty.Register("RightValue", typeof(string), typeof(AdjustCasterControl), new PropertyMetadata(null));
    public readonly static DependencyProperty CrossCasterValueProperty = DependencyProperty.Register("CrossCasterValue", typeof(string), typeof(AdjustCasterControl), new PropertyMetadata(null));
    /// <summary>
    /// Because the default is Visible, a caller must set Hidden or Collapsed explicitly to hide
    /// whatever is bound to this property.
    /// </summary>
    public readonly static DependencyProperty CrossCasterVisibilityProperty = DependencyProperty.Register("CrossCasterVisibility", typeof(Visibility), typeof(AdjustCasterControl), new PropertyMetadata(Visibility.Visible));

    /// <summary>
    /// InitializeComponent loads the XAML half of this partial class and must run before any
    /// element declared there is used.
    /// </summary>
    public AdjustCasterControl() {
      InitializeComponent();
    }

    /// <summary>
    /// The CLR wrappers only forward to GetValue and SetValue. XAML and data binding set the
    /// dependency property directly, so logic added inside a wrapper would be skipped for bound
    /// values.
    /// </summary>
    public string LeftMainText {
      get => (string)GetValue(LeftMainTextProperty);
      set => SetValue(LeftMainTextProperty, value);
    }

    public string RightMainText {
      get => (string)GetValue(RightMainTextProperty);
      set => SetValue(RightMainTextProperty, value);
    }

    public string LeftMainValue {
      get => (string)GetValue(LeftMainValueProperty);
      set => SetValue(LeftMainValueProperty, value);
    }

    public string RightMainValue {
      get => (string)GetValue(RightMainValueProperty);
      set => SetValue(RightMainValueProperty, value);
    }

    public double LeftSliderValue {
      get => (double)GetValue(LeftSliderValueProperty);
      set => SetValue(LeftSliderValueProperty, value);
    }

    public double RightSliderValue {
      get => (double)GetValue(RightSliderValueProperty);
      set => SetValue(RightSliderValueProperty, value);
    }

    /// <summary>
    /// This wrapper reads the field LeftTextProperty, not a field with a Value suffix;
    /// RightTextValue likewise uses RightTextProperty.
    /// </summary>
    public string LeftTextValue {
      get => (string)GetValue(LeftTextProperty);
      set => SetValue(LeftTextProperty, value);
    }

    public string RightTextValue {
      get => (string)GetValue(RightTextProperty);
      set => SetValue(RightTextProperty, value);
    }

    public string CrossCasterText {
      get => (string)GetValue(CrossCasterTextProperty);
      set => SetValue(CrossCasterTextProperty, value);
    }

    public string LeftValue {
      get => (string)GetValue(LeftValueProperty);
      set => SetValue(LeftValueProperty, value);
    }

    public string RightValue {
      get => (string)GetValue(RightValueProperty);
      set => SetValue(RightValueProperty, value);
    }

    public string CrossCasterValue {
      get => (string)GetValue(CrossCasterValueProperty);
      set => SetValue(CrossCasterValueProperty, value);
    }

    public Visibility CrossCasterVisibility {
      get => (Visibility)GetValue(CrossCasterVisibilityProperty);
      set => SetValue(CrossCasterVisibilityProperty, value);
    }
  }

}
