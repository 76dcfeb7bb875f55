namespace CallaRio.CameraController.Math.Core.Structs {
    /// <summary>
    /// Mutable 3D vector; callers change it in place and use default(Vector3D) as the zero vector.
    /// </summary>
    public struct Vector3D {
        public double X;
        public double Y;
        public double Z;

        public Vector3D(double x, double y, double z) {
            X = x;
            Y = y;
            Z = z;
        }

        public Vector3D(Vector3D v) : this(v.X, v.Y, v.Z) {
        }

        public static Vector3D Zero => new Vector3D(0, 0, 0);

        public static Vector3D ZAxis => new Vector3D(0, 0, 1);

        public double GetLength() {
            return System.Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        /// <summary>
        /// Changes this vector in place. A zero vector becomes NaN in every component, since 0/0 is
        /// NaN.
        /// </summary>
        public void Normalize() {
            double length = GetLength();
            X /= length;
            Y /= length;
            Z /= length;
        }

        /// <summary>
        /// For unit vectors this is the cosine of the angle between them.
        /// </summary>
        public static double DotProduct(Vector3D a, Vector3D b) {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        /// <summary>
        /// Right-handed: the X axis crossed with the Y axis gives the Z axis.
        /// </summary>
        public static Vector3D CrossProduct(Vector3D a, Vector3D b) {
            return new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Vector3D operator -(Vector3D a, Vector3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Vector3D operator -(Vector3D a) => new Vector3D(-a.X, -a.Y, -a.Z);

        public static Vector3D operator *(Vector3D a, double d) => new Vector3D(a.X * d, a.Y * d, a.Z * d);

        /// <summary>
        /// Dividing by zero gives infinities or NaN and throws nothing.
        /// </summary>
        public static Vector3D operator /(Vector3D a, double d) => new Vector3D(a.X / d, a.Y / d, a.Z / d);

        public override string ToString() {
            return $"({X}, {Y}, {Z})";
        }
    }
}
