/*
 * Holds one measured value from the device that EventPipe uses for the DistanceLaser side (index
 * 2), for a one-byte command with a 10000 ms timeout.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl
{
	[Serializable]
	internal class DistanceLaserMeasureMessage : IEcMessage
	{
		private double _value;
		/// <summary>
		/// Preset to DistanceLaser, so the side is known without being set on receipt.
		/// </summary>
		public EcSide ReceivedSide { get; set; } = EcSide.DistanceLaser;
		public double Value
		{
			// NaN unless IsValid is true.
			get => IsValid ? _value : double.NaN;
			set => _value = value;
		}
		public bool IsValid { get; set; }
		public int UnitId { get; set; }
		public bool NoReply => false;
		public bool Random => false;
		public int Timeout => 10000;
		public byte[] BytesToSend => new byte[] { 0x53 };
		public int StatusCode { get; set; }
	}
}
