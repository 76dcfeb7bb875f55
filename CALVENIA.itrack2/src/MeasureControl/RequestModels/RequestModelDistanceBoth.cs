/*
 * Requests toe and distances from both sides and exposes each per side; with side Both, Push waits
 * for every message type from each side.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelDistanceBoth : RequestModelBase
    {
        public RequestModelDistanceBoth() : base(EcSide.Both)
        {
            this.MessagesToSend(new[] { typeof(ToeMessage), typeof(DistanceMessage) });
        }

        /// <summary>
        /// These lookups match Left or Right exactly, so a reply marked Unit0 or Unit1 reads as NaN
        /// here.
        /// </summary>
        public double LeftToe => this.GetMeasurement<ToeMessage>(EcSide.Left)?.Value ?? Double.NaN;
        public double RightToe => this.GetMeasurement<ToeMessage>(EcSide.Right)?.Value ?? Double.NaN;
        public double LeftFrontDistance => this.GetMeasurement<DistanceMessage>(EcSide.Left)?.FrontDistance ?? Double.NaN;
        public double LeftRearDistance => this.GetMeasurement<DistanceMessage>(EcSide.Left)?.RearDistance ?? Double.NaN;
        public double RightFrontDistance => this.GetMeasurement<DistanceMessage>(EcSide.Right)?.FrontDistance ?? Double.NaN;
        public double RightRearDistance => this.GetMeasurement<DistanceMessage>(EcSide.Right)?.RearDistance ?? Double.NaN;
    }
}
