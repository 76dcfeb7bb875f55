/*
 * Head operating modes; Idle and Inactive alias IDLE, and AutoTrack aliases CAM_ACTIVE.
 */
namespace CallaRio.CameraController.Adapter.Enums
{
    public enum CameraModeType
    {
        NONE,
        IDLE,
        CAM_ACTIVE,
        ONLY_INCLINOMETER,

        Idle = IDLE,
        Inactive = IDLE,
        AutoTrack = CAM_ACTIVE
    }
}
