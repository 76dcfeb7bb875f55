namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// Frame corners, one per front or rear corner on each side.
    /// </summary>
    public enum FrameCorner
    {
        LeftFront,
        RightFront,
        LeftRear,
        RightRear
    }
}
