using CallaRio.CameraController.Adapter.Calibration;
using CallaRio.CameraController.Controller.Enums;

namespace CallaRio.CameraController.Controller.Models
{
    /// <summary>
    /// Result of a camera calibration.
    /// </summary>
    public class CameraCalibrationResult
    {
        public CameraCalibrationResult(
            DeviceCalibrationResultType resultType,
            string message,
            CameraCalibrationFactor camFactor = null,
            InclinometerCalibrationFactor incFactor = null)
        {
            ResultResultType = resultType;
            Message = message;
            // Missing factors become all-zero factors, so these properties are never null.
            CameraCalibrationFactor = camFactor ?? new CameraCalibrationFactor(0, 0, 0, 0);
            InclinometerCalibrationFactor = incFactor ?? new InclinometerCalibrationFactor(0, 0, 0);
        }

        /// <summary>
        /// Type of result.
        /// </summary>
        public DeviceCalibrationResultType ResultResultType { get; }

        /// <summary>
        /// Extra information about the resulting type.
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// The new camera calibration.
        /// </summary>
        public CameraCalibrationFactor CameraCalibrationFactor { get; }

        /// <summary>
        /// The new inclinometer calibration.
        /// </summary>
        public InclinometerCalibrationFactor InclinometerCalibrationFactor { get; }
    }
}
