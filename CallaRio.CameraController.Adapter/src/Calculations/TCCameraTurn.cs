using System;
using System.Collections.Generic;
using System.Linq;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Math.Analysis;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Geometry._3D;

namespace CallaRio.CameraController.Adapter.Calculations;

using Math = System.Math;

/// <summary>
/// Estimates caster and kingpin inclination from a wheel-turn sweep by fitting the steering axis.
/// </summary>
public class TCCameraTurn
{
    private const double DEG_TO_RAD = Math.PI / 180.0;
    
    public static TurnCalculationResult CalcMaxCasterKPI(List<WheelMeasurementModel> list, out TurnCasterKpiModel? raw, double casterDataRange, bool leftSide, bool usePitchChanges)
    {
        // list by yaw
        List<WheelMeasurementModel> rawDataByYaw = new List<WheelMeasurementModel>();
        
        // Start values lie outside any real yaw in radians, so the first valid sample is always
        // kept.
        double lastYaw = 100;
        double maxYaw = -100;
        double minYaw = 100;
        
        foreach (WheelMeasurementModel m in list)
        {
            if (double.IsNaN(m.Yaw))
                continue;

            // Skips a sample only when it is within 0.005 of the last kept yaw and inside the
            // range already seen, so new extremes are always kept.
            if (Math.Abs(m.Yaw - lastYaw) <= 0.005&& m.Yaw <= maxYaw &&m.Yaw >= minYaw)
            {
                continue;
            }

            rawDataByYaw.Add(m);
            lastYaw = m.Yaw;
            maxYaw = Math.Max(maxYaw, lastYaw);
            minYaw = Math.Min(minYaw, lastYaw);
        }

        if (rawDataByYaw.Count == 0)
        {
            raw = new TurnCasterKpiModel();
            return TurnCalculationResult.IncorrectData;
        }
        
        // Sorted so First and Last give the yaw extremes.
        rawDataByYaw = rawDataByYaw.OrderBy(o => o.Yaw).ToList();

        double yawMax = rawDataByYaw.Last().Yaw;
        double yawMin = rawDataByYaw.First().Yaw;

        // Drops samples beyond the caster range plus the 0.005 tolerance; if all are dropped, the
        // data is reported as incorrect.
        rawDataByYaw.RemoveAll(o => Math.Abs(o.Yaw) > casterDataRange + 0.005);

        if (rawDataByYaw.Count == 0)
        {
            raw = new TurnCasterKpiModel();
            return TurnCalculationResult.IncorrectData;
        }

        // Zero reference is the sample closest to straight-ahead, taken from the full list
        // excluding NaN entries.
        var yawZero = list.Where(o => !double.IsNaN(o.Yaw)).OrderBy(o => Math.Abs(o.Yaw)).First();

        double keep = Math.Min(Math.Abs(rawDataByYaw.First().Yaw), Math.Abs(rawDataByYaw.Last().Yaw));

        double zeroCasterOffset = 0.0;
        double caster = 0.0;

        // Initial axis guess is straight up along Z.
        Vector3D rotAxisGuess = new Vector3D(caster, zeroCasterOffset, 1);
        rotAxisGuess.Normalize();

        double kpPitch;
        double kpRoll;
        double error;

        if (usePitchChanges)
        {
            CalcCasterKpiWithPitch(rawDataByYaw, yawZero, rotAxisGuess, out kpPitch, out kpRoll, out error);
        }
        else
        {
            CalcCasterKPI(rawDataByYaw, yawZero, rotAxisGuess, out kpPitch, out kpRoll, out error);
        }

        // The full unfiltered list is stored, and the current yaw is taken from its last element.
        raw = new TurnCasterKpiModel(list.Last().Yaw, yawMax, yawMin, kpPitch, kpRoll, list);

        // Success only when the summed fit residuals stay below 1.0.
        if (error < 1.0)
            return TurnCalculationResult.Success;

        return TurnCalculationResult.UnknownFailure;
    }

