/*
 * Turns camera point measurements of a frame into cross sections of horizontal and vertical
 * misalignment and left and right height differences. CreateCalculationModel builds a baseline
 * from one group of front and rear points, or takes toe, rear tilt, rear distance and length from
 * a FrameDataModel. GetCrossSections then measures every point group against that baseline.
 * CalculateReference fits straight lines over distance through two such cross sections, and
 * CompensateReference subtracts those lines from any cross section.
 */
using System;
using System.Collections.Generic;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.Calculations;

using Math = System.Math;

public class PointsCalculator
{
    /// <summary>
    /// Offset subtracted from each point's Z before projecting; DoubleCameraLengthM is exactly
    /// twice it and is used only in the toe scaling.
    /// </summary>
    private const double CameraLengthM = 0.0305;
    private const double DoubleCameraLengthM = 0.061;
    private const bool INVERT_BETA = true;
    
    /// <summary>
    /// Fits value = K * Distance + M through the two references for each of the four offsets.
    /// Example: vertical 2 at distance 1 and 6 at distance 3 give K = 4 / 2 = 2 and M = 6 - 2 * 3 =
    /// 0. Equal distances divide by zero, which for doubles gives infinity or NaN rather than an
    /// exception.
    /// </summary>
    public static ReferenceLines CalculateReference(FrameCrossSection firstReference, FrameCrossSection secondReference)
    {
        double verticalK = (secondReference.VerticalMisalignmentOffset - firstReference.VerticalMisalignmentOffset) / (secondReference.Distance - firstReference.Distance);
        double horizontalK = (secondReference.HorizontalMisalignmentOffset - firstReference.HorizontalMisalignmentOffset) / (secondReference.Distance - firstReference.Distance);
        double verticalM = secondReference.VerticalMisalignmentOffset - verticalK * secondReference.Distance;
        double horizontalM = secondReference.HorizontalMisalignmentOffset - horizontalK * secondReference.Distance;

        double leftHeightK = (secondReference.LeftHeightDiff - firstReference.LeftHeightDiff) / (secondReference.Distance - firstReference.Distance);
        double leftHeightM = secondReference.LeftHeightDiff - leftHeightK * secondReference.Distance;

        double rightHeightK = (secondReference.RightHeightDiff - firstReference.RightHeightDiff) / (secondReference.Distance - firstReference.Distance);
        double rightHeightM = secondReference.RightHeightDiff - rightHeightK * secondReference.Distance;
        return new ReferenceLines(verticalK, verticalM, horizontalK, horizontalM, leftHeightK, leftHeightM, rightHeightK, rightHeightM);
    }

    /// <summary>
    /// Subtracts each fitted line's value at the section's distance, so the two references used for
    /// the fit come out as zero. With K = 2 and M = 0, a vertical offset of 5 at distance 2 becomes
    /// 5 - 4 = 1. With compensateHeight false the height differences are kept as measured.
    /// </summary>
    public static FrameCrossSection CompensateReference(FrameCrossSection crossSection, ReferenceLines referenceLines, bool compensateHeight = true)
    {
        double vertical = crossSection.VerticalMisalignmentOffset - crossSection.Distance * referenceLines.VerticalK - referenceLines.VerticalM;
        double horizontal = crossSection.HorizontalMisalignmentOffset - crossSection.Distance * referenceLines.HorizontalK - referenceLines.HorizontalM;

        double left = crossSection.LeftHeightDiff;
        double right = crossSection.RightHeightDiff;
        if (compensateHeight)
        {
            left = crossSection.LeftHeightDiff - crossSection.Distance * referenceLines.LeftHeightK - referenceLines.LeftHeightM;
            right = crossSection.RightHeightDiff - crossSection.Distance * referenceLines.RightHeightK - referenceLines.RightHeightM;
        }

        return new FrameCrossSection(horizontal, vertical, left, right, crossSection.Distance, crossSection.RearFrameWidth);
    }

    // remove height differences from FrameCrossSection Object
    public static FrameCrossSection RemoveHeightDifferences(FrameCrossSection crossSection)
    {
        return new FrameCrossSection(crossSection.HorizontalMisalignmentOffset, crossSection.VerticalMisalignmentOffset, 0, 0, crossSection.Distance, crossSection.RearFrameWidth);
    }

