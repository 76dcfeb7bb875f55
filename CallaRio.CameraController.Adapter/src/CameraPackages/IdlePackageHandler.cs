/*
 * Decodes the reply to the idle poll, whose layout depends on SendModel.Extended. The short form
 * carries sysinfo, a voltage and one 16-bit value. The extended form adds status, colour and
 * button bytes, signed pitch and roll, humidity, two voltages and a temperature. IsPackageComplete
 * sets the minimum frame length for the chosen form and then checks the XOR checksum.
 * GetReturnPackage receives only the payload, with the op and checksum bytes already removed by
 * the base class.
 */
using System;
using System.Linq;
using CallaRio.CameraController.Adapter.CameraPackages.Enums;
using CallaRio.CameraController.Adapter.CameraPackages.Models;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages
{
    public class IdlePackageHandler : PackageHandler<IdlePackageSendModel, IPackageReceiveModel>
    {
        public IdlePackageHandler(IdlePackageSendModel model) : base((byte)PackageType.IdlePackage, model)
        {
            Timeout = 500;
        }

        protected override IPackageReceiveModel GetReturnPackage(byte[] data, byte op)
        {
            if (!SendModel.Extended)
            {
                var sysinfo = data[0];
                // Big-endian unsigned 16-bit value divided by 1000; for example, bytes 0x0C 0x80
                // give 3200, so the voltage is 3.2.
                var voltage = ((data[1] << 8) + data[2]) * 1d / 1000;
                var shortS1 = (data[3] << 8) + data[4]; //Takes the two bytes
                return new IdlePackageReceiveModel(sysinfo, voltage, shortS1);
            }

            var sysInfo = data[0]; // sysinfo
            var cameraMode = data[1]; // Status
            var darkColor = data[2]; // darkcolor
            var whiteColor = data[3]; // whitecolor
            var buttonValue = data[4]; // buttonvalue

            // Pitch is a signed big-endian 16-bit value, unlike the unsigned values built with
            // shifts below. Reversing the bytes on little-endian hosts lets ToInt16 read the high
            // byte first, so 0xFF 0xFE gives -2.
            var int16Bytes = new byte[2];
            Array.Copy(data, 5, int16Bytes, 0, 2); //copies 2 bytes from data array starting at index 5 into int16Bytes
            if (BitConverter.IsLittleEndian)
                Array.Reverse(int16Bytes); //if pc little endian reserve the bytes in the array
            var pitch = BitConverter.ToInt16(int16Bytes, 0); //converts the bytes to int 
            var reference = (data[7] << 8) + data[8];
            // Value in hundredths: bytes 0x0F 0xA0 give 4000, so the result is 40.0.
            var humidity = ((data[9] << 8) + data[10]) * 1d / 100;
            var s1 = (data[11] << 8) + data[12]; //Takes the two bytes
            var voltage1 = ((data[13] << 8) + data[14]) * 1d / 1000;
            var voltage2 = ((data[15] << 8) + data[16]) * 1d / 1000;
            var temperature = ((data[17] << 8) + data[18]) * 1d / 100;

            // Payload bytes 19 and 20 are skipped. Roll reuses the two-byte buffer and is decoded
            // the same signed way as pitch.
            Array.Copy(data, 21, int16Bytes, 0, 2);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(int16Bytes);
            var roll = BitConverter.ToInt16(int16Bytes, 0);

            return new IdlePackageReceiveExtendedModel(cameraMode, darkColor, whiteColor, buttonValue, reference, sysInfo, humidity, s1, pitch, voltage1, voltage2, temperature, roll);
        }

        public override bool IsPackageComplete(byte[] data, out int length)
        {
            // Both lengths count the op and checksum bytes. In the short form 7 = op + 5 payload
            // bytes + checksum, matching the reads at data[0..4]. The extended payload of 25 bytes
            // covers the highest read at index 22.
            length = SendModel.Extended ? 27 : 7;
            return data.Length >= length && base.IsPackageComplete(data, out var _);
        }
    }
}
