using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Controller.Models
{
    /// <summary>
    /// Information about a server device
    /// </summary>
    public class ServerDeviceInformation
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
        /// The Channel the device that got connected or disconnected uses
        /// </summary>
        public int Channel { get; }

        /// <summary>
        /// The three values are read once here and do not follow later changes of the device.
        /// </summary>
        internal ServerDeviceInformation(IServerDevice serverDevice)
        {
            Id = serverDevice.GetConfigId();
            ServerDeviceType = serverDevice.GetDeviceType();
            Channel = serverDevice.GetChannel();
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Equality uses the same three fields as GetHashCode; keep both in step when adding
            // fields.
            var other = obj as ServerDeviceInformation;
            return other != null && Id == other.Id && ServerDeviceType == other.ServerDeviceType && Channel == other.Channel;
        }

        public override int GetHashCode()
        {
            // Overflow in the multiplications wraps instead of throwing.
            unchecked
            {
                int hashCode = Id;
                // Example: Id 1, type value 2, channel 3 gives (397 ^ 2) = 399, then (399 * 397) ^
                // 3 = 158400.
                hashCode = (hashCode * 397) ^ (int)ServerDeviceType;
                hashCode = (hashCode * 397) ^ Channel;
                return hashCode;
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"[{nameof(ServerDeviceInformation)}: Id:{Id} Type:{ServerDeviceType} Channel:{Channel}]";
        }
    }
}
