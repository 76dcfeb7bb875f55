using CallaRio.CameraController.Adapter.Utility;

namespace CALVENIA.CamAligner.Persistence.Measure
{
    /// <summary>
    /// Holds the gyro transformation.
    /// </summary>
    public interface ISessionTurnCalculations
    {
        /// <summary>
        /// Gyro transformation used for turn calculations in the session.
        /// </summary>
        GyroTransform Gyro { get; }
    }
}
