/*
 * Requests toe from both sides; LeftToe and RightToe read replies marked exactly Left or Right,
 * NaN until each arrives.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelToeBoth : RequestModelBase
    {
        public RequestModelToeBoth() : base(EcSide.Both)
        {
            this.MessagesToSend(new[] { typeof(ToeMessage) });
        }

        public double LeftToe => this.GetMeasurement<ToeMessage>(EcSide.Left)?.Value ?? Double.NaN;
        public double RightToe => this.GetMeasurement<ToeMessage>(EcSide.Right)?.Value ?? Double.NaN;
    }
}
