using System.Collections.Generic;
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Math.Analysis {
    public static class LinearFit {
        /// <summary>
        /// Least squares line y = slope * x + intercept through the points; returns the root mean
        /// square distance of the points from the line, or NaN when fewer than two distinct X exist.
        /// </summary>
        public static double FindLinearLeastSquaresFit(List<Vector2D> points, out double slope, out double intercept) {
            int n = points.Count;
            double sx = 0, sy = 0, sxx = 0, sxy = 0;
            foreach (var p in points) {
                sx += p.X;
                sy += p.Y;
                sxx += p.X * p.X;
                sxy += p.X * p.Y;
            }
            double d = n * sxx - sx * sx;
            if (n < 2 || d == 0) {
                slope = double.NaN;
                intercept = double.NaN;
                return double.NaN;
            }
            slope = (n * sxy - sx * sy) / d;
            intercept = (sy - slope * sx) / n;
            double e = 0;
            foreach (var p in points) {
                double r = p.Y - (slope * p.X + intercept);
                e += r * r;
            }
            return System.Math.Sqrt(e / n);
        }
    }
}
