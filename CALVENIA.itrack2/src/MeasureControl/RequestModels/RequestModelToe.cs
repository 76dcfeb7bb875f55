/*
 * Requests toe from one side, exposing the latest toe value, NaN when missing, and its IsValid
 * flag, false when missing.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelToe : RequestModelBase
    {
        public RequestModelToe(EcSide side) : base(side)
        {
            this.MessagesToSend(new[] { typeof(ToeMessage) });
        }

        public double Toe => this.GetMeasurement<ToeMessage>()?.Value ?? Double.NaN;
        public bool IsValid => this.GetMeasurement<ToeMessage>()?.IsValid ?? false;
    }
}
