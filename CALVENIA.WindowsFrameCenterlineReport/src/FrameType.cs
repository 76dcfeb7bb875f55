using Current = CALVENIA.HomeBase.cs.FrameType;

namespace CALVENIA.WindowsFrameCenterlineReport
{
    /// <summary>
    /// The frame type names this report's code uses for the stored VehicleCriteria.FrameType, an older
    /// naming than CALVENIA.HomeBase.cs.FrameType; each stands for the outline it draws. The single
    /// main frame matches no current type and carries a number no frame has.
    /// </summary>
    static class FrameType
    {
        public const int SlantBedMachine = (int)Current.YShaped;
        public const int HeavyDutyMachine = (int)Current.Straight;
        public const int TwoBearingMachine = (int)Current.Combined;
        public const int HeavyDutySingleMainFrameMachine = 100;
    }
}
