/*
 * Requests toe, offset and front and rear distance from one side; each value comes from the latest
 * reply of its type from any side, or NaN when missing.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelOffsetDistance : RequestModelBase
    {
        public RequestModelOffsetDistance(EcSide side) : base(side)
        {
            this.MessagesToSend(new[] { typeof(ToeMessage), typeof(OffsetMessage), typeof(DistanceMessage) });
        }

        public double FrontDistance => this.GetMeasurement<DistanceMessage>()?.FrontDistance ?? Double.NaN;

        public double RearDistance => this.GetMeasurement<DistanceMessage>()?.RearDistance ?? Double.NaN;

        public double Offset => this.GetMeasurement<OffsetMessage>()?.Value ?? Double.NaN;

        public double Toe => this.GetMeasurement<ToeMessage>()?.Value ?? Double.NaN;
    }
}
