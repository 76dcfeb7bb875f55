/*
 * Turns camera target readings and inclinometer data into toe, camber and position for one wheel
 * side. Camera messages first become ToeCamberCalculationModel instances, each holding a
 * homogeneous target vector, a Z turn of 0 or π chosen by knob orientation, and a sign-corrected
 * roll. CalculateToeCamber pairs a front and a rear model, while the relative variants use a
 * single one. GetRelativeToeCamberModel derives a new result from a stored reference.
 * CalculateToeCamberRoll feeds two clicks and an after-roll reading through CalcToeCamber into the
 * iterative CalcRoll, which returns a WheelMeasurementModel.
 */
using System;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Extensions;
using CallaRio.CameraController.Math.Geometry._3D;
using CallaRio.CameraController.Math.Geometry._3D.Enums;

namespace CallaRio.CameraController.Adapter.Calculations
{
	using Math = System.Math;

	public static class ToeCamberCalculator
	{
		/// <summary>
		/// Passed to GetTargetVectors and applied to T.Z whenever CameraDataMessage.TargetIsFlipped
		/// reports a flipped target; unflipped targets use 1.
		/// </summary>
		private const double _flippedTargetScale = 0.42;

		/// <summary>
		/// Combines a front and a rear model from the same side. Roll is the mean of both rolls
		/// plus the compensation, so 0.002 and 0.004 with 0.001 give 0.004. On the left side both
		/// toe and roll are negated before ToMmmFromRad. The compensation itself is stored
		/// unconverted.
		/// </summary>
		public static ToeCamberModel CalculateToeCamber(ToeCamberCalculationModel frontCalcModel,
			ToeCamberCalculationModel rearCalcModel, double inclinometerCompensation = 0)
		{
			if (frontCalcModel.IsRightSide != rearCalcModel.IsRightSide)
			{
				throw new ArgumentOutOfRangeException(nameof(CalculateToeCamber),
					"Both targets must be on the same side");
			}

			var calculatedRoll = (frontCalcModel.Roll + rearCalcModel.Roll) / 2 + inclinometerCompensation;

			var frontToe = frontCalcModel.EndTurn * frontCalcModel.TargetVector;
			var rearToe = rearCalcModel.EndTurn * rearCalcModel.TargetVector;
			var toeVec = (frontToe - rearToe).Vector3D;
			// Toe is atan(X/Y) of the front-minus-rear vector, so X 0.01 and Y 2 give about 0.005
			// rad. Math.Atan keeps the result within (-π/2, π/2).
			var camToe = Math.Atan(toeVec.X / toeVec.Y);

			var displayBeta = frontToe;

			// The turned front vector is rotated by the toe angle and then negated to give the
			// position stored in the result.
			var toeVecFinal = TransformationD.RotateZ(camToe) * displayBeta;
			var positionInVehicleCoordinateSystem = new Vector3D(-toeVecFinal.Vector3D);

			double totalBeta;
			double totalRoll;
			if (frontCalcModel.IsRightSide)
			{
				totalBeta = camToe;
				totalRoll = calculatedRoll;
			}
			else
			{
				totalBeta = -camToe;
				totalRoll = -calculatedRoll;
			}

			return new ToeCamberModel(totalBeta.ToMmmFromRad(),
				totalRoll.ToMmmFromRad(), positionInVehicleCoordinateSystem, inclinometerCompensation);
		}

		public static ToeCamberModel CalculateToeCamber(CameraDataMessage frontCameraMessage,
			CameraDataMessage rearCameraMessage, double inclinometerCompensation = 0)
		{
			var frontCalcModel = ToToeCamberCalculationModel(frontCameraMessage);
			var rearCalcModel = ToToeCamberCalculationModel(rearCameraMessage);
			return CalculateToeCamber(frontCalcModel, rearCalcModel, inclinometerCompensation);
		}

		/// <summary>
		/// Single-target variant: toe is the direction of the turned target vector itself rather
		/// than a front-rear difference. Roll is the model's own, and no compensation is added.
		/// </summary>
		private static ToeCamberModel CalculateRelativeToeCamber(ToeCamberCalculationModel calcModel)
		{
			var calculatedRoll = calcModel.Roll;

			var displayBeta = calcModel.EndTurn * calcModel.TargetVector;
			var displayBetaVec = displayBeta.Vector3D;
			var camToe = Math.Atan(displayBetaVec.X / displayBetaVec.Y);

			var toeVecFinal = TransformationD.RotateZ(camToe) * displayBeta;
			var positionInVehicleCoordinateSystem = new Vector3D(-toeVecFinal.Vector3D);

			double totalBeta;
			double totalRoll;
			if (calcModel.IsRightSide)
			{
				totalBeta = camToe;
				totalRoll = calculatedRoll;
			}
			else
			{
				totalBeta = -camToe;
				totalRoll = -calculatedRoll;
			}

			return new ToeCamberModel(totalBeta.ToMmmFromRad(),
				totalRoll.ToMmmFromRad(), positionInVehicleCoordinateSystem);
		}

