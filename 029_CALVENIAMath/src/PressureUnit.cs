using System;

namespace CALVENIA.Math
{
    /// <summary>
    /// Implicit values count up from zero in listed order; inserting a member shifts every later
    /// unit's number.
    /// </summary>
    public enum PressureUnit
    {
        Millibar,
        Bar,
        Pascal,
        Atmosphere,
        InchesOfMercury,
        FootOfMercury,
        MillimetersOfMercury,
        InchesOfWater,
        FootOfWater,
        PoundsPerSquareInch,
        PoundsPerSquareFoot,
        TonsUKPerSquareFoot,
        TonsUSPerSquareFoot,
        KiloPascals,
        HektoPascal,
        MegaPascals,
        MillimetersOfWater,
        CentimetersOfWater,
        MetersOfWater,
        KgPerSquareCentimeter,
        TonnesPerSquareCentimeter,
        NewtonsPerSquareCentimeter,
        NewtonsPerSquareMeter,
        KiloNewtonsPerSquareMeter,
        Torr,
        MilliTorr,
    }
}
