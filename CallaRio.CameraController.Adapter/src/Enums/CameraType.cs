/*
 * Kinds of camera; NONE is the zero and default value.
 */
namespace CallaRio.CameraController.Adapter.Enums
{
    public enum CameraType
    {
        NONE,
        TEXAS,
        SONY,
        TEXAS_MIDENTRY,
        SONY_MIDENTRY,
        CMOS
    }
}
