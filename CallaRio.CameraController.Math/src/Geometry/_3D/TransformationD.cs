using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Math.Geometry._3D {
    /// <summary>
    /// Right-handed rotations: a positive angle turns counter-clockwise when seen from the tip of
    /// the axis (RotateZ(pi/2) takes X to Y).
    /// </summary>
    public static class TransformationD {
        public static Matrix4D RotateX(double rad) {
            double c = System.Math.Cos(rad), s = System.Math.Sin(rad);
            return new Matrix4D(1, 0, 0, 0, 0, c, -s, 0, 0, s, c, 0, 0, 0, 0, 1);
        }

        public static Matrix4D RotateY(double rad) {
            double c = System.Math.Cos(rad), s = System.Math.Sin(rad);
            return new Matrix4D(c, 0, s, 0, 0, 1, 0, 0, -s, 0, c, 0, 0, 0, 0, 1);
        }

        public static Matrix4D RotateZ(double rad) {
            double c = System.Math.Cos(rad), s = System.Math.Sin(rad);
            return new Matrix4D(c, -s, 0, 0, s, c, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
        }

        /// <summary>
        /// Rotation about an axis through the origin (Rodrigues); the axis need not be unit length.
        /// </summary>
        public static Matrix4D RotationAxis(Vector3D axis, double rad) {
            var u = new Vector3D(axis);
            u.Normalize();
            double c = System.Math.Cos(rad), s = System.Math.Sin(rad), t = 1 - c;
            return new Matrix4D(
                t * u.X * u.X + c, t * u.X * u.Y - s * u.Z, t * u.X * u.Z + s * u.Y, 0,
                t * u.X * u.Y + s * u.Z, t * u.Y * u.Y + c, t * u.Y * u.Z - s * u.X, 0,
                t * u.X * u.Z - s * u.Y, t * u.Y * u.Z + s * u.X, t * u.Z * u.Z + c, 0,
                0, 0, 0, 1);
        }
    }
}
