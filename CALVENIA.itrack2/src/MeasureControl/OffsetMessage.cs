/*
 * Holds one measured value plus a flag per scale, for a one-byte command with a 5000 ms timeout.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl
{
	[Serializable]
	public class OffsetMessage : IEcMessage
	{
		private double _value;
		public EcSide ReceivedSide { get; set; }
		public double Value
		{
			// NaN while IsValid is false.
			get => IsValid ? _value : double.NaN;
			set => _value = value;
		}
		public bool Random => false;
		public bool IsValid { get; set; }
		public int UnitId { get; set; }
		public bool FrontScaleOk { get; set; }
		public bool RearScaleOk { get; set; }
		public bool NoReply => false;
		public int Timeout => 5000;
		public byte[] BytesToSend => new byte[] { 0x6F };
		public int StatusCode { get; set; }
	}
}
