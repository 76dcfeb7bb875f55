namespace CallaRio.CameraController.Adapter.Calculations.Models
{
	/// <summary>
	/// Contains frame width, position, height and misalignment measured by inclinometer
	/// </summary>
	public class FrameCrossSection
	{
		/// <summary>
		/// Offset between rear frame and front frame side to side in [mm]
		/// </summary>
		public double HorizontalMisalignmentOffset { get; set; }

		/// <summary>
		/// Offset between rear frame and front frame top to bottom in [mm]
		/// </summary>
		public double VerticalMisalignmentOffset { get; set; }

		/// <summary>
		/// Height difference of the rear frame opposite to the ground (Left) in [mm]
		/// </summary>
		public double LeftHeightDiff { get; set; }

		/// <summary>
		/// Height difference of the rear frame opposite to the ground (Right) in [mm]
		/// </summary>
		public double RightHeightDiff { get; set; }

		/// <summary>
		/// Distance from front frame in [mm]
		/// </summary>
		public double Distance { get; set; }

		/// <summary>
		/// Rear frame width in [mm]
		/// </summary>
		public double RearFrameWidth { get; set; }

		/// <summary>
		/// All offsets and heights are stored as given in mm, with no range checks.
		/// </summary>
		public FrameCrossSection(double horizontalMisalignmentOffset, double verticalMisalignmentOffset,
			double leftHeightDiff, double rightHeightDiff, double distance, double rearFrameWidth)
		{
			HorizontalMisalignmentOffset = horizontalMisalignmentOffset;
			VerticalMisalignmentOffset = verticalMisalignmentOffset;
			LeftHeightDiff = leftHeightDiff;
			RightHeightDiff = rightHeightDiff;
			Distance = distance;
			RearFrameWidth = rearFrameWidth;
		}

		/// <summary>
		/// Returns zeroed frame cross-section with passed rear frame width
		/// </summary>
		public static FrameCrossSection CreateZeroPoint(double rearFrameWidth)
		{
			// Width is the only nonzero value, so this can serve as a baseline that later points
			// subtract from.
			return new FrameCrossSection(0, 0, 0, 0, 0, rearFrameWidth);
		}

		/// <summary>
		/// Changes the instance in place: the horizontal offset is reset, the vertical offset
		/// becomes the bending, and heights and distance are kept.
		/// </summary>
		public void ToRearPoint(double verticalBending, double rearFrameWidth)
		{
			HorizontalMisalignmentOffset = 0;
			VerticalMisalignmentOffset = verticalBending;
			RearFrameWidth = rearFrameWidth;
		}
	}
}
