/*
 * Immutable holder for the left, right and average rear distances and a length. Values are stored
 * exactly as passed, with nothing derived or checked.
 */
namespace CallaRio.CameraController.Adapter.Calculations.Models
{
	/// <summary>
	/// Contains distances and length measured in millimeters
	/// </summary>
	public class DistancesModel
	{
		public double LeftDistance { get; }
		public double RightDistance { get; }
		public double AverageRearDistance { get; }
		public double Length { get; }

		public DistancesModel(double leftDistance, double rightDistance, double averageRearDistance, double length)
		{
			LeftDistance = leftDistance;
			RightDistance = rightDistance;
			AverageRearDistance = averageRearDistance;
			Length = length;
		}
	}
}
