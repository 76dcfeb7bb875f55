using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Geometry._3D.Enums;

namespace CallaRio.CameraController.Math.Geometry._3D {
    public static class LinAlgOperations {
        /// <summary>
        /// Angle (rad, -pi..pi) of the vector projected on the plane normal to the axis, measured
        /// the right-handed way: from Y towards Z about X, from Z towards X about Y, from X towards
        /// Y about Z.
        /// </summary>
        public static double AngularDirectionProjectedOnBasePlane(Vector3D v, Axis axis) {
            switch (axis) {
                case Axis.X: return System.Math.Atan2(v.Z, v.Y);
                case Axis.Y: return System.Math.Atan2(v.X, v.Z);
                default: return System.Math.Atan2(v.Y, v.X);
            }
        }
    }
}
