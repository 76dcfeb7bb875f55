/*
 * Validation rules that accept empty input or any text parsing as a number, and otherwise fail
 * with the translated "not a valid number" message. Commas become dots before an invariant-culture
 * parse, so "2,5" and "2.5" both pass. The tread-depth rule also accepts a whole number or a
 * whole-number fraction when the configured tread-depth unit is LineOrder. Any exception,
 * including one caused by a null value, is caught and reported as a failure.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Validates the string
    /// </summary>
    public class StringToDoubleValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                // A null value throws here, and the catch reports it as not a valid number.
                string stringToValidate = value.ToString();

                if (string.IsNullOrEmpty(stringToValidate))
                    return new ValidationResult(true, null);

                // After this replacement a string holding both separators, such as "1,2.3",
                // becomes "1.2.3" and still fails the parse below.
                if (stringToValidate.IndexOf(',') != -1)
                {
                    stringToValidate = stringToValidate.Replace(',', '.');
                }

                // Only whether this conversion throws decides the result; the number itself is not
                // passed on.
                double validatedValue = Convert.ToDouble(stringToValidate, CultureInfo.InvariantCulture);

                return new ValidationResult(true, null);
            }

            catch { return new ValidationResult(false, Global.LanguageService.Translate.NotAValidNumber); }
        }
    }

    public class TreadDepthValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                string stringToValidate = value.ToString();

                if (string.IsNullOrEmpty(stringToValidate))
                    return new ValidationResult(true, null);

                // In LineOrder mode the decimal path below is never reached. "3/32" passes as two
                // integers split on '/', while "3.5" or "1/2/3" falls to the single int.Parse and
                // throws.
                if (Global.ConfigurationService.HomeBaseConfiguration.UnitTreadDepth == CALVENIA.Math.LenghtUnit.LineOrder)
                {
                    string[] splittedstrings = stringToValidate.Split('/');
                    if (splittedstrings.Length == 2)
                    {
                        int validatedValue = int.Parse(splittedstrings[0]);
                        int validatedValue2 = int.Parse(splittedstrings[1]);
                    }
                    else
                    {
                        int validatedValue = int.Parse(stringToValidate);
                    }
                    return new ValidationResult(true, null);
                }

                if (stringToValidate.IndexOf(',') != -1)
                {
                    stringToValidate = stringToValidate.Replace(',', '.');
                }

                double validatedValue3 = Convert.ToDouble(stringToValidate, CultureInfo.InvariantCulture);

                return new ValidationResult(true, null);
            }

            catch { return new ValidationResult(false, Global.LanguageService.Translate.NotAValidNumber); }
        }
    }
}
