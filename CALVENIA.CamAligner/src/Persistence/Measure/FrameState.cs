using CALVENIA.HomeBase.cs;

namespace CALVENIA.CamAligner.Persistence.Measure
{
    /// <summary>
    /// The adjustment numbers IFrames takes for a frame measured before or after adjustment.
    /// </summary>
    public static class FrameState
    {
        public const int Before = (int)AdjustmentType.BeforeAdjustment;
        public const int After = (int)AdjustmentType.AfterAdjustment;
    }
}
