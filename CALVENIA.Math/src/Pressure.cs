/*
 * Holds a pressure as a single double in bar and converts it to and from other units by fixed
 * factors. Each unit property multiplies the stored bar value by its factor on read and divides by
 * it on write. The From factories start from a zeroed value and assign through those setters.
 * Formatting picks the unit either from a case-sensitive text token or from a PressureUnit member,
 * reads the matching property and, in most paths, appends a unit label. Parsing recognizes a few
 * trailing labels and feeds the number back through the matching setter, while comparison,
 * equality, arithmetic and the IConvertible members all work on the bar value directly.
 */
using System;
using System.Globalization;

namespace CALVENIA.Math
{
    /// <summary>
    /// Native internal pressure unit in bar
    /// </summary>
    public struct Pressure : IFormattable, IComparable, IConvertible
    {

        /// <summary>
        /// These are built through FromBar, which stores its argument unchanged, so MinValue and
        /// MaxValue hold the double extremes in bar. Reading MaxValue in a unit whose factor
        /// exceeds one overflows: Millibar gives double.MaxValue × 1000, which is positive
        /// infinity.
        /// </summary>
        public static readonly Pressure MinValue = Pressure.FromBar(double.MinValue);
        public static readonly Pressure MaxValue = Pressure.FromBar(double.MaxValue);
        /// <summary>
        /// NaN spreads through every conversion and arithmetic operator, and it makes the &lt;,
        /// &gt; and == operators return false, so test for it with IsNaN.
        /// </summary>
        public static readonly Pressure NaN = Pressure.FromBar(double.NaN);
        public static readonly Pressure NegativeInfinity = Pressure.FromBar(double.NegativeInfinity);
        public static readonly Pressure PositiveInfinity = Pressure.FromBar(double.PositiveInfinity);
        
        /// <summary>
        /// The only stored state, always in bar. Every property, operator, comparison and
        /// IConvertible member reads it. Because it is internal, other code in this assembly can
        /// write it without going through a setter.
        /// </summary>
        internal double _value;
        
        #region Native units (Bar)
        /// <summary>
        /// Each constant is the number of target units in one bar: the unit's getter multiplies
        /// _value by it and its setter divides by it. The Bar property reads _value directly rather
        /// than using this factor.
        /// </summary>
        private const double ConstBar = 1.0;
        /// <summary>
        /// Example: 2 bar reads as 2 × 1000 = 2000 mbar, and writing 500 to Millibar stores 500 /
        /// 1000 = 0.5 bar.
        /// </summary>
        private const double ConstMillibar = 1000.0;
        /// <summary>
        /// 1 bar is 100000 Pa. This factor is reused as ConstNewtonsPerSquareMeter, so Pascal and
        /// NewtonsPerSquareMeter always read the same number.
        /// </summary>
        private const double ConstPascal = 100000.0;
        /// <summary>
        /// A factor below one, so an atmosphere count is smaller than the bar count: 2 bar reads as
        /// 1.973846 atm.
        /// </summary>
        private const double ConstAtmosphere = 0.986923;
        private const double ConstInchesOfMercury = 29.530058647;
        private const double ConstFootOfMercury = 2.4608382206;
        private const double ConstMillimetersOfMercury = 750.06375542;
        private const double ConstInchesOfWater = 401.47421331;
        private const double ConstFootOfWater = 33.456229215;
        private const double ConstPoundsPerSquareInch = 14.5037743897;
        private const double ConstPoundsPerSquareFoot = 2088.54342;
        private const double ConstTonsUKPerSquareFoot = 0.932;
        private const double ConstTonsUSPerSquareFoot = 1.0442717117;
        private const double ConstKiloPascals = 100.0;
        /// <summary>
        /// Same value as ConstMillibar, so HektoPascal and Millibar always read the same number.
        /// </summary>
        private const double ConstHektoPascal = 1000.0;
        /// <summary>
        /// Evaluates to 0.1, so 1 bar reads as 0.1 MPa and writing 2 MPa stores 2 / 0.1 = 20 bar.
        /// </summary>
        private const double ConstMegaPascals = 1.0 / 10.0;
        /// <summary>
        /// The millimetre, centimetre and metre water-column factors differ only by powers of ten
        /// (10197.44, 1019.74, 10.197 per bar), so the three properties scale together.
        /// </summary>
        private const double ConstMillimetersOfWater = 10197.442889;
        private const double ConstCentimetersOfWater = 1019.7442889;
        private const double ConstMetersOfWater = 10.197442889;
        private const double ConstKgPerSquareMillimeter = 0.0101971621;
        private const double ConstKgPerSquareCentimeter = 1.019716213;
        /// <summary>
        /// Derived at compile time: 1.019716213 / 1000 = 0.001019716213, so 1000 bar reads as about
        /// 1.0197 tonnes per cm².
        /// </summary>
        private const double ConstTonnesPerSquareCentimeter = ConstKgPerSquareCentimeter / 1000.0;
        private const double ConstNewtonsPerSquareCentimeter = 10.0;
        private const double ConstNewtonsPerSquareMeter = ConstPascal;
        private const double ConstKiloNewtonsPerSquareMeter = 100.0;
        private const double ConstTorr = 750.0616827042;
        /// <summary>
        /// This is the Torr factor times 1000, so MilliTorr always reads one thousand times Torr.
        /// </summary>
        private const double ConstMilliTorr = 750061.68270417;
        #endregion

