/*
 * A WPF user control that shows one tire's details. It exposes the tire, its short summary, an
 * image flag and its pattern and staple view models as dependency properties, so a parent view can
 * bind them. When Tire changes, OnTireChanged picks a diagnostic icon and a tire-type icon from
 * relative resource paths. Translation is read from the language service before
 * InitializeComponent, so the value is already set when the XAML loads.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
#pragma warning disable CS1591

namespace CALVENIA.HomeBase.Reports.TireReport.UserControls
{
    /// <summary>
    /// Interaction logic for TireDetailsControl.xaml
    /// </summary>

    public partial class TireDetailsControl
    {
        /// <summary>
        /// Default null. OnTireChanged runs whenever the value changes, including changes made
        /// through bindings.
        /// </summary>
        public static readonly DependencyProperty TireProperty = DependencyProperty.Register("Tire", typeof(Tire),
            typeof(TireDetailsControl), new PropertyMetadata(null, OnTireChanged));

        /// <summary>
        /// Defaults to an empty string, so an unbound control shows no summary text.
        /// </summary>
        public static readonly DependencyProperty TireShortSummaryProperty =
            DependencyProperty.Register("TireShortSummary", typeof(string),
                typeof(TireDetailsControl), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Defaults to false until a binding or caller sets it.
        /// </summary>
        public static readonly DependencyProperty HasImageProperty = DependencyProperty.Register("HasImage",
            typeof(bool), typeof(TireDetailsControl), new PropertyMetadata(false));

        /// <summary>
        /// Defaults to null until the parent binds a pattern model.
        /// </summary>
        public static readonly DependencyProperty TirePatternModelProperty = DependencyProperty.Register
            ("TirePatternModel", typeof(TirePatternViewModel), typeof(TireDetailsControl), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to null until the parent binds a staple model.
        /// </summary>
        public static readonly DependencyProperty TireStapleModelProperty = DependencyProperty.Register
            ("TireStapleModel", typeof(TireStapleViewModel), typeof(TireDetailsControl), new PropertyMetadata(null));

        public TireDetailsControl()
        {
            Translation = ServiceManager.Services.Service<ILanguageService>().Translate;
            InitializeComponent();
        }

        public object Translation { get; set; }

        /// <summary>
        /// WPF bindings set the dependency property without calling this wrapper, so any reaction
        /// to a new tire belongs in OnTireChanged and not in this setter.
        /// </summary>
        public Tire Tire
        {
            get { return (Tire)GetValue(TireProperty); }
            set => SetValue(TireProperty, value);
        }

        /// <summary>
        /// Runs only for TireDetailsControl instances with a non-null Tire; clearing Tire leaves
        /// both icons as they were. The wheel-alignment and tire-pressure issues show their own
        /// icon, and any other DiagnosticIssue value collapses the diagnostic image. Only Summer
        /// and Winter tire types assign a type icon; this method never changes the type image's
        /// visibility.
        /// </summary>
        private static void OnTireChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as TireDetailsControl;
            if (control != null)
            {
                if (e.NewValue is Tire tire)
                {
                    // Set diagnostics icon.
                    switch ((TireDiagnostics)tire.DiagnosticIssue)
                    {
                        case TireDiagnostics.WheelAlign:
                            control.DiagnosticImage.Source = new BitmapImage(new System.Uri(@"..\..\..\Resources\check_wheel_alignment20x20.png", System.UriKind.Relative));
                            control.DiagnosticImage.Visibility = Visibility.Visible;
                            break;
                        case TireDiagnostics.TirePressure:
                            control.DiagnosticImage.Source = new BitmapImage(new System.Uri(@"..\..\..\Resources\check_tire_pressure20x20.png", System.UriKind.Relative));
                            control.DiagnosticImage.Visibility = Visibility.Visible;
                            break;
                        default:
                            control.DiagnosticImage.Visibility = Visibility.Collapsed;
                            break;
                    }
                    // Set tire types icon.
                    switch ((Interfaces.TireType)tire.TireType)
                    {
                        case Interfaces.TireType.Summer:
                            control.TireTypeImage.Source = new BitmapImage(new System.Uri(@"..\..\..\Resources\summer20x20.png", System.UriKind.Relative));
                            break;
                        case Interfaces.TireType.Winter:
                            control.TireTypeImage.Source = new BitmapImage(new System.Uri(@"..\..\..\Resources\winter20x20.png", System.UriKind.Relative));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Shown as given; the text is formatted by whoever binds it, such as
        /// TireReportContentModel.
        /// </summary>
        public string TireShortSummary
        {
            get { return (string)GetValue(TireShortSummaryProperty); }
            set => SetValue(TireShortSummaryProperty, value);
        }

        public bool HasImage
        {
            get { return (bool)GetValue(HasImageProperty); }
            set => SetValue(HasImageProperty, value);
        }

        public TirePatternViewModel TirePatternModel
        {
            get { return (TirePatternViewModel)GetValue(TirePatternModelProperty); }
            set => SetValue(TirePatternModelProperty, value);
        }

        public TireStapleViewModel TireStapleModel
        {
            get { return (TireStapleViewModel)GetValue(TireStapleModelProperty); }
            set => SetValue(TireStapleModelProperty, value);
        }
    }
}

#pragma warning restore CS1591
