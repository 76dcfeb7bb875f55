/*
 * A two-byte command with no data fields that waits up to 5000 ms for a device reply.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl
{
	[Serializable]
	internal class PowerOnMessage : IEcMessage
	{
		public EcSide ReceivedSide { get; set; }
		public bool IsValid { get; set; }
		public int UnitId { get; set; }
		public bool NoReply => false;
		public bool Random => false;
		public int Timeout => 5000;
		public byte[] BytesToSend => new byte[] { 0x46, 0x4D };
		public int StatusCode { get; set; }
	}
}