        #region Properties
        /// <summary>
        /// The identity unit: it reads and writes _value with no factor, so values given in bar are
        /// stored exactly and never lose precision to a division.
        /// </summary>
        public double Bar
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// All unit properties share this pattern. A write replaces the whole stored value, so
        /// setting any one unit changes what every other unit property reads.
        /// </summary>
        public double Millibar
        {
            get { return _value * Pressure.ConstMillibar; }
            set { _value = value / Pressure.ConstMillibar; }
        }

        public double Pascal
        {
            get { return _value * Pressure.ConstPascal; }
            set { _value = value / Pressure.ConstPascal; }
        }

        public double Atmosphere
        {
            get { return _value * Pressure.ConstAtmosphere; }
            set { _value = value / Pressure.ConstAtmosphere; }
        }

        public double InchesOfMercury
        {
            get { return _value * Pressure.ConstInchesOfMercury; }
            set { _value = value / Pressure.ConstInchesOfMercury; }
        }

        public double FootOfMercury
        {
            get { return _value * Pressure.ConstFootOfMercury; }
            set { _value = value / Pressure.ConstFootOfMercury; }
        }

        public double MillimetersOfMercury
        {
            get { return _value * Pressure.ConstMillimetersOfMercury; }
            set { _value = value / Pressure.ConstMillimetersOfMercury; }
        }

        public double InchesOfWater
        {
            get { return _value * Pressure.ConstInchesOfWater; }
            set { _value = value / Pressure.ConstInchesOfWater; }
        }

        public double FootOfWater
        {
            get { return _value * Pressure.ConstFootOfWater; }
            set { _value = value / Pressure.ConstFootOfWater; }
        }

        /// <summary>
        /// Example: 1 bar reads as 14.5037743897 psi, and writing 29.0075487794 psi stores 2 bar.
        /// </summary>
        public double PoundsPerSquareInch
        {
            get { return _value * Pressure.ConstPoundsPerSquareInch; }
            set { _value = value / Pressure.ConstPoundsPerSquareInch; }
        }

        public double PoundsPerSquareFoot
        {
            get { return _value * Pressure.ConstPoundsPerSquareFoot; }
            set { _value = value / Pressure.ConstPoundsPerSquareFoot; }
        }

        public double TonsUKPerSquareFoot
        {
            get { return _value * Pressure.ConstTonsUKPerSquareFoot; }
            set { _value = value / Pressure.ConstTonsUKPerSquareFoot; }
        }

        public double TonsUSPerSquareFoot
        {
            get { return _value * Pressure.ConstTonsUSPerSquareFoot; }
            set { _value = value / Pressure.ConstTonsUSPerSquareFoot; }
        }

        public double KiloPascals
        {
            get { return _value * Pressure.ConstKiloPascals; }
            set { _value = value / Pressure.ConstKiloPascals; }
        }

        public double HektoPascal
        {
            get { return _value * Pressure.ConstHektoPascal; }
            set { _value = value / Pressure.ConstHektoPascal; }
        }

        public double MegaPascals
        {
            get { return _value * Pressure.ConstMegaPascals; }
            set { _value = value / Pressure.ConstMegaPascals; }
        }

        public double MillimetersOfWater
        {
            get { return _value * Pressure.ConstMillimetersOfWater; }
            set { _value = value / Pressure.ConstMillimetersOfWater; }
        }

        public double CentimetersOfWater
        {
            get { return _value * Pressure.ConstCentimetersOfWater; }
            set { _value = value / Pressure.ConstCentimetersOfWater; }
        }

        public double MetersOfWater
        {
            get { return _value * Pressure.ConstMetersOfWater; }
            set { _value = value / Pressure.ConstMetersOfWater; }
        }

        public double KgPerSquareCentimeter
        {
            get { return _value * Pressure.ConstKgPerSquareCentimeter; }
            set { _value = value / Pressure.ConstKgPerSquareCentimeter; }
        }

        /// <summary>
        /// Uses the derived factor, so it always reads one thousandth of KgPerSquareCentimeter.
        /// </summary>
        public double TonnesPerSquareCentimeter
        {
            get { return _value * Pressure.ConstTonnesPerSquareCentimeter; }
            set { _value = value / Pressure.ConstTonnesPerSquareCentimeter; }
        }

        public double NewtonsPerSquareCentimeter
        {
            get { return _value * Pressure.ConstNewtonsPerSquareCentimeter; }
            set { _value = value / Pressure.ConstNewtonsPerSquareCentimeter; }
        }

        public double NewtonsPerSquareMeter
        {
            get { return _value * Pressure.ConstNewtonsPerSquareMeter; }
            set { _value = value / Pressure.ConstNewtonsPerSquareMeter; }
        }

        public double KiloNewtonsPerSquareMeter
        {
            get { return _value * Pressure.ConstKiloNewtonsPerSquareMeter; }
            set { _value = value / Pressure.ConstKiloNewtonsPerSquareMeter; }
        }

        public double Torr
        {
            get { return _value * Pressure.ConstTorr; }
            set { _value = value / Pressure.ConstTorr; }
        }

