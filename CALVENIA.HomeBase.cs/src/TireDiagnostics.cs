/*
 * Tire diagnosis codes with three distinct values, 0 to 2, and None as the default.
 */
namespace CALVENIA.HomeBase.cs
{
    public enum TireDiagnostics
    {
        None = 0,
        Misalignment = 1,
        InflationIssue = 2,

        // Other names callers use for the same values.
        WheelAlignment = Misalignment,
        /// <summary>
        /// Each alias shares its target's value, so ToString may return any alias name and
        /// comparisons cannot tell aliases apart.
        /// </summary>
        WheelAlign = Misalignment,
        WheelAlignmentSuggested = Misalignment,
        TWS = Misalignment,
        BALANCE = Misalignment,
        TirePressure = InflationIssue,
        LowPressure = InflationIssue,
        TPMS = InflationIssue,
        INFLATION = InflationIssue
    }
}
