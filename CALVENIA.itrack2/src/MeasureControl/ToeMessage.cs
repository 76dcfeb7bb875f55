using System;

namespace CALVENIA.itrack2.MeasureControl
{
	/// <summary>
	/// Toe reading. The command byte sent depends on IsOneScale.
	/// </summary>
	[Serializable]
	public class ToeMessage : IEcMessage
	{
		private double _value;
		public EcSide ReceivedSide { get; set; }
		public double Value
		{
			// Returns NaN when the reply is invalid.
			get => IsValid ? _value : double.NaN;
			set => _value = value;
		}
		public bool IsOneScale { get; set; }
		public bool IsValid { get; set; }
		public int UnitId { get; set; }
		public bool FrontScaleOk { get; set; }
		public bool RearScaleOk { get; set; }
		public bool NoReply => false;
		public bool Random => false;
		public int Timeout => 10000;
		// American commands send T like original russian E/M toe measurements. New O schould be used
		public byte[] BytesToSend => new byte[] { IsOneScale ? (byte)0x4F : (byte)0x54 };
		public int StatusCode { get; set; }
	}
}
