namespace CallaRio.CameraController.Adapter.Calculations.Models
{
	/// <summary>
	/// Contains relevant data sent to the User Interface for displaying.
	/// </summary>
	public class FrameDataModel
	{
		/// <summary>
		/// Trapezoid difference between InTop and RearTop.
		/// </summary>
		public double BetaDiff { get; set; }

		/// <summary>
		/// Set individually by the caller; nothing here fills or checks them.
		/// </summary>
		public double LeftToe { get; set; }
		public double RightToe { get; set; }
		public double RearTilt { get; set; }
		public double AverageRearDistance { get; set; }

		/// <summary>
		/// Length between front frame and rear frame.
		/// </summary>
		public double Length { get; set; }

		public FrameDataModel()
		{
		}
	}
}
