/*
 * Carries front and rear distance values plus a flag per scale from one device, for a one-byte
 * command with a 5000 ms timeout.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl
{
	[Serializable]
	public class DistanceMessage : IEcMessage
	{
		private double _frontDistance;
		private double _rearDistance;
		public EcSide ReceivedSide { get; set; }
		public double FrontDistance
		{
			// Both distances read NaN while IsValid is false; FrontScaleOk and RearScaleOk are set
			// on their own and are not checked here.
			get => IsValid ? _frontDistance : double.NaN;
			set => _frontDistance = value;
		}
		public double RearDistance
		{
			get => IsValid ? _rearDistance : double.NaN;
			set => _rearDistance = value;
		}
		public bool Random => false;
		public bool IsValid { get; set; }
		public int UnitId { get; set; }
		public bool FrontScaleOk { get; set; }
		public bool RearScaleOk { get; set; }
		public bool NoReply => false;
		public int Timeout => 5000;
		public byte[] BytesToSend => new byte[] { 0x52 };
		public int StatusCode { get; set; }
	}
}
