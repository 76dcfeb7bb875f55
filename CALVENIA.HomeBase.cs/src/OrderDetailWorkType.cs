/*
 * Kinds of work an order detail holds, with explicit numbers 0 to 6, so reordering members keeps
 * stored values.
 */
namespace CALVENIA.HomeBase.cs
{
    public enum OrderDetailWorkType
    {
        RepairWork = 0,
        ModificationWork = 1,
        TruckAlignerWork = 2,
        SpeedAlignerWork = 3,
        LaserAMWork = 4,
        FrameWork = 5,
        TireWork = 6
    }
}