		public static ToeCamberModel CalculateRelativeToeCamber(CameraDataMessage message)
		{
			var calcModel = ToToeCamberCalculationModel(message);
			return CalculateRelativeToeCamber(calcModel);
		}

		/// <summary>
		/// Front and right are read from the first entry of Targets, while flipping is checked
		/// against message.T. No X mirroring is applied.
		/// </summary>
		public static ToeCamberCalculationModel ToToeCamberCalculationModel(this CameraDataMessage message)
		{
			var target = message.Targets[0];
			var isFront = target.Target.IsFront();
			var isRight = target.Target.IsRight();
			var targetIsFlipped = CameraDataMessage.TargetIsFlipped(message.Incl, message.T.Target);
			return ManualToToeCamberCalculationModel(message, targetIsFlipped, isFront, isRight, false);
		}

		/// <summary>
		/// Flipped targets are scaled by _flippedTargetScale first, and only the first vector is
		/// kept. An empty result throws ArgumentOutOfRangeException. flipTargetVectorX mirrors X
		/// before the vector is passed on.
		/// </summary>
		public static ToeCamberCalculationModel ManualToToeCamberCalculationModel(CameraDataMessage message,
			bool targetIsFlipped, bool isFront, bool isRight, bool flipTargetVectorX)
		{
			var targetVectors = targetIsFlipped
				? message.GetTargetVectors(_flippedTargetScale)
				: message.GetTargetVectors(1);
			if (targetVectors.Length == 0)
			{
				throw new ArgumentOutOfRangeException(nameof(message.Targets), "No targets in message");
			}

			var vector = targetVectors[0];
			var vector2 = flipTargetVectorX
				? new Vector3D(-vector.X, vector.Y, vector.Z)
				: vector;

			return ManualToToeCamberCalculationModel(vector2, message.Incl, isFront, isRight);
		}

		public static ToeCamberCalculationModel ManualToToeCamberCalculationModel(Vector3D vector,
			InclinometerData inclinometerData, bool isFront, bool isRight)
		{
			var targetVector = new Vector4D(vector, 1);

			double tilt;
			Matrix4D endTurn;

			// A front target is turned when its knob is down, a rear one when its knob is up. In
			// either turned case the tilt sign is inverted and the vector is rotated by π about Z.
			// For example, a front target with knob down and Camber 0.003 gives tilt -0.003 and
			// RotateZ(π).
			if (isFront)
			{
				var knobDown = inclinometerData.KnobDown();
				tilt = knobDown ? -inclinometerData.Camber : inclinometerData.Camber;
				endTurn = TransformationD.RotateZ(knobDown ? Math.PI : 0);
			}
			else
			{
				var knobUp = inclinometerData.KnobUp();
				tilt = knobUp ? -inclinometerData.Camber : inclinometerData.Camber;
				endTurn = TransformationD.RotateZ(knobUp ? Math.PI : 0);
			}

			var calcModel = new ToeCamberCalculationModel(targetVector, endTurn, tilt, isRight);
			return calcModel;
		}

