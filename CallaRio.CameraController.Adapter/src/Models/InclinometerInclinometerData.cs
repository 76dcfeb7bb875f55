/*
 * Inclinometer-device variant of the reading, with its own axis mapping. Camber comes from X when
 * horizontal and from Y otherwise. Beta comes from the (Y, Z) pair when horizontal and from (Z, X)
 * otherwise.
 */
using System;
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.Models
{
    internal class InclinometerInclinometerData : InclinometerData
    {
        public InclinometerInclinometerData(Vector3D inc, bool full, double temp, int samples, Vector3D rawInc, bool isHorizontalAlignment) 
            : base(inc, full, temp, samples, rawInc, isHorizontalAlignment)
        {

        }

        protected override double CalcCamber()
        {
            if (HorizontalAlignment)
            {
                return -System.Math.Asin(Inc.X);
            }
            return -System.Math.Asin(Inc.Y);
        }

        /// <summary>
        /// Uses RawInc and drops the minus sign that CalcCamber applies, so the two have opposite
        /// signs for the same vector.
        /// </summary>
        public override double CalcRawCamber()
        {
            if (HorizontalAlignment)
            {
                return System.Math.Asin(RawInc.X);
            }
            return System.Math.Asin(RawInc.Y);
        }

        /// <summary>
        /// Follows the same steps as the camera variant with other components: it works on a
        /// normalized struct copy of Inc, clamps into [−1, 1], and returns ±π when the denominator
        /// is exactly zero. Vertical example: Z = 0.6, X = −0.8 gives atan(−0.75) ≈ −0.644, because
        /// Atan of the ratio loses the quadrant.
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
                znorm = normalizedInc.Y;
                xnorm = normalizedInc.Z;
            }
            else
            {
                znorm = normalizedInc.Z;
                xnorm = normalizedInc.X;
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
            if (HorizontalAlignment)
            {
                if (res > 0)
                    res = (System.Math.PI / 2.0) - res;
                else
                    res = (-System.Math.PI/2.0) - res;
            }
            return (res);
        }


    }
}
