/*
 * Immutable toe and camber result with the target position. The compensation defaults to zero.
 */
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.Calculations.Models
{
	public class ToeCamberModel
	{
		public double Toe { get; }
		public double Camber { get; }

		public double InclinometerCompensation { get; }
		public double FrontDistance { get; }
		public Vector3D Position { get; }

		public ToeCamberModel(double toe, double camber, Vector3D position, double inclinometerCompensation = 0)
		{
			Toe = toe;
			Camber = camber;
			Position = position;
			// FrontDistance is copied once from the position's Y, so it always matches the
			// Position passed in.
			FrontDistance = position.Y;
			InclinometerCompensation = inclinometerCompensation;
		}
	}
}
