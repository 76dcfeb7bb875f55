/*
 * Computes toe-out on turn from two yaw recordings, leftTurnData and rightTurnData, with each
 * sample converted to the horizontal plane by MaxturnConversions. With _isLeft set, Calc finds
 * when the leftTurnData yaw crosses +20 degrees and subtracts the rightTurnData yaw at that moment
 * from 20 degrees. Otherwise it finds when rightTurnData crosses -20 degrees and adds 20 degrees
 * to the leftTurnData yaw at that moment. Times are seconds since the first leftTurnData sample,
 * and both the crossings and the sampled yaws are linearly interpolated between consecutive
 * samples. Any pair whose yaws differ by 5 degrees or more is rejected. CalcTag works the same way
 * at the extreme yaw instead of at 20 degrees.
 */
using NORVEDEX.Logging.Core;
using System;
using System.Linq;
using CallaRio.CameraController.Adapter;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Geometry._3D;

namespace CALVENIA.CamAligner.Pages.TurnCasterKPI
{
    using Math = System.Math;

    public class ToeOutOnTurn
    {
        /// <summary>
        /// Fixed per instance. It decides which recording supplies the crossing and which supplies
        /// the compared yaw.
        /// </summary>
        bool _isLeft;
        /// <summary>
        /// Angles are in radians: about 0.349 here and about 0.0873 for the 5 degree limit below.
        /// </summary>
        const double TWENTY_DEGREES = 20.0 / 180.0 * Math.PI;
        const double yawDiffLimit = 5.0 / 180.0 * Math.PI; // largest allowable yaw difference between two consecutive samples
        public ToeOutOnTurn(bool isLeft)
        {
            _isLeft = isLeft;
        }


        public TootCalcStatus Calc(TurnCasterKpiModel leftTurnData, 
            TurnCasterKpiModel rightTurnData, out double toot)
        {
            
            // Time zero for both recordings is the first leftTurnData sample, so
            // leftTurnData.TurnData must not be empty or the index throws.
            DateTime time0 = leftTurnData.TurnData[0].TimeStamp;
            TootCalcStatus status = TootCalcStatus.Undefined;

            if (_isLeft)
            {
                //get time where left wheel is at 20 degrees
                GetTimeAtYaw(leftTurnData, TWENTY_DEGREES, time0, out double time1, out double time2);
                double toot1 = double.NaN;
                double toot2 = double.NaN;

                //calculate toot from both times if they are available
                if (!double.IsNaN(time1))
                {
                    // Example: a right yaw of 0.30 rad at time1 gives 0.349 - 0.30 = 0.049 rad. If
                    // GetYawAtTime returns NaN, toot1 stays NaN.
                    toot1 = TWENTY_DEGREES - GetYawAtTime(rightTurnData, time1, time0);
                }

                if (!double.IsNaN(time2))
                {
                    toot2 = TWENTY_DEGREES - GetYawAtTime(rightTurnData, time2, time0);
                }

                // getToot averages both results, or keeps whichever one exists.
                status = getToot(toot1, toot2, out toot);

            }
            else
            {
               
                GetTimeAtYaw(rightTurnData, -TWENTY_DEGREES, time0, out double time1, out double time2);
                double toot1 = double.NaN;
                double toot2 = double.NaN;

                if (!double.IsNaN(time1))
                {
                    // Simplifies to 20 degrees plus the left yaw; e.g. a left yaw of -0.30 rad
                    // gives 0.049 rad.
                    toot1 = -(-TWENTY_DEGREES - GetYawAtTime(leftTurnData, time1, time0));
                }
                if (!double.IsNaN(time2))
                {
                    toot2 = -(-TWENTY_DEGREES - GetYawAtTime(leftTurnData, time2, time0));
                }

                status = getToot(toot1, toot2, out toot);

            }

            return status;
        }

        public TootCalcStatus CalcTag(TurnCasterKpiModel leftTurnData,
            TurnCasterKpiModel rightTurnData, out double toot)
        {

            DateTime time0 = leftTurnData.TurnData[0].TimeStamp;
            TootCalcStatus status = TootCalcStatus.Undefined;

            if (_isLeft)
            {
                //get time where left wheel is at its maximum yaw
                GetTimeAtMaxYaw(leftTurnData, time0, out double time1, out double maxYaw);
                double toot1 = double.NaN;

                //calculate toot from that time if it is available
                if (!double.IsNaN(time1))
                {
                    // If the right yaw cannot be interpolated at that time, toot1 is NaN and the
                    // status is Failed.
                    toot1 = maxYaw - GetYawAtTime(rightTurnData, time1, time0);
                }

                if (double.IsNaN(toot1))
                    status = TootCalcStatus.Failed;
                else
                    status = TootCalcStatus.OK;

                toot = toot1;
            }
            else
            {
                // Mirrors the left case using the smallest yaw in the right recording; toot is the
                // left yaw minus that minimum.
                GetTimeAtMinYaw(rightTurnData, time0, out double time1, out double minYaw);
                double toot1 = double.NaN;
                if (!double.IsNaN(time1))
                {
                    double leftYaw = GetYawAtTime(leftTurnData, time1, time0);
                    toot1 = -(minYaw - leftYaw);
                }

                if (double.IsNaN(toot1))
                    status = TootCalcStatus.Failed;
                else
                    status = TootCalcStatus.OK;

                toot = toot1;
            }

            return status;
        }