    // Finds the best caster axis as a normalized 3D vector, kp values for the fitted axis based on Yaw and Chassis Roll;
    // We iterate first the yaw based camber deviation and change our rotation axis, then wrt. changes in Chassis Roll
    // to ensure that all cam values align to a geometrically nicely represented caster axis in a roll + yaw probe system
    private static void CalcCasterKPI(List<WheelMeasurementModel> rawDataByYaw, WheelMeasurementModel yawZero, Vector3D rotAxisGuess, out double kpRoll, out double kpPitch, out double error, bool isLeft = true)
    {
        // Out parameters are declared roll first, pitch second, and the caller passes pitch first,
        // so the two results swap at the call.
        Vector4D zeroCamUp = TransformationD.RotateY(yawZero.Roll) * new Vector4D( isLeft? -1:1 ,0,0,0);
        
        List<Vector2D> rollByYaw = new List<Vector2D>(rawDataByYaw.Count);
        List<Vector2D> pitchByYaw = new List<Vector2D>(rawDataByYaw.Count);
        
        int i = 0;
        error = 0;
        while (i < 100)
        {
            //This is a least squared nlsq approach only to the Yaw based camber deviations
            rollByYaw.Clear();
            pitchByYaw.Clear();
            foreach (var d in rawDataByYaw)
            {
                Vector4D forecastCamUp = TransformationD.RotationAxis(rotAxisGuess, d.Yaw) * zeroCamUp;

                var forecastRoll = Math.Asin(forecastCamUp.Z);
                
                // Roll deviation is fitted against |yaw| and drives X; pitch deviation against
                // signed yaw drives Y.
                rollByYaw.Add(new Vector2D(Math.Abs(d.Yaw), -(forecastRoll - d.Roll)));
                pitchByYaw.Add(new Vector2D(d.Yaw, -(d.Roll - forecastRoll)));
            }

            error = 0;
            error += LinearFit.FindLinearLeastSquaresFit(rollByYaw, out double mR, out double _);
            // Slopes are halved before applying to damp the update.
            rotAxisGuess.X -= mR / 2;

            error += LinearFit.FindLinearLeastSquaresFit(pitchByYaw, out double mP, out double _);
            rotAxisGuess.Y -= mP / 2;

            rotAxisGuess.Normalize();

            i++;
        }

        kpPitch = -Math.Atan(rotAxisGuess.Y/rotAxisGuess.Z);
        kpRoll = Math.Atan(rotAxisGuess.X/rotAxisGuess.Z);
    }
    
    /// <summary>
    /// Like CalcCasterKPI but compares against the measured pitch through full up vectors, with the
    /// rotation measured from the zero sample's yaw.
    /// </summary>
    private static void CalcCasterKpiWithPitch(List<WheelMeasurementModel> rawDataByYaw, WheelMeasurementModel yawZero, Vector3D rotAxisGuess, out double kpRoll, out double kpPitch, out double error)
    {
        // Done only ONCE per data set
        Vector4D zeroCamUp = GetCamUpVector(yawZero);

        // Local variables
        List<Vector2D> rollByYaw = new List<Vector2D>();
        List<Vector2D> pitchByYaw = new List<Vector2D>();
        
        // Number of iterations to be done - should reach minimum error value by then
        int i = 0;
        error = 0; // Init as 0

        while (i < 100) 
        {
            rollByYaw.Clear();
            pitchByYaw.Clear();

            // Loop through all positions
            foreach (WheelMeasurementModel d in rawDataByYaw)
            {
                // Current cam up vector - cam up vector in camera position (0, 0)
                Vector4D currentPitchCamUp = GetCamUpVector(d);
                Vector4D currentRollCamUp = TransformationD.RotationAxis(rotAxisGuess, (d.Yaw - yawZero.Yaw)) * zeroCamUp;

                pitchByYaw.Add(new Vector2D(d.Yaw, currentRollCamUp.X - currentPitchCamUp.X));
                rollByYaw.Add(new Vector2D(d.Yaw, currentRollCamUp.Y - currentPitchCamUp.Y));
            }

            // Reset error
            error = 0;
            // Pitch variation
            error += LinearFit.FindLinearLeastSquaresFit(pitchByYaw, out double mP, out double _);
            // Roll Variation
            error += LinearFit.FindLinearLeastSquaresFit(rollByYaw, out double mR, out double _);

            // Quarter steps give stronger damping than the no-pitch variant; the X update adds
            // where the other variant subtracts.
            rotAxisGuess.X += mR / 4;
            rotAxisGuess.Y -= mP / 4;

            rotAxisGuess.Normalize();

            ++i;
        }

        // Results are made relative to the straight-ahead pitch and roll.
        kpPitch = Math.Atan(rotAxisGuess.Y / rotAxisGuess.Z) - yawZero.Pitch;
        kpRoll = -Math.Atan(rotAxisGuess.X / rotAxisGuess.Z) + yawZero.Roll;
    }
    
    /// <summary>
    /// Builds a unit up vector from roll and pitch: X from roll, with the rest split by pitch
    /// between Y and Z.
    /// </summary>
    private static Vector4D GetCamUpVector(WheelMeasurementModel raw)
    {
        double tx = Math.Sin(raw.Roll);
        double v = Math.Sqrt(1 - tx * tx);
        double ty = v * Math.Sin(raw.Pitch);
        double tz = v * Math.Cos(raw.Pitch);

        return new Vector4D(tx, ty, tz, 0);
    }
    
    private static Vector3D ProjectShadow(in Vector3D point, in Vector3D planeNormal, in Vector3D pointInPlane)
    {
        double scale = (planeNormal.X * (pointInPlane.X - point.X) + planeNormal.Y * (pointInPlane.Y - point.Y) + planeNormal.Z * (pointInPlane.Z - point.Z)) / (planeNormal.X * point.X + planeNormal.Y * point.Y + planeNormal.Z * point.Z);
        return point * (1 + scale);
    }
}
