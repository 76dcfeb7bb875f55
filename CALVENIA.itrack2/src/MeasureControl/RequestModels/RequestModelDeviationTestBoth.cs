/*
 * Requests toe and a deviation test from both sides at once and reports each side's deviation, -1
 * while that side's reply is missing.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelDeviationTestBoth : RequestModelBase
    {
        public RequestModelDeviationTestBoth() : base(EcSide.Both)
        {
            this.MessagesToSend(new[] {
                typeof(ToeMessage)
                , typeof(DeviationTestMessage)
            });
        }

        /// <summary>
        /// Matches only replies marked exactly Left or Right, not Unit0 or Unit1.
        /// </summary>
        public double Deviation_Left => this.GetMeasurement<DeviationTestMessage>(EcSide.Left)?.Deviation ?? -1;
        public double Deviation_Right => this.GetMeasurement<DeviationTestMessage>(EcSide.Right)?.Deviation ?? -1;
    }
}