        public double MilliTorr
        {
            get { return _value * Pressure.ConstMilliTorr; }
            set { _value = value / Pressure.ConstMilliTorr; }
        }
        #endregion

        #region To-string members
        /// <summary>
        /// Chooses the unit from a text token and formats the converted number with the provider's
        /// general format, so there is no precision control. The token is matched with
        /// string.Equals, which is ordinal and case-sensitive: "Bar" or "PSI" match nothing and
        /// fall through to plain number formatting.
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // A null format skips every token and reaches the final line, which returns the bare
            // bar number in general format.
            if (format != null)
            {
                // Example: 1.5 bar with "bar" and the invariant culture gives "1.5 bar". The
                // number is turned into a string first, so string.Format only inserts text.
                if (format.Equals("bar"))
                    return string.Format("{0} bar", this.Bar.ToString(formatProvider));

                // "mbar" and "mb" both read Millibar and differ only in the label they write.
                if (format.Equals("mbar"))
                    return string.Format("{0} mbar", this.Millibar.ToString(formatProvider));

                if (format.Equals("mb"))
                    return string.Format("{0} mb", this.Millibar.ToString(formatProvider));

                if (format.Equals("psi"))
                    return string.Format("{0} psi", this.PoundsPerSquareInch.ToString(formatProvider));

                if (format.Equals("psf"))
                    return string.Format("{0} psf", this.PoundsPerSquareFoot.ToString(formatProvider));

                if (format.Equals("Pa"))
                    return string.Format("{0} Pa", this.Pascal.ToString(formatProvider));

                if (format.Equals("hPa"))
                    return string.Format("{0} hPa", this.HektoPascal.ToString(formatProvider));

                if (format.Equals("kPa"))
                    return string.Format("{0} kPa", this.KiloPascals.ToString(formatProvider));

                if (format.Equals("MPa"))
                    return string.Format("{0} MPa", this.MegaPascals.ToString(formatProvider));

                // "kg", "kg/cm" and "kg/cm²" are aliases: all three read KgPerSquareCentimeter and
                // write the label "kg/cm²".
                if (format.Equals("kg"))
                    return string.Format("{0} kg/cm²", this.KgPerSquareCentimeter.ToString(formatProvider));

                if (format.Equals("kg/cm"))
                    return string.Format("{0} kg/cm²", this.KgPerSquareCentimeter.ToString(formatProvider));

                if (format.Equals("kg/cm²"))
                    return string.Format("{0} kg/cm²", this.KgPerSquareCentimeter.ToString(formatProvider));

                // "N/cm²" and "N/cm" both produce the "N/cm²" label, as "N/m" and "N/m²" both
                // produce "N/m²", and "kN/m²" and "kN/m" both produce "kN/m²".
                if (format.Equals("N/cm²"))
                    return string.Format("{0} N/cm²", this.NewtonsPerSquareCentimeter.ToString(formatProvider));

                if (format.Equals("N/cm"))
                    return string.Format("{0} N/cm²", this.NewtonsPerSquareCentimeter.ToString(formatProvider));

                if (format.Equals("N/m"))
                    return string.Format("{0} N/m²", this.NewtonsPerSquareMeter.ToString(formatProvider));

                if (format.Equals("N/m²"))
                    return string.Format("{0} N/m²", this.NewtonsPerSquareMeter.ToString(formatProvider));

                if (format.Equals("kN/m²"))
                    return string.Format("{0} kN/m²", this.KiloNewtonsPerSquareMeter.ToString(formatProvider));

                if (format.Equals("kN/m"))
                    return string.Format("{0} kN/m²", this.KiloNewtonsPerSquareMeter.ToString(formatProvider));

                if (format.Equals("atm"))
                    return string.Format("{0} atm", this.Atmosphere.ToString(formatProvider));

                if (format.Equals("mmH2O"))
                    return string.Format("{0} mmH2O", this.MillimetersOfWater.ToString(formatProvider));

                if (format.Equals("cmH2O"))
                    return string.Format("{0} cmH2O", this.CentimetersOfWater.ToString(formatProvider));

                if (format.Equals("mH2O"))
                    return string.Format("{0} mH2O", this.MetersOfWater.ToString(formatProvider));

                if (format.Equals("inH2O"))
                    return string.Format("{0} inH2O", this.InchesOfWater.ToString(formatProvider));

                if (format.Equals("ftH2O"))
                    return string.Format("{0} ftH2O", this.FootOfWater.ToString(formatProvider));

                if (format.Equals("mmHg"))
                    return string.Format("{0} mmHg", this.MillimetersOfMercury.ToString(formatProvider));

                if (format.Equals("inHg"))
                    return string.Format("{0} inHg", this.InchesOfMercury.ToString(formatProvider));

                if (format.Equals("ftHg"))
                    return string.Format("{0} ftHg", this.FootOfMercury.ToString(formatProvider));

                if (format.Equals("torr"))
                    return string.Format("{0} torr", this.Torr.ToString(formatProvider));

                if (format.Equals("mtorr"))
                    return string.Format("{0} mtorr", this.MilliTorr.ToString(formatProvider));
            }
            // Any token not matched above is passed to double.ToString as a numeric format string
            // on the bar value, with no unit label. For example, "F2" on 1.5 bar gives "1.50".
            return _value.ToString(format, formatProvider);
        }

