namespace CALVENIA.WheelAlignmentReport
{
    public enum EnumLimitType
    {
        /// <summary>
        /// None is zero, so an unset limit type reads as None.
        /// </summary>
        None = 0,
        Equal,
        Over,
        Under
    }

    public interface ILimitType
    {
        string ToString();

        EnumLimitType LimitType { get; }

        bool Valid { get; }
        double Value { get; }
        string Min { get; }
        string Max { get; }
    }
}
