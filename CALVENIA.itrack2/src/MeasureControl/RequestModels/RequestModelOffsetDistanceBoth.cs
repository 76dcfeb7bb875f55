/*
 * Requests toe, offset and front and rear distance from both sides and exposes each value per
 * side.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelOffsetDistanceBoth : RequestModelBase
    {
        public RequestModelOffsetDistanceBoth() : base(EcSide.Both)
        {
            this.MessagesToSend(new[] { typeof(ToeMessage), typeof(OffsetMessage), typeof(DistanceMessage) });
        }

        /// <summary>
        /// Each lookup matches Left or Right exactly; a side's values stay NaN until that side's
        /// reply arrives, even when the other side has answered.
        /// </summary>
        public double LeftFrontDistance => this.GetMeasurement<DistanceMessage>(EcSide.Left)?.FrontDistance ?? Double.NaN;

        public double LeftRearDistance => this.GetMeasurement<DistanceMessage>(EcSide.Left)?.RearDistance ?? Double.NaN;

        public double RightFrontDistance => this.GetMeasurement<DistanceMessage>(EcSide.Right)?.FrontDistance ?? Double.NaN;

        public double RightRearDistance => this.GetMeasurement<DistanceMessage>(EcSide.Right)?.RearDistance ?? Double.NaN;

        public double LeftOffset => this.GetMeasurement<OffsetMessage>(EcSide.Left)?.Value ?? Double.NaN;
        public double RightOffset => this.GetMeasurement<OffsetMessage>(EcSide.Right)?.Value ?? Double.NaN;

        public double LeftToe => this.GetMeasurement<ToeMessage>(EcSide.Left)?.Value ?? Double.NaN;
        public double RightToe => this.GetMeasurement<ToeMessage>(EcSide.Right)?.Value ?? Double.NaN;
    }
}
