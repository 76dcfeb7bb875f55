using System;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Controller.EventArgs
{
    /// <summary>
    /// EventArgs when a server device has connection status change
    /// </summary>
    public class ServerConnectionEventArgs : System.EventArgs
    {
        /// <summary>
        /// The id of the device that got connected or disconnected
        /// </summary>
        public int Id { get; }

        /// <summary>
        /// The type of the device that got connected or disconnected
        /// </summary>
        public ServerDeviceType ServerDeviceType { get; }

        /// <summary>
        /// Values are read once from the device. Unlike ServerDeviceInformation, no channel is
        /// carried.
        /// </summary>
        internal ServerConnectionEventArgs(IServerDevice serverDevice)
        {
            ServerDeviceType = serverDevice.GetDeviceType();
            Id = serverDevice.GetConfigId();
        }
    }
}
