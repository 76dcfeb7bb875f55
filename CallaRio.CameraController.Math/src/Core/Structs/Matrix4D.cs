namespace CallaRio.CameraController.Math.Core.Structs {
    /// <summary>
    /// 4x4 matrix, given row by row; M12 is row 1, column 2.
    /// </summary>
    public class Matrix4D {
        /// <summary>
        /// Cells are kept row by row, so row r, column c sits at index r*4+c; for example, M23 is
        /// index 6.
        /// </summary>
        private readonly double[] _m;

        public Matrix4D(double m11, double m12, double m13, double m14,
                        double m21, double m22, double m23, double m24,
                        double m31, double m32, double m33, double m34,
                        double m41, double m42, double m43, double m44) {
            _m = new[] { m11, m12, m13, m14, m21, m22, m23, m24, m31, m32, m33, m34, m41, m42, m43, m44 };
        }

        public static Matrix4D Identity => new Matrix4D(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);

        /// <summary>
        /// Indices are zero-based, so this[0, 1] is M12.
        /// </summary>
        public double this[int row, int column] => _m[row * 4 + column];

        public double M11 => _m[0];
        public double M12 => _m[1];

        /// <summary>
        /// Works in place. Only the cells above the diagonal are visited, so each pair is swapped
        /// once; also visiting the cells below it would swap every pair back.
        /// </summary>
        public void Transpose() {
            for (int r = 0; r < 4; r++) {
                for (int c = r + 1; c < 4; c++) {
                    double t = _m[r * 4 + c];
                    _m[r * 4 + c] = _m[c * 4 + r];
                    _m[c * 4 + r] = t;
                }
            }
        }

        /// <summary>
        /// Returns a new matrix and leaves both operands unchanged. Vectors are columns, so (a * b)
        /// * v equals a * (b * v): b is applied first.
        /// </summary>
        public static Matrix4D operator *(Matrix4D a, Matrix4D b) {
            var m = new double[16];
            for (int r = 0; r < 4; r++) {
                for (int c = 0; c < 4; c++) {
                    for (int k = 0; k < 4; k++) {
                        m[r * 4 + c] += a[r, k] * b[k, c];
                    }
                }
            }
            return new Matrix4D(m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7], m[8], m[9], m[10], m[11], m[12], m[13], m[14], m[15]);
        }

        /// <summary>
        /// Treats v as a column vector. A direction (W 0) ignores the fourth column, so M14, M24
        /// and M34 move points but not directions.
        /// </summary>
        public static Vector4D operator *(Matrix4D a, Vector4D v) {
            var r = new double[4];
            for (int i = 0; i < 4; i++) {
                r[i] = a[i, 0] * v.X + a[i, 1] * v.Y + a[i, 2] * v.Z + a[i, 3] * v.W;
            }
            return new Vector4D(r[0], r[1], r[2], r[3]);
        }
    }
}
