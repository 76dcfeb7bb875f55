/*
 * Possible outcomes of a device calibration; NotSet is -1, and InProgress is 4.
 */
namespace CallaRio.CameraController.Controller.Enums
{
    [System.Flags]
    public enum DeviceCalibrationResultType : int
    {
        Success = 0,
        IncorrectHandling = 1,
        Failed = 2,
        BadStartValue = 3,
        NotSet = -1,
        InProgress = 4,
    }
}
