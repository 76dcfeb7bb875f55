/*
 * Handler for write-E2 exchanges on op 25 with a Timeout of 2000 that echoes the sent model back
 * as the reply.
 */
using CallaRio.CameraController.Adapter.CameraPackages.Models;
using CallaRio.CameraController.Adapter.Extensions;

namespace CallaRio.CameraController.Adapter.CameraPackages
{
    public class WriteE2PackageHandler : PackageHandler<WriteE2PackageSendModel, WriteE2PackageSendModel>
    {
        public WriteE2PackageHandler(WriteE2PackageSendModel sendModel) : base(25, sendModel) => Timeout = 2000;

        /// <summary>
        /// The received bytes are ignored, and the reply is rebuilt from SendModel's data and
        /// address.
        /// </summary>
        protected override WriteE2PackageSendModel GetReturnPackage(byte[] data, byte op) => new WriteE2PackageSendModel(SendModel.EEData, SendModel.Address);

        public override bool IsPackageComplete(byte[] data, out int length)
        {
            // Length is reported as 7 even when false is returned, and the length from the base
            // check is discarded.
            length = 7;
            return data.Length >= length && base.IsPackageComplete(data, out var l);
        }
    }
}
