/*
 * Packet model for op 28 that serves as both the sent request and the received reply, and carries
 * a single channel byte.
 */
using CallaRio.CameraController.Adapter.CameraPackages.Models;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    public class ChangeChannelPackageReceiveAndSendModel : IPackageSendModel, IPackageReceiveModel
    {
        public byte Channel { get; }
        public long TimeStampReceived { get; set; }
        public long TimeStampSent { get; set; }
        public int Op => 28;

        public ChangeChannelPackageReceiveAndSendModel(byte channel)
        {
            Channel = channel;
        }

        public int RequiredSendLength() => 8;

        /// <summary>
        /// Byte 0 is always 1 and byte 1 holds the channel. The remaining six bytes stay zero,
        /// which gives the eight bytes RequiredSendLength reports.
        /// </summary>
        public byte[] ToBytes() => new byte[] { 1, Channel, 0, 0, 0, 0, 0, 0 };

    }
}