    /// <summary>
    /// Same horizontal, distance and height steps as CalculateFrameMisalignmentModel, but the
    /// vertical value is the raw left-right tilt with no twist or rear tilt removed, and the
    /// frameWidth argument is stored as the rear frame width.
    /// </summary>
    public static FrameCrossSection CalculateCrossSection(PointsMeasurementCalculationModel calculationModel, PointModel frontLeft, PointModel frontRight, double frameWidth)
    {
        double leftHorizontalDistanceMm = CalculateHorizontalDistance(frontLeft, calculationModel.AngleModel.LeftToe) - calculationModel.DistancesModel.LeftDistance;
        double rightHorizontalDistanceMm = CalculateHorizontalDistance(frontRight, calculationModel.AngleModel.RightToe) - calculationModel.DistancesModel.RightDistance;
        
        // Half the difference of the two side offsets, each already reduced by the baseline
        // distance: left 4 and right -2 give 3.
        double horizontalDistance = (leftHorizontalDistanceMm - rightHorizontalDistanceMm) / 2.0;
        double distance = calculationModel.DistancesModel.AverageRearDistance + (frontRight.Z + frontLeft.Z) / 2.0;
        double leftVerticalDistance = CalculateVerticalDistance(frontLeft);
        double rightVerticalDistance = CalculateVerticalDistance(frontRight);

        double tilt = frameWidth / calculationModel.FrameInformation.ScalesDistance * (leftVerticalDistance - rightVerticalDistance);

        (double leftHeight, double rightHeight) = CompensateHeightDiffsTilt(calculationModel, frameWidth, leftVerticalDistance, rightVerticalDistance);

        return new FrameCrossSection(horizontalDistance, tilt, leftHeight, rightHeight, distance, frameWidth);
    }

    public static FrameCrossSection CalculateFrameMisalignmentModel(PointsMeasurementCalculationModel calculationModel, PointModel frontLeft, PointModel frontRight, double frameWidth)
    {
        double horizontalDistanceLeft = CalculateHorizontalDistance(frontLeft, calculationModel.AngleModel.LeftToe) - calculationModel.DistancesModel.LeftDistance;
        double horizontalDistanceRight = CalculateHorizontalDistance(frontRight, calculationModel.AngleModel.RightToe) - calculationModel.DistancesModel.RightDistance;
        
        double horizontalMisalignmentOffset = (horizontalDistanceLeft - horizontalDistanceRight) / 2.0;
        double distance = calculationModel.DistancesModel.AverageRearDistance + (frontRight.Z + frontLeft.Z) / 2.0;
        double tiltLeftDistance = CalculateVerticalDistance(frontLeft);
        double tiltRightDistance = CalculateVerticalDistance(frontRight);

        // compensate angle of cam towards frame
        double verticalMisalignmentOffset = frameWidth / calculationModel.FrameInformation.ScalesDistance * (tiltLeftDistance - tiltRightDistance) - calculationModel.AngleModel.Twist * (distance / calculationModel.DistancesModel.Length);
        // Twist is removed in proportion to distance over length (Twist 0.2, distance 1.5, Length
        // 3 subtract 0.1), while the full rear tilt is subtracted at every distance.
        verticalMisalignmentOffset -= calculationModel.AngleModel.RearTilt;
        (double leftHeightDiffCompensated, double rightHeightDiffCompensated) = CompensateHeightDiffsTilt(calculationModel, frameWidth, tiltLeftDistance, tiltRightDistance);
        // The stored width is FrameInformation.RearFrameWidth, not the frameWidth argument used
        // for scaling.
        FrameCrossSection crossSection = new FrameCrossSection(horizontalMisalignmentOffset, verticalMisalignmentOffset, leftHeightDiffCompensated, rightHeightDiffCompensated, distance, calculationModel.FrameInformation.RearFrameWidth);
        return crossSection;
    }

    /// <summary>
    /// With frameData given, toe, rear tilt, average rear distance and length come from it; the
    /// lateral distances and twist are always computed from the front points.
    /// </summary>
    public static PointsMeasurementCalculationModel CreateCalculationModel(PointsMeasurementPointBundle pointsBundle, PointsMeasurementFrameInformation frameInformation, FrameDataModel? frameData = null)
    {
        PointModel fL = pointsBundle.FrontLeft;
        PointModel rL = pointsBundle.RearLeft;
        PointModel fR = pointsBundle.FrontRight;
        PointModel rR = pointsBundle.RearRight;
        
        double leftToe;
        double rightToe;
        if (frameData == null)
        {
            leftToe = CalculatePointToe(fL, rL);
            rightToe = CalculatePointToe(fR, rR);
        }
        else
        {
            leftToe = frameData.LeftToe;
            rightToe = frameData.RightToe;
        }

        // Later sections subtract these, so a section built from these same front points gets zero
        // horizontal offset.
        double leftDistance = CalculateHorizontalDistance(fL, leftToe);
        double rightDistance = CalculateHorizontalDistance(fR, rightToe);
        
        double twist = frameInformation.FrontFrameWidth / frameInformation.ScalesDistance * (CalculateVerticalDistance(fL) - CalculateVerticalDistance(fR));
        double rearTilt;
        double averageRearDistance;
        double length;
        if (frameData == null)
        {
            // Rear points use negated beta, which flips the sign of their vertical distance.
            rearTilt = frameInformation.RearFrameWidth / frameInformation.ScalesDistance * (CalculateVerticalDistance(rL, isBetaInverted: true) - CalculateVerticalDistance(rR, isBetaInverted: true));
            // Rear Z values may be negative, hence the absolute values. Example: front Z 2 and
            // rear Z -1 on both sides give averageRearDistance 1 and length (2 + 1 + 2 + 1) / 2 =
            // 3.
            averageRearDistance = Math.Abs((rL.Z + rR.Z) / 2.0);
            length = (fL.Z + Math.Abs(rL.Z) + fR.Z + Math.Abs(rR.Z)) / 2.0;
        }
        else
        {
            rearTilt = frameData.RearTilt;
            averageRearDistance = frameData.AverageRearDistance;
            length = frameData.Length;
        }
        
        DistancesModel distancesModel = new DistancesModel(leftDistance, rightDistance, averageRearDistance, length);
        DistancesAngleModel distancesAngleModel = new DistancesAngleModel(leftToe, rightToe, twist, rearTilt);
        return new PointsMeasurementCalculationModel(distancesModel, distancesAngleModel, frameInformation);
    }
    
