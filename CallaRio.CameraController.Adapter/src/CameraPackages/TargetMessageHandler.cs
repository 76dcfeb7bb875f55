using System;
using System.Collections.Generic;
using System.Linq;
using CallaRio.CameraController.Adapter.CameraPackages.Enums;
using CallaRio.CameraController.Adapter.CameraPackages.Models;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.CameraPackages
{
    public class TargetMessageHandler : PackageHandler<TargetMessagePackageSendModel, TargetMessagePackageReceiveModel>
    {
        public TargetMessageHandler(TargetMessagePackageSendModel sendModel) : base((byte)PackageType.TargetPackage, sendModel)
        {
            Timeout = 1000;
        }

        public override bool IsPackageComplete(byte[] data, out int length)
        {

            var op = data[0];
            // At least 35 bytes are needed before frame bytes 33 and 34 can be read.
            if (data.Length < 35 || ValidReturnOps.IsMissing(op))
            {
                length = -1;
                return false;
            }

            // Frame bytes 33 and 34 are payload bytes 32 and 33. Only their product enters the
            // length, so their order does not change the result.
            var hits = data[34];
            var hitLength = data[33];

            // For example, 3 hits of 6 bytes give 18 + 36 = 54 frame bytes and a timeout of 1005
            // ms. The 5000 ms cap takes effect past 40000 bytes.
            length = hits * hitLength;

            length = length + 36; // 36 is the base length with length byte per hit
            Timeout = 1000 + length / 10;

            if (Timeout > 5000)
                Timeout = 5000;


            return length <= data.Length;

        }

        protected override TargetMessagePackageReceiveModel GetReturnPackage(byte[] data, byte op)
        {
            // extract packet id
            int packetId = (data[0] << 8) + data[1];

            // extract configflags
            bool lasOutputOn = (data[2] & 0x04) != 0x00;
            bool flashEnabled = (data[2] & 0x08) != 0x00;

            // extract x,y,z
            byte ledLevel = data[3];
            
            // x, y and z come from payload offsets 5, 9 and 13, four bytes apart, and each is
            // shifted by 2.
            double x = data.ToDoubleQ(5, 4, 28) + 2d;
            double y = data.ToDoubleQ(9, 4, 28) + 2d;
            double z = data.ToDoubleQ(13, 4, 28) + 2d;
            Vector3D vector3D = new Vector3D(x, y, z);

            byte expCor = data[17];

            // extract inclinometers
            double pitch = data.ToDoubleQ(18, 8, 8);
            double roll = data.ToDoubleQ(20, 8, 24);
            double temperature = data.ToDoubleQ(24, 8, 24);
            double distance = data.ToDoubleQ(28, 8, 24);

            byte hits = data[32];
            byte hitLength = data[33];
            var hit = new byte[hits * hitLength];

            // The hit block starts at payload index 34. A frame of 36 + hits * hitLength leaves
            // exactly that many bytes after index 34.
            Array.Copy(data, 34, hit, 0, hit.Length);

            List<Target> targets = new List<Target>();
            for (int i = 0; i < hits; i++)
            {
                int index = i*hitLength;
                // Hit i occupies bytes i*hitLength up to (i+1)*hitLength within the block.
                var target = hit.Skip(index).Take(hitLength).ToArray();
                targets.Add(Target.ConvertByteArrayToTarget(target));
            }

            return new TargetMessagePackageReceiveModel(packetId, lasOutputOn, flashEnabled, ledLevel, vector3D, expCor, pitch, roll, temperature, distance, hits, hitLength, targets);
        }
    }
}
