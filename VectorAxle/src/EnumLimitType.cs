namespace CALVENIA.Types
{
    /// <summary>
    /// How a value lies against its limits. The value boxes colour None, Equal, Over and Under; the other names are
    /// what callers (031, 037) call the same four results.
    /// </summary>
    public enum EnumLimitType
    {
        None = 0,
        Equal,
        Over,
        Under,

        NotDefined = None, NotLimited = None, Unknown = None,
        AsAccepted = Equal, Approved = Equal, InLimit = Equal,
        BiggerThanAccepted = Over, LimitedBefore = Over, OutOfLimit = Over,
        SmallerThanAccepted = Under, LimitedAfter = Under, UnderLimit = Under,
        // The camera aligner's (031) names for the same results.
        Invalid = None, NOT_VALID = None, NoLimit = None, Within = Equal, Ok = Equal, OK = Equal, Good = Equal,
        Higher = Over, TooHigh = Over, OVER = Over, BadMax = Over, Lower = Under, TooLow = Under, UNDER = Under, BadMin = Under
    }

    /// <summary>
    /// Which values a value box shows.
    /// </summary>
    public enum ValueModeType
    {
        BeforeAndAfter,
        Before,
        After
    }
}
