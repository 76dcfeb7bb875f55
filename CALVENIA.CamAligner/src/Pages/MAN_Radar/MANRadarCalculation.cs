/*
 * Computes a yaw angle and lateral offset for each vehicle side from a front and a rear camera
 * target reading, and averages the two sides into a start angle and offset. The constructor needs
 * all four messages to carry a target and throws ArgumentException otherwise. Each side goes
 * through AdasYawOffset, with FrontScaleFactor supplying the scale for the front reading. The
 * right front target's Alfa is kept so AdjustedAngleAsRadians can shift the start angle by how far
 * a newer right reading has moved from it.
 */
using System;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Core.Structs;

namespace CALVENIA.CamAligner.Pages.MAN_Radar
{
    class MANRadarCalculation
    {
        private double StartLeftAngleRadians { get; }
        private double StartLeftOffsetMeters { get; }

        private double StartRightAngleRadians { get; }
        private double StartRightOffsetMeters { get; }
        /// <summary>
        /// Alfa of the right front target at construction time; AdjustedAngleAsRadians measures
        /// later change against this value.
        /// </summary>
        private double StartRightFrontAlfa { get; }

        /// <summary>
        /// Mean of both sides, e.g. left 0.02 rad and right 0.04 rad give 0.03 rad.
        /// </summary>
        public double StartAngleRadians => (StartLeftAngleRadians + StartRightAngleRadians) / 2.0;
        public double StartOffsetMeters => (StartLeftOffsetMeters + StartRightOffsetMeters) / 2.0;

        public MANRadarCalculation(CameraDataMessage frontLeftData,
            CameraDataMessage rearLeftData,
            CameraDataMessage frontRightData,
            CameraDataMessage rearRightData)
        {
            // The left pair is checked first, so a missing left target throws before the right
            // pair is examined.
            if (frontLeftData is not null && frontLeftData.GotTarget 
                && rearLeftData is not null && rearLeftData.GotTarget)
            {
                AdasYawOffset(out var yaw, out var offset, frontLeftData,
                    FrontScaleFactor(frontLeftData), rearLeftData);
                this.StartLeftAngleRadians = yaw;
                this.StartLeftOffsetMeters = offset;
            }
            else
            {
                throw new ArgumentException("Camera messages must contain valid target");
            }

            if (frontRightData is not null && frontRightData.GotTarget
                                         && rearRightData is not null && rearRightData.GotTarget)
            {
                AdasYawOffset(out var yaw, out var offset, frontRightData,
                    FrontScaleFactor(frontRightData), rearRightData);
                this.StartRightAngleRadians = yaw;
                this.StartRightOffsetMeters = offset;
                this.StartRightFrontAlfa = frontRightData.T.Alfa;
            }
            else
            {
                throw new ArgumentException("Camera messages must contain valid target");
            }
        }

        /// <summary>
        /// Both target vectors change sign when the inclination knob is not up. The rear vector is
        /// then taken relative to the front one, and yaw is measured from the Y axis towards X,
        /// e.g. a rear vector of (1, 1, z) gives π/4.
        /// </summary>
        private void AdasYawOffset(out double yaw, out double offset, CameraDataMessage front, double frontScale,
            CameraDataMessage rear)
        {
            var forwardVector = front.Incl.KnobUp() ? front.GetTargetVectors(frontScale)[0] : -front.GetTargetVectors(frontScale)[0];
            var rearVector = (rear.Incl.KnobUp() ? rear.GetTargetVectors(1.0)[0] : -rear.GetTargetVectors(1.0)[0]) - forwardVector;

            yaw = System.Math.Atan2(rearVector.X, rearVector.Y);

            // The cross product with Z gives a horizontal direction perpendicular to the
            // front-to-rear line. Projecting the front vector onto it yields the distance of that
            // line from the origin.
            var oPR = Vector3D.CrossProduct(rearVector, Vector3D.ZAxis);
            oPR.Normalize();

            var dpr = oPR * (Vector3D.DotProduct(oPR, forwardVector) / Vector3D.DotProduct(oPR, oPR));
            offset = dpr.GetLength();

            // The length is never negative, so the X component of the projection decides the sign
            // of the offset.
            if (dpr.X < 0)
                offset *= -1;
        }

        /// <summary>
        /// A NaN default means the averaged start angle is used. Example: StartRightFrontAlfa 0.10
        /// and new Alfa 0.08 give 0.02, so the result is start − 0.02 with knob up, start + 0.02
        /// otherwise.
        /// </summary>
        public double AdjustedAngleAsRadians(
            CameraDataMessage newRightData,
            double startAngleRadians = double.NaN)
        {
            if (double.IsNaN(startAngleRadians))
            {
                startAngleRadians = this.StartAngleRadians;
            }

            var newTargetAlfa = this.StartRightFrontAlfa - newRightData.T.Alfa;
            return newRightData.Incl.KnobUp() ? startAngleRadians - newTargetAlfa : startAngleRadians + newTargetAlfa;
        }

        /// <summary>
        /// The factor is 0.42 for an "over" target with knob up, or a non-"over" target with knob
        /// down, and 1.0 in the other two cases. Rear targets only log a message and get 1.0.
        /// </summary>
        private static double FrontScaleFactor(CameraDataMessage message)
        {
            var targetType = message.T.Target;

            if (targetType.IsRear())
            {
                Console.WriteLine("Wrong target type, method should only be called for front targets.");
                return 1.0;
            }

            if (message.Incl.KnobUp())
            {
                return targetType.IsOver() ? 0.42 : 1.0;
            }
            else
            {
                return targetType.IsOver() ? 1.0 : 0.42;
            }
        }
    }
}
