/*
 * Data holders for a frame layout. VehicleFrameComponentHelper carries one component's axle type,
 * distance, axle and driven flags, and its axle and frame numbers. FrameConfiguration carries
 * frame lengths, frame type and a list of those components. Both classes have a full constructor
 * and an empty one with settable properties.
 */
using CALVENIA.HomeBase.cs;

namespace CALVENIA.HomeBase.Data
{
	public class VehicleFrameComponentHelper
	{
		public VehicleFrameComponentHelper(AxleTypes axleType, double distance, bool isAxle, bool driven, int axleNumber, int frameNumber)
		{
			this.AxleType = axleType;
			this.Distance = distance;
			this.IsAxle = isAxle;
			this.Driven = driven;
			this.AxleNumber = axleNumber;
			this.FrameNumber = frameNumber;
		}

		public VehicleFrameComponentHelper()
		{}

		public AxleTypes AxleType { get; set; }
		public double Distance { get; set; }
		public bool IsAxle { get; set; }
		public bool Driven { get; set; }
		public int AxleNumber { get; set; }
		public int FrameNumber { get; set; }
	}

	public class FrameConfiguration
	{
		public FrameConfiguration(double frameLength, double cabTowerLength, double throatLength, cs.FrameType frameType,
			System.Collections.Generic.List<VehicleFrameComponentHelper> frameComponents)
		{
			this.FrameLength = frameLength;
			this.CabTowerLength = cabTowerLength;
			this.ThroatLength = throatLength;
			this.FrameType = frameType;
			// The list is stored as given, so later changes the caller makes to it show through
			// FrameComponents, and null is accepted.
			this.FrameComponents = frameComponents;
		}

		public FrameConfiguration()
		{}

		/// <summary>
		/// FileName is not set by either constructor and stays null until assigned.
		/// </summary>
		public string FileName { get; set; }
		public double FrameLength { get; set; }
		public double CabTowerLength { get; set; }
		public double ThroatLength { get; set; }
		public cs.FrameType FrameType { get; set; }
		public System.Collections.Generic.List<VehicleFrameComponentHelper> FrameComponents { get; set; }
	}
}
