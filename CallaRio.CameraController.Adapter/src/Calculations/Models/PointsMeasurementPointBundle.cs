namespace CallaRio.CameraController.Adapter.Calculations.Models
{
	/// <summary>
	/// Contains 4 failable points in a rectangular format, one for each target in the frame plus additional reference for alignment through lens bending (only used for <see cref="FullMeasurementPackage"/>)
	/// </summary>
	public class PointsMeasurementPointBundle
	{
		/// <summary>
		/// Front left target point
		/// </summary>
		public PointModel FrontLeft { get; }
		
		/// <summary>
		/// Rear left target point
		/// </summary>
		public PointModel RearLeft { get; }
		
		/// <summary>
		/// Front right target point
		/// </summary>
		public PointModel FrontRight { get; }
		
		/// <summary>
		/// Rear right target point
		/// </summary>
		public PointModel RearRight { get; }
		
		/// <summary>
		/// Additional target point with known location in relation to the lens position (only used for <see cref="FullMeasurementPackage"/>)
		/// </summary>
		public PointModel BetaReference { get; }

		/// <summary>
		/// Front-only bundle: rear and reference points are filled with sentinel placeholders,
		/// never null.
		/// </summary>
		public PointsMeasurementPointBundle(PointModel frontLeft, PointModel frontRight)
		{
			FrontLeft = frontLeft;
			FrontRight = frontRight;
			RearLeft = new PointModel();
			RearRight = new PointModel();
			BetaReference = new PointModel();
		}

		/// <summary>
		/// No null checks; callers must supply all five points.
		/// </summary>
		public PointsMeasurementPointBundle(PointModel frontLeft, PointModel rearLeft, PointModel frontRight,
			PointModel rearRight, PointModel betaReference)
		{
			FrontLeft = frontLeft;
			RearLeft = rearLeft;
			FrontRight = frontRight;
			RearRight = rearRight;
			BetaReference = betaReference;
		}

		public override string ToString()
		{
			return
				"PointsMeasurementPointBundle, FrontLeft, " + FrontLeft + "\n" +
				"PointsMeasurementPointBundle, FrontRight, " + FrontRight + "\n" +
				"PointsMeasurementPointBundle, RearLeft, " + RearLeft + "\n" +
				"PointsMeasurementPointBundle, RearRight, " + RearRight + "\n" +
				"PointsMeasurementPointBundle, BetaReference, " + BetaReference + "\n";
		}
	}
}
