using System;

namespace CALVENIA.Math
{
    /// <summary>
    /// Members carry implicit values from zero in declaration order, so reordering changes stored
    /// or cast values.
    /// </summary>
    public enum AngleUnit
    {
        DegreesMinutes,
        DecimalDegrees,
        MillimeterMeter,
        InchFraction,
        Milliradians,
        Radians,
        DegreesMinutesSeconds,
        DegreesFraction,
        TwoDecimalDegrees,
    }
}
