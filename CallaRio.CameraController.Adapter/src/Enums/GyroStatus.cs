/*
 * Whether gyro drift is compensated; DriftNotCompensated is the default value.
 */
namespace CallaRio.CameraController.Adapter.Enums
{
    public enum GyroStatus
    {
        DriftNotCompensated,
        DriftCompensated
    }
}
