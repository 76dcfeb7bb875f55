/*
 * Handles the channel-change exchange with op 28 and a 1000 ms timeout. A reply of at least three
 * bytes whose XOR checksum is zero counts as complete.
 */
using CallaRio.CameraController.Adapter.CameraPackages.Models;

namespace CallaRio.CameraController.Adapter.CameraPackages
{
    public class ChangeChannelPackageHandler : PackageHandler<ChangeChannelPackageReceiveAndSendModel, ChangeChannelPackageReceiveAndSendModel>
    {
        public ChangeChannelPackageHandler(ChangeChannelPackageReceiveAndSendModel model) : base(28, model)
        {
            Timeout = 1000;
        }

        public override bool IsPackageComplete(byte[] data, out int length)
        {
            length = 3; //Used when receiving an ack
            return data.Length >= length && base.IsPackageComplete(data, out var _);
        }

        protected override ChangeChannelPackageReceiveAndSendModel GetReturnPackage(byte[] data, byte op)
        {
            // The reply payload is not read; the model repeats the channel taken from the send
            // model.
            return new ChangeChannelPackageReceiveAndSendModel(SendModel.Channel);
        }
    }
}
