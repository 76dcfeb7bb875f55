/*
 * Eight-byte picture request that packs density, field options, LED states, camera power and a
 * 16-bit flash value into fixed byte positions. The constructor only stores values, and all
 * packing happens in ToBytes. The constructor's parameter order for ccdOff, sortField, fieldFilter
 * and cameraOff differs from the property list.
 */
using System;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    public class PictureMessagePackageSendModel : IPackageSendModel
    {
        public byte Density { get; }
        public int Flash { get; }
        public bool GreenLed { get; }
        public bool RedLeftTopLed { get; }
        public bool RedLeftBottomLed { get; }
        public bool RedRightTopLed { get; }
        public bool RedRightBottomLed { get; }
        public bool CCDOff { get; }
        public bool CameraOff { get; }
        public bool Silverline { get; }
        public bool SortField { get; }
        public bool FieldFilter { get; }

        public PictureMessagePackageSendModel(byte density, int flash, bool greenLed, bool redLeftTopLed, bool redLeftBottomLed, bool redRightTopLed, bool redRightBottomLed, bool ccdOff, bool sortField, bool fieldFilter, bool cameraOff, bool silverline)
        {
            Density = density;
            Flash = flash;
            GreenLed = greenLed;
            RedLeftTopLed = redLeftTopLed;
            RedLeftBottomLed = redLeftBottomLed;
            RedRightTopLed = redRightTopLed;
            RedRightBottomLed = redRightBottomLed;
            CCDOff = ccdOff;
            SortField = sortField;
            FieldFilter = fieldFilter;
            CameraOff = cameraOff;
            Silverline = silverline;
        }

        public int RequiredSendLength() => 8;

        public byte[] ToBytes()
        {
            var packageData = new byte[RequiredSendLength()];
            // Byte 1 is 0xFF when CameraOff is set and zero otherwise.
            if (CameraOff) packageData[1] = 0xFF;
            // Only the two low bits of Density are kept; for example, Density 5 gives 3 & 5 = 1.
            // The flags then add 32, 16 and 8, so byte 2 reaches at most 3+32+16+8 = 59 and the
            // additions never overflow.
            packageData[2] = Convert.ToByte(3 & Density);
            packageData[2] += Convert.ToByte(FieldFilter ? 32 : 0);
            packageData[2] += Convert.ToByte(SortField ? 16 : 0);
            packageData[2] += Convert.ToByte(CCDOff ? 8 : 0);
            // GreenLed sets both bit 5 and bit 4 (0x30), and the four red LEDs take bits 3 to 0,
            // so byte 3 with all LEDs on is 63.
            packageData[3] = Convert.ToByte(GreenLed ? 32 : 0);
            packageData[3] += Convert.ToByte(GreenLed ? 16 : 0);
            packageData[3] += Convert.ToByte(RedLeftTopLed ? 8 : 0);
            packageData[3] += Convert.ToByte(RedLeftBottomLed ? 4 : 0);
            packageData[3] += Convert.ToByte(RedRightTopLed ? 2 : 0);
            packageData[3] += Convert.ToByte(RedRightBottomLed ? 1 : 0);
            // Flash is sent big-endian in bytes 6 and 7; for example, 300 gives 1 and 44.
            // Convert.ToByte throws OverflowException when Flash >> 8 falls outside 0 to 255, so
            // Flash must lie in 0 to 65535.
            packageData[6] = Convert.ToByte(Flash >> 8);
            packageData[7] = Convert.ToByte(Flash & 0xFF);
            return packageData;
        }
    }
}
