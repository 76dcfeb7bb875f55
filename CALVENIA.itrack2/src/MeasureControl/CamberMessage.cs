/*
 * Holds one measured value returned for a one-byte command, with a 10000 ms timeout.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl
{
	[Serializable]
	public class CamberMessage : IEcMessage
	{
		private double _value;
		public EcSide ReceivedSide { get; set; }
		public double Value
		{
			// Reads NaN while IsValid is false, whatever was stored.
			get => IsValid ? _value : double.NaN;
			set => _value = value;
		}
		public bool Random => false;
		public bool IsValid { get; set; }
		public int UnitId { get; set; }
		public bool NoReply => false;
		public int Timeout => 10000;
		public byte[] BytesToSend => new byte[] { 0x76 };
		public int StatusCode { get; set; }
	}
}
