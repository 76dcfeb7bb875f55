using CALVENIA.WPFUtilities;

/// <summary>
/// Summary description for TwistFramePoint
/// </summary>
public class TwistFramePoint
{
    #region Private variables
    /// <summary>
    /// The specific corner of the frame
    /// </summary>
    private FrameCorner frameCorner;

    /// <summary>
    /// the zoom level on the map
    /// </summary>
    private double scaleValue;
    #endregion

    #region Public Methods and Properties
    /// <summary>
    /// The constructor for a twist frame point
    /// </summary>
    /// <param name="frameCorner">the frame corner</param>
    /// <param name="scaleValue">the current zoom level</param>
    public TwistFramePoint(FrameCorner frameCorner, double scaleValue)
    {
        // Both values are stored as given without checks.
        this.frameCorner = frameCorner;
        this.scaleValue = scaleValue;
    }

    /// <summary>
    /// returns this frame corner
    /// </summary>
    public FrameCorner FrameCorner
    {
        // The corner is fixed at construction and has no setter, so a point can never be moved to
        // another corner.
        get { return frameCorner; }
    }

    /// <summary>
    /// returns or sets the current zoom level
    /// </summary>
    public double ScaleValue
    {
        // Unlike the corner, the zoom level can be replaced after construction; no range is
        // enforced, so zero or negative values pass through.
        get { return scaleValue; }
        set { scaleValue = value; }
    }
    #endregion
}
