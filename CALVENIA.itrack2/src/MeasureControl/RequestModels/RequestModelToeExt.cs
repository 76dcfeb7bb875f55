/*
 * Requests toe, front and rear distance and offset from one side; each value comes from the latest
 * reply of its type, or NaN when it has not arrived.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelToeExt : RequestModelBase
    {
        public RequestModelToeExt(EcSide side) : base(side)
        {
            this.MessagesToSend(new[] { typeof(ToeMessage), typeof(DistanceMessage), typeof(OffsetMessage) });
        }

        public double Toe => this.GetMeasurement<ToeMessage>()?.Value ?? Double.NaN;

        public double FrontDistance => this.GetMeasurement<DistanceMessage>()?.FrontDistance ?? Double.NaN;

        public double RearDistance => this.GetMeasurement<DistanceMessage>()?.RearDistance ?? Double.NaN;
        public double Offset => this.GetMeasurement<OffsetMessage>()?.Value ?? Double.NaN;
    }
}
