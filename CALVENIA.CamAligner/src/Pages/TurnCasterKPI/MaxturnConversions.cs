/*
 * Converts a wheel's yaw into its angle on the horizontal plane when the wheel turns about a
 * tilted joint axis. The axis points up, with its tilt set by the tangents of the joint's roll and
 * pitch. The yaw is applied as a rotation about that axis, and the negated angle of the first row
 * of the result is returned.
 */
using NORVEDEX.Logging.Core;
using System;
using CallaRio.CameraController.Adapter;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Geometry._3D;

namespace CALVENIA.CamAligner.Pages.TurnCasterKPI
{
    using Math = System.Math;

    class MaxturnConversions
    {
        public static double GetYawOnHorizontalPlane(WheelMeasurementModel raw, TurnCasterKpiModel joint)
        {
            return GetYawOnHorizontalPlane(raw.Yaw, joint);
        }

        public static double GetYawOnHorizontalPlane(double yaw, TurnCasterKpiModel joint)
        {

            Matrix4D yawRotation = Matrix4D.Identity;

            Vector3D axis = new Vector3D(
                Math.Tan(joint.TurnJointRoll),
                Math.Tan(joint.TurnJointPitch),
                1
            );
            // Scaled to unit length before it is used as the rotation axis. With zero roll and
            // pitch the axis is straight up, (0, 0, 1).
            axis.Normalize();

            yawRotation = TransformationD.RotationAxis(axis, yaw) * yawRotation;

            return -Math.Atan2(yawRotation.M12, yawRotation.M11);
        }
    }
}