        /// <summary>
        /// Chooses the unit from the enum and always appends a label, formatting the number with
        /// the provider's general format. An enum value without a case reaches default and throws
        /// ArgumentException. The tonf/ft² and tf/cm² labels come only from this method, because
        /// the token overload has no tokens for those units.
        /// </summary>
        public string ToString(PressureUnit pressureUnit, IFormatProvider formatProvider)
        {
            string value = null;
            switch (pressureUnit)
            {
                case PressureUnit.Millibar: value = string.Format("{0} mbar", this.Millibar.ToString(formatProvider)); break;
                case PressureUnit.Bar: value = string.Format("{0} bar", this.Bar.ToString(formatProvider)); break;
                case PressureUnit.Pascal: value = string.Format("{0} Pa", this.Pascal.ToString(formatProvider)); break;
                case PressureUnit.Atmosphere: value = string.Format("{0} atm", this.Atmosphere.ToString(formatProvider)); break;
                case PressureUnit.InchesOfMercury: value = string.Format("{0} inHg", this.InchesOfMercury.ToString(formatProvider)); break;
                case PressureUnit.MillimetersOfMercury: value = string.Format("{0} mmHg", this.MillimetersOfMercury.ToString(formatProvider)); break;
                case PressureUnit.InchesOfWater: value = string.Format("{0} inH2O", this.InchesOfWater.ToString(formatProvider)); break;
                case PressureUnit.FootOfWater: value = string.Format("{0} ftH2O", this.FootOfWater.ToString(formatProvider)); break;
                case PressureUnit.PoundsPerSquareInch: value = string.Format("{0} psi", this.PoundsPerSquareInch.ToString(formatProvider)); break;
                case PressureUnit.PoundsPerSquareFoot: value = string.Format("{0} psf", this.PoundsPerSquareFoot.ToString(formatProvider)); break;
                case PressureUnit.KiloPascals: value = string.Format("{0} kPa", this.KiloPascals.ToString(formatProvider)); break;
                case PressureUnit.HektoPascal: value = string.Format("{0} hPa", this.HektoPascal.ToString(formatProvider)); break;
                case PressureUnit.MegaPascals: value = string.Format("{0} MPa", this.MegaPascals.ToString(formatProvider)); break;
                case PressureUnit.MillimetersOfWater: value = string.Format("{0} mmH2O", this.MillimetersOfWater.ToString(formatProvider)); break;
                case PressureUnit.KgPerSquareCentimeter: value = string.Format("{0} kg/cm²", this.KgPerSquareCentimeter.ToString(formatProvider)); break;
                case PressureUnit.NewtonsPerSquareCentimeter: value = string.Format("{0} N/cm²", this.NewtonsPerSquareCentimeter.ToString(formatProvider)); break;
                case PressureUnit.NewtonsPerSquareMeter: value = string.Format("{0} N/m²", this.NewtonsPerSquareMeter.ToString(formatProvider)); break;
                case PressureUnit.KiloNewtonsPerSquareMeter: value = string.Format("{0} kN/m2", this.KiloNewtonsPerSquareMeter.ToString(formatProvider)); break;
                case PressureUnit.Torr: value = string.Format("{0} torr", this.Torr.ToString(formatProvider)); break;
                case PressureUnit.MilliTorr: value = string.Format("{0} mtorr", this.MilliTorr.ToString(formatProvider)); break;
                case PressureUnit.TonsUKPerSquareFoot: value = string.Format("{0} UK tonf/ft²", this.TonsUKPerSquareFoot.ToString(formatProvider)); break;
                case PressureUnit.TonsUSPerSquareFoot: value = string.Format("{0} US tonf/ft²", this.TonsUSPerSquareFoot.ToString(formatProvider)); break;
                case PressureUnit.TonnesPerSquareCentimeter: value = string.Format("{0} tf/cm²", this.TonnesPerSquareCentimeter.ToString(formatProvider)); break;
                case PressureUnit.FootOfMercury: value = string.Format("{0} ftHg", this.FootOfMercury.ToString(formatProvider)); break;
                case PressureUnit.CentimetersOfWater: value = string.Format("{0} cmH2O", this.CentimetersOfWater.ToString(formatProvider)); break;
                case PressureUnit.MetersOfWater: value = string.Format("{0} mH2O", this.MetersOfWater.ToString(formatProvider)); break;
                default:
                    throw new ArgumentException("Unknow pressure type", "pressureUnit");
            }
            if ((value == null) || (value.Length <= 0))
                return _value.ToString(null, formatProvider);
            else
                return value;
        }

