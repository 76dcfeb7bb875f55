using System;
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.Calculations.Models
{
    /// <summary>
    /// One wheel reading: yaw (toe), roll (camber) and pitch in radians plus the wheel position.
    /// </summary>
    public class WheelMeasurementModel
    {
        public WheelMeasurementModel()
            : this(double.NaN, double.NaN, double.NaN, new Vector3D(), null, default(DateTime))
        {
        }

        public WheelMeasurementModel(double yaw, double roll, double pitch, Vector3D position,
            WheelMeasurementDetails details, DateTime timeStamp)
        {
            Yaw = yaw;
            Roll = roll;
            Pitch = pitch;
            Position = position;
            Details = details;
            TimeStamp = timeStamp;
        }

        public double Yaw { get; }
        public double Roll { get; }
        public double Pitch { get; }
        public Vector3D Position { get; }
        public WheelMeasurementDetails Details { get; }
        public DateTime TimeStamp { get; }

        public override string ToString() => $"Yaw:{Yaw} Roll:{Roll} Pitch:{Pitch} Position:{Position}";
    }

    /// <summary>
    /// How a reading was made: the roll compensation's yaw and roll errors and the rolled angle,
    /// or only a description of the readings it came from.
    /// </summary>
    public class WheelMeasurementDetails
    {
        public WheelMeasurementDetails(string description)
        {
            Description = description;
        }

        public WheelMeasurementDetails(double yawCompensation, double rollCompensation, double rolledAngle,
            string first, string second)
            : this($"FIRST: {first}   SECOND: {second}")
        {
            YawCompensation = yawCompensation;
            RollCompensation = rollCompensation;
            RolledAngle = rolledAngle;
        }

        public double YawCompensation { get; }
        public double RollCompensation { get; }
        public double RolledAngle { get; }
        public string Description { get; }

        public override string ToString() => Description;
    }
}
