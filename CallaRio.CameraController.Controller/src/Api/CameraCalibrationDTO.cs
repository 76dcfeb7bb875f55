/*
 * Groups one device id with four CameraDataMessage readings labelled by orientation, the current
 * inclinometer and camera calibrations, and a dry-run flag.
 */
using CallaRio.CameraController.Adapter.Messages;

namespace CallaRio.CameraController.Controller.Api
{
    public class CameraCalibrationDTO
    {
        /// <summary>
        /// turnedDown comes before turnedHorizontal here, so positional callers must follow this
        /// order, not the property order below.
        /// </summary>
        public CameraCalibrationDTO(
            int id,
            CameraDataMessage turnedUp,
            CameraDataMessage turnedDown,
            CameraDataMessage turnedHorizontal,
            CameraDataMessage turnedUpSideDown,
            InclinometerCalibration currentInclinometerCalibration,
            CameraCalibration currentCameraCalibration,
            bool dryRun = true)
        {
            Id = id;
            TurnedUp = turnedUp;
            TurnedHorizontal = turnedHorizontal;
            TurnedDown = turnedDown;
            TurnedUpSideDown = turnedUpSideDown;
            CurrentInclCalibration = currentInclinometerCalibration;
            CurrentCamCalibration = currentCameraCalibration;
            // DryRun is true unless the caller passes false explicitly.
            DryRun = dryRun;
        }

        public bool DryRun { get; }

        public int Id { get; }

        public CameraDataMessage TurnedUp { get; }

        public CameraDataMessage TurnedHorizontal { get; }

        public CameraDataMessage TurnedDown { get; }

        public CameraDataMessage TurnedUpSideDown { get; }

        /// <summary>
        /// Unlike the other properties, both current calibrations have public setters and can be
        /// replaced after construction.
        /// </summary>
        public InclinometerCalibration CurrentInclCalibration { get; set; }

        public CameraCalibration CurrentCamCalibration { get; set; }
    }
}