        /// <summary>
        /// Returns only the converted number, with no unit label, formatted with the caller's
        /// numeric format string and always the invariant culture, so the decimal separator is '.'.
        /// Example: 1.5 bar with Millibar and "F1" gives "1500.0". Unknown enum values throw
        /// ArgumentException.
        /// </summary>
        public string ToString(PressureUnit pressureUnit, string format)
        {
            string value = null;
            switch (pressureUnit)
            {
                case PressureUnit.Millibar: value = this.Millibar.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.Bar: value = this.Bar.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.Pascal: value = this.Pascal.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.Atmosphere: value = this.Atmosphere.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.InchesOfMercury: value = this.InchesOfMercury.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.MillimetersOfMercury: value = this.MillimetersOfMercury.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.InchesOfWater: value = this.InchesOfWater.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.FootOfWater: value = this.FootOfWater.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.PoundsPerSquareInch: value = this.PoundsPerSquareInch.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.PoundsPerSquareFoot: value = this.PoundsPerSquareFoot.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.KiloPascals: value = this.KiloPascals.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.HektoPascal: value = this.HektoPascal.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.MegaPascals: value = this.MegaPascals.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.MillimetersOfWater: value = this.MillimetersOfWater.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.KgPerSquareCentimeter: value = this.KgPerSquareCentimeter.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.NewtonsPerSquareCentimeter: value = this.NewtonsPerSquareCentimeter.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.NewtonsPerSquareMeter: value = this.NewtonsPerSquareMeter.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.KiloNewtonsPerSquareMeter: value = this.KiloNewtonsPerSquareMeter.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.Torr: value = this.Torr.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.MilliTorr: value = this.MilliTorr.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.TonsUKPerSquareFoot: value = this.TonsUKPerSquareFoot.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.TonsUSPerSquareFoot: value = this.TonsUSPerSquareFoot.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.TonnesPerSquareCentimeter: value = this.TonnesPerSquareCentimeter.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.FootOfMercury: value = this.FootOfMercury.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.CentimetersOfWater: value = this.CentimetersOfWater.ToString(format, CultureInfo.InvariantCulture); break;
                case PressureUnit.MetersOfWater: value = this.MetersOfWater.ToString(format, CultureInfo.InvariantCulture); break;
                default:
                    throw new ArgumentException("Unknow pressure type", "pressureUnit");
            }
            if ((value == null) || (value.Length <= 0))
                return _value.ToString(null, CultureInfo.InvariantCulture);
            else
                return value;
        }

