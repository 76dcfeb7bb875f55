/*
 * Describes a fixed three-byte request that awaits a reply within a timeout of 10000 and holds
 * eight counters, four for the right receiver and four for the left, which other code fills from
 * the reply.
 */
using System;

using CALVENIA.Communication.BluetoothCommunication;

namespace CALVENIA.itrack2.MeasureControl
{
    [Serializable]
    internal class ReceiverTestMessage : IEcMessage
    {
        public EcSide ReceivedSide { get; set; }
        

        public bool Random => false;
        public bool IsValid { get; set; }
        public int UnitId { get; set; }
        public bool NoReply => false;

        public int TotHitsRightReceiver { get; set; }
        public int TotBinsRightReceiver { get; set; }
        public int AppBinsRightReceiver { get; set; }
        public int TotAppHitsRightReceiver { get; set; }
        public int TotHitsLeftReceiver { get; set; }
        public int TotBinsLeftReceiver { get; set; }
        public int AppBinsLeftReceiver { get; set; }
        public int TotAppHitsLeftReceiver { get; set; }
        public int Timeout => 10000;

        /// <summary>
        /// A new array is built on every read, so changing it does not affect later sends.
        /// </summary>
        public byte[] BytesToSend => new byte[] {70, 84, 77};
        public int StatusCode { get; set; }
    }
}
