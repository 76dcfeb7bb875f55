/*
 * A command with no data fields; with NoReply true, EventPipe completes a request made only of it
 * right after sending.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl
{
	[Serializable]
	internal class PowerOffMessage : IEcMessage
	{
		public EcSide ReceivedSide { get; set; }
		public bool IsValid { get; set; }
		public int UnitId { get; set; }
		public bool NoReply => true;
		public bool Random => false;
		public int Timeout => 5000;
		public byte[] BytesToSend => new byte[] { 0x42 };
		public int StatusCode { get; set; }
	}
}
