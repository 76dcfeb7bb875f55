namespace CallaRio.CameraController.Math.Core.Structs {
    /// <summary>
    /// Homogeneous vector: W is 1 for a point and 0 for a direction.
    /// </summary>
    public struct Vector4D {
        public double X;
        public double Y;
        public double Z;
        public double W;

        public Vector4D(double x, double y, double z, double w) {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        public Vector4D(Vector3D v, double w) : this(v.X, v.Y, v.Z, w) {
        }

        /// <summary>
        /// Drops W without dividing by it, so a point whose W is not 1 is not brought back to W 1
        /// first.
        /// </summary>
        public Vector3D Vector3D => new Vector3D(X, Y, Z);

        public double this[int i] {
            get {
                switch (i) {
                    case 0: return X;
                    case 1: return Y;
                    case 2: return Z;
                    case 3: return W;
                    // Only 0 to 3 are valid, mapping to X, Y, Z and W.
                    default: throw new System.IndexOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// W is included, so the point at the origin (W 1) has length 1.
        /// </summary>
        public double GetLength() {
            return System.Math.Sqrt(X * X + Y * Y + Z * Z + W * W);
        }

        /// <summary>
        /// W is summed too: point + direction keeps W 1, point - point gives a direction with W 0,
        /// and point + point gives W 2.
        /// </summary>
        public static Vector4D operator +(Vector4D a, Vector4D b) => new Vector4D(a.X + b.X, a.Y + b.Y, a.Z + b.Z, a.W + b.W);

        public static Vector4D operator -(Vector4D a, Vector4D b) => new Vector4D(a.X - b.X, a.Y - b.Y, a.Z - b.Z, a.W - b.W);
    }
}
