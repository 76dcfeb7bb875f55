/*
 * Camera-status request with no parameters; ToBytes sends eight zero bytes.
 */
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    public class ReadCamStatusPackageSendModel : IPackageSendModel
    {
        public int RequiredSendLength() => 8;

        public byte[] ToBytes() => new byte[RequiredSendLength()];
    }
}
