using System;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Core.Structs;

namespace CALVENIA.CamAligner.Pages.AdasTorronix
{
    /// <summary>
    /// The LDWS fixture set-up from the near and far target of each side: the line through the two
    /// targets gives that side's yaw and lateral offset; the fixture angle follows the change of the
    /// near-target alpha on both cameras, as in the MAN LDWS calculation.
    /// </summary>
    public class AdasTorronixCalculation
    {
        private readonly double _leftYaw, _rightYaw, _leftOffset, _rightOffset, _leftNearAlfa, _rightNearAlfa;

        public double StartAngleRadians => (_leftYaw + _rightYaw) / 2;
        public double StartOffsetMeters => (_leftOffset + _rightOffset) / 2;

        /// <summary>
        /// Every reading must see a target, or this throws ArgumentException.
        /// </summary>
        public AdasTorronixCalculation(CameraDataMessage leftNear, CameraDataMessage leftFar, CameraDataMessage rightNear, CameraDataMessage rightFar)
        {
            if (!Valid(leftNear) || !Valid(leftFar) || !Valid(rightNear) || !Valid(rightFar))
                throw new ArgumentException("Camera messages must contain valid target");

            YawOffset(leftNear, leftFar, out _leftYaw, out _leftOffset);
            YawOffset(rightNear, rightFar, out _rightYaw, out _rightOffset);
            _leftNearAlfa = leftNear.T.Alfa;
            _rightNearAlfa = rightNear.T.Alfa;
        }

        private static bool Valid(CameraDataMessage m) => m != null && m.GotTarget;

        private static void YawOffset(CameraDataMessage near, CameraDataMessage far, out double yaw, out double offset)
        {
            // Readings not taken knob-up are negated so both cameras report in one orientation.
            Vector3D nearTarget = near.Incl.KnobUp() ? near.GetTargetVectors(1)[0] : -near.GetTargetVectors(1)[0];
            Vector3D line = (far.Incl.KnobUp() ? far.GetTargetVectors(1)[0] : -far.GetTargetVectors(1)[0]) - nearTarget;

            yaw = System.Math.Atan2(line.X, line.Y);

            // The near target projected on the horizontal normal of the line: the line's distance
            // from the camera, signed by the side it lies on.
            Vector3D normal = Vector3D.CrossProduct(line, Vector3D.ZAxis);
            normal.Normalize();
            Vector3D toLine = normal * Vector3D.DotProduct(normal, nearTarget);
            offset = toLine.X < 0 ? -toLine.GetLength() : toLine.GetLength();
        }

        /// <summary>
        /// The fixture angle in radians from both cameras' live readings.
        /// </summary>
        public double AdjustedAngle(CameraDataMessage left, CameraDataMessage right)
        {
            return StartAngleRadians + (Delta(_leftNearAlfa, left) + Delta(_rightNearAlfa, right)) / 2;
        }

        private static double Delta(double startAlfa, CameraDataMessage m)
        {
            double delta = startAlfa - m.T.Alfa;
            return m.Incl.KnobUp() ? -delta : delta;
        }
    }
}
