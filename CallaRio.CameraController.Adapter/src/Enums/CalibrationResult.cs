/*
 * Outcome of a calibration, as carried in a calibration log's Result.
 */
namespace CallaRio.CameraController.Adapter.Enums
{
    public enum CalibrationResult
    {
        Failed,
        Success
    }
}
