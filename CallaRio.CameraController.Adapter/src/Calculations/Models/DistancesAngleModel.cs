namespace CallaRio.CameraController.Adapter.Calculations.Models
{
	/// <summary>
	/// Describes the angles between 4 produced points by a distances measurement in [mm/m]
	/// </summary>
	public class DistancesAngleModel
	{
		/// <summary>
		/// Angle in trapezoid "dog" top left corner
		/// </summary>
		public double LeftToe { get; }

		/// <summary>
		/// Angle in trapezoid "dog" top right corner
		/// </summary>
		public double RightToe { get; }

		/// <summary>
		/// Difference in angle between bottom corners of a trapezoid "dog"
		/// </summary>
		public double Twist { get; }

		/// <summary>
		/// Average angle in the front and rear target points
		/// </summary>
		public double AverageTilt { get; }

		public double FrontTilt { get; }
		public double RearTilt { get; }

		/// <summary>
		/// Average tilt and twist are derived once here from front and rear tilt.
		/// </summary>
		public DistancesAngleModel(double leftToe, double rightToe, double frontTilt, double rearTilt)
		{
			LeftToe = leftToe;
			RightToe = rightToe;
			FrontTilt = frontTilt;
			RearTilt = rearTilt;
			// For example, a front tilt of 2 and a rear tilt of 1 give an average tilt of 1.5 and
			// a twist of 1.
			AverageTilt = (FrontTilt + RearTilt) / 2;
			Twist = FrontTilt - RearTilt;
		}
	}
}
