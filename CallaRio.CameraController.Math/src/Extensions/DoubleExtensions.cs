/*
 * Unit conversions for angles held as doubles, plus clamping and NaN replacement. Radians and
 * degrees convert through 180/π, the Mmm values are radians times 1000, and the degree conversions
 * to and from Mmm chain through radians.
 */
using System;

namespace CallaRio.CameraController.Math.Extensions {
    public static class DoubleExtensions {
        public static double ToDegreesFromRad(this double d) {
            return 180.0 / System.Math.PI * d;
        }

        public static double ToRadFromDegrees(this double d) {
            return d * System.Math.PI / 180.0;
        }

        public static double ToMmmFromRad(this double d) {
            return d * 1000.0;
        }

        public static double ToRadFromMmm(this double d) {
            return d / 1000.0;
        }

        /// <summary>
        /// Example: 1000 becomes 1 radian, about 57.3 degrees.
        /// </summary>
        public static double ToDegreesFromMmm(this double d) {
            return (d / 1000.0).ToDegreesFromRad();
        }

        public static double ToMinuteFromDegree(this double d) {
            // Multiplies by 60; 2.0 gives 120.
            return d * 60.0;
        }

        public static double ToMmmFromDegrees(this double d) {
            return (d.ToRadFromDegrees()).ToMmmFromRad();
        }

        /// <summary>
        /// If min exceeds max, the result is always max.
        /// </summary>
        public static double Clamp(this double d, double min, double max) {
            return System.Math.Min(max, System.Math.Max(min, d));
        }

        public static double DefaultIfNaN(this double d, double defaultValue = 0.0) {
            return double.IsNaN(d) ? defaultValue : d;
        }

    }
}
