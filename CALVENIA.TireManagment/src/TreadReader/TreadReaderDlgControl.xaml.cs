/*
 * Shows the outcome of one tread scan in a WPF dialog: a result image picked by scan outcome, an
 * optional diagnostic icon with text, five tread depth readings and a title. Callers push data in
 * through setters and methods rather than bindings. Values formats each reading through
 * SetTreadDepthText and FormatTreadDepthText, which reads the tread depth unit from global
 * configuration. Reset and ClearValues return the control to a blank state, and SetImageVisibility
 * hides every image before showing one, so at most one result image is visible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Math;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;

namespace CALVENIA.TireManagment.TreadReader
{
    public partial class TreadReaderDlgControl : UserControl
    {
        public ILanguageService LanguageService;

        public TreadReaderDlgControl() : base()
        {
            // Loads the XAML layout; the named elements used by every other member exist only
            // after this call.
            this.InitializeComponent();
        }

        public void SetImageVisibility(ScanResult scanResult)
        {
            // Hiding everything first leaves at most one result image visible, and an unlisted
            // result leaves them all hidden.
            ClearImageVisibility();
            switch (scanResult)
            {
                case ScanResult.Success:
                    ImageBox.Visibility = Visibility.Visible;
                    break;
                case ScanResult.TooFast:
                    ImageBoxTooFast.Visibility = Visibility.Visible;
                    break;
                case ScanResult.TooSlow:
                // Slow and failed scans share the same image.
                case ScanResult.Failed:
                    ImageBoxTooSlow.Visibility = Visibility.Visible;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// If in diagnostic mode, then this method will 
        /// set the image visibility based off of the <paramref name="tireDiagnostics"/> param
        /// </summary>
        /// <param name="tireDiagnostics"></param>
        /// <param name="diagnosticText"></param>
        public void SetDiagnosticsVisibility(TireDiagnostics tireDiagnostics, string diagnosticText)
        {
            // None and any unlisted value collapse the icon and text but keep the previous image
            // source and text.
            Visibility visibility = Visibility.Collapsed;
            switch (tireDiagnostics)
            {
                case TireDiagnostics.None:
                    break;
                case TireDiagnostics.TWS:
                    visibility = Visibility.Visible;
                    DiagnosticImage.Source = new BitmapImage(new Uri(@"..\Resources\check_wheel_alignment_white70x70.png", UriKind.Relative));
                    DiagnosticText.Text = diagnosticText;
                    break;
                case TireDiagnostics.TPMS:
                    visibility = Visibility.Visible;
                    DiagnosticImage.Source = new BitmapImage(new Uri(@"..\Resources\check_tire_pressure_white70x70.png", UriKind.Relative));
                    DiagnosticText.Text = diagnosticText;
                    break;
                default:
                    break;
            }
            DiagnosticImage.Visibility = visibility;
            DiagnosticText.Visibility = visibility;
        }

        public void Reset()
        {
            ImageBox.Source = null;
            ClearImageVisibility();
            // Empties all readings, the title and the diagnostic text, and hides that text.
            ClearValues();
        }

        /// <summary>
        /// Method: <see cref="ClearImageVisibility"/> will Reset ALL the Images (ImageBoxTooFast, ImageBoxTooSlow, ImageBoxScan, ImageBox)
        /// <para>To Visibility.Hidden</para>
        /// </summary>
        public void ClearImageVisibility()
        {
            // Hidden, unlike the Collapsed used for diagnostics, keeps each element's layout
            // space. The diagnostic image is hidden here, but its text is left to ClearValues.
            this.ImageBoxScan.Visibility = Visibility.Hidden;
            this.ImageBoxTooSlow.Visibility = Visibility.Hidden;
            this.ImageBoxTooFast.Visibility = Visibility.Hidden;
            this.ImageBox.Visibility = Visibility.Hidden;
            this.DiagnosticImage.Visibility = Visibility.Hidden;
        }

        public void ClearValues()
        {
            Title = this.TireInner.Text = this.TireCenter.Text = this.TireOuter.Text = this.TireInnerMost.Text = this.TireOuterMost.Text = this.DiagnosticText.Text = string.Empty;
            this.DiagnosticText.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// This property is used to set the values in the TextBlocks in the dialog
        /// <para></para>
        /// from an INPUT of 5 Double Values
        /// </summary>
        public List<Double> Values
        {
            // Indexes 0 to 4 map from outermost to innermost. A null or shorter list throws inside
            // the try, so boxes filled before the failure keep their new text and the rest keep
            // their old text.
            set
            {
                try
                {
                    SetTreadDepthText(TireOuterMost, value[0]);
                    SetTreadDepthText(TireOuter, value[1]);
                    SetTreadDepthText(TireCenter, value[2]);
                    SetTreadDepthText(TireInner, value[3]);
                    SetTreadDepthText(TireInnerMost, value[4]);
                }
                catch (Exception)
                {
                }
            }
        }

        private void SetTreadDepthText(TextBlock treadDepthBox, double value)
        {
            // NaN and -100000 both count as no measurement, so the box is emptied and collapsed
            // and takes no space.
            bool doWeHaveMeasureValues = !double.IsNaN(value) && (value != -100000d);
            treadDepthBox.Text = doWeHaveMeasureValues ? FormatTreadDepthText(value) : string.Empty;
            treadDepthBox.Visibility = doWeHaveMeasureValues ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// This property is used to set the Image in the dialog
        /// </summary>
        public Bitmap Image
        {
            set
            {
                // Converts the System.Drawing bitmap into a WPF image source for ImageBox; its
                // visibility is set separately by SetImageVisibility.
                ImageBox.Source = BitmapConverter.ToBitmapImage(value);
            }
        }

        /// <summary>
        /// This property is used to set the Title of the current dialog
        /// </summary>
        public String Title
        {
            set
            {
                LabelTitle.Content = value;
            }
        }

        private string FormatTreadDepthText(double treadDepth)
        {
            // In inch mode the reading is divided by 1000 before formatting, so 4500 becomes 4.5.
            // Otherwise it is shown with one decimal, so 7.26 becomes "7.3".
            if (Global.ConfigurationService.HomeBaseConfiguration.UnitTreadDepth == LenghtUnit.InchOrFraction)
            {
                return Lenght.Format(treadDepth / 1000, LenghtUnit.InchOrFraction);
            }
            return treadDepth.ToString("f1");
        }
    }
}
