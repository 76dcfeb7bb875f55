/*
 * Derives pitch, roll and yaw angles from 3D vectors and fits a rotation axis to them.
 * CalculateCasterKpi turns each vector into yaw and roll, predicts roll with CalculateCamberError
 * by rotating a reference vector about the current axis guess, and corrects the guess from the
 * slopes of those errors over yaw.
 */
using System;
using System.Collections.Generic;
using CallaRio.CameraController.Math.Analysis;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Geometry._3D;

namespace CallaRio.CameraController.Adapter.Calculations;

using Math = System.Math;

public class RotationCalculator
{
    /// <summary>
    /// Atan of one component over the length of the other two equals asin of that component over
    /// the vector's length; the zero vector returns 0 instead of evaluating 0 / 0.
    /// </summary>
    public static double CalculatePitch(Vector3D vector)
    {
        if (vector is { X: 0, Y: 0, Z: 0 })
            return 0;
        
        return Math.Atan(vector.X / Math.Sqrt(vector.Y * vector.Y + vector.Z * vector.Z));
    }
    
    public static double CalculateRoll(Vector3D vector)
    {
        if (vector is { Y: 0, X: 0, Z: 0 })
            return 0;
        
        return Math.Atan(vector.Y / Math.Sqrt(vector.X * vector.X + vector.Z * vector.Z));
    }
    
    public static double CalculateYaw(Vector3D vector)
    {
        // Only X and Y are checked because the denominator uses just those two.
        if (vector is { X: 0, Y: 0 })
            return 0;
        
        return Math.Atan(vector.Z / Math.Sqrt(vector.X * vector.X + vector.Y * vector.Y));
    }

    /// <summary>
    /// Returns yaw as X and forecast roll minus measured roll as Y.
    /// </summary>
    public static Vector2D CalculateCamberError(Vector3D rotationAxisGuess, Vector4D zeroCamber, double yaw, double roll)
    {
        var yawCorrectedCamber = TransformationD.RotationAxis(rotationAxisGuess, yaw) * zeroCamber;
        var forecastRoll = Math.Asin(yawCorrectedCamber.Z);
        return new Vector2D(yaw, -(roll - forecastRoll));
    }
    
    public static void CalculateCasterKpi(IList<Vector3D> vectors, double zeroRoll, out double kpPitch, out double kpRoll, bool isLeft = true)
    {
        Vector4D zeroCamUp = TransformationD.RotateY(zeroRoll) * new Vector4D(isLeft ? -1 : 1, 0, 0, 0);
        Vector3D rotAxisGuess = new Vector3D(0, 0, 1);
        rotAxisGuess.Normalize();

        // Runs a fixed 100 iterations with no convergence check. The roll error is fitted against
        // absolute yaw and the pitch error against signed yaw, and each slope moves the axis by
        // half its value before renormalizing.
        for (int j = 0; j < 100; j++)
        {
            List<Vector2D> rawPitchByYaw = new List<Vector2D>(vectors.Count);
            List<Vector2D> rawRollByYaw = new List<Vector2D>(vectors.Count);

            foreach (Vector3D vector in vectors)
            {
                double yaw = CalculateYaw(vector);
                double roll = CalculateRoll(vector);
                Vector2D err = CalculateCamberError(rotAxisGuess, zeroCamUp, yaw, roll);
                rawPitchByYaw.Add(err);
                rawRollByYaw.Add(new Vector2D(Math.Abs(err.X), err.Y));
            }

            LinearFit.FindLinearLeastSquaresFit(rawRollByYaw, out double mRoll, out double _);
            rotAxisGuess.X -= mRoll / 2;

            LinearFit.FindLinearLeastSquaresFit(rawPitchByYaw, out double mPitch, out double _);
            rotAxisGuess.Y -= mPitch / 2;

            rotAxisGuess.Normalize();
        }

        // The kp angles are the axis tilts in the Y-Z and X-Z planes.
        kpPitch = -Math.Atan(rotAxisGuess.Y / rotAxisGuess.Z);
        kpRoll = Math.Atan(rotAxisGuess.X / rotAxisGuess.Z);
    }
}
