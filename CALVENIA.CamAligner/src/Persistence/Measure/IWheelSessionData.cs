using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Core.Structs;

namespace CALVENIA.CamAligner.Persistence.Measure
{
    /// <summary>
    /// Per-wheel session data from the cameras and inclinometer with runout correction factors.
    /// </summary>
    public interface IWheelSessionData
    {
        /// <summary>
        /// Toe in mm
        /// </summary>
        double ToeMmm { get; }

        /// <summary>
        /// Camber in mm
        /// </summary>
        double CamberMmm { get; }

        /// <summary>
        /// Correction factor hardware inclinometer.
        /// </summary>
        double InclinometerCompensation { get; }

        /// <summary>
        /// Correction factor is only applicable when wheels are not 100%
        /// fastened on adapter.
        /// </summary>
        double RightRunoutToeFactorMmm { get; }

        /// <summary>
        /// Correction factor is only applicable when wheels are not 100%
        /// fastened on adapter.
        /// </summary>
        double LeftRunoutToeFactorMmm { get; }

        /// <summary>
        /// Correction factor is only applicable when wheels are not 100%
        /// fastened on adapter.
        /// </summary>
        double RightRunoutCamberFactorDegrees { get; }

        /// <summary>
        /// Correction factor is only applicable when wheels are not 100%
        /// fastened on adapter.
        /// </summary>
        double LeftRunoutCamberFactorDegrees { get; }

        /// <summary>
        /// Camera data. Only filled in when the wheel data is for the front of the adapter.
        /// </summary>
        CameraDataMessage FrontData { get; }

        /// <summary>
        /// Camera data. Only filled in when the wheel data is for the rear of the adapter.
        /// </summary>
        CameraDataMessage RearData { get; }

        /// <summary>
        /// Position of the wheel in the session as a 3D vector.
        /// </summary>
        Vector3D Position { get; }
    }
}
