/*
 * Same fields as DistanceLaserMeasureMessage, but NoReply is true, so EventPipe.Request completes
 * a request made only of it right after sending, without waiting for an answer.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl
{
	[Serializable]
	internal class DistanceLaserPointMessage : IEcMessage
	{
		private double _value;
		public EcSide ReceivedSide { get; set; } = EcSide.DistanceLaser;
		public double Value
		{
			get => IsValid ? _value : double.NaN;
			set => _value = value;
		}
		public bool IsValid { get; set; }
		public int UnitId { get; set; }
		public bool NoReply => true;
		public bool Random => false;
		public int Timeout => 10000;
		public byte[] BytesToSend => new byte[] { 0x50 };
		public int StatusCode { get; set; }
	}
}
