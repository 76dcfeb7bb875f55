/*
 * Declares the contract for a connected camera device: rule settings, picture segment data, red
 * and green LED control, flash control, inclinometer filter and stability settings, and
 * calibration factors computed from captured camera data messages. Implementations supply all
 * behaviour, and the interface fixes no order of calls.
 */
using CallaRio.CameraController.Adapter.Calibration;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Adapter.Models.Structs;
using CallaRio.CameraController.Adapter.Rules;
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.Interfaces
{
    public interface ITCCamera : IConnectedDevice
    {
        CameraRule CameraRule { get; set; }
        InclinometerRule[] InclRule { get; set; }

        IRemoteDeviceStatisticsHandler DeviceStatisticsHandler { get; }

        TargetType LastAcceptedTarget { get; }
        bool CCDOff { get; set; }

        SegmentInt[] GetPictureData();

        /// <summary>
        /// Returns the Camera Lens vector relative to the Camera CCS
        /// </summary>
        Vector3D CameraLensOffset { get; }

        void SetRedLedState(RedLedBehaviour behaviour, int flashCount = -1);

        void SetDefault();

        void ReleaseFixedFlash();
        void SetFixedFlash();
        /// <summary>
        /// The byte parameter limits density to 0 through 255, while the parameterless overload
        /// takes no values from the caller.
        /// </summary>
        void SetFixedFlash(int flash, byte density);

        void SetFlashGain(double v);

        /// <summary>
        /// Write-only, like RedRight, whereas the four corner red LED properties can also be read
        /// back.
        /// </summary>
        bool RedLeft { set; }

        bool RedLeftBottom { get; set; }

        bool RedLeftTop { get; set; }

        bool RedRight { set; }

        bool RedRightBottom { get; set; }

        bool RedRightTop { get; set; }

        bool GreenLedOverrideActive { get; set; }

        bool GreenLedOverrideValue { get; set; }

        /// <summary>
        /// Limit in degree to isStable to come true of the input smoothed over half a second does not change more than the inputted value.
        /// </summary>
        double InclinometerStabilityLimit { get; set; }

        bool ReverseMode { get; set; }

        CameraModeType WantedMode { get; set; }

        int InclinometerFilterSize { get; set; }

        /// <summary>
        /// Takes four camera data messages, one each for the left, middle, right and end-turned
        /// positions, and returns a camera calibration factor.
        /// </summary>
        CameraCalibrationFactor CalcCamCalibrationFactor(CameraDataMessage left, CameraDataMessage middle, CameraDataMessage right, CameraDataMessage endTurned);

        /// <summary>
        /// Uses two messages, normal and end-turned, to compute an inclinometer camber factor.
        /// </summary>
        InclinometerCalibrationFactor CalcInclinometerCamberFactor(CameraDataMessage normal, CameraDataMessage endTurnd);

        CamCalib GetCurrentCameraCalibration();
        InclinomterCalib GetCurrentCameraInclCalibration();
    }
}
