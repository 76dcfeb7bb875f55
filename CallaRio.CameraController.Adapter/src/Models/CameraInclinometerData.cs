/*
 * Camera variant of inclinometer data. It turns the stored inclination vector into camber and beta
 * angles in radians, choosing the components from HorizontalAlignment, and differs from
 * InclinometerInclinometerData only in that axis mapping.
 */
using System;
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.Models
{
    internal class CameraInclinometerData : InclinometerData
    {
        public CameraInclinometerData(Vector3D inc, bool full, double temp, int samples, Vector3D rawInc, bool isHorizontalAlignment)
            : base(inc, full, temp, samples, rawInc, isHorizontalAlignment)
        {

        }

        /// <summary>
        /// Negated arcsine of Z when horizontal, otherwise of X. For example, X = 0.5 gives −π/6 ≈
        /// −0.524. A component outside [−1, 1] gives NaN.
        /// </summary>
        protected override double CalcCamber()
        {
            if (HorizontalAlignment)
            {
                return -System.Math.Asin(Inc.Z);
            }
            return -System.Math.Asin(Inc.X);
        }

        /// <summary>
        /// Uses the same components as CalcCamber but reads RawInc and skips the negation, so its
        /// sign is the opposite of CalcCamber's.
        /// </summary>
        public override double CalcRawCamber()
        {
            if (HorizontalAlignment)
            {
                return System.Math.Asin(RawInc.Z);
            }                
            return System.Math.Asin(RawInc.X);
        }

        /// <summary>
        /// Normalizes a local copy of Inc; Vector3D is a struct, so Inc itself is unchanged. Both
        /// chosen components are then clamped into [−1, 1], and the method returns π when the
        /// denominator is exactly zero and the numerator is positive, otherwise −π. Vertical
        /// example: Y = 0.6, Z = 0.8 gives atan(0.75) ≈ 0.644.
        /// </summary>
        protected override double CalcBeta()
        {
            Vector3D normalizedInc = Inc;
            if (normalizedInc.GetLength() > 0.0)
                normalizedInc.Normalize();
            double znorm;
            double xnorm;
            if (HorizontalAlignment)
            {
                znorm = normalizedInc.X;
                xnorm = normalizedInc.Y;
            }
            else
            {
                znorm = normalizedInc.Y;
                xnorm = normalizedInc.Z;
            }
            if (znorm > 1.0)
                znorm = 1.0;
            else
            if (znorm < -1.0)
                znorm = -1.0;
            if (xnorm > 1.0)
                xnorm = 1.0;
            else
            if (xnorm < -1.0)
                xnorm = -1.0;
            if (xnorm == 0)
            {
                if (znorm > 0.0)
                    return (System.Math.PI);
                return (-System.Math.PI);
            }
            double res = System.Math.Atan(znorm / xnorm);
            // Example: normalized X = Y ≈ 0.707 gives atan(1) = π/4, and π/2 − π/4 = π/4. A
            // non-positive Atan result maps to −π/2 − res instead.
            if (HorizontalAlignment)
            {
                if (res > 0)
                    res = (System.Math.PI/2.0) - res;
                else
                    res = (-System.Math.PI/2.0) - res;
            }
            return (res);
        }
    }
}
