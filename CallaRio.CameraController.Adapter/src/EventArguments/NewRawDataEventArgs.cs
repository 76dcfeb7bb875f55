/*
 * Event payloads that each wrap one decoded message: camera data, inclinometer data, status, or
 * battery-charger status. Only the camera payload does more than store its message. It also builds
 * a SegmentImageCoordinatesFactory, from either a segment array or a single target, so subscribers
 * receive the message and the factory together. Every property is get-only and is set once in its
 * constructor.
 */
using System;
using CallaRio.CameraController.Adapter.CameraPackages.Models;
using CallaRio.CameraController.Adapter.Factories;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Adapter.Models.Structs;

namespace CallaRio.CameraController.Adapter.EventArguments
{
    public class NewRawCameraDataEventArgs : EventArgs
    {
        public NewRawCameraDataEventArgs(CameraDataMessage message, SegmentInt[] segments)
        {
            CameraDataMessage = message;
            // The two constructors differ only in what the factory is built from; the message is
            // stored the same way in both.
            SegmentImageCoordinatesFactory = new SegmentImageCoordinatesFactory(segments);
        }

        public NewRawCameraDataEventArgs(CameraDataMessage message, Target target)
        {
            CameraDataMessage = message;
            SegmentImageCoordinatesFactory = new SegmentImageCoordinatesFactory(target);
        }

        public CameraDataMessage CameraDataMessage { get; }

        public SegmentImageCoordinatesFactory SegmentImageCoordinatesFactory { get; }
    }

    public class NewRawInclinometerDataEventArgs : EventArgs
    {
        public NewRawInclinometerDataEventArgs(InclinometerDataMessage message)
        {
            InclinometerDataMessage = message;
        }

        public InclinometerDataMessage InclinometerDataMessage { get; }
    }

    public class NewRawStatusDataEventArgs : EventArgs
    {
        public NewRawStatusDataEventArgs(StatusDataMessage status)
        {
            Status = status;
        }

        public StatusDataMessage Status { get; }
    }

    public class NewRawBatteryChargerStatusDataEventArgs : EventArgs
    {
        public NewRawBatteryChargerStatusDataEventArgs(BatteryChargerStatusDataMessage data)
        {
            BatteryChargerStatusData = data;
        }

        public BatteryChargerStatusDataMessage BatteryChargerStatusData { get; }
    }
}
