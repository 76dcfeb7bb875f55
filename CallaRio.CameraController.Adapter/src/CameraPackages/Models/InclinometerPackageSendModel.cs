/*
 * Inclinometer request with no parameters; ToBytes returns eight zero bytes, matching
 * RequiredSendLength.
 */
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    public class InclinometerPackageSendModel : IPackageSendModel
    {
        public long TimeStampReceived { get; set; }
        public long TimeStampSent { get; set; }

        public int RequiredSendLength() => 8;

        public byte[] ToBytes() => new byte[RequiredSendLength()];
    }
}
