/*
 * Requests toe and a deviation test from one side; Deviation reads -1 and IsValid false until the
 * deviation reply arrives, and Toe reads NaN until the toe reply arrives.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelDeviationTest : RequestModelBase
    {
        public RequestModelDeviationTest(EcSide side) : base(side)
        {
            this.MessagesToSend(new[] {
                typeof(ToeMessage), 
                typeof(DeviationTestMessage)
            });
        }

        public double Deviation => this.GetMeasurement<DeviationTestMessage>()?.Deviation ?? -1;

        public double Toe => this.GetMeasurement<ToeMessage>()?.Value ?? double.NaN;

        public bool IsValid => this.GetMeasurement<DeviationTestMessage>()?.IsValid ?? false;
    }
}