        private void GetTimeAtYaw(TurnCasterKpiModel data, double yaw, DateTime time0, out double time1, out double time2)
        {
            time1 = double.NaN;
            time2 = double.NaN;

            // Every pair of adjacent samples is tested, and later crossings never overwrite the
            // first ones found.
            for (int i = 0; i < data.TurnData.Count - 1; i++)
            {
                // calculate for each datapoint -yaw supporting Direction change when steer axle turning
                double yaw1 = MaxturnConversions.GetYawOnHorizontalPlane(data.TurnData[i], data);
                
                double yaw2 = MaxturnConversions.GetYawOnHorizontalPlane(data.TurnData[i + 1], data);

                if (double.IsNaN(time1) && yaw1 < yaw && yaw2 > yaw && isWithinLimits(yaw2, yaw1))
                {

                    // dYaw and dt are both taken as earlier minus later, so their signs cancel.
                    // Example: yaws 0.30 and 0.40 rad 0.1 s apart with a target of 0.35 give
                    // portion = 0.05 / -0.1 = -0.5 and dt = -0.1, so the crossing is 0.05 s after
                    // sample i.
                    double dYaw = yaw1 - yaw2;
                    double portion = (yaw - yaw1) / dYaw;
                    double dt = (data.TurnData[i].TimeStamp - data.TurnData[i + 1].TimeStamp).TotalSeconds;

                    time1 = (data.TurnData[i].TimeStamp - time0).TotalSeconds + portion * dt;
                }

                // Falling crossing, found with the same interpolation when the yaw passes the
                // target on the way back.
                if (double.IsNaN(time2) && yaw1 > yaw && yaw2 < yaw && isWithinLimits(yaw2, yaw1))
                {

                    double dYaw = yaw1 - yaw2;
                    double portion = (yaw - yaw1) / dYaw;
                    double dt = (data.TurnData[i].TimeStamp - data.TurnData[i + 1].TimeStamp).TotalSeconds;

                    time2 = (data.TurnData[i].TimeStamp - time0).TotalSeconds + portion * dt;
                }

            }
        }
        private void GetTimeAtMaxYaw(TurnCasterKpiModel data, DateTime time0, out double time1,  out double maxYaw)
        {
            time1 = double.NaN;
            // Starts at the smallest double so the first sample always becomes the maximum. With
            // fewer than two samples the loop does not run and time1 stays NaN.
            maxYaw = Double.MinValue;

            for (int i = 0; i < data.TurnData.Count - 1; i++)
            {
                double yaw1 = MaxturnConversions.GetYawOnHorizontalPlane(data.TurnData[i], data);
                if (yaw1 > maxYaw)
                {
                    maxYaw = yaw1;
                    time1 = (data.TurnData[i].TimeStamp - time0).TotalSeconds;
                }
            }
        }
        private void GetTimeAtMinYaw(TurnCasterKpiModel data, DateTime time0, out double time1, out double minYaw)
        {
            time1 = double.NaN;
            // Mirror of GetTimeAtMaxYaw for the smallest yaw. The comparison is strict, so ties
            // keep the earlier sample.
            minYaw = Double.MaxValue;

            for (int i = 0; i < data.TurnData.Count - 1; i++)
            {
                double yaw1 = MaxturnConversions.GetYawOnHorizontalPlane(data.TurnData[i], data);
                if (yaw1 < minYaw)
                {
                    minYaw = yaw1;
                    time1 = (data.TurnData[i].TimeStamp - time0).TotalSeconds;
                }
            }
        }


        private double GetYawAtTime(TurnCasterKpiModel data, double t, DateTime time0)
        {
            for (int i = 0; i < data.TurnData.Count - 1; i++)
            {
                // Finds the pair whose times bracket t, with t after sample i and at or before
                // sample i+1. A t outside the recording returns NaN.
                if ((data.TurnData[i].TimeStamp - time0).TotalSeconds < t)
                    if ((data.TurnData[i + 1].TimeStamp - time0).TotalSeconds >= t)
                    {
                        double yaw1 = MaxturnConversions.GetYawOnHorizontalPlane(data.TurnData[i], data); ;
                        double yaw2 = MaxturnConversions.GetYawOnHorizontalPlane(data.TurnData[i + 1], data); 

                        double yaw = double.NaN;
                        // A jump of 5 degrees or more inside the bracketing pair returns NaN
                        // instead of interpolating across it.
                        if (isWithinLimits(yaw2, yaw1))
                        {
                            double dYaw = yaw1 - yaw2;
                            double dt = (data.TurnData[i].TimeStamp - data.TurnData[i + 1].TimeStamp).TotalSeconds;
                            double portion = (t - (data.TurnData[i].TimeStamp - time0).TotalSeconds) / dt;

                            // Example: samples at 1.0 s and 1.1 s with yaws 0.30 and 0.40 rad and
                            // t = 1.05 give portion = -0.5, dYaw = -0.1 and yaw = 0.35.
                            yaw = yaw1 + portion * dYaw;
                        }
                        return yaw;
                    }
            }

            return double.NaN;
        }

        private TootCalcStatus getToot(double toot1, double toot2, out double toot)
        {
            toot = double.NaN;
            if (!double.IsNaN(toot1) && !double.IsNaN(toot2))
            {
                toot = (toot1 + toot2) / 2;
                return TootCalcStatus.OK;
            }
            if (!double.IsNaN(toot1))
            {
                toot = toot1;
                // Only one crossing produced a value, and the status says which one.
                return TootCalcStatus.OnlyFirstValueOk;
            }
            if (!double.IsNaN(toot2))
            {
                toot = toot2;
                return TootCalcStatus.OnlySecondValueOk;
            }

            return TootCalcStatus.Failed;
        }
        /// <summary>
        /// Passes only when the difference is strictly under 5 degrees; the order of the arguments
        /// does not matter.
        /// </summary>
        private bool isWithinLimits(double yaw1, double yaw2) { return (Math.Abs(yaw2 - yaw1) < yawDiffLimit); }


    }
}
