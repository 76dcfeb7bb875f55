/*
 * Computes how parallel a radar stand is to a reference axle from two camera messages, tracks that
 * value as the stand is turned, and converts two radar adapter targets into horizontal and
 * vertical angles. AdjustParallelism has to run first: it stores _parallelismRadians, which both
 * AdjustParallelismRelative and CalculateRadarAdapter add to their results. Until then that field
 * is NaN, so their results are NaN too. AdjustParallelismRelative keeps the first usable alpha it
 * sees as its baseline for every later call.
 */
using System;
using System.Linq;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.AdasAccRadarReference
{
    using Math = System.Math;

  internal class AccRadarReferenceCalculation
  {
    // Distance from target measuring point to point where wheels were aligned (middle of target holder axis) 
    const double targetHolderOffsetMeters = 0.03;
    /// <summary>
    /// Multiplies the camera's T.Z to get the distance used in the target offset angle.
    /// </summary>
    const double cameraTargetSizeFactor = 0.42;
    /// <summary>
    /// Size factor passed to GetTargetVectors for the two adapter targets.
    /// </summary>
    const double radarAdapterTargetSizeFactor = 0.2;
    /// <summary>
    /// Built-in vertical and depth spacing of the adapter targets. Their ratio gives the fixed
    /// adapter slope, atan(0.061/0.11) ≈ 0.506 rad ≈ 29.0°.
    /// </summary>
    const double radarAdapterTargetVerticalOffsetM = 0.061;
    const double radarAdapterTargetDepthOffsetM = 0.11;

    readonly double _referenceOutOfSquareRadians;
    readonly double _referenceAxleLeftToeRadians;

    /// <summary>
    /// NaN marks "not yet computed"; AdjustParallelism fills the first three.
    /// </summary>
    double _angleToRadarStandRadians = double.NaN;
    double _angleToReferenceRadians = double.NaN;
    double _parallelismRadians = double.NaN;
    /// <summary>
    /// Set once by the first valid relative message and never reset.
    /// </summary>
    double _firstRelativeCameraMessageAlpha = double.NaN;

    public AccRadarReferenceCalculation(double referenceAxleOosRadians, double referenceAxleLeftToeRadians)
    {
      this._referenceOutOfSquareRadians = referenceAxleOosRadians;
      this._referenceAxleLeftToeRadians = referenceAxleLeftToeRadians;
    }

    public double AdjustParallelism(CameraDataMessage referenceAxleCameraData, CameraDataMessage radarStandCameraData)
    {
      _angleToRadarStandRadians =  AngleToTheOtherCameraAsRadians(referenceAxleCameraData);
      _angleToReferenceRadians = AngleToTheOtherCameraAsRadians(radarStandCameraData);
      // Example: 0.010 - 0.004 + 0.001 + 0.002 = 0.009 rad, returned as about 0.52°.
      var parallelismRadians = _angleToRadarStandRadians - _angleToReferenceRadians + _referenceAxleLeftToeRadians + _referenceOutOfSquareRadians;
      _parallelismRadians = parallelismRadians;
      return _parallelismRadians.ToDegreesFromRad();
    }

    public double AdjustParallelismRelative(CameraDataMessage radarStandCameraData)
    {
      // double.MaxValue is the "no usable target" result.
      if (radarStandCameraData == null || !radarStandCameraData.GotTarget)
        return double.MaxValue;
      if (double.IsNaN(_firstRelativeCameraMessageAlpha))
      {
        _firstRelativeCameraMessageAlpha = radarStandCameraData.T.Alfa;
        return _parallelismRadians.ToDegreesFromRad();
      }

      // A drop in alpha raises the result. If first alpha is 0.010 and the current one is 0.008,
      // 0.002 rad is added to the stored parallelism.
      var relative = _firstRelativeCameraMessageAlpha - radarStandCameraData.T.Alfa;
      return (_parallelismRadians + relative).ToDegreesFromRad();
    }

    public (double x, double y) CalculateRadarAdapter(CameraDataMessage radarData)
    {
      // Exactly two targets are required; otherwise both values are double.MaxValue.
      if (radarData.Targets.Length != 2)
        return (double.MaxValue, double.MaxValue);

      var parallelism = _parallelismRadians;
      var adapterAngles = CalculateRadarAdapterAngle(radarData);
      // Only the horizontal angle is corrected by parallelism. Both values stay in radians, unlike
      // the degree results of the parallelism methods.
      return (adapterAngles.horizontalAngle + parallelism, adapterAngles.verticalAngle);
    }

    (double horizontalAngle, double verticalAngle) CalculateRadarAdapterAngle(CameraDataMessage radarData)
    {
      var targets = radarData.GetTargetVectors(radarAdapterTargetSizeFactor);
      var targetDistances = targets.Select(x => x.Y).ToArray();
      // The front target has the smallest Y and the rear the largest; the 0.0001 tolerance matches
      // values taken from the same array.
      var frontTarget = targets.First(v => Math.Abs(v.Y - targetDistances.Min()) < 0.0001);
      var rearTarget = targets.First(v => Math.Abs(v.Y - targetDistances.Max()) < 0.0001);

      double depthMeters = targetDistances.Max() - targetDistances.Min();
      double zMeters = rearTarget.Z - frontTarget.Z;
      double xMeters = rearTarget.X - frontTarget.X;

      double adapterSlope = Math.Atan(radarAdapterTargetVerticalOffsetM / radarAdapterTargetDepthOffsetM);
      // Removes the adapter's built-in slope so a level adapter reads zero vertically.
      double vertical = Math.Atan(zMeters / depthMeters) - adapterSlope;
      double horizontal = Math.Atan(xMeters / depthMeters);

      if (Global.CurrentRunMode == Global.RunMode.Development)
      {
        // Measured depth vs. nominal, in percent. A depth of 0.1122 m gives (0.1122/0.11 - 1)*100
        // = 2.0%; anything above 2% prints a warning.
        var depthError = (depthMeters / radarAdapterTargetDepthOffsetM - 1) * 100;
        if (Math.Abs(depthError) > 2)
          Console.WriteLine($"WARNING High measurement precision error: {depthError:N2}%");
        Console.WriteLine($"AdapterAngle: {adapterSlope.ToDegreesFromRad():N2}({adapterSlope:N2}) " +
                          $"V:{vertical.ToDegreesFromRad():N2} " +
                          $"H:{horizontal.ToDegreesFromRad():N2}");
      }

      // The horizontal sign is flipped before returning.
      return (-horizontal, vertical);
    }

    double AngleToTheOtherCameraAsRadians(CameraDataMessage message)
    {
      double radarStandTiltAngle = message.T.Alfa;
      double reflectionOffsetAlphaAngle = TargetOffsetAngleAsRadians(message);
      // The camera's alpha corrected by the angle caused by the target offset.
      return radarStandTiltAngle - reflectionOffsetAlphaAngle;
    }

    double TargetOffsetAngleAsRadians(CameraDataMessage message)
    {
      var targetOffsetDistance = TargetOffsetDistanceAsMeters(message.T.Target);
      var distanceToReflectiveSurface = message.T.Z * cameraTargetSizeFactor;
      // Example: T.Z = 2 gives a distance of 0.84, so atan(0.03/0.84) ≈ 0.0357 rad.
      return Math.Atan(targetOffsetDistance / distanceToReflectiveSurface);
    }

    double TargetOffsetDistanceAsMeters(TargetType targetType)
    {
      if (targetType == TargetType.TargetHolder)
        return targetHolderOffsetMeters;

      // Any type other than TargetHolder uses the negated offset.
      return -targetHolderOffsetMeters;
    }
  }
}
