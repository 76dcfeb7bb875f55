/*
 * Describes a one-byte command with no data fields that waits up to 10000 ms for a reply;
 * EventPipe drops any ButtonMessage it receives.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl
{
	[Serializable]
	internal class ButtonMessage : IEcMessage
	{
        public EcSide ReceivedSide { get; set; }
        public bool IsValid { get; set; }
        public int UnitId { get; set; }
		public bool NoReply => false;
        public bool Random => true;
        public int Timeout => 10000;
        public byte[] BytesToSend => new byte[] { 0x50 };
        public int StatusCode { get; set; }
    }
}
