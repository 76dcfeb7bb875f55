/*
 * Lists the angle units that callers format, parse or label with. The first eleven members take
 * the values 0 to 10 by their position. The alias names after them each reuse one of those values,
 * so an alias compares equal to its target. Inserting or moving a member among the first eleven
 * renumbers every later member and every alias that points to it.
 */
using System;

namespace CALVENIA.Math
{
    public enum AngleUnit
    {
        /// <summary>
        /// This is the first member, so it has value 0 and is what default(AngleUnit) and an unset
        /// AngleUnit field hold.
        /// </summary>
        DegreesMinutes,
        DecimalDegrees,
        MillimeterMeter,
        InchFraction,
        Milliradians,
        Radians,
        DegreesMinutesSeconds,
        DegreesFraction,
        TwoDecimalDegrees,
        /// <summary>
        /// Slope in percent; camber in percent is shown in mm/m.
        /// </summary>
        Percent,
        /// <summary>
        /// Minutes of arc.
        /// </summary>
        Minutes,

        // The callers name the units above under these names as well. Where a name says little,
        // it stands for the unit its caller formats, parses or labels with it.
        DegreeMinutes = DegreesMinutes, DegreesAndMinutes = DegreesMinutes, DegreeMinute = DegreesMinutes,
        /// <summary>
        /// The aliases up to InchDecimal and DegreesAndDecimals all resolve to DegreesMinutes,
        /// value 0. Because an alias shares its target's value, a switch cannot list both as cases,
        /// and Enum.ToString on such a value may return any name that shares it.
        /// </summary>
        Degrees_Minutes = DegreesMinutes, degrees_minutes = DegreesMinutes, Dms = DegreesMinutes, DMS = DegreesMinutes,
        DegreeMinuteSecond = DegreesMinutes, DegreeMinuteSeconds = DegreesMinutes, Degree_Minute_Second = DegreesMinutes,
        DEGREES = DegreesMinutes, Decimal = DegreesMinutes, Graders = DegreesMinutes, MillimetersPerRim = DegreesMinutes,
        InchDecimal = DegreesMinutes, DegreesAndDecimals = DegreesMinutes,
        /// <summary>
        /// From here on, the aliases resolve in turn to values 1 through 10, in the same order as
        /// the members above.
        /// </summary>
        Degrees = DecimalDegrees, Degree = DecimalDegrees, DecimalDegree = DecimalDegrees, decimal_degrees = DecimalDegrees,
        deg = DecimalDegrees, GRADE = DecimalDegrees, Grad = DecimalDegrees, DecimalSecond = DecimalDegrees,
        MillimetersPerMeter = MillimeterMeter, MillimeterPerMeter = MillimeterMeter, MilimeterPerMeter = MillimeterMeter,
        MilimetersPerMeter = MillimeterMeter, MillimetersPerMeters = MillimeterMeter, mm_per_m = MillimeterMeter,
        MM_PER_M = MillimeterMeter, MilPerMeter = MillimeterMeter, MMMeter = MillimeterMeter, MM = MillimeterMeter,
        Millimeter = MillimeterMeter, Millimeters = MillimeterMeter, Milimeters = MillimeterMeter, Milimeters10 = MillimeterMeter,
        MilliInCh = MillimeterMeter, DecimalPercent = MillimeterMeter, Degree_DM = MillimeterMeter,
        MetricDegreesToTenth = MillimeterMeter, Mgrad = MillimeterMeter, NATOMils = MillimeterMeter,
        MilithOfDegrees = MillimeterMeter, deg_thousandth = MillimeterMeter,
        InchFractions = InchFraction, FractionalInches = InchFraction, INCH_PER_INCH = InchFraction,
        MultipleToeFormat = InchFraction, DecimalROW = InchFraction, Inch = InchFraction, Turn = InchFraction,
        InchPerFeet = InchFraction, InchDiameter = InchFraction, DecimalInches = InchFraction,
        ArchitecturalMils = InchFraction, MillimeterPerMeterTHEIS = InchFraction,
        MRad = Milliradians, DecimalMilliradians = Milliradians,
        Radian = Radians,
        SexodecimalAngle = DegreesMinutesSeconds, Dwayne = DegreesMinutesSeconds,
        FractionalDegrees = DegreesFraction, DegreeDecimalFraction = DegreesFraction, DecimalFraction = DegreesFraction,
        NearestFractionRatio = DegreesFraction, MixedDegree = DegreesFraction, DecimalMinute = DegreesFraction,
        TenthDegreesFraction = DegreesFraction, FractionsOfAnInchMeteric = DegreesFraction, Quarters = DegreesFraction,
        deg_dec = TwoDecimalDegrees,
        /// <summary>
        /// Both names on this line resolve to Percent, value 9.
        /// </summary>
        Pro = Percent, Millimeter100 = Percent,
        ArcMinute = Minutes, MinutesOfArc = Minutes,
    }
}
