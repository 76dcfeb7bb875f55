/*
 * Declares a set of modes and an interface for stepping forward or backward, with flags saying
 * whether each step is possible and a property reporting the current mode.
 */
namespace CALVENIA.LaserAM
{
    /// <summary>
    /// Members take implicit values from zero in declaration order, so ViewData is 0 and ToeZero is
    /// 12.
    /// </summary>
    public enum LaserAMMode
    {
        ViewData,
        Measure,
        Adjust,
        MoreAngles,
        ToeRunOutInstruction,
        AdjustRearAxle,
        Twinsteer,
        TwinsteerAdjust,
        SteeringBox,
        TotalToeAxleDistance,
        TwinsteerWithoutPlay,
        TwinsteerAdjustWithoutPlay,
        ToeZero
    }

    interface INavigation
    {
        bool CanGoNext { get; }
        bool CanGoPrevious { get; }

        void Next();
        void Previous();

        LaserAMMode MyMode { get; }
    }
}
