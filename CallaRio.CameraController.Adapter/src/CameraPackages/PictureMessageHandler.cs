/*
 * Decodes the picture reply, a variable-length frame whose header carries a hit count.
 * IsPackageComplete derives the expected frame length from that count and stretches Timeout with
 * it. GetReturnPackage splits the payload into an inclinometer block, a reflect-tool block,
 * exposure correction, config flags, a packet id, and five overlay bytes per hit. The Flash
 * setting in the result comes from the send model, not the reply.
 */
using System;
using System.Linq;
using CallaRio.CameraController.Adapter.CameraPackages.Models;
using CallaRio.CameraController.Adapter.Extensions;

namespace CallaRio.CameraController.Adapter.CameraPackages
{
    public class PictureMessageHandler : PackageHandler<PictureMessagePackageSendModel, PictureMessagePackageReceiveModel>
    {
        public PictureMessageHandler(PictureMessagePackageSendModel sendModel) : base(23, sendModel)
        {
            Timeout = 1000;
            // Replies with either op pass both IsPackageComplete and CreateReturnPackage, and the
            // op that arrived is passed on to the model.
            ValidReturnOps = new byte[] { 23, 0x97 };
        }

        public override bool IsPackageComplete(byte[] data, out int length)
        {
            var op = data[0];
            if (data.Length < 29 || ValidReturnOps.IsMissing(op))
            {
                length = -1;
                return false;
            }
            // Frame bytes 27–28 hold the big-endian hit count. In payload terms these are bytes
            // 26–27, the same value GetReturnPackage reads as maxFlash.
            length = (data[27] << 8) + data[28]; //hits
            // For example, 4 hits give 4 * 5 + 30 = 50 bytes and a timeout of 1000 + 50/10 = 1005
            // ms. The 5000 ms cap takes effect once the length passes 40000 bytes.
            length = length * 5 + 30; // 30 is the base length with 5 per hit
            Timeout = 1000 + length/10;

            if (Timeout > 5000)
                Timeout = 5000;

            // This only compares lengths; the checksum is checked later in CreateReturnPackage.
            return length <= data.Length;
        }

        protected override PictureMessagePackageReceiveModel GetReturnPackage(byte[] data, byte op)
        {
            // 9 bytes from index 5 are inclinometer
            byte[] inclinometerData = new byte[9];

            // 12 bytes from index 14 are reflect tool
            byte[] reflectToolData = new byte[12];

            Array.Copy(data, 5, inclinometerData, 0, 9);
            Array.Copy(data, 14, reflectToolData, 0, 12);

            // extract exposure control
            byte expCor = data[4];

            // extract configflags
            bool lasOutputOn = (data[3] & 0x04) != 0x00;
            bool flashEnabled = (data[3] & 0x08) != 0x00;
            // Config byte bits: the two low bits are the laser power mode, bit 2 is laser output
            // and bit 3 is flash.
            byte laserPowerMode = (byte) (data[3] & 0x03);

            // extract additional flags
            int maxFlash = (data[26] << 8) + data[27];
            
            // extract packet id
            int packetId = (data[0] << 8) + data[1];

            // A zero hit count gives an empty overlay array and no overlay copy.
            if (maxFlash == 0)
            {
                // Image has not been captured
                return new PictureMessagePackageReceiveModel(inclinometerData, reflectToolData, new byte[0], expCor,
                    lasOutputOn, flashEnabled, laserPowerMode, maxFlash, packetId, op, SendModel.Flash);
            }

            byte[] overlayData = new byte[maxFlash*5];

            // The overlay starts at payload index 28 with 5 bytes per hit. A frame of 30 + 5n
            // bytes leaves a payload of 28 + 5n, so the overlay ends exactly at the payload end.
            Array.Copy(data, 28, overlayData, 0, maxFlash*5);

            return new PictureMessagePackageReceiveModel(inclinometerData, reflectToolData, overlayData, expCor,
                lasOutputOn, flashEnabled, laserPowerMode, maxFlash, packetId, op, SendModel.Flash);
            
        }
    }
}
