/*
 * Checks that text typed into a bound control parses in the steering wheel angle unit currently
 * set in the configuration. The unit is read on every call, so a settings change applies at once.
 * Parsed values are thrown away: only whether parsing throws matters, and any exception becomes a
 * failure carrying the translated invalid-number message.
 */
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Math;
using System;
using System.Globalization;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls.Settings.CamAligner
{
    /// <summary>
    /// Validates an angle entered in the configured steering wheel unit.
    /// </summary>
    public class AngleUnitValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                var text = value.ToString();
                // Empty text is accepted, but a null value throws at ToString and ends in the
                // catch with the message.
                if (string.IsNullOrEmpty(text))
                {
                    return new ValidationResult(true, null);
                }

                switch (ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.UnitSteeringWheel)
                {
                    case AngleUnit.Degrees:
                        // Invariant culture makes '.' the decimal separator whatever the user's
                        // culture.
                        Angle.FromDegrees(Convert.ToDouble(text, CultureInfo.InvariantCulture));
                        break;
                    case AngleUnit.Millimeters:
                        // Millimeters only needs to be a number, with no angle conversion.
                        Convert.ToDouble(text, CultureInfo.InvariantCulture);
                        break;
                    case AngleUnit.Dms:
                        Angle.FromDms(text);
                        break;
                    case AngleUnit.DecimalFraction:
                        Angle.ParseDecimalFraction(text);
                        break;
                    default:
                        // A unit not handled here fails with no message.
                        return new ValidationResult(false, null);
                }
                return new ValidationResult(true, null);
            }
            catch
            {
                dynamic translation = ServiceManager.Services.Service<ILanguageService>().Translate;
                return new ValidationResult(false, (object)translation.NotAValidNumber);
            }
        }
    }
}
