/*
 * Target-message reply that combines a device timestamp, button and battery states, an
 * inclinometer vector with its sample count and temperature, gyro roll, pitch and yaw, and the
 * decoded Target list. The constructor fixes every value, and only TimeStampReceived and
 * TimeStampSent can change later. Op comes from PackageType.TargetPackage.
 */
using System.Collections.Generic;
using CallaRio.CameraController.Adapter.CameraPackages.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    public class TargetMessagePackageReceiveModel : IPackageReceiveModel, IDeviceMessage
    {
        public int Op => (int)PackageType.TargetPackage;
        public long TimeStampReceived { get; set; }
        public long TimeStampSent { get; set; }

        public int TimeStamp { get; }
        public bool IsBottomButtonDown { get; }
        public bool IsTopButtonDown { get; }

        public byte Battery { get; }

        public Vector3D InclinometerVector { get; }
        public byte InclinometerSamples { get; }
        public double InclinometerTemperature { get; }

        public double GyroRoll { get; }
        public double GyroPitch { get; }
        public double GyroYaw { get; }

        /// <summary>
        /// NumberOfTargets and TargetSize are stored as passed and are never compared with
        /// Targets.Count, so iterating the list yields however many entries it really holds.
        /// </summary>
        public byte NumberOfTargets { get; }
        public byte TargetSize { get; }
        /// <summary>
        /// The list is exposed by reference, so callers can still add or remove entries even though
        /// the property has only a getter.
        /// </summary>
        public List<Target> Targets { get; }

        public TargetMessagePackageReceiveModel(int timeStamp, bool isBottomButtonDown, bool isTopButtonDown, byte battery, Vector3D inclinometerVector, byte inclinometerSamples, double inclinometerTemperature, double gyroRoll, double gyroPitch, double gyroYaw, byte numberOfTargets, byte targetSize, List<Target> targets)
        {
            TimeStamp = timeStamp;
            IsBottomButtonDown = isBottomButtonDown;
            IsTopButtonDown = isTopButtonDown;
            Battery = battery;
            InclinometerVector = inclinometerVector;
            InclinometerSamples = inclinometerSamples;
            InclinometerTemperature = inclinometerTemperature;
            GyroRoll = gyroRoll;
            GyroPitch = gyroPitch;
            GyroYaw = gyroYaw;
            NumberOfTargets = numberOfTargets;
            TargetSize = targetSize;
            Targets = targets;
        }
    }
}
