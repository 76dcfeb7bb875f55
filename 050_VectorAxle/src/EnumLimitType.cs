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
        SmallerThanAccepted = Under, LimitedAfter = Under, UnderLimit = Under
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
