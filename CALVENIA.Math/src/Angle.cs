using System;
using System.Globalization;

namespace CALVENIA.Math
{
    /// <summary>
    /// An angle held in radians. Alignment values are stored in millimetres per metre, read as
    /// milliradians (1 mm/m = 0.001 rad), so ±1570 mm/m is ±90°.
    /// </summary>
    public struct Angle
    {
        private double _radians;

        /// <summary>
        /// When set, the ToString forms leave out their trailing unit mark, so the text can be
        /// parsed back from an input box.
        /// </summary>
        public bool NoUnitUsed { get; set; }

        public double Radians => _radians;
        public double Degrees => RadiansToDegrees(_radians);
        public double MillimetersPerMeter { get => _radians * 1000.0; set => _radians = value / 1000.0; }

        public static Angle operator -(Angle a, Angle b) => FromRadians(a._radians - b._radians);

        /// <summary>
        /// Whole minutes past the whole degrees, without sign.
        /// </summary>
        public int Minutes => (int)(System.Math.Round(System.Math.Abs(Degrees) * 60) % 60);

        public static double RadiansToDegrees(double radians) => radians * 180.0 / System.Math.PI;

        public static Angle FromRadians(double radians) => new Angle { _radians = radians };
        public static Angle FromDegrees(double degrees) => FromRadians(degrees * System.Math.PI / 180.0);
        public static Angle FromMillimetersPerMeter(double millimetersPerMeter) => FromRadians(millimetersPerMeter / 1000.0);

        /// <summary>
        /// Reads degrees, minutes and seconds such as "-1°30'00\"" or "1 30"; the sign is taken
        /// from the degrees. Text that is not a number throws FormatException.
        /// </summary>
        public static Angle ParseDms(string s)
        {
            string[] parts = s.Split(new[] { '°', '\'', '"', '\\', ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 1 || parts.Length > 3)
                throw new FormatException("Not an angle in degrees and minutes: " + s);
            double degrees = 0;
            for (int i = 0; i < parts.Length; i++)
                degrees += System.Math.Abs(double.Parse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture)) / System.Math.Pow(60, i);
            return FromDegrees(parts[0].StartsWith("-") ? -degrees : degrees);
        }

        public static Angle FromDms(string s) => ParseDms(s);

        /// <summary>
        /// Reads degrees as a whole number and/or a fraction, such as "-1 3/4", "3/4" or "2".
        /// </summary>
        public static Angle ParseDecimalFraction(string s)
        {
            string text = s.Trim().TrimEnd('°');
            string[] parts = text.TrimStart('-', '+').Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 1 || parts.Length > 2)
                throw new FormatException("Not an angle in fractional degrees: " + s);
            double degrees = 0;
            foreach (string part in parts)
            {
                string[] fraction = part.Split('/');
                if (fraction.Length > 2)
                    throw new FormatException("Not an angle in fractional degrees: " + s);
                double value = double.Parse(fraction[0], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
                if (fraction.Length == 2)
                    value /= double.Parse(fraction[1], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
                degrees += value;
            }
            return FromDegrees(text.StartsWith("-") ? -degrees : degrees);
        }

        private string Mark(string unit) => NoUnitUsed ? string.Empty : unit;

        /// <summary>
        /// Degrees and whole minutes, e.g. "-1°05'".
        /// </summary>
        public string ToStringDm()
        {
            long minutes = (long)System.Math.Round(System.Math.Abs(Degrees) * 60);
            return (Degrees < 0 && minutes > 0 ? "-" : "") + (minutes / 60) + "°" + (minutes % 60).ToString("00") + Mark("'");
        }

        public string ToStringDegMin() => ToStringDm();

        public string ToStringDecimalDegrees() => Degrees.ToString("0.00", CultureInfo.InvariantCulture) + Mark("°");

        public string ToStringMillimetersPerMeter(int decimals) => MillimetersPerMeter.ToString("F" + decimals, CultureInfo.InvariantCulture) + Mark(" mm/m");

        /// <summary>
        /// Degrees to the nearest 1/64, e.g. "1 3/4°".
        /// </summary>
        public string ToStringDegreesFraction() => Lenght.Fraction(Degrees, 64) + Mark("°");

        /// <summary>
        /// The toe over the given wheel diameter in inches to the nearest 1/64, e.g. "3/16\"".
        /// </summary>
        public string ToStringInchFractions(Lenght diameter) => Lenght.Fraction(_radians * diameter.Meter / Lenght.InchInMeter, 64) + Mark("\"");

        public override string ToString() => ToStringDm();

        /// <summary>
        /// Formats a value in mm/m in the given unit. A missing value (NaN, or beyond ±1570 such as
        /// the -100000 marker) gives an empty text. Units without a format of their own show
        /// degrees and minutes.
        /// </summary>
        public static string Format(double value, AngleUnit? unit, bool twoDecimalsOnDegree = false, bool useAngleUnitSuffix = false)
        {
            if (double.IsNaN(value) || value < -1570 || value > 1570)
                return string.Empty;
            Angle angle = FromMillimetersPerMeter(value);
            string text;
            switch (unit)
            {
                case AngleUnit.DecimalDegrees:
                    text = angle.Degrees.ToString(twoDecimalsOnDegree ? "0.00" : "0.0", CultureInfo.InvariantCulture) + "°";
                    break;
                case AngleUnit.TwoDecimalDegrees:
                    text = angle.Degrees.ToString("0.00", CultureInfo.InvariantCulture) + "°";
                    break;
                case AngleUnit.MillimeterMeter:
                case AngleUnit.Milliradians:
                    text = value.ToString("0.0", CultureInfo.InvariantCulture);
                    break;
                case AngleUnit.InchFraction:
                    text = angle.ToStringInchFractions(Lenght.FromMeter(1.016));
                    break;
                case AngleUnit.DegreesFraction:
                    text = angle.ToStringDegreesFraction();
                    break;
                default:
                    text = angle.ToStringDm();
                    break;
            }
            string label = unit.HasValue ? GetAngleUnitLabel(unit.Value) : string.Empty;
            return useAngleUnitSuffix && label.Length > 0 ? text + " " + label : text;
        }

        /// <summary>
        /// The unit label for units whose text carries no mark of its own; degree forms give an
        /// empty label.
        /// </summary>
        public static string GetAngleUnitLabel(AngleUnit unit, bool addParentheses = false)
        {
            string label;
            switch (unit)
            {
                case AngleUnit.MillimeterMeter: label = "mm/m"; break;
                case AngleUnit.Milliradians: label = "mrad"; break;
                default: label = string.Empty; break;
            }
            return addParentheses && label.Length > 0 ? "(" + label + ")" : label;
        }
    }
}