		/// <summary>
		/// Estimates yaw and roll after a wheel is rolled. It uses a first and a second click on
		/// the front and rear targets in either order, plus a reading taken after the roll. The
		/// optional inclinometer message adds its Camber as a correction, and frameYawChange shifts
		/// the first yaw inside CalcRoll.
		/// </summary>
		public static WheelMeasurementModel CalculateToeCamberRoll(CameraDataMessage firstClick,
			CameraDataMessage secondClick, CameraDataMessage afterRoll,
			InclinometerDataMessage inclinometerData = null, double frameYawChange = 0)
		{
			// -1 when the after-roll reading reports knob up, otherwise 1; it moves the alpha
			// change and the target offset to the knob's side.
			var knobsDown = afterRoll.Incl.KnobUp() ? -1d : 1;
			// A rear target with KnobUp true, or a non-rear target with KnobUp false, gives -1;
			// the mixed cases give 1.
			var frontFactor = firstClick.T.Target.IsRear() == firstClick.Incl.KnobUp()
				? -1
				: 1; // effectively a xor operator

			var camCorrection = inclinometerData?.Incl?.Camber ?? 0;
			// The rolled angle is the change of atan2(-Inc.Y, Inc.Z) from the second click to the
			// after-roll reading, signed by frontFactor and wrapped once into [0, 2π). For
			// example, 0.3 before and 0.1 after with frontFactor 1 give -0.2, which becomes about
			// 6.083.
			var measurementYaw1 = Math.Atan2(-secondClick.Incl.Inc.Y, secondClick.Incl.Inc.Z);
			var measurementYaw2 = Math.Atan2(-afterRoll.Incl.Inc.Y, afterRoll.Incl.Inc.Z);
			var rolledAngle = (measurementYaw2 - measurementYaw1) * frontFactor;
			if (rolledAngle < 0)
			{
				rolledAngle += 2 * Math.PI;
			}

			// CalcToeCamber expects the front message first, so the clicks are swapped when the
			// first one is a rear target.
			var toeCamber = (firstClick.T.Target.IsFront()) ? CalcToeCamber(firstClick, secondClick) : CalcToeCamber(secondClick, firstClick);

			var frontTargetScale = CameraDataMessage.TargetIsFlipped(firstClick.Incl, firstClick.T.Target)
				? _flippedTargetScale
				: 1;
			var rearTargetScale = CameraDataMessage.TargetIsFlipped(secondClick.Incl, secondClick.T.Target)
				? _flippedTargetScale
				: 1;

			// frame covers only 0.04m. Most of the distance is due to the target being placed on the rod
			var phiTargetDirect = 0.04 * Math.Sin(secondClick.Incl.Beta) +
			                      secondClick.T.Z * rearTargetScale * Math.Sin(secondClick.Incl.Beta + secondClick.T.Beta);
			phiTargetDirect *= knobsDown; // knob on other side -> Phi on other side

			var rollOffsetAfter = afterRoll.Incl.Camber;
			rollOffsetAfter *= frontFactor; //roll on opposite side
			// The roll change since the clicks, times the target offset, divided by the front
			// target's scaled Y, gives the correction later subtracted from yaw.
			var tirePhi = (rollOffsetAfter - toeCamber.Roll) * phiTargetDirect /
			              (firstClick.T.TargetVector.Y * frontTargetScale);

			// Yaw is the toe found from the clicks plus the knob-signed alpha change from first
			// click to after-roll, minus the tirePhi correction.
			double yaw = (-afterRoll.T.Alfa + firstClick.T.Alfa) * knobsDown - tirePhi * knobsDown * frontFactor + toeCamber.Yaw; // base yaw
			double roll = rollOffsetAfter;
			//fill turning data
			var afterRollModel =
				new WheelMeasurementModel(yaw, roll, 0, toeCamber.Position, null, default(DateTime));
			return CalcRoll(toeCamber, afterRollModel, rolledAngle, frameYawChange, camCorrection);
		}

