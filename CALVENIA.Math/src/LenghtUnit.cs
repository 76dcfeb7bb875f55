/*
 * Lists length units as an enum whose sixteen distinct members take the values 0 to 15 by
 * position. The alias names after them each reuse one of those values.
 */
using System;

namespace CALVENIA.Math
{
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

        // Other names the callers use for the units above.
        mm = Millimeter, METRIC = Millimeter, cm = Centimeter, m = Meter, ft = Foot, inch = Inch,
        FractionalInches = Fractional_Inches, InchOrFraction = Fractional_Inches, NXS = Fractional_Inches,
        LineOrder = Fractional_Inches, _32nd = Fractional_Inches,
    }
}
