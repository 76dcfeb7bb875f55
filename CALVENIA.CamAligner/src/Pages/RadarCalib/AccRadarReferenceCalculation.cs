/*
 * Turns the target positions in a camera data message into two correction angles in radians, using
 * the two targets at the extreme Y values as a baseline; in production mode it also prints a
 * precision check and the angles.
 */
using static CALVENIA.CamAligner.Global;
using System;
using System.Linq;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Extensions;
using Vector3D = CallaRio.CameraController.Math.Core.Structs.Vector3D;

namespace CALVENIA.CamAligner.Pages.RadarCalib
{
    using Math = System.Math;

    internal class AccRadarReferenceCalculation
    {
        private const double RadarAdapterTargetSizeFactor = 0.2;
        private const double RadarAdapterTargetVerticalOffsetM = 0.061;
        private const double RadarAdapterTargetDepthOffsetM = 0.11;
        /// <summary>
        /// Static, so shared by all instances; set to true when the right target lies lower in Z
        /// than the left one.
        /// </summary>
        public static bool wasNegative;
        public AccRadarReferenceCalculation()
        {
        }



        public (double, double) CalculateRadarAdapterCalib(CameraDataMessage radarData)
        {
            var (vError, hError) = CalculateRadarCalibAngle(radarData);
            return (vError, hError);
        }

        private (double, double) CalculateRadarCalibAngle(CameraDataMessage radarData)
        {
            var targets = radarData.GetTargetVectors(RadarAdapterTargetSizeFactor);

            var targetDistances = targets.Select(x => x.Y).ToArray();
            // Left is the target with the smallest Y, right the one with the largest, matched back
            // within 0.0001; an empty target list makes Min or First throw.
            var leftTarget = targets.First(v => Math.Abs(v.Y - targetDistances.Min()) < 0.0001);
            var rightTarget = targets.First(v => Math.Abs(v.Y - targetDistances.Max()) < 0.0001);


            // With a single target this is zero, and the divisions below give NaN or infinity.
            var distanceXcoordinateM = targetDistances.Max() - targetDistances.Min();
            var distanceZcoordinateM = (rightTarget.Z - leftTarget.Z);
            if (distanceZcoordinateM < 0)
            {
                distanceZcoordinateM = -distanceZcoordinateM;
                wasNegative = true;
            }
            var distanceXhorizontalM = (rightTarget.X - leftTarget.X);
                
            var model3DDegreesRadRight = Math.Atan(0.5545454545454546);
            
            var adapterDegreesRadRight = Math.Atan(distanceZcoordinateM / distanceXcoordinateM) -
                                         model3DDegreesRadRight;
            var horizontalErrorRightRad = Math.Atan(distanceXhorizontalM / distanceXcoordinateM);

            if (Global.CurrentRunMode == RunMode.Production)
            {
                // Percent deviation of the baseline from the expected depth offset: a 0.112 m
                // baseline gives (0.112/0.11 - 1)*100 ≈ 1.82%, under the 2% warning limit.
                var x = (distanceXcoordinateM / RadarAdapterTargetDepthOffsetM - 1) * 100;
                if (Math.Abs(x) > 2)
                {
                    Console.WriteLine($"WARNING High measurement precision error: {x:N2}%");
                }

                Console.WriteLine(
                    $"AdapterAngle: {model3DDegreesRadRight.ToDegreesFromRad():N2}({model3DDegreesRadRight:N2}) V:{adapterDegreesRadRight.ToDegreesFromRad():N2} H:{horizontalErrorRightRad.ToDegreesFromRad():N2}");
            }

            // The negated horizontal angle comes first and the vertical adapter angle second.
            return (-horizontalErrorRightRad, adapterDegreesRadRight);
        }
    }
}