        /// <summary>
        /// Always writes the bar label in invariant culture whatever the current culture is: 1.5
        /// bar becomes "1.5 bar".
        /// </summary>
        public override string ToString()
        {
            return this.ToString("bar", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Fixes the invariant culture, so a token like "psi" writes '.' decimals on every machine.
        /// </summary>
        public string ToString(string format)
        {
            return this.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Passes a null format, so the result is the bare bar number with no label, formatted by
        /// the provider: a culture with comma decimals renders 1.5 bar as "1,5".
        /// </summary>
        public string ToString(IFormatProvider formatProvider)
        {
            return this.ToString(null, formatProvider);
        }
        #endregion

        #region Parse members
        /// <summary>
        /// The default styles accept surrounding whitespace, a leading sign, a decimal point, group
        /// separators and an exponent. With a null provider, double.Parse uses the current culture.
        /// </summary>
        public static Pressure Parse(string s)
        {
            return Parse(s, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, null);
        }

        /// <summary>
        /// Same default styles as the single-argument overload, but the caller's provider sets the
        /// separators.
        /// </summary>
        public static Pressure Parse(string s, IFormatProvider fp)
        {
            return Parse(s, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, fp);
        }

        /// <summary>
        /// Uses the caller's styles with the current culture.
        /// </summary>
        public static Pressure Parse(string s, NumberStyles style)
        {
            return Parse(s, style, null);
        }

        public static Pressure Parse(string s, NumberStyles styles, IFormatProvider provider)
        {
            // Null input is rejected before any trimming or suffix checks run.
            if (s == null)
                throw new ArgumentNullException();
            
            // The result starts at zero bar, and exactly one branch below assigns it before it is
            // returned.
            Pressure d = new Pressure();

            // The suffix test runs on a copy trimmed of trailing whitespace. The last occurrence
            // of the label is then removed from the untrimmed string, and the whitespace left
            // behind is accepted by the white-space styles. Example: "14.5037743897 psi " loses
            // "psi", parses as 14.5037743897 and is stored as 1 bar. Labels are checked
            // case-sensitively in the order bar, psi, kg, and text with no recognized label is
            // parsed whole as bar, so any other label makes double.Parse throw FormatException.
            if (s.TrimEnd(null).EndsWith("bar"))
                d.Bar = double.Parse(s.Remove(s.LastIndexOf("bar"), 3), styles, provider);

            else if (s.TrimEnd(null).EndsWith("psi"))
                d.PoundsPerSquareInch = double.Parse(s.Remove(s.LastIndexOf("psi"), 3), styles, provider);

            else if (s.TrimEnd(null).EndsWith("kg"))
                d.KgPerSquareCentimeter = double.Parse(s.Remove(s.LastIndexOf("kg"), 2), styles, provider);

            else
                d.Bar = double.Parse(s, styles, provider);

            return d;
        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// A null argument returns 1, so null sorts before every pressure. Ordering uses
        /// double.CompareTo on the bar values, which places NaN below all other values and treats
        /// NaN as equal to NaN, unlike the &lt; and &gt; operators.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;

            // This holds only for a boxed Pressure. A boxed double or any other type throws
            // ArgumentException instead of being compared numerically.
            if (obj is Pressure)
            {
                Pressure d = (Pressure)obj;
                return _value.CompareTo(d.Bar);
            }
            else
                throw new ArgumentException("object is not a Pressure");
        }
        #endregion

        /// <summary>
        /// The hash is the bar value truncated toward zero: 1.9 and 1.2 bar both hash to 1, and
        /// -0.5 bar hashes to 0. Equal values still hash alike, because Equals needs identical bar
        /// values.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)_value;
        }

        /// <summary>
        /// True for infinity of either sign. The two methods that follow test one sign each.
        /// </summary>
        public static bool IsInfinity(Pressure p)
        {
            return double.IsInfinity(p.Bar);
        }

        public static bool IsNegativeInfinity(Pressure p)
        {
            return double.IsNegativeInfinity(p.Bar);
        }

        public static bool IsPositiveInfinity(Pressure p)
        {
            return double.IsPositiveInfinity(p.Bar);
        }

        /// <summary>
        /// Needed because NaN is never equal to itself through == or Equals.
        /// </summary>
        public static bool IsNaN(Pressure a)
        {
            return double.IsNaN(a.Bar);
        }

        #region Operators
        /// <summary>
        /// Only a boxed Pressure can match, because of the exact type check. The difference must be
        /// below double.Epsilon, the smallest positive double, and any two distinct doubles differ
        /// by at least that much, so only identical bar values compare equal (with +0 equal to -0).
        /// A value converted to another unit and back may differ in its last bit and so compare
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return (System.Math.Abs(Bar - ((Pressure)obj).Bar) < double.Epsilon);
        }

        /// <summary>
        /// Uses the same test as Equals, so it needs identical bar values, and a NaN operand gives
        /// false.
        /// </summary>
        public static bool operator ==(Pressure a, Pressure b)
        {
            return (System.Math.Abs(a.Bar - b.Bar) < double.Epsilon);
        }
        public static bool operator !=(Pressure a, Pressure b)
        {
            return (System.Math.Abs(a.Bar - b.Bar) > double.Epsilon);
        }
        /// <summary>
        /// Compares the raw bar values, so a NaN operand makes both &lt; and &gt; return false.
        /// </summary>
        public static bool operator <(Pressure a, Pressure b)
        {
            return (a.Bar < b.Bar);
        }
        public static bool operator >(Pressure a, Pressure b)
        {
            return (a.Bar > b.Bar);
        }
        /// <summary>
        /// Adds in bar and wraps the sum through FromBar. Example: 1 bar + FromMilliBar(500) = 1 +
        /// 0.5 = 1.5 bar. Results past double range become infinity.
        /// </summary>
        public static Pressure operator +(Pressure a, Pressure b)
        {
            return FromBar((a.Bar + b.Bar));
        }
        public static Pressure operator -(Pressure a, Pressure b)
        {
            // The result is not clamped, so it can be negative: 1 bar − 2 bar gives −1 bar.
            return FromBar((a.Bar - b.Bar));
        }
        /// <summary>
        /// Scales the bar value, and the operator is defined for both operand orders. Example: 2 ×
        /// 1.5 bar = 3 bar.
        /// </summary>
        public static Pressure operator *(Pressure a, double times)
        {
            return FromBar((a.Bar * times));
        }
        public static Pressure operator *(double times, Pressure a)
        {
            return FromBar((a.Bar * times));
        }
        public static Pressure operator /(double divisor, Pressure a)
        {
            return FromBar((a.Bar / divisor));
        }
        /// <summary>
        /// Divides under double rules, so a zero divisor gives infinity, or NaN for a zero
        /// pressure, rather than an exception.
        /// </summary>
        public static Pressure operator /(Pressure a, double divisor)
        {
            return FromBar((a.Bar / divisor));
        }
        #endregion

        #region Static From-Member constructors
        #region Pressure Properties

 
        /// <summary>
        /// Starts from the default zero and assigns through the Bar setter, which stores the
        /// argument unchanged.
        /// </summary>
        public static Pressure FromBar(double bar)
        {
            Pressure d = new Pressure(); d.Bar = bar;
            return d;
        }

        /// <summary>
        /// Divides by the millibar factor: FromMilliBar(1500) stores 1500 / 1000 = 1.5 bar.
        /// </summary>
        public static Pressure FromMilliBar(double millibar)
        {
            Pressure d = new Pressure(); d.Millibar = millibar;
            return d;
        }

        /// <summary>
        /// Example: FromPascal(101325) stores 101325 / 100000 = 1.01325 bar.
        /// </summary>
        public static Pressure FromPascal(double pascal)
        {
            Pressure d = new Pressure(); d.Pascal = pascal;
            return d;
        }

        /// <summary>
        /// Example: FromAtmosphere(1) stores 1 / 0.986923 ≈ 1.01325 bar.
        /// </summary>
        public static Pressure FromAtmosphere(double atmosphere)
        {
            Pressure d = new Pressure(); d.Atmosphere = atmosphere;
            return d;
        }

        public static Pressure FromInchesOfMercury(double inchesOfMercury)
        {
            Pressure d = new Pressure(); d.InchesOfMercury = inchesOfMercury;
            return d;
        }

        public static Pressure FromFootOfMercury(double footOfMercury)
        {
            Pressure d = new Pressure(); d.FootOfMercury = footOfMercury;
            return d;
        }

        public static Pressure FromMillimetersOfMercury(double millimetersOfMercury)
        {
            Pressure d = new Pressure(); d.MillimetersOfMercury = millimetersOfMercury;
            return d;
        }

        public static Pressure FromInchesOfWater(double inchesOfWater)
        {
            Pressure d = new Pressure(); d.InchesOfWater = inchesOfWater;
            return d;
        }

        public static Pressure FromFootOfWater(double footOfWater)
        {
            Pressure d = new Pressure(); d.FootOfWater = footOfWater;
            return d;
        }

        /// <summary>
        /// Example: FromPoundsPerSquareInch(14.5037743897) stores exactly 1 bar, because the
        /// argument equals the factor.
        /// </summary>
        public static Pressure FromPoundsPerSquareInch(double poundsPerSquareInch)
        {
            Pressure d = new Pressure(); d.PoundsPerSquareInch = poundsPerSquareInch;
            return d;
        }

        public static Pressure FromPoundsPerSquareFoot(double poundsPerSquareFoot)
        {
            Pressure d = new Pressure(); d.PoundsPerSquareFoot = poundsPerSquareFoot;
            return d;
        }

        public static Pressure FromTonsUKPerSquareFoot(double tonsUKPerSquareFoot)
        {
            Pressure d = new Pressure(); d.TonsUKPerSquareFoot = tonsUKPerSquareFoot;
            return d;
        }

        public static Pressure FromTonsUSPerSquareFoot(double tonsUSPerSquareFoot)
        {
            Pressure d = new Pressure(); d.TonsUSPerSquareFoot = tonsUSPerSquareFoot;
            return d;
        }

        public static Pressure FromKiloPascals(double kiloPascals)
        {
            Pressure d = new Pressure(); d.KiloPascals = kiloPascals;
            return d;
        }

        public static Pressure FromHektoPascal(double hektoPascal)
        {
            Pressure d = new Pressure(); d.HektoPascal = hektoPascal;
            return d;
        }

        /// <summary>
        /// The factor is 0.1, so FromMegaPascals(0.5) stores 0.5 / 0.1 = 5 bar.
        /// </summary>
        public static Pressure FromMegaPascals(double megaPascals)
        {
            Pressure d = new Pressure(); d.MegaPascals = megaPascals;
            return d;
        }

        public static Pressure FromMillimetersOfWater(double millimetersOfWater)
        {
            Pressure d = new Pressure(); d.MillimetersOfWater = millimetersOfWater;
            return d;
        }

        public static Pressure FromCentimetersOfWater(double centimetersOfWater)
        {
            Pressure d = new Pressure(); d.CentimetersOfWater = centimetersOfWater;
            return d;
        }

        public static Pressure FromMetersOfWater(double metersOfWater)
        {
            Pressure d = new Pressure(); d.MetersOfWater = metersOfWater;
            return d;
        }

        public static Pressure FromKgPerSquareCentimeter(double kgPerSquareCentimeter)
        {
            Pressure d = new Pressure(); d.KgPerSquareCentimeter = kgPerSquareCentimeter;
            return d;
        }

        /// <summary>
        /// Divides by the derived factor of 0.001019716213: FromTonnesPerSquareCentimeter(1) stores
        /// about 980.665 bar.
        /// </summary>
        public static Pressure FromTonnesPerSquareCentimeter(double tonnesPerSquareCentimeter)
        {
            Pressure d = new Pressure(); d.TonnesPerSquareCentimeter = tonnesPerSquareCentimeter;
            return d;
        }

        public static Pressure FromNewtonsPerSquareCentimeter(double newtonsPerSquareCentimeter)
        {
            Pressure d = new Pressure(); d.NewtonsPerSquareCentimeter = newtonsPerSquareCentimeter;
            return d;
        }

        public static Pressure FromNewtonsPerSquareMeter(double newtonsPerSquareMeter)
        {
            Pressure d = new Pressure(); d.NewtonsPerSquareMeter = newtonsPerSquareMeter;
            return d;
        }

        public static Pressure FromKiloNewtonsPerSquareMeter(double kiloNewtonsPerSquareMeter)
        {
            Pressure d = new Pressure(); d.KiloNewtonsPerSquareMeter = kiloNewtonsPerSquareMeter;
            return d;
        }

        public static Pressure FromTorr(double torr)
        {
            Pressure d = new Pressure(); d.Torr = torr;
            return d;
        }

        public static Pressure FromMilliTorr(double milliTorr)
        {
            Pressure d = new Pressure(); d.MilliTorr = milliTorr;
            return d;
        }
        #endregion 
        #endregion

        #region IConvertible Members

        /// <summary>
        /// The IConvertible members convert the bar value and ignore the provider. Integer targets
        /// round through Convert to the nearest value, with ties to even, and throw
        /// OverflowException for NaN, infinity or values out of range, such as a negative bar value
        /// converted here.
        /// </summary>
        public ulong ToUInt64(IFormatProvider provider)
        {
            return Convert.ToUInt64(_value);
        }

        /// <summary>
        /// Convert.ToDecimal throws OverflowException for NaN, infinity or magnitudes beyond
        /// decimal range.
        /// </summary>
        public decimal ToDecimal(IFormatProvider provider)
        {
            return Convert.ToDecimal(_value);
        }

        public sbyte ToSByte(IFormatProvider provider)
        {
            return Convert.ToSByte(_value);
        }

        /// <summary>
        /// Returns the stored bar value unchanged.
        /// </summary>
        public double ToDouble(IFormatProvider provider)
        {
            return Convert.ToDouble(_value);
        }

        /// <summary>
        /// Covers every enum member, as ToString by unit does. Unknown values throw.
        /// </summary>
        public double ToDouble(PressureUnit pressureUnit)
        {
            double value;
            // Reads the unit property named by the case. A PressureUnit value with no case here
            // reaches default and throws ArgumentException, so a new unit needs a case here as
            // well as in both ToString switches.
            switch (pressureUnit)
            {
                case PressureUnit.Millibar: value = this.Millibar; break;
                case PressureUnit.Bar: value = this.Bar; break;
                case PressureUnit.Pascal: value = this.Pascal; break;
                case PressureUnit.Atmosphere: value = this.Atmosphere; break;
                case PressureUnit.InchesOfMercury: value = this.InchesOfMercury; break;
                case PressureUnit.MillimetersOfMercury: value = this.MillimetersOfMercury; break;
                case PressureUnit.InchesOfWater: value = this.InchesOfWater; break;
                case PressureUnit.FootOfWater: value = this.FootOfWater; break;
                case PressureUnit.PoundsPerSquareInch: value = this.PoundsPerSquareInch; break;
                case PressureUnit.PoundsPerSquareFoot: value = this.PoundsPerSquareFoot; break;
                case PressureUnit.TonsUKPerSquareFoot: value = this.TonsUKPerSquareFoot; break;
                case PressureUnit.TonsUSPerSquareFoot: value = this.TonsUSPerSquareFoot; break;
                case PressureUnit.KiloPascals: value = this.KiloPascals; break;
                case PressureUnit.HektoPascal: value = this.HektoPascal; break;
                case PressureUnit.MegaPascals: value = this.MegaPascals; break;
                case PressureUnit.MillimetersOfWater: value = this.MillimetersOfWater; break;
                case PressureUnit.KgPerSquareCentimeter: value = this.KgPerSquareCentimeter; break;
                case PressureUnit.TonnesPerSquareCentimeter: value = this.TonnesPerSquareCentimeter; break;
                case PressureUnit.NewtonsPerSquareCentimeter: value = this.NewtonsPerSquareCentimeter; break;
                case PressureUnit.NewtonsPerSquareMeter: value = this.NewtonsPerSquareMeter; break;
                case PressureUnit.KiloNewtonsPerSquareMeter: value = this.KiloNewtonsPerSquareMeter; break;
                case PressureUnit.Torr: value = this.Torr; break;
                case PressureUnit.MilliTorr: value = this.MilliTorr; break;
                default:
                    throw new ArgumentException("Unknow pressure type", "pressureUnit");
            }
            return value;
        }

        /// <summary>
        /// There is no meaningful date from a pressure, so this always throws InvalidCastException.
        /// </summary>
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new System.InvalidCastException();
        }

