/*
 * Shared shape of a measured value and its limits; ToeAngleContainerText and the row counts read
 * Valid to decide what shows.
 */
using CALVENIA.Types;

namespace CALVENIA.WheelAlignmentReport
{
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
