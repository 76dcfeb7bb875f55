using System.Globalization;

namespace CALVENIA.Math
{
    /// <summary>
    /// A length held in metres.
    /// </summary>
    public struct Lenght
    {
        internal const double InchInMeter = 0.0254;

        private double _meter;

        public double Meter => _meter;

        public static Lenght FromMeter(double meter) => new Lenght { _meter = meter };

        /// <summary>
        /// numerator/denominator inch in metres, e.g. 5/32 gives 0.00396875.
        /// </summary>
        public static double ConvertFractionalInchToMeter(int numerator, int denominator) => numerator * InchInMeter / denominator;

        /// <summary>
        /// Formats a value in metres in the given unit with the given number of decimals (one when
        /// none is given); fractional inches are shown to the nearest 1/32 with an inch mark, e.g.
        /// "5/16\"". NaN gives an empty text.
        /// </summary>
        public static string Format(double meter, LenghtUnit? unit, int? precision = null)
        {
            if (double.IsNaN(meter))
                return string.Empty;
            string number = "F" + (precision ?? 1);
            switch (unit)
            {
                case LenghtUnit.Millimeter: return (meter * 1000).ToString(number, CultureInfo.InvariantCulture);
                case LenghtUnit.Centimeter: return (meter * 100).ToString(number, CultureInfo.InvariantCulture);
                case LenghtUnit.Foot: return (meter / 0.3048).ToString(number, CultureInfo.InvariantCulture);
                case LenghtUnit.Inch: return (meter / InchInMeter).ToString(number, CultureInfo.InvariantCulture);
                case LenghtUnit.Fractional_Inches: return Fraction(meter / InchInMeter, 32) + "\"";
                default: return meter.ToString(number, CultureInfo.InvariantCulture);
            }
        }

        // The callers name the precision argument "decimals" or "SignificantPrecision"; both are
        // the number of decimals.
        public static string Format(double meter, LenghtUnit? unit, int decimals) => Format(meter, unit, (int?)decimals);

        public static string Format(double meter, LenghtUnit unit, int SignificantPrecision) => Format(meter, (LenghtUnit?)unit, (int?)SignificantPrecision);

        public static string GetLengthUnitLabel(LenghtUnit unit)
        {
            switch (unit)
            {
                case LenghtUnit.Millimeter: return "mm";
                case LenghtUnit.Centimeter: return "cm";
                case LenghtUnit.Meter: return "m";
                case LenghtUnit.Foot: return "ft";
                case LenghtUnit.Inch:
                case LenghtUnit.Fractional_Inches: return "in";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// A value as a whole number and a fraction reduced from the nearest 1/denominator (a power
        /// of two), e.g. 1.75 in 64ths gives "1 3/4" and -0.25 gives "-1/4".
        /// </summary>
        internal static string Fraction(double value, int denominator)
        {
            long total = (long)System.Math.Round(System.Math.Abs(value) * denominator);
            long whole = total / denominator, rest = total % denominator, under = denominator;
            while (rest > 0 && rest % 2 == 0)
            {
                rest /= 2;
                under /= 2;
            }
            string text = rest == 0 ? whole.ToString() : (whole == 0 ? "" : whole + " ") + rest + "/" + under;
            return (value < 0 && total > 0 ? "-" : "") + text;
        }
    }
}
