namespace CallaRio.CameraController.Adapter.Calculations.Models
{
	/// <summary>
	/// Contains front and rear frame with and scales distance to be sent to the User Interface
	/// </summary>
	public class PointsMeasurementFrameInformation
	{
		public double FrontFrameWidth { get; }
		public double RearFrameWidth { get; }
		public double ScalesDistance { get; }

		/// <summary>
		/// Stored as given, without unit conversion.
		/// </summary>
		public PointsMeasurementFrameInformation(double frontFrameWidth, double rearFrameWidth, double scalesDistance)
		{
			FrontFrameWidth = frontFrameWidth;
			RearFrameWidth = rearFrameWidth;
			ScalesDistance = scalesDistance;
		}
	}
}
