/*
 * Queues a prebuilt ToeMessage with IsOneScale set, which the type-based overload cannot do, and
 * reads its value or NaN.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelOneScaleToe : RequestModelBase
    {
        public RequestModelOneScaleToe(EcSide side) : base(side)
        {
            this.MessagesToSend(new[] { new ToeMessage() { IsOneScale = true } });
        }

        public double Toe => this.GetMeasurement<ToeMessage>()?.Value ?? Double.NaN;
    }
}
