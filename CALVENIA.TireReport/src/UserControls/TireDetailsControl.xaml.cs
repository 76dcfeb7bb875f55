/*
 * WPF user control showing the details of one tire, with dependency properties for the tire, a
 * short summary, an image flag and two view models. Translation is taken from the shared global
 * before InitializeComponent, so it already holds a value when the XAML loads. Setting Tire
 * triggers a change callback that picks icons for the tire's diagnostic issue and type and puts
 * them on the DiagnosticImage and TireTypeImage elements declared in the XAML.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Reports.TireReport.UserControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CALVENIA.TireReport.UserControls
{
    /// <summary>
    /// Interaction logic for TireDetailsControl.xaml
    /// </summary>
    public partial class TireDetailsControl : UserControl
    {
        public TireDetailsControl()
        {
            this.Translation = Global.Translation;

            InitializeComponent();
        }

        /// <summary>
        /// The translation used in the C#
        /// </summary>
        public dynamic Translation { get; set; }

        #region Tire Property

        public Tire Tire
        {
            get { return (Tire)GetValue(TireProperty); }
            set { SetValue(TireProperty, value); }
        }

        /// <summary>
        /// Registered with OnTireChanged, so the icons are refreshed each time the effective value
        /// of Tire changes, whether set directly or through a binding.
        /// </summary>
        public static readonly DependencyProperty TireProperty =
            DependencyProperty.Register("Tire", typeof(Tire), typeof(TireDetailsControl), new PropertyMetadata(default(Tire), OnTireChanged));

        /// <summary>
        /// Static because WPF property callbacks are static; the owning control arrives as d. If
        /// the new value is null, nothing is changed and both images keep what the previous tire
        /// set.
        /// </summary>
        private static void OnTireChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TireDetailsControl control)
            {
                if (e.NewValue is Tire tire)
                {
                    // DiagnosticIssue is cast to TireDiagnostics. Only WheelAlignmentSuggested and
                    // LowPressure show an icon; any other value hides the image. Hidden still
                    // reserves its layout space, unlike Collapsed.
                    switch ((TireDiagnostics)tire.DiagnosticIssue)
                    {
                        case TireDiagnostics.WheelAlignmentSuggested:
                            // Each call builds a new BitmapImage from a path relative to the
                            // application, pointing three folders up into Resources.
                            control.DiagnosticImage.Source = new BitmapImage(new Uri(@"..\..\..\Resources\check_wheel_alignment20x20.png", UriKind.Relative));
                            control.DiagnosticImage.Visibility = Visibility.Visible;
                            break;
                        case TireDiagnostics.LowPressure:
                            control.DiagnosticImage.Source = new BitmapImage(new Uri(@"..\..\..\Resources\check_tire_pressure20x20.png", UriKind.Relative));
                            control.DiagnosticImage.Visibility = Visibility.Visible;
                            break;
                        default:
                            control.DiagnosticImage.Visibility = Visibility.Hidden;
                            break;
                    }

                    // This switch has no default and never changes visibility. A type other than
                    // Winter or Summer leaves the image showing whatever source it had before.
                    switch ((TireType)tire.TireType)
                    {
                        case TireType.Winter:
                            control.TireTypeImage.Source = new BitmapImage(new Uri(@"..\..\..\Resources\winter20x20.png", UriKind.Relative));
                            break;
                        case TireType.Summer:
                            control.TireTypeImage.Source = new BitmapImage(new Uri(@"..\..\..\Resources\summer20x20.png", UriKind.Relative));
                            break;
                    }
                }
            }
        }

        #endregion

        #region Tire Short Summary

        public string TireShortSummary
        {
            get { return (string)GetValue(TireShortSummaryProperty); }
            set { SetValue(TireShortSummaryProperty, value); }
        }

        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty TireShortSummaryProperty =
            DependencyProperty.Register("TireShortSummary", typeof(string), typeof(TireDetailsControl), new PropertyMetadata(string.Empty));

        #endregion

        #region Has Image

        public bool HasImage
        {
            get { return (bool)GetValue(HasImageProperty); }
            set { SetValue(HasImageProperty, value); }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static readonly DependencyProperty HasImageProperty =
            DependencyProperty.Register("HasImage", typeof(bool), typeof(TireDetailsControl), new PropertyMetadata(default(bool)));

        #endregion

        #region Tire Pattern Model

        public TirePatternViewModel TirePatternModel
        {
            get { return (TirePatternViewModel)GetValue(TirePatternModelProperty); }
            set { SetValue(TirePatternModelProperty, value); }
        }

        /// <summary>
        /// Defaults to null and has no change callback, so setting it runs no code in this class.
        /// </summary>
        public static readonly DependencyProperty TirePatternModelProperty =
            DependencyProperty.Register("TirePatternModel", typeof(TirePatternViewModel), typeof(TireDetailsControl), new PropertyMetadata(default(TirePatternViewModel)));

        #endregion

        #region TireStaple Model

        public TireStapleViewModel TireStapleModel
        {
            get { return (TireStapleViewModel)GetValue(TireStapleModelProperty); }
            set { SetValue(TireStapleModelProperty, value); }
        }

        /// <summary>
        /// Like TirePatternModel, defaults to null and has no change callback.
        /// </summary>
        public static readonly DependencyProperty TireStapleModelProperty =
            DependencyProperty.Register("TireStapleModel", typeof(TireStapleViewModel), typeof(TireDetailsControl), new PropertyMetadata(default(TireStapleViewModel)));

        #endregion
    }
}
