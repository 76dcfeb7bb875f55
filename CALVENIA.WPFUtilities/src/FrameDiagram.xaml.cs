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
        RightRear,

        // The other names callers use for the same corners; the front is the low distance and the
        // upper side of the diagram.
        FL = LeftFront,
        FR = RightFront,
        RL = LeftRear,
        RR = RightRear,
        LeftLow = LeftFront,
        RightLow = RightFront,
        LeftHigh = LeftRear,
        RightHigh = RightRear,
        uppperLeft = LeftFront,
        upperRight = RightFront,
        lowerLeft = LeftRear,
        lowerRight = RightRear
    }
}
