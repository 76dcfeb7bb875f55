/*
 * Vector helpers: averaging several 3D points, offsetting a 2D point by a heading and distance,
 * and finding the heading from one 2D point to another.
 */
using System;
using System.Linq;
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Math.Extensions {
    public static class Vector3DExtensions {
        /// <summary>
        /// Needs at least one other vector, because Aggregate without a seed throws on an empty
        /// array; (0,0,0) with (2,4,6) gives (1,2,3).
        /// </summary>
        public static Vector3D FindMidPoint(this Vector3D vector, params Vector3D[] otherVectors) {
            return (vector + otherVectors.Aggregate((s, v) => s + v)) / (otherVectors.Length + 1);
        }

        public static Vector2D MoveVectorByAngleAndDistance(this Vector2D vector, double angleInRadians,
                                                                  double distance) {
            double newX = vector.X + distance * System.Math.Cos(angleInRadians);
            double newY = vector.Y + distance * System.Math.Sin(angleInRadians);
            return new Vector2D(newX, newY);
        }

        public static double AngleToRadians(this Vector2D vector, Vector2D otherVector) {
            // The result lies between -π and π, measured from the +X axis.
            return System.Math.Atan2(otherVector.Y - vector.Y,
                                   otherVector.X - vector.X);
        }
    }
}
