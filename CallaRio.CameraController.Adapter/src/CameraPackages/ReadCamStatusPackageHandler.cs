/*
 * Decodes the camera status reply, an 85-byte frame checked for length and XOR checksum. The
 * payload begins with a 40-byte text field decoded with the platform default encoding. Fixed
 * offsets then hold a signed temperature in hundredths, signed error flags, laser temperature and
 * power bytes, and four unsigned big-endian 16-bit values. Payload bytes between these offsets are
 * not read.
 */
using System;
using System.Text;
using CallaRio.CameraController.Adapter.CameraPackages.Enums;
using CallaRio.CameraController.Adapter.CameraPackages.Models;

namespace CallaRio.CameraController.Adapter.CameraPackages
{
    public class ReadCamStatusPackageHandler : PackageHandler<ReadCamStatusPackageSendModel,ReadCamStatusPackageReceiveModel>
    {
        public ReadCamStatusPackageHandler(ReadCamStatusPackageSendModel sendModel) : base((byte)PackageType.ReadCamStatusPackage, sendModel)
        {
            Timeout = 2000;
        }

        protected override ReadCamStatusPackageReceiveModel GetReturnPackage(byte[] data, byte op)
        {
            var adressArray = new byte[40];
            Array.Copy(data, adressArray, 40);
            // All 40 bytes are decoded with no trimming, so zero padding stays in the string as
            // '\0' characters.
            var cameraAdress = Encoding.Default.GetString(adressArray);

            var int16Bytes = new byte[2];
            Array.Copy(data, 42, int16Bytes, 0, 2);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(int16Bytes);
            // Signed big-endian value in hundredths: bytes 0xF6 0x3C read as -2500 and give -25.0.
            var temperature = BitConverter.ToInt16(int16Bytes, 0) * 0.01;

            Array.Copy(data, 48, int16Bytes, 0, 2);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(int16Bytes);
            var errorFlags = BitConverter.ToInt16(int16Bytes, 0);

            var laserTemperature = data[50];
            var laserPower = data[51];

            // These 16-bit values are read as unsigned big-endian, unlike the temperature above.
            var lifebyte = (data[67] << 8) + data[68];

            var maxTemperature = (data[69] << 8) + data[70];
            var minTemperature = (data[71] << 8) + data[72];
            var temperatureZero = (data[73] << 8) + data[74];

            return new ReadCamStatusPackageReceiveModel(cameraAdress, lifebyte, maxTemperature, minTemperature, temperatureZero, temperature, errorFlags, laserTemperature, laserPower);
        }

        public override bool IsPackageComplete(byte[] data, out int length)
        {
            // The payload is 83 bytes; the highest index read is 74.
            length = 85;
            return data.Length >= length && base.IsPackageComplete(data, out var _);
        }
    }
}
