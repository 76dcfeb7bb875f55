/*
 * Computes a starting yaw angle and lateral offset from paired front and rear camera target
 * readings on the left and right sides, then tracks the angle from later right-side readings. The
 * constructor checks all four messages, runs AdasYawOffset once per side with a
 * FrontScaleFactor-scaled front vector, and averages the two sides. It also keeps the right front
 * Alfa as the baseline for AdjustedAngleAsRadians.
 */
using System;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Core.Structs;

namespace CALVENIA.CamAligner.Pages.AccLdwsMan {
    using Math = System.Math;

	public class AccLdwsManCalculation {
		private double StartLeftAngleRadians { get; }
		private double StartLeftOffsetMeters { get; }

		private double StartRightAngleRadians { get; }
		private double StartRightOffsetMeters { get; }

		private double StartRightFrontAlfa { get; }

		public double StartAngleRadians => (StartLeftAngleRadians + StartRightAngleRadians) / 2;
		public double StartOffsetMeters => (StartLeftOffsetMeters + StartRightOffsetMeters) / 2;
		
		public AccLdwsManCalculation(CameraDataMessage frontLeftData, CameraDataMessage rearLeftData, CameraDataMessage frontRightData, CameraDataMessage rearRightData) {
			// A null message or one without a target throws ArgumentException, and the left pair
			// is checked first.
			if (frontLeftData != null && frontLeftData.GotTarget && rearLeftData != null && rearLeftData.GotTarget) {
				AdasYawOffset(out double yawLeft, out double offsetLeft, frontLeftData, FrontScaleFactor(frontLeftData), rearLeftData);
				StartLeftAngleRadians = yawLeft;
				StartLeftOffsetMeters = offsetLeft;
			} else throw new ArgumentException("Camera messages must contain valid target");
				
			if (frontRightData != null && frontRightData.GotTarget && rearRightData != null && rearRightData.GotTarget) {
				AdasYawOffset(out double yawRight, out double offsetRight, frontRightData, FrontScaleFactor(frontRightData), rearRightData);
				StartRightAngleRadians = yawRight;
				StartRightOffsetMeters = offsetRight;
				StartRightFrontAlfa = frontRightData.T.Alfa;
			} else throw new ArgumentException("Camera messages must contain valid target");
		}

		private void AdasYawOffset(out double yaw, out double offset, CameraDataMessage front, double frontScale, CameraDataMessage rear) {
			Vector3D frontTarget = front.Incl.KnobUp() ? front.GetTargetVectors(frontScale)[0] : -front.GetTargetVectors(frontScale)[0];
			// Each vector is negated when KnobUp is false. Subtracting the front vector gives the
			// direction from the front target to the rear target.
			Vector3D rearTarget = (rear.Incl.KnobUp() ? rear.GetTargetVectors(1)[0] : -rear.GetTargetVectors(1)[0]) - frontTarget;

			// Yaw is measured from the Y axis toward X, so a direction of (1, 1) gives pi/4.
			yaw = Math.Atan2(rearTarget.X, rearTarget.Y);

			// Crossing with Z gives (Y, -X, 0), a horizontal vector perpendicular to the
			// front-to-rear line.
			Vector3D normalVector = Vector3D.CrossProduct(rearTarget, Vector3D.ZAxis);
			normalVector.Normalize();

			// Projects the front target onto that normal, so the length is the distance from the
			// origin to the target line, signed by X.
			Vector3D parallellVector = normalVector * (Vector3D.DotProduct(normalVector, frontTarget) / Vector3D.DotProduct(normalVector, normalVector));
			offset = parallellVector.GetLength();
			if (parallellVector.X < 0) offset *= -1;
		}

		public double AdjustedAngleAsRadians(CameraDataMessage newRightData, double startAngleRadians = double.NaN) {
			if (double.IsNaN(startAngleRadians)) startAngleRadians = StartAngleRadians;
			double delta = StartRightFrontAlfa - newRightData.T.Alfa;
			// With start 0.1, baseline Alfa 0.05 and new Alfa 0.02, delta is 0.03, giving 0.07
			// when KnobUp is true and 0.13 otherwise.
			return newRightData.Incl.KnobUp() ? startAngleRadians - delta : startAngleRadians + delta;
		}

		private static double FrontScaleFactor(CameraDataMessage message) {
			var target = message.T.Target;

			if (target.IsRear()) {
				Console.WriteLine("Wrong target type, method should only be called for front targets.");
				return 1; //aligns method behaviour when wrong target type
			}

			// KnobUp reverses which front target kind gets the 0.42 scale.
			if (message.Incl.KnobUp()) return target.IsOver() ? 0.42 : 1;
			return target.IsOver() ? 1 : 0.42;
		}
	}
}
