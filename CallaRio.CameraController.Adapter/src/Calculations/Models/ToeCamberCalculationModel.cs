/*
 * Immutable input for ToeCamberCalculator: a homogeneous target vector, the Z turn applied to it
 * before toe is computed, the sign-corrected roll, and the target's side.
 */
using CallaRio.CameraController.Math.Core.Structs;
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace CallaRio.CameraController.Adapter.Calculations.Models
{
	public class ToeCamberCalculationModel
	{
		public Vector4D TargetVector { get; }
		public Matrix4D EndTurn { get; }
		public double Roll { get; }
		public bool IsRightSide { get; }

		public ToeCamberCalculationModel(Vector4D targetVector, Matrix4D endTurn, double roll, bool isRightSide)
		{
			TargetVector = targetVector;
			EndTurn = endTurn;
			Roll = roll;
			IsRightSide = isRightSide;
		}
	}
}