		/// <summary>
		/// Derives toe, camber and position for a new reading relative to a stored reference
		/// result. The NaN default for overriddenReferenceCompensation is resolved by DefaultIfNaN
		/// against the reference's stored compensation. On the left side, rolls and compensations
		/// are negated so both sides follow one sign convention.
		/// </summary>
		public static ToeCamberModel GetRelativeToeCamberModel(ToeCamberModel reference,
			ToeCamberCalculationModel referenceModel, ToeCamberCalculationModel newModel, double inclinometerCompensation = 0,
			double overriddenReferenceCompensation = double.NaN)
		{
			double refRoll;
			double newRoll;
			double refSingleAxisRoll;

			var referenceCompensation =
				overriddenReferenceCompensation.DefaultIfNaN(reference.InclinometerCompensation);
			var measuredReferenceInclinometerRoll = referenceModel.Roll;
			var measuredNewInclinometerRoll = newModel.Roll;
			if (referenceModel.IsRightSide)
			{
				refRoll = referenceModel.Roll + referenceCompensation;
				newRoll = newModel.Roll + inclinometerCompensation;
				refSingleAxisRoll = reference.Camber - referenceCompensation.ToMmmFromRad();
			}
			else
			{
				refRoll = -referenceModel.Roll + -referenceCompensation;
				newRoll = -newModel.Roll + -inclinometerCompensation;
				refSingleAxisRoll = -reference.Camber - referenceCompensation.ToMmmFromRad();
			}

			var inclMeasuredRollChange = measuredReferenceInclinometerRoll - measuredNewInclinometerRoll; // Reference is static, other target moves -> full roll captured by sensor is in both directions the same
			var inclMeasuredSingleAxisRollChange = refSingleAxisRoll - inclMeasuredRollChange.ToMmmFromRad();

			// The returned camber is the reference camber minus the total compensated roll change,
			// converted with ToMmmFromRad.
			var totalAbsoluteRollChangeRad = refRoll - newRoll;
			var totalSingleAxisAbsoluteRollChange = reference.Camber - totalAbsoluteRollChangeRad.ToMmmFromRad();

			// The difference between the compensated and the raw inclinometer roll changes is
			// converted back with ToRadFromMmm and returned in the InclinometerCompensation slot.
			var deltaMeasuredRollRad =
				(referenceModel.IsRightSide
					? totalSingleAxisAbsoluteRollChange - inclMeasuredSingleAxisRollChange
					: -totalSingleAxisAbsoluteRollChange - inclMeasuredSingleAxisRollChange).ToRadFromMmm();
			var directionVector = referenceModel.EndTurn * referenceModel.TargetVector;
			var directionVectorYaw =
				LinAlgOperations.AngularDirectionProjectedOnBasePlane(directionVector.Vector3D, Axis.Z);
			var newDirectionVector = newModel.EndTurn * newModel.TargetVector;
			var newDirectionVectorYaw = LinAlgOperations.AngularDirectionProjectedOnBasePlane(
				newDirectionVector.Vector3D, Axis.Z);
			var toe = reference.Toe.ToRadFromMmm();

			// The new toe is the reference toe shifted by the change in Z-plane direction between
			// the reference and new vectors, mirrored on the left. On the right side, toe 0 with
			// reference yaw 0.10 and new yaw 0.12 gives -0.02 rad.
			var deltaNewYawRad = referenceModel.IsRightSide
				? toe - newDirectionVectorYaw + directionVectorYaw
				: toe + newDirectionVectorYaw - directionVectorYaw;

			// The reference direction, not the new one, is turned by the toe change, with the sign
			// reversed for right-side models. p2 then equals twice the reference position minus
			// the negated turned vector.
			var rotationMatrix =
				TransformationD.RotateZ(newModel.IsRightSide ? -deltaNewYawRad : deltaNewYawRad);
			var newTurned = rotationMatrix * directionVector;
			var turnedVector = -newTurned.Vector3D;
			var p2 = reference.Position + (reference.Position - turnedVector); //a fake point that has similar position relative to the reference

			var toeCh = deltaNewYawRad.ToMmmFromRad();
			var camCh = totalSingleAxisAbsoluteRollChange;

			return new ToeCamberModel(toeCh, camCh, p2, deltaMeasuredRollRad);
		}

		/// <summary>
		/// Works like CalculateToeCamber but straight from two messages, and returns a
		/// WheelMeasurementModel. Toe and roll are returned without ToMmmFromRad and without
		/// left-side mirroring. Roll is the mean of both CalcRoll values plus incData's Camber.
		/// </summary>
		public static WheelMeasurementModel CalcToeCamber(CameraDataMessage frontData, CameraDataMessage rearData,
			InclinometerDataMessage incData = null)
		{
			var frontTargetScale = CameraDataMessage.TargetIsFlipped(frontData.Incl, frontData.T.Target)
				? _flippedTargetScale
				: 1;
			var rearTargetScale = CameraDataMessage.TargetIsFlipped(rearData.Incl, rearData.T.Target)
				? _flippedTargetScale
				: 1;

			var frontTargetVectors = frontData.GetTargetVectors(frontTargetScale);
			var rearTargetVectors = rearData.GetTargetVectors(rearTargetScale);

			Vector4D displayVector;

			var frontBetaVector = new Vector4D(frontTargetVectors[0], 1);

			var knobsFrontDown = frontData.Incl.KnobDown();
			// For the rear message, KnobUp is the turn condition, matching
			// ManualToToeCamberCalculationModel and CalcRoll.
			var knobsRearDown = rearData.Incl.KnobUp();
			var frontRoll = CalcRoll(frontData);
			var rearRoll = CalcRoll(rearData);

			double camCorrection = incData != null ? incData.Incl.Camber : 0;
			double calculatedRoll;
			calculatedRoll = (frontRoll + rearRoll) / 2 + camCorrection;

			var frontTurn = TransformationD.RotateZ(knobsFrontDown ? Math.PI : 0);
			var rearTurn = TransformationD.RotateZ(knobsRearDown ? Math.PI : 0);
			var frontToe = frontTurn * new Vector4D(frontTargetVectors[0], 1);
			var rearToe = rearTurn * new Vector4D(rearTargetVectors[0], 1);
			var toeVec = (frontToe - rearToe).Vector3D;
			var camToe = Math.Atan(toeVec.X / toeVec.Y);

			displayVector = frontTurn * frontBetaVector;
			var displayBeta = displayVector;

			var toeVecFinal = TransformationD.RotateZ(camToe) * displayBeta;
			var positionInVehicleCoordinateSystem = new Vector3D(-toeVecFinal.Vector3D);
			var debugInfo = new WheelMeasurementDetails("FRONT: " + frontData + "   REAR: " + rearData);

			return new WheelMeasurementModel(camToe, calculatedRoll, 0, positionInVehicleCoordinateSystem,
				debugInfo, default(DateTime));
		}

