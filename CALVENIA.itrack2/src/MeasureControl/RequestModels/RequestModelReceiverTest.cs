/*
 * Requests toe and a receiver test from one unit, refusing Both, and exposes the eight receiver
 * counters from the latest ReceiverTestMessage reply. Each counter reads -1 when no receiver reply
 * has arrived, Toe reads NaN without a toe reply, and Side comes from the receiver reply rather
 * than the toe reply.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelReceiverTest : RequestModelBase
    {
        public RequestModelReceiverTest(EcSide side) : base(side)
        {
            if (side == EcSide.Both)
                throw new ArgumentException("Side cant be Both!");
            this.MessagesToSend(new[] { typeof(ToeMessage), typeof(ReceiverTestMessage) });
        }

        public double Toe => this.GetMeasurement<ToeMessage>()?.Value ?? double.NaN;
        /// <summary>
        /// The -1 fallback keeps a missing reply apart from a real count of zero.
        /// </summary>
        public int TotHitsRightReceiver => this.GetMeasurement<ReceiverTestMessage>()?.TotHitsRightReceiver ?? -1;
        public int TotBinsRightReceiver => this.GetMeasurement<ReceiverTestMessage>()?.TotBinsRightReceiver ?? -1;
        public int AppBinsRightReceiver => this.GetMeasurement<ReceiverTestMessage>()?.AppBinsRightReceiver ?? -1;
        public int TotAppHitsRightReceiver => this.GetMeasurement<ReceiverTestMessage>()?.TotAppHitsRightReceiver ?? -1;
        public int TotBinsLeftReceiver => this.GetMeasurement<ReceiverTestMessage>()?.TotBinsLeftReceiver ?? -1;
        public int AppBinsLeftReceiver => this.GetMeasurement<ReceiverTestMessage>()?.AppBinsLeftReceiver ?? -1;
        public int TotAppHitsLeftReceiver => this.GetMeasurement<ReceiverTestMessage>()?.TotAppHitsLeftReceiver ?? -1;
        public int TotHitsLeftReceiver => this.GetMeasurement<ReceiverTestMessage>()?.TotHitsLeftReceiver ?? -1;
        public EcSide Side => this.GetMeasurement<ReceiverTestMessage>()?.ReceivedSide ?? EcSide.Unknown;

        /// <summary>
        /// Writes Side, then the four right and the four left counters to the console, one per
        /// line; counters print -1 when the receiver reply is missing.
        /// </summary>
        public void Debug()
        {
            Console.WriteLine("Side {0}", this.Side);
            Console.WriteLine("TotHitsRightReceiver {0}", this.TotHitsRightReceiver);
            Console.WriteLine("TotBinsRightReceiver {0}", this.TotBinsRightReceiver);
            Console.WriteLine("AppBinsRightReceiver {0}", this.AppBinsRightReceiver);
            Console.WriteLine("TotAppHitsRightReceiver {0}", this.TotAppHitsRightReceiver);
            Console.WriteLine("TotHitsLeftReceiver {0}", this.TotHitsLeftReceiver);
            Console.WriteLine("TotBinsLeftReceiver {0}", this.TotBinsLeftReceiver);
            Console.WriteLine("AppBinsLeftReceiver {0}", this.AppBinsLeftReceiver);
            Console.WriteLine("TotAppHitsLeftReceiver {0}", this.TotAppHitsLeftReceiver);
        }
    }
}
