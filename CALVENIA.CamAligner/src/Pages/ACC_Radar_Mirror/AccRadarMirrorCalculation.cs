/*
 * Computes a parallelism correction in degrees between a reference-axle camera and a radar-stand
 * camera. Each camera's angle is reduced by an offset angle that depends on its target type and
 * distance. The two corrected angles are subtracted, and the reference axle's toe and
 * out-of-square values given to the constructor are added.
 */
using System;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.ACC_Radar_Mirror
{
    public class AccRadarMirrorCalculation
    {
        private readonly double _referenceOutOfSquareRadians;
        private readonly double _referenceAxleLeftToeRadians;
        private const double TargetHolderOffsetMeters = 0.03;
        private const double TargetSizeFactor = 0.42;

        public AccRadarMirrorCalculation(double referenceAxleOosRadians, double referenceAxleLeftToeRadians)
        {
            _referenceOutOfSquareRadians = referenceAxleOosRadians;
            _referenceAxleLeftToeRadians = referenceAxleLeftToeRadians;
        }

        public double AdjustParallelism(CameraDataMessage referenceAxleCameraData, CameraDataMessage radarStandCameraData)
        {
            // The sum stays in radians until it is converted to degrees at the end.
            return (AngleToTheOtherCameraAsRadians(referenceAxleCameraData)
                 - AngleToTheOtherCameraAsRadians(radarStandCameraData)
                 + _referenceAxleLeftToeRadians + _referenceOutOfSquareRadians)
                .ToDegreesFromRad();
        }

        private double AngleToTheOtherCameraAsRadians(CameraDataMessage message)
        {
            var cameraAngle = message.T.Alfa;
            var offsetAngle = TargetOffsetAngleAsRadians(message);
            return cameraAngle - offsetAngle;
        }

        private double TargetOffsetAngleAsRadians(CameraDataMessage message)
        {
            var offsetDistance = TargetOffsetDistanceAsMeters(message.T.Target);
            // If Z is zero, the division gives an infinite value, and Atan returns plus or minus
            // half pi rather than throwing.
            var scaledDistance = message.T.Z * TargetSizeFactor;
            // For example, with Z = 1 and a target holder, Atan(0.03 / 0.42) is about 0.0713
            // radians.
            return System.Math.Atan(offsetDistance / scaledDistance);
        }

        private double TargetOffsetDistanceAsMeters(TargetType targetType)
        {
            //Targets targettype is always toward the camera.
            //Target Holder used for ACC is 30mm behind (closer to the camera) the QC target
            const double targetHolderOffsetMeters = TargetHolderOffsetMeters;
            const double qcTargetOffset = -TargetHolderOffsetMeters;

            // Every target type other than TargetHolder gets the negative offset.
            return targetType == TargetType.TargetHolder ? targetHolderOffsetMeters : qcTargetOffset;
        }
    }
}
