/*
 * Picture reply holding inclinometer, gyro and picture byte arrays plus battery, button, density,
 * flash and timestamp values. Unlike the other receive models, Op comes from the constructor
 * instead of being fixed, so one type can carry whichever op the caller passes. It shares
 * IDeviceMessage with TargetMessagePackageReceiveModel.
 */
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    public class PictureMessagePackageReceiveModel : IPackageReceiveModel, IDeviceMessage
    {
        public int Op { get; }
        public long TimeStampReceived { get; set; }
        public long TimeStampSent { get; set; }
        public byte[] InclinometerData { get; }
        public byte[] GyroData { get; }
        public byte[] PictureData { get; }
        public byte Battery { get; }
        public bool IsBottomButtonDown { get; }
        public bool IsTopButtonDown { get; }
        public byte Density { get; }
        /// <summary>
        /// PictureLength is stored as passed and is never compared with PictureData.Length.
        /// </summary>
        public int PictureLength { get; }
        public int TimeStamp { get; }
        public int Flash { get; }

        /// <summary>
        /// In this signature op follows timeStamp and flash comes last, so positional calls must
        /// use this order rather than the property order.
        /// </summary>
        public PictureMessagePackageReceiveModel(byte[] inclinometerData, byte[] gyroData, byte[] pictureData, byte battery, bool isBottomButtonDown, bool isTopButtonDown, byte density, int pictureLength, int timeStamp, int op, int flash)
        {
            InclinometerData = inclinometerData;
            GyroData = gyroData;
            PictureData = pictureData;
            Battery = battery;
            IsBottomButtonDown = isBottomButtonDown;
            IsTopButtonDown = isTopButtonDown;
            Density = density;
            PictureLength = pictureLength;
            TimeStamp = timeStamp;
            Op = op;
            Flash = flash;
        }
    }
}
