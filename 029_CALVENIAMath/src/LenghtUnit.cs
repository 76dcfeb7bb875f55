using System;

namespace CALVENIA.Math
{
    /// <summary>
    /// Values follow declaration order from zero; append new units at the end to keep existing
    /// numbers.
    /// </summary>
    public enum LenghtUnit
    {
        Millimeter,
        Centimeter,
        Meter,
        Foot,
        Inch,
        NauticMile,
        Kilometer,
        Parsec,
        LightYear,
        AstronomicUnit,
        Mile,
        Furlong,
        Yard,
        Mil,
        Decimeter,
        Fractional_Inches,
    }
}
