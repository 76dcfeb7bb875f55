/*
 * Holds wheel camera measurements for an out-of-square adjustment and derives its angles. Each of
 * the four base setters recomputes the start yaw and offset once all four messages are present.
 * Doing so also resets the current angle. The two adjust setters update the current angle once
 * both adjust messages exist. Base data must be set first, because AdjustedAngle reads LeftFar,
 * RightFar and StartAngleRadians. A small one-way WPF converter maps step-name strings through the
 * view model.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.AdasBraritia
{
    using Math = System.Math;


  /// <summary>
  /// Non-string values become 0; ConvertBack throws, so only one-way bindings can use this
  /// converter.
  /// </summary>
  internal class StepNameToStepIndexConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value is string stepName)
      {
        return AdasBraritiaPage_ViewModel.GetConversionValue(stepName);
      }
      return 0;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }


  public class BraritiaMeasureData
  {
    /// <summary>
    /// Subtracted from the ToMmmFromRad value of the current angle in OutOfSquare.
    /// </summary>
    private readonly double _referenceOos;

    #region Private fields

    private CameraDataMessage _leftNear;
    private CameraDataMessage _leftFar;
    private CameraDataMessage _rightNear;
    private CameraDataMessage _rightFar;
    private CameraDataMessage _leftAdjustData;
    private CameraDataMessage _rightAdjustData;

    #endregion

    #region Public properties

    /// <summary>
    /// Represents associated adjust angle 
    /// </summary>
    public double CurrentAngleRadians { get; private set; }
    /// <summary>
    /// Represents start adjust angle, that means, that's how much angle is needed to shift to adjust OOS
    /// </summary>
    public double StartAngleRadians { get; private set; }


    public CameraDataMessage LeftNear
    {
      get => _leftNear;
      // Each base setter resets CurrentAngleRadians to the new start angle, discarding any
      // adjustment already applied.
      set { _leftNear = value; CalculateValues(); }
    }
    public CameraDataMessage LeftFar { get => _leftFar; set { _leftFar = value; CalculateValues(); } }
    public CameraDataMessage RightNear { get => _rightNear; set { _rightNear = value; CalculateValues(); } }
    public CameraDataMessage RightFar { get => _rightFar; set { _rightFar = value; CalculateValues(); } }
    public CameraDataMessage LeftAdjustData
    {
      get => _leftAdjustData;
      set
      {
        _leftAdjustData = value;
        // Waits until both adjust messages are present before recomputing the angle.
        if (HasAdjustData)
          CurrentAngleRadians = AdjustedAngle(LeftAdjustData, RightAdjustData);
      }
    }
    public CameraDataMessage RightAdjustData
    {
      get => _rightAdjustData;
      set
      {
        _rightAdjustData = value;
        if (HasAdjustData)
          CurrentAngleRadians = AdjustedAngle(LeftAdjustData, RightAdjustData);
      }
    }
    public bool HasBaseData => LeftNear != null
                               && LeftFar != null
                               && RightNear != null
                               && RightFar != null;
    public bool HasAdjustData => _rightAdjustData != null && _leftAdjustData != null;
    /// <summary>
    /// Returns -12.5 while either adjust message is missing.
    /// </summary>
    public double OutOfSquare => HasAdjustData
                               ? CurrentAngleRadians.ToMmmFromRad() - _referenceOos
                               : -12.5;

    public double OffsetCm { get; private set; }

    #endregion

    #region Constructors

    public BraritiaMeasureData(double referenceOos)
    {
      this._referenceOos = referenceOos;
    }

    #endregion

    #region Private methods 

    private void CalculateValues()
    {
      if (!HasBaseData)
        return;
      // The front scale depends on the front message's target type and knob orientation.
      this.AdasYawOffset(out var yaw1, out var offset1, LeftNear, FrontScaleFactor(LeftNear), LeftFar);
      this.AdasYawOffset(out var yaw2, out var offset2, RightNear, FrontScaleFactor(RightNear), RightFar);
      // Averages the left and right yaw and offset.
      this.StartAngleRadians = 0.5 * (yaw1 + yaw2);
      this.CurrentAngleRadians = this.StartAngleRadians;
      var offsetCmRad = 0.5 * (offset1 + offset2);
      this.OffsetCm = offsetCmRad * 100;
    }

    private void AdasYawOffset(out double yaw, out double offset, CameraDataMessage front, double frontScale, CameraDataMessage rear)
    {
      // The target vector is negated when the knob is not up, so both orientations share one
      // frame.
      Vector3D vector3D = (front.Incl.KnobUp() ? front.GetTargetVectors(frontScale)[0] : -front.GetTargetVectors(frontScale)[0]);
      // Direction from the front target to the rear target.
      Vector3D vector3D2 = (rear.Incl.KnobUp() ? rear.GetTargetVectors()[0] : (-rear.GetTargetVectors()[0])) - vector3D;
      // Atan2(X, Y) measures yaw from the Y axis toward X. For example, (0.1, 1) gives about
      // 0.0997 rad.
      yaw = Math.Atan2(vector3D2.X, vector3D2.Y);
      Vector3D vector3D3 = Vector3D.CrossProduct(vector3D2, Vector3D.ZAxis);
      vector3D3.Normalize();
      // Projects the front point onto the horizontal unit normal of the line; the denominator is 1
      // after Normalize. The result is the line's lateral distance from the origin.
      Vector3D vector3D4 = vector3D3 * (Vector3D.DotProduct(vector3D3, vector3D) / Vector3D.DotProduct(vector3D3, vector3D3));
      offset = vector3D4.GetLength();
      // The sign of the offset follows the projection's X component.
      if (vector3D4.X < 0.0)
      {
        offset *= -1.0;
      }
    }

    private double AdjustedAngle(CameraDataMessage newLeftData, CameraDataMessage newRightData, double startAngleRadians = double.NaN)
    {
      if (double.IsNaN(startAngleRadians))
        startAngleRadians = StartAngleRadians;

      // Change in alpha since the LeftFar measurement, with the sign flipped when the knob is not
      // up.
      double leftAdjustAngle = newLeftData.Incl.KnobUp() ? LeftFar.T.Alfa - newLeftData.T.Alfa : -(LeftFar.T.Alfa - newLeftData.T.Alfa);
      double rightAdjustAngle = newRightData.Incl.KnobUp() ? RightFar.T.Alfa - newRightData.T.Alfa : -(RightFar.T.Alfa - newRightData.T.Alfa);
      // The negated average of both sides is added to the start. Left 0.004 and right 0.002 give a
      // delta of -0.003 rad.
      var adjustAngleDelta = -(leftAdjustAngle + rightAdjustAngle) / 2;
      return startAngleRadians + adjustAngleDelta;
    }

    private static double FrontScaleFactor(CameraDataMessage message)
    {
      TargetType targetType = message.T.Target;
      // Rear types print a warning and fall back to 1.0.
      if (targetType.IsRear())
      {
        Console.WriteLine("Wrong target type, method should only be called for front targets.");
        return 1.0;
      }
      // With the knob up, "over" targets use 0.42 and others 1.0. With the knob down, the choice
      // is reversed.
      if (message.Incl.KnobUp())
      {
        if (!targetType.IsOver())
        {
          return 1.0;
        }
        return 0.42;
      }
      if (!targetType.IsOver())
      {
        return 0.42;
      }
      return 1.0;
    }

    #endregion
  }
}
