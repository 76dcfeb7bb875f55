/*
 * Requests toe and front and rear distance from one side; each property reads the latest reply of
 * its type from any side, or NaN if none has arrived.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelDistance : RequestModelBase
    {
        public RequestModelDistance(EcSide side) : base(side)
        {
            this.MessagesToSend(new[] { typeof(ToeMessage), typeof(DistanceMessage) });
        }

        public double Toe => this.GetMeasurement<ToeMessage>()?.Value ?? Double.NaN;

        public double FrontDistance => this.GetMeasurement<DistanceMessage>()?.FrontDistance ?? Double.NaN;

        public double RearDistance => this.GetMeasurement<DistanceMessage>()?.RearDistance ?? Double.NaN;
    }
}
