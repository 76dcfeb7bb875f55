/*
 * Shows tire-manager workflow settings. Each time the page becomes visible, it refills four
 * tread-depth text boxes from the configuration. It uses the 32nds format when the configured
 * tread-depth unit is 32nds and plain ToString otherwise. TreadDepthValidation only checks that
 * typed text is a number in the form the active unit expects.
 */
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Math;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls.Settings.TireManager
{
    /// <summary>
    /// Interaction logic for WPFTireManagerWorkflow.xaml
    /// </summary>
    public partial class WPFTireManagerWorkflow : UserControl
    {
        public WPFTireManagerWorkflow()
        {
            DataContext = new
            {
                _config = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration,
                _translation = ServiceManager.Services.Service<ILanguageService>().Translate,
                _admin = ServiceManager.Services.Service<ICommandService>().OrderSubject.CurrentLoggedInEmployee.IsAdmin
            };
            InitializeComponent();
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is bool newvalue && e.OldValue is bool oldValue)
            {
                // The boxes are refilled on every show, so any unsaved text in them is overwritten
                // with the configured values.
                if (newvalue)
                {
                    CALVENIA.HomeBase.Interfaces.LegalTreadDepth b = CALVENIA.HomeBase.Services.ServiceManager.Services.Service<Interfaces.IConfigurationService>().HomeBaseConfiguration.RoadLegalMinimumTireTreadDepth;
                    // For 32nds, Trim('"') removes any quote characters from both ends of the
                    // formatted text, so the box holds only the number.
                    if (ServiceManager.Services.Service<Interfaces.IConfigurationService>().HomeBaseConfiguration.UnitTreadDepth == LenghtUnit._32nd)
                    {
                        // 32nds
                        SummerTreadDepthBox.Text = Lenght.Format(b.LegalMinimumTreadDepthSummer, LenghtUnit._32nd).Trim('"');
                        WinterTreadDepthBox.Text = Lenght.Format(b.LegalMinimumTreadDepthWinter, LenghtUnit._32nd).Trim('"');
                        WheelAlignmentTreadDepthBox.Text = Lenght.Format(CALVENIA.HomeBase.Services.ServiceManager.Services.Service<Interfaces.IConfigurationService>().HomeBaseConfiguration.WheelAlignmentWarningTreadDepth, LenghtUnit._32nd).Trim('"');
                        InflationTreadDepthBox.Text = Lenght.Format(CALVENIA.HomeBase.Services.ServiceManager.Services.Service<Interfaces.IConfigurationService>().HomeBaseConfiguration.InflationWarningTreadDepth, LenghtUnit._32nd).Trim('"');
                    }
                    else
                    {
                        // Metric
                        SummerTreadDepthBox.Text = b.LegalMinimumTreadDepthSummer.ToString();
                        // ToString uses the current culture, so the text may use a comma as
                        // decimal separator. The validator accepts that by turning commas into
                        // dots.
                        WinterTreadDepthBox.Text = b.LegalMinimumTreadDepthWinter.ToString();
                        WheelAlignmentTreadDepthBox.Text = CALVENIA.HomeBase.Services.ServiceManager.Services.Service<Interfaces.IConfigurationService>().HomeBaseConfiguration.WheelAlignmentWarningTreadDepth.ToString();
                        InflationTreadDepthBox.Text = CALVENIA.HomeBase.Services.ServiceManager.Services.Service<Interfaces.IConfigurationService>().HomeBaseConfiguration.InflationWarningTreadDepth.ToString();
                    }
                }
                // Runs on both showing and hiding.
                ServiceManager.Services.Service<Interfaces.IHelpSystem>().SetBookmark(Interfaces.SettingsBookMark.TireManager_WorkFlow);
            }
        }
    }

    /// <summary>
    /// Returns an invalid result, with a translated message, for any input that fails to parse.
    /// </summary>
    public class TreadDepthValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                // A null value throws here, and the catch turns that into an invalid result.
                string v = value.ToString();
                // An empty box is accepted.
                if (string.IsNullOrEmpty(v)) return new ValidationResult(true, null);
                if (ServiceManager.Services.Service<Interfaces.IConfigurationService>().HomeBaseConfiguration.UnitTreadDepth == LenghtUnit._32nd)
                {
                    double x = 0;
                    double y = 1;
                    // In 32nds the text is accepted as "a/b" with two integers, such as "5/32", or
                    // as a single integer such as "5". "5/32/1" has three parts, so it falls to
                    // int.Parse, which throws. The numbers are only parsed, never range-checked,
                    // so "4/0" passes.
                    string[] parts = v.Split('/');
                    if (parts.Length == 2)
                    {
                        x = int.Parse(parts[0]);
                        y = int.Parse(parts[1]);
                    }
                    else
                    {
                        int.Parse(v);
                    }
                    return new ValidationResult(true, null);
                }
                // A comma is read as a decimal point: "1,6" becomes "1.6" and parses to 1.6, while
                // "1,600.5" becomes "1.600.5" and fails.
                if (!(v.IndexOf(',') == -1)) v = v.Replace(',', '.');
                // The invariant culture makes the dot the only decimal separator. The parsed value
                // is discarded because only parseability counts.
                double k = Convert.ToDouble(v, CultureInfo.InvariantCulture);
                return new ValidationResult(true, null);
            }
            catch
            {
                return new ValidationResult(false, ServiceManager.Services.Service<ILanguageService>().Translate.NotAValidNumber);
            }
        }
    }
}
