namespace CallaRio.CameraController.Math.Core.Structs {
    public struct Vector2D {
        public double X;
        public double Y;

        public Vector2D(double x, double y) {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Euclidean length; for example, (3, 4) gives 5.
        /// </summary>
        public double GetLength() {
            return System.Math.Sqrt(X * X + Y * Y);
        }
    }
}
