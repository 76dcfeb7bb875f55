/*
 * Keeps a double and its editable text in step for WPF binding. Text written to StringValue is
 * cleaned by NumericStringSanitizer.SanitizeForDecimals, stored as cleaned, and parsed with
 * Swedish number format into Value, whose setter reformats the text and raises change
 * notifications for both properties. An empty or lone "-" entry sets the number to zero without
 * touching the text, so partial input survives while the user types.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using CALVENIA.WPFUtilities.Annotations;

namespace CALVENIA.CamAligner.Pages.ACC_Radar_Mirror
{
    using Math = System.Math;

    public class DoubleValue : System.ComponentModel.INotifyPropertyChanged
    {
        private double _value;
        private string _stringValue;
        /// <summary>
        /// Changes smaller than this are dropped by the Value setter, e.g. going from 1.0 to
        /// 1.0000005 raises nothing and leaves the text as it is.
        /// </summary>
        private const double equalityCheckTolerance = 0.000001;

        public DoubleValue(double startValue)
        {
            Value = startValue;
            // Needed because a start value within the tolerance of zero makes the Value setter
            // return early without setting _stringValue, which would otherwise stay null.
            _stringValue = Value.ToString(CultureInfo.CurrentCulture);
        }

        public string StringValue
        {
            get { return _stringValue; }

            set
            {
                try
                {
                    string sanitizedValue = NumericStringSanitizer.SanitizeForDecimals(value);
                    _stringValue = sanitizedValue;
                    if (string.IsNullOrEmpty(sanitizedValue) || sanitizedValue.Equals("-"))
                    {
                        // allow the user to type negative signs and empty strings
                        if (Math.Abs(Value) > equalityCheckTolerance)
                        {
                            // Writes the field directly instead of through Value, whose setter
                            // would overwrite the typed "-" or empty text with "0"; only Value is
                            // announced.
                            _value = 0.0;
                            OnPropertyChanged(nameof(Value));
                        }
                        return;
                    }
                    var doubleValue = double.Parse(sanitizedValue, new CultureInfo("sv")); // swe's decimals are ,
                    // Goes through the Value setter, so a real change replaces the typed text with
                    // the formatted number, e.g. "1,50" becomes "1,5" under a Swedish current
                    // culture.
                    Value = doubleValue;
                }
                catch(Exception e)when(e is ArgumentNullException || e is FormatException || e is OverflowException)
                {
                    Global.Logger?.Debug(GetType(), "StringValue setter threw exception with message: " + e.Message, e);
                }
            }
        }

        public double Value
        {
            get { return _value; }

            set
            {
                // limit noisy updates
                if (Math.Abs(value - _value) < equalityCheckTolerance)
                    return;
                _value = value;
                    // Keeps a typed minus on a zero result: with input "-0,0" and an old value of
                    // 2, the text becomes "-0" rather than "0".
                    _stringValue = (Math.Abs(_value) < equalityCheckTolerance && _stringValue.StartsWith("-"))
                    ? "-0"
                    : value.ToString(CultureInfo.CurrentCulture);
                OnPropertyChanged(nameof(Value));
                OnPropertyChanged(nameof(StringValue));
            }
        }

        #region INotifyPropertyChanged implementation

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion

        /// <summary>
        /// Fluent cleaner over one mutable string: each step rewrites _string and returns the same
        /// instance, and Result reads the final text.
        /// </summary>
        public class NumericStringSanitizer
        {
            private string _string;

            public NumericStringSanitizer(string str)
            {
                _string = str;
            }

            public NumericStringSanitizer RemoveLeadingZeros()
            {
                if (_string.StartsWith("0") && !_string.StartsWith("0,"))
                {
                    string cleanResult = new Regex(@"^0+").Replace(_string, "");
                    if (cleanResult.StartsWith(","))
                    {
                        _string = "0" + cleanResult;
                        return this;
                    }
                    _string = cleanResult;
                }
                return this;
            }

            public NumericStringSanitizer UnifiDecimalSymbol()
            {
                _string = _string.Replace(".", ",");
                return this;
            }

            public NumericStringSanitizer RemoveUnwantedNegations()
            {
                // Only a minus in first place survives, e.g. "-1-2" becomes "-12" and "1-2"
                // becomes "12".
                if (_string.Length >= 1 && _string[0] == '-')
                    _string = '-' + _string.Replace("-", "");
                else
                    _string = _string.Replace("-", "");
                return this;
            }

            public NumericStringSanitizer RemoveUnwantedDecimalSeparators()
            {
                // The lookbehind matches each comma that has an earlier comma, so only the first
                // is kept: "1,2,3" becomes "1,23".
                _string = Regex.Replace(_string, @"(?<=,.*),", "");
                return this;
            }

            public NumericStringSanitizer RemoveUnwantedCharsForIntegers()
            {
                _string = new Regex("[^0-9\\-]").Replace(_string, "");
                return this;
            }

            public NumericStringSanitizer RemoveUnwantedCharsFromDecimals()
            {
                _string = new Regex("[^0-9\\,|-]").Replace(_string, "");
                return this;
            }

            public string Result()
            {
                return _string;
            }

            public static string SanitizeForDecimals(string str)
            {
                // Dots become commas before extra separators are removed, so "-1.5.2" ends as
                // "-1,52"; leading zeros keep one before a comma, so "00,5" becomes "0,5".
                return new NumericStringSanitizer(str).RemoveUnwantedNegations()
                    .UnifiDecimalSymbol()
                    .RemoveUnwantedDecimalSeparators()
                    .RemoveLeadingZeros()
                    .RemoveUnwantedCharsFromDecimals()
                    .Result();
            }
        }
    }
}
