/*
 * Eight-byte target request that encodes the wanted target types, the VerticalCorp and
 * HorizontalCorp values, the LED states and a fixed flash level into fixed byte positions, leaving
 * bytes 5 to 7 zero.
 */
using System;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    public class TargetMessagePackageSendModel : IPackageSendModel
    {
        public bool GreenLed { get; }
        public bool RedLeftTopLed { get; }
        public bool RedLeftBottomLed { get; }
        public bool RedRightTopLed { get; }
        public bool RedRightBottomLed { get; }

        public TargetType WantedTargets { get; }
        public int VerticalCorp { get; }
        public int HorizontalCorp { get; }
        public int FixedFlash { get; }

        public TargetMessagePackageSendModel(bool greenLed, bool redLeftTopLed, bool redLeftBottomLed, bool redRightTopLed, bool redRightBottomLed, TargetType wantedTargets, int verticalCorp, int horizontalCorp, int fixedFlash)
        {
            GreenLed = greenLed;
            RedLeftTopLed = redLeftTopLed;
            RedLeftBottomLed = redLeftBottomLed;
            RedRightTopLed = redRightTopLed;
            RedRightBottomLed = redRightBottomLed;
            WantedTargets = wantedTargets;
            VerticalCorp = verticalCorp;
            HorizontalCorp = horizontalCorp;
            FixedFlash = fixedFlash;
        }

        public int RequiredSendLength() => 8;

        public byte[] ToBytes()
        {
            var packageData = new byte[RequiredSendLength()];
            // Bytes 0 to 2 must each fit in 0 to 255, and Convert.ToByte throws OverflowException
            // for a WantedTargets, VerticalCorp or HorizontalCorp value outside that range.
            packageData[0] = Convert.ToByte(WantedTargets);
            packageData[1] = Convert.ToByte(VerticalCorp);
            packageData[2] = Convert.ToByte(HorizontalCorp);
            // The LED layout matches the picture request: green sets 0x30 and the red LEDs take
            // bits 3 to 0.
            packageData[3] = Convert.ToByte(GreenLed ? 32 : 0);
            packageData[3] += Convert.ToByte(GreenLed ? 16 : 0);
            packageData[3] += Convert.ToByte(RedLeftTopLed ? 8 : 0);
            packageData[3] += Convert.ToByte(RedLeftBottomLed ? 4 : 0);
            packageData[3] += Convert.ToByte(RedRightTopLed ? 2 : 0);
            packageData[3] += Convert.ToByte(RedRightBottomLed ? 1 : 0);
            // FixedFlash above 255 is clamped, so 400 becomes 255. A negative value is not clamped
            // and makes Convert.ToByte throw.
            packageData[4] = Convert.ToByte(FixedFlash > 0xFF ? 0xFF : FixedFlash);
            return packageData;
        }
    }
}
