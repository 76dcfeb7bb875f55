/*
 * A WPF user control that holds tread-depth readings, tread-pattern labels, a tire type and a
 * diagnostic state as dependency properties, so each can be set by binding, style or code. Setting
 * DiagnosticIssue fires a change callback. The callback reads the integer as a TireDiagnostics
 * value, loads a matching icon and translated text into the DiagnosticImage and DiagnosticText
 * elements, and turns ShowDiagnose on or off. Translated strings come from the global language
 * service each time they are read.
 */
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.TireManagment
{
	/// <summary>
	/// Interaction logic for TreadDepthValueBoxes.xaml
	/// </summary>
	public partial class TreadDepthValueBoxes : UserControl
	{
		/// <summary>
		/// Position is a free string with no validation; an instance that never sets it reports
		/// "Left".
		/// </summary>
		public static readonly DependencyProperty PositionProperty =
			DependencyProperty.Register(
				"Position",
				typeof(string),
				typeof(TreadDepthValueBoxes),
				new PropertyMetadata("Left"));

		/// <summary>
		/// The default is written as the double literal 0.0 because WPF rejects a registration
		/// whose default value type does not match the property type; a plain 0 would be boxed as
		/// int and throw.
		/// </summary>
		public static readonly DependencyProperty LeftMostFirstTextboxProperty =
			DependencyProperty.Register(
				"LeftMostFirstTextbox",
				typeof(double),
				typeof(TreadDepthValueBoxes),
				new PropertyMetadata(0.0));

		public static readonly DependencyProperty LeftFirstTextboxProperty =
			DependencyProperty.Register(
				"LeftFirstTextbox",
				typeof(double),
				typeof(TreadDepthValueBoxes),
				new PropertyMetadata(0.0));

		public static readonly DependencyProperty LeftSecondTextboxProperty =
			DependencyProperty.Register(
				"LeftSecondTextbox",
				typeof(double),
				typeof(TreadDepthValueBoxes),
				new PropertyMetadata(0.0));

		public static readonly DependencyProperty LeftThirdTextboxProperty =
			DependencyProperty.Register(
				"LeftThirdTextbox",
				typeof(double),
				typeof(TreadDepthValueBoxes),
				new PropertyMetadata(0.0));

		public static readonly DependencyProperty LeftFourthTextboxProperty =
			DependencyProperty.Register(
				"LeftFourthTextbox",
				typeof(double),
				typeof(TreadDepthValueBoxes),
				new PropertyMetadata(0.0));

		/// <summary>
		/// ShowDiagnose is written by SetDiagnosticValues, but it stays public, so an outside
		/// setter can override it until DiagnosticIssue next changes.
		/// </summary>
		public static readonly DependencyProperty ShowDiagnoseProperty =
			DependencyProperty.Register(
				"ShowDiagnose",
				typeof(bool),
				typeof(TreadDepthValueBoxes),
				new PropertyMetadata(false));

		/// <summary>
		/// The callback runs only when the effective value actually changes. Assigning the same
		/// number twice does not redo the mapping, and the default 0 never triggers it at startup.
		/// </summary>
		public static readonly DependencyProperty DiagnosticIssueProperty =
			DependencyProperty.Register(
				"DiagnosticIssue",
				typeof(int),
				typeof(TreadDepthValueBoxes),
				new PropertyMetadata(0, OnDiagnosticIssueChanged));

		/// <summary>
		/// The pattern labels default to an empty string rather than null, so consumers get text
		/// even when nothing was assigned.
		/// </summary>
		public static readonly DependencyProperty PatternInnerProperty =
			DependencyProperty.Register(
				"PatternInner",
				typeof(string),
				typeof(TreadDepthValueBoxes),
				new PropertyMetadata(string.Empty));

		public static readonly DependencyProperty PatternInnerMostProperty =
			DependencyProperty.Register(
				"PatternInnerMost",
				typeof(string),
				typeof(TreadDepthValueBoxes),
				new PropertyMetadata(string.Empty));

		public static readonly DependencyProperty PatternCenterProperty =
			DependencyProperty.Register(
				"PatternCenter",
				typeof(string),
				typeof(TreadDepthValueBoxes),
				new PropertyMetadata(string.Empty));

		public static readonly DependencyProperty PatternOuterProperty =
			DependencyProperty.Register(
				"PatternOuter",
				typeof(string),
				typeof(TreadDepthValueBoxes),
				new PropertyMetadata(string.Empty));

		public static readonly DependencyProperty PatternOuterMostProperty =
			DependencyProperty.Register(
				"PatternOuterMost",
				typeof(string),
				typeof(TreadDepthValueBoxes),
				new PropertyMetadata(string.Empty));

		public static readonly DependencyProperty TireTypeProperty =
			DependencyProperty.Register(
				"TireType",
				typeof(int),
				typeof(TreadDepthValueBoxes),
				new PropertyMetadata(0));

		public TreadDepthValueBoxes()
		{
			// This builds the named XAML elements that SetDiagnosticValues writes to, so it must
			// run before any DiagnosticIssue change reaches the callback.
			InitializeComponent();
		}


		#region Public Properties

		/// <summary>
		/// The value is dynamic, so names such as Check_WheelAlignment are resolved at run time,
		/// and a missing member throws only when it is used. The value is fetched on every access,
		/// so the current language applies at the next diagnostic change.
		/// </summary>
		private dynamic _translate
		{
			get { return Global.LanguageService.Translate; }
		}

		/// <summary>
		/// XAML and bindings call GetValue and SetValue directly rather than these CLR wrappers, so
		/// any logic added to a wrapper would be skipped on those paths.
		/// </summary>
		public string Position
		{
			get { return (string)GetValue(PositionProperty); }
			set { SetValue(PositionProperty, value); }
		}

		public double LeftMostFirstTextbox
		{
			get { return (double)GetValue(LeftMostFirstTextboxProperty); }
			set { SetValue(LeftMostFirstTextboxProperty, value); }
		}

		public double LeftFirstTextbox
		{
			get { return (double)GetValue(LeftFirstTextboxProperty); }
			set { SetValue(LeftFirstTextboxProperty, value); }
		}

		public double LeftSecondTextbox
		{
			get { return (double)GetValue(LeftSecondTextboxProperty); }
			set { SetValue(LeftSecondTextboxProperty, value); }
		}

		public double LeftThirdTextbox
		{
			get { return (double)GetValue(LeftThirdTextboxProperty); }
			set { SetValue(LeftThirdTextboxProperty, value); }
		}

		public double LeftFourthTextbox
		{
			get { return (double)GetValue(LeftFourthTextboxProperty); }
			set { SetValue(LeftFourthTextboxProperty, value); }
		}

		public bool ShowDiagnose
		{
			get { return (bool)GetValue(ShowDiagnoseProperty); }
			set { SetValue(ShowDiagnoseProperty, value); }
		}

		public int DiagnosticIssue
		{
			get { return (int)GetValue(DiagnosticIssueProperty); }
			set { SetValue(DiagnosticIssueProperty, value); }
		}

		/// <summary>
		/// WPF passes the object whose property changed; the type pattern ensures only instances of
		/// this control are handled.
		/// </summary>
		private static void OnDiagnosticIssueChanged(DependencyObject t, DependencyPropertyChangedEventArgs e)
		{
			if (t is TreadDepthValueBoxes treadDepthValueBoxes)
			{
				treadDepthValueBoxes.SetDiagnosticValues(e, treadDepthValueBoxes);
			}
		}

		private void SetDiagnosticValues(DependencyPropertyChangedEventArgs e, TreadDepthValueBoxes treadDepthValueBoxes)
		{
			// NewValue arrives boxed, and the cast to TireDiagnostics accepts any int. For
			// example, a value equal to INFLATION shows the tire-pressure icon and text, while any
			// value matching neither case hides the panel.
			if (e.NewValue is int Diagnose)
			{
				switch ((TireDiagnostics)Diagnose)
				{
					case TireDiagnostics.BALANCE:
						// A new BitmapImage is created from a relative URI on every change into
						// this case.
						DiagnosticImage.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"..\Resources\check_wheel_alignment_black40x40.png", System.UriKind.Relative));
						DiagnosticText.Text = _translate.Check_WheelAlignment;
						ShowDiagnose = true;
						break;
					case TireDiagnostics.INFLATION:
						DiagnosticImage.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"..\Resources\check_tire_pressure_black40x40.png", System.UriKind.Relative));
						DiagnosticText.Text = _translate.Check_TirePressure;
						ShowDiagnose = true;
						break;
					default:
						// Only the visibility flag is cleared here; the previous image and text
						// remain in place and are overwritten when a matching case is next
						// selected.
						ShowDiagnose = false;
						break;
				}
			}
		}

		public string PatternInner
		{
			get { return (string)GetValue(PatternInnerProperty); }
			set { SetValue(PatternInnerProperty, value); }
		}

		public string PatternInnerMost
		{
			get { return (string)GetValue(PatternInnerMostProperty); }
			set { SetValue(PatternInnerMostProperty, value); }
		}

		public string PatternCenter
		{
			get { return (string)GetValue(PatternCenterProperty); }
			set { SetValue(PatternCenterProperty, value); }
		}

		public string PatternOuter
		{
			get { return (string)GetValue(PatternOuterProperty); }
			set { SetValue(PatternOuterProperty, value); }
		}

		public string PatternOuterMost
		{
			get { return (string)GetValue(PatternOuterMostProperty); }
			set { SetValue(PatternOuterMostProperty, value); }
		}

		/// <summary>
		/// TireType is stored as a raw int and is not translated or checked anywhere in this
		/// control.
		/// </summary>
		public int TireType
		{
			get { return (int)GetValue(TireTypeProperty); }
			set { SetValue(TireTypeProperty, value); }
		}

		#endregion
	}
}
