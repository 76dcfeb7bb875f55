using System;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Controller.Enums;

namespace CallaRio.CameraController.Controller.EventArgs
{
    /// <summary>
    /// Event wrapper for when a device gets paired or unpaired
    /// </summary>
    public class RemoteConnectedChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Only this assembly can raise it. The device type is passed separately and is not derived
        /// from the remote device info.
        /// </summary>
        internal RemoteConnectedChangedEventArgs(ConnectedChangeType changeType, RemoteDeviceInfo remoteDeviceInfo, DeviceType type)
        {
            ChangeType = changeType;
            RemoteDeviceInfo = remoteDeviceInfo;
            DeviceType = type;
        }

        /// <summary>
        /// The type of change that has happened, connected or disconnected
        /// </summary>
        public ConnectedChangeType ChangeType { get; }

        /// <summary>
        /// Further information about the device that has changed
        /// </summary>
        public RemoteDeviceInfo RemoteDeviceInfo { get; }

        /// <summary>
        /// The type of the device that has changed, Camera or Breakout
        /// </summary>
        public DeviceType DeviceType { get; }
    }
}