		/// <summary>
		/// Uses the same sign rule as ManualToToeCamberCalculationModel: Camber is negated for a
		/// front target with knob down or a rear target with knob up. For example, a rear target
		/// with knob up and Camber 0.002 gives -0.002.
		/// </summary>
		private static double CalcRoll(CameraDataMessage camData)
		{
			if (camData.Targets[0].Target.IsFront())
			{
				double camberCorr = camData.Incl.Camber;
				if (camData.Incl.KnobDown())
				{
					camberCorr = -camberCorr;
				}

				return camberCorr;
			}

			double camberCorrRear = camData.Incl.Camber;
			if (camData.Incl.KnobUp())
			{
				camberCorrRear = -camberCorrRear;
			}

			return camberCorrRear;
		}

		/// <summary>
		/// Finds the axis about which the first direction turns into the second by rolledAngle, and
		/// reports that axis' yaw and roll. Each direction is (cos yaw·cos roll, sin yaw·cos roll,
		/// -sin roll), with frameYawChange added to the first yaw. Starting from their bisector,
		/// each pass rotates the first direction by -rolledAngle and moves the axis by half the
		/// residual. The loop stops once the residual is below 1e-12, or after 1001 passes, in
		/// which case yaw is NaN.
		/// </summary>
		public static WheelMeasurementModel CalcRoll(WheelMeasurementModel first, WheelMeasurementModel second,
			double rolledAngle, double frameYawChange, double inclComp = 0)
		{
			bool ok = false;

			var firstYaw = first.Yaw + frameYawChange;

			//vector for firts roll
			var vector1 = new Vector3D(Math.Cos(firstYaw) * Math.Cos(first.Roll), Math.Sin(firstYaw) * Math.Cos(first.Roll),
				Math.Sin(-first.Roll));
			var vector2 = new Vector3D(Math.Cos(second.Yaw) * Math.Cos(second.Roll),
				Math.Sin(second.Yaw) * Math.Cos(second.Roll), Math.Sin(-second.Roll));

			// These vectors are unit length in theory; normalizing removes rounding drift before
			// the iteration.
			vector1.Normalize();
			vector2.Normalize();
			var vector = new Vector4D(vector1, 1);
			var vector2_ = new Vector4D(vector2, 1);

			var bisectorVector = (vector1 + vector2) /
			                     2; //initial prediction if which wheel rolled more -> measure of imprecision
			Vector4D sourceVector;
			var cycleCount = 0;
			do
			{
				// The half-residual step changes the axis length, so the axis is renormalized on
				// every pass.
				bisectorVector.Normalize();

				sourceVector = TransformationD.RotationAxis(bisectorVector, -rolledAngle) * vector - vector2_;

				var predictionError = sourceVector.Vector3D;

				bisectorVector -= predictionError / 2;

				cycleCount += 1;

				if (sourceVector.GetLength() < 1e-12)
				{
					ok = true;
					break;
				}
			} while (cycleCount <= 1000);

			// Math.Atan limits yaw to (-π/2, π/2). Roll inverts the -sin roll component, is
			// computed even without convergence, and then has inclComp added.
			var finalYaw = ok ? Math.Atan(bisectorVector.Y / bisectorVector.X) : Double.NaN;
			var finalRoll = Math.Asin(-bisectorVector.Z);

			// The yaw and roll errors are measured against the second reading and stored in the
			// details together with both inputs' text.
			var yawError = finalYaw - second.Yaw;
			var rollError = finalRoll - second.Roll;

			var details =
				new WheelMeasurementDetails(yawError, rollError, rolledAngle, first.ToString(), second.ToString());
			var wheelMeasurement = new WheelMeasurementModel(finalYaw, finalRoll + inclComp, 0, second.Position,
				details, default(DateTime));
			return wheelMeasurement;
		}
	}
}
