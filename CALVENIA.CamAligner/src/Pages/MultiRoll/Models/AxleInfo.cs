/*
 * Mutable value type for one axle: its type, driven and will-be-measured flags, and a frame
 * number.
 */
using static VectorAxle.Axle;

namespace CALVENIA.CamAligner.Pages.MultiRoll.Models;

public struct AxleInfo
{
    public EnumAxleType Type;
    public bool Driven;
    public bool WillBeMeasured;
    public int FrameNumber;
}
