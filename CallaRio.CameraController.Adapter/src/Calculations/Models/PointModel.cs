/*
 * Builds a target point from a camera message by turning raw beta, alpha and Z into corrected
 * angles. Flipped targets get Z scaled and beta shifted. The target type then decides which sides
 * negate alpha or beta, and the inclinometer beta plus a lens offset term is added last.
 */
using System;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;

namespace CallaRio.CameraController.Adapter.Calculations.Models
{
	using Math = System.Math;

	/// <summary>
	/// Represents a point sent by the TargetCamera
	/// </summary>
	public class PointModel
	{
		private const double LENS_DISTANCE = 0.045;

		private const double _flippedTargetScale = 0.42;
		private const double _flippedTargetVerticalOffset = 0.018;

		/// <summary>
		/// Beta angle in [Rad]
		/// </summary>
		public double Beta { get; }

		/// <summary>
		/// Alpha angle in [Rad]
		/// </summary>
		public double Alpha { get; }
		/// <summary>
		/// Z-Distance
		/// </summary>
		public double Z { get; }

		public PointModel(double beta, double alpha, double z)
		{
			Beta = beta;
			Alpha = alpha;
			Z = z;
		}

		public PointModel(CameraDataMessage message)
			: this(message.T.Beta, message.T.Alfa, message.T.Z)
		{
			int alfaC = 1;

			// correct flipped targets
			if (CameraDataMessage.TargetIsFlipped(message.Incl, message.T.Target))
			{
				Z = Z * _flippedTargetScale;
				var vec1 = Z * Math.Sin(Beta) - _flippedTargetVerticalOffset;
				var vec2 = Z * Math.Cos(Beta);
				Beta = Math.Atan2(vec1, vec2);
			}

			// Rear targets reverse the beta and inclinometer sign through alfaC, and left targets
			// negate alpha.
			switch (message.T.Target)
			{
				case TargetType.REAR_LEFT_OVER:
				case TargetType.REAR_LEFT_UNDER:
					Alpha = -Alpha;
					alfaC = -1;
					break;
				case TargetType.REAR_RIGHT_OVER:
				case TargetType.REAR_RIGHT_UNDER:
					alfaC = -1;
					break;
				case TargetType.FRONT_LEFT_OVER:
				case TargetType.FRONT_LEFT_UNDER:
					Alpha = -Alpha;
					break;
				case TargetType.FRONT_RIGHT_OVER:
				case TargetType.FRONT_RIGHT_UNDER:
					break;
				default:
					alfaC = 1;
					break;
			}

			// Beta gains asin(sin(inc)·LENS_DISTANCE/Z) + inc, where inc is the inclinometer beta
			// signed like the target. With inc 0 this reduces to Beta times alfaC. Math.Asin
			// returns NaN when the ratio leaves [-1, 1].
			double incAngle = message.Incl.Beta * alfaC;
			double inOffsetAngle = Math.Asin(Math.Sin(incAngle) * LENS_DISTANCE / Z) + incAngle;
			Beta = Beta * alfaC + inOffsetAngle;
		}

		/// <summary>
		/// Fills the rear and reference slots in PointsMeasurementPointBundle's two-point
		/// constructor.
		/// </summary>
		public PointModel()
		{
			Beta = 0;
			Alpha = 999;
			Z = 0.999;
		}

		public override string ToString()
		{
			return
				"Beta: " + Beta + " Alpha: " + Alpha + " Z: " + Z;
		}
	}
}
