/*
 * Checks typed fraction text for the "FirstUnit" field and formats doubles as the nearest 1/64
 * fraction. IsFractionValid adds or removes each named validation error separately, so a message
 * clears once its own check passes again. ToNearestFractionRatio rounds to 64ths, reduces the
 * fraction and builds mixed-number text.
 */
using System;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    internal partial class AngleViewModel : CALVENIA.WPFUtilities.ViewModelBase
    {
        private void IsFractionValid(string input, CALVENIA.Math.AngleUnit unit, int inches = 0)
        {
            bool isNegative;
            string value = RemoveSign(input, out isNegative);

            string[] inputData = value.Split('/');
            // Needs two integer parts around '/'; any parts after the second are ignored, so
            // "3/4/5" is read as 3/4.
            if (inputData.Length > 1 && int.TryParse(inputData[0], out int numerator) && int.TryParse(inputData[1], out int denominator))
            {
                RemoveError("FirstUnit", Language.ValidationError_NotValidFractionFormat);

                if (numerator > 64 || numerator < 1)
                    AddError("FirstUnit", Language.ValidationError_NotValidNominator);
                else
                    RemoveError("FirstUnit", Language.ValidationError_NotValidNominator);
                
                if (denominator > 64 || denominator < 1)
                    AddError("FirstUnit", Language.ValidationError_NotValidDenominator);
                else
                    RemoveError("FirstUnit", Language.ValidationError_NotValidDenominator);

                if(unit == CALVENIA.Math.AngleUnit.Turn)
                {
                    // For turns, a whole fraction (numerator equal to denominator) is rejected
                    // only when inches is exactly 60 or -60.
                    if(inches == 60 && numerator == denominator)
                        AddError("FirstUnit", Language.ValidationError_NotValidInchPositive);
                    else
                        RemoveError("FirstUnit", Language.ValidationError_NotValidInchPositive);

                    if (inches == -60 && numerator == denominator)
                        AddError("FirstUnit", Language.ValidationError_NotValidInchNegative);
                    else
                        RemoveError("FirstUnit", Language.ValidationError_NotValidInchNegative);
                }
            }
            else
                AddError("FirstUnit", Language.ValidationError_NotValidFractionFormat);
        }

        private string ToNearestFractionRatio(double value)
        {
            int precision = 64;

            int wholeNumber = (int)value;
            // Rounds the fractional magnitude to the nearest 64th: 2.3 gives 0.3*64+0.5=19.7,
            // truncated to 19.
            int floatingPoint = (int)((System.Math.Abs(value) - System.Math.Abs(wholeNumber)) * precision + 0.5);

            // A fraction rounding to 64/64 carries into the whole part, away from zero: 1.995
            // gives "2".
            if (floatingPoint == precision)
                return (wholeNumber + (value < 0 ? -1 : 1)).ToString();

            // Reduces by halving both: 16/64 becomes 1/4; a zero fraction falls to precision 1.
            while(floatingPoint % 2 == 0 && precision % 2 == 0)
            {
                floatingPoint /= 2;
                precision /= 2;
            }

            if(precision > 1)
                if (wholeNumber != 0) return $"{wholeNumber} {floatingPoint}/{precision}";
                else if (value < 0) return $"-{floatingPoint}/{precision}";
                else return $"{floatingPoint}/{precision}";
            else return wholeNumber.ToString();
        }
    }
}
