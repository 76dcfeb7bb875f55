/*
 * Validates the text typed as the first unit of an angle, using rules chosen by the current
 * AngleUnit, and reports each failure as a keyed "FirstUnit" error through AddError, RemoveError
 * and ClearErrors. Each branch parses the text in its own way: whole degrees, degrees followed by
 * an optional fraction handed to IsFractionValid, degrees with decimals, a signed MMMeter value,
 * or whole inches with an optional fraction. Degree range checks are delegated to
 * ValidateDegreeWithin90. A message is removed as soon as the check that raised it passes, so a
 * corrected entry drops the error it caused earlier.
 */
using CALVENIA.Math;
using CALVENIA.WPFUtilities;
using System;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    internal partial class AngleViewModel : ViewModelBase
    {
        // Validate First Unit Is Not Valid
        private bool ValidateFirstUnitInput(string firstUnit)
        {
            double doubleVal;
            int intVal;
            // Commas become points so that "12,5" and "12.5" both parse under the invariant
            // culture in the DecimalSecond and MMMeter branches; the other branches parse the raw
            // text.
            string PFirstUnit = firstUnit.Replace(',', '.');
            // Only the MMMeter branch ever sets this to false; every other unit reports problems
            // solely through the error list and returns true.
            bool isValid = true;

            string tmpFirstUnit;
            string[] firstUnitArray;

            switch (AngleUnit)
            {
                case AngleUnit.Decimal:
                    // Empty input is not an error: errors are cleared and validation stops here.
                    if (string.IsNullOrWhiteSpace(firstUnit))
                    {
                        ClearErrors();
                        break;
                    }
                    else
                    {
                        RemoveError("FirstUnit", Language.ValidationError_NotValidDegree);
                        // Only a whole signed number is accepted in this unit, so "45.5" fails
                        // TryParse and gets the degree error; the null provider means the current
                        // culture is used.
                        if (int.TryParse(firstUnit, NumberStyles.AllowLeadingSign, null, out intVal))
                        {
                            RemoveError("FirstUnit", Language.ValidationError_NotValidDegree);
                            ValidateDegreeWithin90(intVal);
                        }
                        else
                        {
                            AddError("FirstUnit", Language.ValidationError_NotValidDegree);
                        }
                    }
                    break;
                case AngleUnit.DecimalMinute:
                    if (string.IsNullOrWhiteSpace(firstUnit))
                    {
                        ClearErrors();
                    }
                    else
                    {
                        RemoveError("FirstUnit", Language.ValidationError_NotValidDegree);
                        // Splitting on a single space expects "degrees fraction", e.g. "45 1/2"
                        // gives ["45","1/2"]; two spaces in a row yield an empty middle part, so
                        // "45  1/2" counts as three parts and fails the format check.
                        string[] split = firstUnit.Split(' ');
                        if (split.Length > 2)
                        {
                            AddError("FirstUnit", Language.ValidationError_NotValidFractionFormat);
                        }
                        else
                        {
                            RemoveError("FirstUnit", Language.ValidationError_NotValidFractionFormat);
                            
                            if (int.TryParse(split[0], NumberStyles.AllowLeadingSign, null, out intVal))
                            {
                                RemoveError("FirstUnit", Language.ValidationError_NotValidDegree);
                                ValidateDegreeWithin90(intVal);
                                // Can be validating the fraction if one given
                                if(split.Length > 1 && !string.IsNullOrWhiteSpace(split[1]))
                                {
                                    IsFractionValid(split[1], AngleUnit.DecimalMinute, intVal);
                                }
                            }
                            else if (split[0].Contains('/') && split.Length == 1)
                            {
                                // A lone fraction such as "1/2" fails int.TryParse and lands here,
                                // checked with a whole part of 0; "1/2 3" also fails TryParse but
                                // has two parts, so it gets the degree error instead.
                                IsFractionValid(split[0], AngleUnit.DecimalMinute, 0);
                            }
                            else
                            {
                                AddError("FirstUnit", Language.ValidationError_NotValidDegree);
                            }
                        }
                    }
                    break;
                case AngleUnit.DecimalSecond:
                    if (string.IsNullOrWhiteSpace(firstUnit))
                    {
                        ClearErrors();
                        break;
                    }
                    else
                    {
                        // The text after the point is read as an integer: "45,123" becomes
                        // "45.123", giving 123, which exceeds 99 and raises the decimal error,
                        // while "45.5" gives 5 and passes.
                        string[] split1 = PFirstUnit.Split('.');
                        if (double.TryParse(PFirstUnit, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out doubleVal))
                        {
                            int dSec = 0; //Default value if it does not show in user input.
                            if (split1.Length > 1 && !string.IsNullOrWhiteSpace(split1[1]))
                            {
                                dSec = int.Parse(split1[1]);
                            }
                            intVal = (int)doubleVal;
                            RemoveError("FirstUnit", Language.NotAValidNumber);
                            // The full decimal value, not only its whole part, is range-checked.
                            ValidateDegreeWithin90(doubleVal);
                            // The integer value is compared, not the digit count, so "45.099"
                            // gives 99 and passes.
                            if (dSec > 99)
                            {
                                AddError("FirstUnit", Language.ValidationError_NotValidDecimal);
                            }
                            else
                            {
                                RemoveError("FirstUnit", Language.ValidationError_NotValidDecimal);
                            }
                        }
                        else
                        {
                            AddError("FirstUnit", Language.NotAValidNumber);
                        }
                    }
                    break;
                case AngleUnit.MMMeter:
                    if (string.IsNullOrWhiteSpace(firstUnit))
                    {
                        ClearErrors();
                    }
                    else
                    {
                        if (double.TryParse(PFirstUnit, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out doubleVal))
                        {
                            RemoveError("FirstUnit", Language.NotAValidNumber);
                            // The accepted range is -1570 to 1570 inclusive; each bound has its
                            // own message and is checked separately, so 1570.5 adds the
                            // positive-limit error while clearing the negative one.
                            if (doubleVal > 1570)
                            {
                                AddError("FirstUnit", Language.ValidationError_NotValidMMMeter);
                                isValid = false;
                            }
                            else
                            {
                                RemoveError("FirstUnit", Language.ValidationError_NotValidMMMeter);
                            }
                            if (doubleVal < -1570)
                            {
                                AddError("FirstUnit", Language.ValidationError_NotValidMMMeterNegative);
                                isValid = false;
                            }
                            else
                            {
                                RemoveError("FirstUnit", Language.ValidationError_NotValidMMMeterNegative);
                            }
                        }
                        else
                        {
                            // Unparsable text, for example "12a", marks the result invalid as well
                            // as adding the error.
                            AddError("FirstUnit", Language.NotAValidNumber);
                            isValid = false;
                        }
                    }
                    break;
                case AngleUnit.Inch:
                    // There is no empty-input shortcut here: the trimmed value is split on spaces,
                    // and an empty string yields one empty part that fails int.TryParse and has no
                    // '/', so it gets the inch fraction error.
                    tmpFirstUnit = FirstUnit.Trim();
                    firstUnitArray = tmpFirstUnit.Split(' ');
                    if (firstUnitArray.Length > 2)
                    {
                        AddError("FirstUnit", Language.ValidationError_NotValidInchFraction);
                    }
                    else
                    {
                        RemoveError("FirstUnit", Language.ValidationError_NotValidInchFraction);
                        // TryParse with default styles accepts a leading sign and surrounding
                        // whitespace under the current culture.
                        if (int.TryParse(firstUnitArray[0], out intVal))
                        {
                            RemoveError("FirstUnit", Language.ValidationError_NotValidFractionFormat);
                            // Whole inches must lie within -61 to 61 inclusive; an out-of-range
                            // value skips the fraction check, and only the message for the
                            // exceeded side is added.
                            if (intVal > 61)
                            {
                                AddError("FirstUnit", Language.ValidationError_NotValidInchPositive);
                            }
                            else if (intVal < -61)
                            {
                                AddError("FirstUnit", Language.ValidationError_NotValidInchNegative);
                            }
                            else
                            {
                                RemoveError("FirstUnit", Language.ValidationError_NotValidInchNegative);
                                RemoveError("FirstUnit", Language.ValidationError_NotValidInchPositive);
                                if (firstUnitArray.Length > 1 && !string.IsNullOrWhiteSpace(firstUnitArray[1])) // Can be validating the fraction if one given.
                                {
                                    IsFractionValid(firstUnitArray[1], AngleUnit.Inch, intVal);
                                }
                            }
                        }
                        else
                        {
                            // A lone fraction such as "3/4" is checked with a whole part of 0;
                            // anything else that is not a whole number gets the inch fraction
                            // error.
                            if (firstUnitArray[0].Contains('/') && firstUnitArray.Length == 1)
                            {
                                IsFractionValid(firstUnitArray[0], AngleUnit.Inch, 0);
                            }
                            else
                            {
                                AddError("FirstUnit", Language.ValidationError_NotValidInchFraction);
                            }
                        }
                    }
                    break;
                // Any other unit gets no validation, and the method returns true.
                default:
                    break;
            }
            return isValid;
        }
    }
}
