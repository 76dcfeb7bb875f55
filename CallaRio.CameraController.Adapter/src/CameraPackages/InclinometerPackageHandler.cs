/*
 * Decodes the op-20 inclinometer reply, a frame of at least 15 bytes. Its payload holds a 16-bit
 * big-endian battery temperature value, two status bytes and a 9-byte block that is passed on
 * undecoded.
 */
using System;
using CallaRio.CameraController.Adapter.CameraPackages.Models;

namespace CallaRio.CameraController.Adapter.CameraPackages
{
    public class InclinometerPackageHandler : PackageHandler<InclinometerPackageSendModel, InclinometerPackageReceiveModel>
    {
        public InclinometerPackageHandler(InclinometerPackageSendModel sendModel) : base(20, sendModel)
        {
            Timeout = 500;
        }

        protected override InclinometerPackageReceiveModel GetReturnPackage(byte[] data, byte op)
        {
            byte[] dataBlock = new byte[9];
            // The payload is 13 bytes (15 minus op and checksum), so copying 9 bytes from index 4
            // ends exactly at the last payload byte.
            Array.Copy(data, 4, dataBlock, 0, 9);

            // calculate the battrytemp
            int tempbat = ((data[0] << 8) + data[1]);
            byte AIN_status = data[2];
            byte EXT_status = data[3];

            return new InclinometerPackageReceiveModel(dataBlock, EXT_status, AIN_status, tempbat);
        }

        public override bool IsPackageComplete(byte[] data, out int length)
        {
            length = 15;
            return data.Length >= length && base.IsPackageComplete(data, out var _);
        }
    }
}
