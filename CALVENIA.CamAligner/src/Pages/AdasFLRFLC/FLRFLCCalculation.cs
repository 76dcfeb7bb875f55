/*
 * Computes the vehicle's starting yaw and lateral offset from one front and one rear camera
 * reading per side, then tracks how yaw changes as later readings move. The constructor requires
 * all four messages to have a target, stores each side's yaw, offset and rear Alfa, and exposes
 * the averages of both sides. AdjustedAngle compares new Alfa readings with the stored ones to
 * shift a start angle, and FrontScaleFactor picks the scale applied to the front target vectors.
 */
using System;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Core.Structs;

namespace CALVENIA.CamAligner.Pages.AdasFLRFLC
{
    public class FLRFLCCalculation
    {
        /// <summary>
        /// Set only in the constructor, so an instance is fixed once built.
        /// </summary>
        private double StartLeftAngleRadians { get; }
        private double StartLeftOffsetMeters { get; }

        private double StartLeftRearAlfa { get; }

        private double StartRightAngleRadians { get; }
        private double StartRightOffsetMeters { get; }
        private double StartRightRearAlfa { get; }
        /// <summary>
        /// The yaw of the vehicle
        /// </summary>
        public double StartAngleRadians => (StartLeftAngleRadians + StartRightAngleRadians) / 2;
        /// <summary>
        /// The offset of the vehicle
        /// </summary>
        public double StartOffsetMeters => (StartLeftOffsetMeters + StartRightOffsetMeters) / 2;

        public FLRFLCCalculation(CameraDataMessage frontLeftData, CameraDataMessage rearLeftData, CameraDataMessage frontRightData, CameraDataMessage rearRightData)
        {
            // Both left messages must be non-null and have a target, otherwise the constructor
            // throws before the right side is checked.
            if (frontLeftData != null && frontLeftData.GotTarget && rearLeftData != null && rearLeftData.GotTarget)
            {
                // Left Side Alignment
                AdasYawOffset(out double yaw, out double offset, frontLeftData, FrontScaleFactor(frontLeftData), rearLeftData);

                StartLeftAngleRadians = yaw;

                StartLeftOffsetMeters = offset;

                // Rear Alfa is kept as the baseline that AdjustedAngle subtracts later readings
                // from.
                StartLeftRearAlfa = rearLeftData.T.Alfa;
            }
            else
            {
                throw new ArgumentException("Camera messages must contain valid target");
            }

            if (frontRightData != null && frontRightData.GotTarget && rearRightData != null && rearRightData.GotTarget)
            {
                // Right Side Alignment
                AdasYawOffset(out double yaw, out double offset, frontRightData, FrontScaleFactor(frontRightData), rearRightData);
                StartRightAngleRadians = yaw;
                StartRightOffsetMeters = offset;
                StartRightRearAlfa = rearRightData.T.Alfa;
            }
            else
            {
                throw new ArgumentException("Camera messages must contain valid target");
            }
        }

        /// <summary>
        /// Takes the first target vector of each camera, negated when the inclinometer reports the
        /// knob not up, so both sides share one orientation; only the front vector is scaled.
        /// </summary>
        void AdasYawOffset(out double yaw, out double offset, CameraDataMessage front, double frontScale, CameraDataMessage rear)
        {
            var start = front.Incl.KnobUp() ? front.GetTargetVectors(frontScale)[0] : -front.GetTargetVectors(frontScale)[0];
            var end = rear.Incl.KnobUp() ? rear.GetTargetVectors()[0] : -rear.GetTargetVectors()[0];

            var delta = end - start;

            // Atan2(X, Y) measures yaw from the Y axis toward X; for example delta (1, 1) gives
            // pi/4 and delta (0, 1) gives 0.
            yaw = System.Math.Atan2(delta.X, delta.Y);

            // Crossing with the Z axis gives a horizontal vector perpendicular to the
            // front-to-rear line; projecting start onto it yields the line's distance from the
            // origin.
            Vector3D lineVector = Vector3D.CrossProduct(delta, Vector3D.ZAxis);

            lineVector.Normalize();

            // After Normalize the divisor DotProduct(lineVector, lineVector) is 1, so this is the
            // plain projection of start onto lineVector.
            var offsetVector = lineVector * (Vector3D.DotProduct(lineVector, start) / Vector3D.DotProduct(lineVector, lineVector));

            offset = offsetVector.GetLength();

            // The length has no sign, so it is negated when the projected point lies on the
            // negative X side. Example: delta (0, 2, 0) gives lineVector (1, 0, 0); start (-0.3,
            // 0, 0) projects to (-0.3, 0, 0), so offset is -0.3.
            if (offsetVector.X < 0) offset *= -1;
        }

        public double AdjustedAngle(CameraDataMessage newLeftData, CameraDataMessage newRightData, double startAngleRadians = double.NaN)
        {
            // NaN, the default, means use the stored average start yaw; any other value replaces
            // it.
            if (double.IsNaN(startAngleRadians)) startAngleRadians = StartAngleRadians;

            // Each side's delta is its baseline minus the new Alfa, with the sign flipped when the
            // knob is not up.
            var leftDelta = newLeftData.Incl.KnobUp() ? StartLeftRearAlfa - newLeftData.T.Alfa : -(StartLeftRearAlfa - newLeftData.T.Alfa);

            var rightDelta = newRightData.Incl.KnobUp() ? StartRightRearAlfa - newRightData.T.Alfa : -(StartRightRearAlfa - newRightData.T.Alfa);

            // The negated average of both deltas is added. Example: left delta 0.02 and right
            // delta 0.04 give adjust -0.03, so a start of 0.10 becomes 0.07.
            var adjust = -(leftDelta + rightDelta) / 2;

            return startAngleRadians + adjust;
        }

        /// <summary>
        /// For front targets the factor is 0.42 when knob-up and IsOver agree (knob up and over, or
        /// knob down and not over) and 1.0 otherwise; a rear target logs a message and gets 1.0.
        /// </summary>
        private static double FrontScaleFactor(CameraDataMessage message)
        {
            var target = message.T.Target;

            if (target.IsRear())
            {
                Console.WriteLine("Wrong target type, method should only be called for front targets.");

                return 1.0;
            }

            if (message.Incl.KnobUp())
            {
                return target.IsOver() ? 0.42 : 1.0;
            }

            return target.IsOver() ? 1.0 : 0.42;
        }
    }
}
