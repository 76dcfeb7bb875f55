/*
 * Converts the user's angle text into radians according to the selected angle unit, and holds the
 * stored angle, the validation messages and a link to a paired angle view model.
 * CurrentAngleValueAndUnitToRadians reads FirstUnit and SecondUnit and returns -100000 when no
 * part of the text parses. AngleValue is the public face of the stored radians: setting it stores
 * the value and refreshes the displayed text for the current unit. Error messages are kept against
 * FirstUnit and SecondUnit; AngleErrors gathers them, and the validation helpers add or remove
 * them.
 */
using CALVENIA.Math;
using CALVENIA.WPFUtilities;
using System;
using System.Collections.Generic;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    partial class AngleViewModel : ViewModelBase
    {
        /// <summary>
        /// Built fresh on each read from the errors recorded for FirstUnit and then SecondUnit, so
        /// the messages for both input fields show up as one list.
        /// </summary>
        public IEnumerable<string> AngleErrors
        {
            get
            {
                List<string> returnValue = new List<string>();

                foreach (CustomErrorType item in GetErrors(nameof(FirstUnit)))
                {
                    returnValue.Add(item.ErrorMessage);
                }

                foreach (CustomErrorType item in GetErrors(nameof(SecondUnit)))
                {
                    returnValue.Add(item.ErrorMessage);
                }
                return returnValue;
            }
            set
            {
                if(_errors != value)
                {
                    _errors = value;
                    // Raising the change lets bindings read the getter again and pick up the
                    // current errors.
                    OnPropertyChanged(nameof(AngleErrors));
                }
            }
        }
        private double CurrentAngleValueAndUnitToRadians()
        {
            // Sentinel for "nothing parsed"; each branch below checks for this exact value to tell
            // a missing part from a parsed zero.
            double returnvalue = -100000;
            // Accepts a comma as the decimal separator for the invariant-culture parses below.
            string firstUnitEdited = FirstUnit.Replace(',', '.');

            switch (this.AngleUnit)
            {
                case AngleUnit.DegreeMinute:
                    double degrees = 0;
                    double minutes = 0;
                    // Both parts are parsed with the current culture, and each is converted and
                    // rounded to 4 places from its absolute value. For example "-30" and "15" give
                    // 0.5236 + 0.0044 = 0.528, and the minus sign then makes it -0.528.
                    if (double.TryParse(FirstUnit, out degrees))
                    {
                        returnvalue = System.Math.Round(System.Math.PI * System.Math.Abs(degrees) / 180, 4, MidpointRounding.AwayFromZero);
                    }

                    if (double.TryParse(SecondUnit, out minutes))
                    {
                        returnvalue += System.Math.Round(System.Math.PI * (System.Math.Abs(minutes) / 60) / 180, 4, MidpointRounding.AwayFromZero);
                    }

                    // The sign is taken from the first text that starts with "-", so a minus on
                    // either part negates the whole angle once.
                    if(FirstUnit.StartsWith("-")) returnvalue *= -1;
                    else if (SecondUnit.StartsWith("-")) returnvalue *= -1;
                    
                    return returnvalue;
                case AngleUnit.Degree:
                    degrees = 0;
                    // For example "45,5" becomes "45.5", which gives pi*45.5/180 = 0.79412,
                    // rounded to 0.7941.
                    if (double.TryParse(firstUnitEdited, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out degrees))
                    {
                        returnvalue = System.Math.Round(System.Math.PI * degrees / 180, 4, MidpointRounding.AwayFromZero);
                    }

                    return returnvalue;
                case AngleUnit.MixedDegree:
                    degrees = 0;
                    // Takes a whole number and an optional fraction separated by a space, for
                    // example "10 1/2".
                    string[] firstUnitParts = firstUnitEdited.Split(' ');

                    if(double.TryParse(firstUnitParts[0], System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out degrees))
                    {
                        returnvalue = System.Math.Round(System.Math.PI * degrees / 180, 4, MidpointRounding.AwayFromZero);
                    }

                    // The fraction is read from the second part, or from the only part when it did
                    // not parse as a number, so "1/2" alone gives 0.0087.
                    if(firstUnitParts.Length > 1 || returnvalue == -100000)
                    {
                        string firstUnitPartOfInterest = firstUnitParts.Length > 1 ? firstUnitParts[1] : firstUnitParts[0];
                        string[] fraction = firstUnitPartOfInterest.Split('/');
                        double denominator;
                        double numerator;
                        if(fraction.Length > 1 && double.TryParse(fraction[0], out numerator) && double.TryParse(fraction[1], out denominator))
                        {
                            double temporaryFractionalValue = numerator / denominator;
                            double temporaryFractionalValueToRadians = System.Math.Round(System.Math.PI * temporaryFractionalValue / 180, 4, MidpointRounding.AwayFromZero);
                            // "10 1/2" gives 0.1745 + 0.0087 = 0.1832. With "-10 1/2" the fraction
                            // is subtracted, giving -0.1832, so the fraction follows the sign of
                            // the whole number.
                            returnvalue = returnvalue == -100000 ? temporaryFractionalValueToRadians : (firstUnitParts[0].StartsWith("-") ? returnvalue - temporaryFractionalValueToRadians : returnvalue + temporaryFractionalValueToRadians);
                        }
                    }
                    return returnvalue;
                case AngleUnit.MillimetersPerMeter:
                    double firstUnitAsDouble = 0;
                    if (double.TryParse(firstUnitEdited, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out firstUnitAsDouble))
                    {
                        return Angle.FromMillimetersPerMeter(firstUnitAsDouble).Radians;
                    }
                    return returnvalue;
                case AngleUnit.FractionalInches:
                    bool isNegative;
                    // The sign is stripped first so that the integer parse of the whole part and
                    // the fraction are both non-negative, and the sign is applied at the end.
                    string mixedFractionUnit = RemoveSign(FirstUnit, out isNegative);
                    string[] mixedFractionParts = mixedFractionUnit.Split(' ');
                    int wholeInches = 0;
                    int startIndex = 0;
                    if(int.TryParse(mixedFractionParts[0], out wholeInches))
                    {
                        // Converts inches to millimeters at 25.4 mm per inch; for example "1 1/2"
                        // gives 25.4 + 12.7 = 38.1.
                        returnvalue = wholeInches * 25.4;
                        startIndex = 1;
                    }

                    // startIndex points past the whole number only when one parsed, so "3/4" alone
                    // is read as the fraction.
                    if(mixedFractionParts.Length > startIndex)
                    {
                        string[] fraction = mixedFractionParts[startIndex].Split('/');
                        int denominator = 0;
                        int numerator = 0;
                        if(fraction.Length > 1 && int.TryParse(fraction[0], out numerator) && int.TryParse(fraction[1], out denominator))
                        {
                            double temporaryFractionalValue = 25.4 * numerator / denominator;
                            returnvalue = returnvalue == -100000 ? temporaryFractionalValue : returnvalue + temporaryFractionalValue;
                        }
                    }
                    if (returnvalue != -100000)
                    {
                        returnvalue = isNegative ? returnvalue * -1 : returnvalue;
                        // The millimeter total is passed to FromMillimetersPerMeter as the value
                        // for that unit.
                        return Angle.FromMillimetersPerMeter(returnvalue).Radians;
                    }
                    return returnvalue;
            }

            return returnvalue;
        }
        /// <summary>
        /// Strips only a leading "-" or "+"; signs anywhere else are left in place. For example "-1
        /// 1/2" becomes "1 1/2" with isNegative set to true.
        /// </summary>
        private string RemoveSign(string input, out bool isNegative)
        {
            isNegative = false;

            string returnvalue = input;

            if (input.IndexOf('-') == 0)
            {
                returnvalue = input.Substring(1);
                isNegative = true;
            }
            else if (input.IndexOf('+') == 0)
            {
                returnvalue = input.Substring(1);
                isNegative = false;
            }

            return returnvalue;
        }
            
        #region Angle property 
        public double AngleValue
        {
            // Exposes the stored radians scaled by 1000, and the setter divides by 1000 on the way
            // back.
            get { return Radians * 1000; }
            set
            {
                Radians = value / 1000;
                // Rewrites the unit text fields from the new value so the display matches the
                // stored angle.
                DisplayAngleValue(_angleUnit);
            }
        }
        /// <summary>
        /// Do not use Radians directly, use AngleValue.
        /// </summary>
        private double Radians
        {
            get
            {
                return _radians;
            }
            set
            {
                // Values below -100 are clamped to -100.
                _radians = value < -100 ? -100 : value;
            }
        }
        #endregion

        public bool? IsMin
        {
            get
            {
                return _isMin;
            }
            set
            {
                if(_isMin != value)
                {
                    _isMin = value;
                    OnPropertyChanged(nameof(IsMin));
                }
            }
        }
        /// <summary>
        /// The link is made mutual. Setting A's sister to B sets B's sister to A, and the
        /// inequality check stops the call from going back and forth without end.
        /// </summary>
        public AngleViewModel SisterAngle
        {
            get
            {
                return _sisterAngle;
            }
            set
            {
                if(_sisterAngle != value)
                {
                    _sisterAngle = value;
                    if(_sisterAngle != null)
                    {
                        _sisterAngle.SisterAngle = this;
                    }
                }
            }
        }

        #region Validation
        /// <summary>
        /// Cross-property errors are filed under FirstUnit so they appear in AngleErrors and on
        /// that field.
        /// </summary>
        public void AddCrossPropertyError(string errorMessage)
        {
            AddError(nameof(FirstUnit), errorMessage, Severity.Error);
        }

        public void RemoveCrossPropertyError(string errorMessage)
        {
            RemoveError(nameof(FirstUnit), errorMessage);
        }

        /// <summary>
        /// The two bounds are checked separately, so each message is added or cleared on its own.
        /// Exactly 90 or -90 passes, while 90.5 adds the positive-bound message and clears the
        /// negative one.
        /// </summary>
        private void ValidateDegreeWithin90(double convert)
        {
            if (convert > 90)
            {
                AddError(nameof(FirstUnit), Language.ValidationError_NotValidDegreePositive);
            }
            else
            {
                RemoveError(nameof(FirstUnit), Language.ValidationError_NotValidDegreePositive);
            }

            if (convert < -90)
            {
                AddError(nameof(FirstUnit), Language.ValidatioNError_NotValidDegreeNegative);
            }
            else
            {
                RemoveError(nameof(FirstUnit), Language.ValidatioNError_NotValidDegreeNegative);
            }
        }
        #endregion
    }
}