        /// <summary>
        /// Values beyond float range become float infinity, and small differences are lost to
        /// single precision.
        /// </summary>
        public float ToSingle(IFormatProvider provider)
        {
            return Convert.ToSingle(_value);
        }

        /// <summary>
        /// A nonzero bar value gives true and exactly zero gives false. NaN counts as nonzero, so
        /// it gives true.
        /// </summary>
        public bool ToBoolean(IFormatProvider provider)
        {
            return Convert.ToBoolean(_value);
        }

        /// <summary>
        /// Rounds to the nearest integer with ties to even: 2.5 bar gives 2 and 3.5 bar gives 4.
        /// </summary>
        public int ToInt32(IFormatProvider provider)
        {
            return Convert.ToInt32(_value);
        }

        public ushort ToUInt16(IFormatProvider provider)
        {
            return Convert.ToUInt16(_value);
        }

        public short ToInt16(IFormatProvider provider)
        {
            return Convert.ToInt16(_value);
        }

        public byte ToByte(IFormatProvider provider)
        {
            return Convert.ToByte(_value);
        }

        /// <summary>
        /// There is no char form of a pressure, so this always throws InvalidCastException.
        /// </summary>
        public char ToChar(IFormatProvider provider)
        {
            throw new System.InvalidCastException();
        }

        public long ToInt64(IFormatProvider provider)
        {
            return Convert.ToInt64(_value);
        }

        /// <summary>
        /// Reports Double to match the stored value, so Convert treats a Pressure as a double in
        /// bar.
        /// </summary>
        public TypeCode GetTypeCode()
        {
            return TypeCode.Double;
        }

        /// <summary>
        /// Converts the bar value as a boxed double, so the target type and the provider follow
        /// Convert.ChangeType rules for double.
        /// </summary>
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            return Convert.ChangeType(_value, conversionType, provider);
        }

        /// <summary>
        /// Like the other unsigned targets, negative bar values that do not round to zero throw
        /// OverflowException.
        /// </summary>
        public uint ToUInt32(IFormatProvider provider)
        {
            return Convert.ToUInt32(_value);
        }
        #endregion
    }
}
