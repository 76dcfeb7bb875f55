/*
 * Lists pressure units as an enum whose primary members take implicit values from zero, followed
 * by alias names that reuse those values. Because aliases share a value with their target,
 * formatting a value as text may give either name.
 */
using System;

namespace CALVENIA.Math
{
    /// <summary>
    /// Implicit values count up from zero in listed order; inserting a member shifts every later
    /// unit's number.
    /// </summary>
    public enum PressureUnit
    {
        /// <summary>
        /// Millibar is 0, so default(PressureUnit) and any unset field of this type read as
        /// Millibar.
        /// </summary>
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
        /// <summary>
        /// MilliTorr is the last implicit member, with value 25, so a new unit appended after it
        /// gets 26.
        /// </summary>
        MilliTorr,

        // Other names the callers use for the units above.
        Kilopascal = KiloPascals, Hectopascal = HektoPascal, Megapascal = MegaPascals, InchOfMercury = InchesOfMercury,
        KilogramsForcePerSquareCentimeter = KgPerSquareCentimeter, TonnesForcePerSquareCentimeter = TonnesPerSquareCentimeter,
        KilonewtonsPerSquareMeter = KiloNewtonsPerSquareMeter,
        bar = Bar, hPa = HektoPascal, kPa = KiloPascals, psi = PoundsPerSquareInch, psf = PoundsPerSquareFoot,
        Ncm2 = NewtonsPerSquareCentimeter, N_m2 = NewtonsPerSquareMeter, Kgcm2 = KgPerSquareCentimeter, ftH2O = FootOfWater,
        ftHg = FootOfMercury, torr = Torr, atm = Atmosphere, kN_m2 = KiloNewtonsPerSquareMeter,
        /// <summary>
        /// Enum.Parse is case-sensitive by default, so these upper-case spellings let both letter
        /// cases parse.
        /// </summary>
        BAR = Bar, HPA = HektoPascal, KPA = KiloPascals, LB_SQ_INCH = PoundsPerSquareInch, LB_SQ_FOOT = PoundsPerSquareFoot,
        N_SQ_CM = NewtonsPerSquareCentimeter, N_SQ_M = NewtonsPerSquareMeter, KG_SQ_CM = KgPerSquareCentimeter,
        FT_H2O = FootOfWater, FT_HG = FootOfMercury, TORR = Torr, ATM = Atmosphere, KN_SQ_M = KiloNewtonsPerSquareMeter,
    }
}
