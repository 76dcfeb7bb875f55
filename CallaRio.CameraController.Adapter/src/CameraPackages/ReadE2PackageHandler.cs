/*
 * Handles the ReadE2 exchange. The expected reply length comes from the address range in the send
 * model, and the whole payload is copied into the receive model without decoding.
 */
using System;
using CallaRio.CameraController.Adapter.CameraPackages.Enums;
using CallaRio.CameraController.Adapter.CameraPackages.Models;

namespace CallaRio.CameraController.Adapter.CameraPackages
{
    public class ReadE2PackageHandler : PackageHandler<ReadE2PackageSendModel, ReadE2PackageReceiveModel>
    {
        public ReadE2PackageHandler(ReadE2PackageSendModel sendModel) : base((byte)PackageType.ReadE2Package, sendModel)
        {
            Timeout = 4000;
        }

        protected override ReadE2PackageReceiveModel GetReturnPackage(byte[] data, byte op)
        {
            var copyValue = new byte[data.Length];
            data.CopyTo(copyValue, 0);

            return new ReadE2PackageReceiveModel(copyValue);
        }

        public override bool IsPackageComplete(byte[] data, out int length)
        {
            // For StartAddress 0x10 and StopAddress 0x30, this gives 32 data bytes and a frame of
            // at least 34. The stop address itself is not counted.
            length = SendModel.StopAddress - SendModel.StartAddress;
            length = length + 2; // The op + the End of transmition byte
            return data.Length >= length && base.IsPackageComplete(data, out var _);
        }
    }
}