    /// <summary>
    /// Because frameDataModel is passed to CreateCalculationModel, the length returned is
    /// frameDataModel.Length whenever it is non-null.
    /// </summary>
    public static double CalculateFrameLength((PointModel, PointModel) points, PointsMeasurementFrameInformation frameInformation, FrameDataModel frameDataModel)
    {
        PointsMeasurementPointBundle pointsBundle = new PointsMeasurementPointBundle(points.Item1, points.Item2);
        
        PointsMeasurementCalculationModel calculationModel = CreateCalculationModel(pointsBundle, frameInformation, frameDataModel);
        return calculationModel.DistancesModel.Length;
    }

    public static Dictionary<int, FrameCrossSection> GetCrossSections(Dictionary<int, (PointModel, PointModel)> points, PointsMeasurementFrameInformation frameInformation, int referenceGroupNumber, FrameDataModel? frameData = null)
    {
        // Every group is measured against the baseline from referenceGroupNumber; a missing key
        // throws a bare Exception.
        if (!points.TryGetValue(referenceGroupNumber, out (PointModel, PointModel) pointsGroup))
            throw new Exception();
            
        PointsMeasurementCalculationModel calculationModel = CreateCalculationModel(new PointsMeasurementPointBundle(pointsGroup.Item1, pointsGroup.Item2), frameInformation, frameData);
            
        Dictionary<int, FrameCrossSection> crossSections = new Dictionary<int, FrameCrossSection>();
        foreach (var kvp in points)
        {
            // Key 1 is scaled by the front frame width, every other key by the rear width.
            FrameCrossSection group = CalculateFrameMisalignmentModel(calculationModel, kvp.Value.Item1, kvp.Value.Item2, kvp.Key == 1 ? calculationModel.FrameInformation.FrontFrameWidth : calculationModel.FrameInformation.RearFrameWidth);
            crossSections.Add(kvp.Key, group);
        }

        return crossSections;
    }

    /// <summary>
    /// Since 1 + 2c / (S - 2c) equals S / (S - 2c), with S the Z sum and c CameraLengthM, the
    /// result is the average of the two sines of Alpha weighted by Z - c. Equal Alpha a on both
    /// points gives exactly sin a; an S of 2c gives infinity or NaN.
    /// </summary>
    public static double CalculatePointToe(PointModel front, PointModel rear)
    {
        double numerator = Math.Sin(front.Alpha) * (front.Z - CameraLengthM) + Math.Sin(rear.Alpha) * (rear.Z - CameraLengthM);
        double denominator = front.Z + rear.Z;
        return numerator / denominator * (1 + DoubleCameraLengthM / (front.Z + rear.Z - DoubleCameraLengthM));
    }
    
    private static double CalculateHorizontalDistance(PointModel point, double toe)
    {
        // from front to back
        return (point.Z - CameraLengthM) * Math.Sin(point.Alpha - toe);
    }
    
    // calculates how many mm this point is off the ground compared to the other point on that side
    private static double CalculateVerticalDistance(PointModel point, bool isBetaInverted = false)
    {
        double beta = isBetaInverted ? (-point.Beta) : point.Beta;
        return (point.Z - CameraLengthM) * Math.Sin(beta);
    }
    
    /// <summary>
    /// Re-reads the height differences at the frame width rather than at the scale span: h =
    /// ScalesDistance + 420, width = sqrt(h² - d²) with d = left - right, slope = d / width.
    /// Example: ScalesDistance 580 and d = 600 give h = 1000, width 800, slope 0.75; a frameWidth
    /// of 800 gives deltaX 100, so left drops by 75 and right rises by 75. A |d| above h makes Asin
    /// return NaN.
    /// </summary>
    private static (double, double) CompensateHeightDiffsTilt(PointsMeasurementCalculationModel calculationModel, double frameWidth, double leftHeightDiff, double rightHeightDiff)
    {
        const double SCREW_LENGTH = 420.0;
        double hypotenuse = calculationModel.FrameInformation.ScalesDistance + SCREW_LENGTH;
        double actualWidth = Math.Cos(Math.Asin((leftHeightDiff - rightHeightDiff) / hypotenuse)) * hypotenuse;
        double slope = (leftHeightDiff - rightHeightDiff) / actualWidth;
        
        double deltaX = (hypotenuse - frameWidth) / 2.0;
        double leftDiffCorrected = leftHeightDiff - slope * deltaX;
        double rightDiffCorrected = rightHeightDiff + slope * deltaX;
        return (leftDiffCorrected, rightDiffCorrected);
    }
}
