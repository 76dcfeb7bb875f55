/*
 * Immutable record of a turn joint's relative yaw with its range, roll and pitch, plus optional
 * per-step wheel measurements. The parameterless constructor sets every angle to NaN, which makes
 * the instance invalid. TurnData is never null, because a missing list becomes an empty one.
 */
using System.Collections.Generic;

namespace CallaRio.CameraController.Adapter.Calculations.Models
{
	public class TurnCasterKpiModel
	{
		public TurnCasterKpiModel()
		{
			RelativeYaw = double.NaN;
			MaxRelativeYaw = double.NaN;
			MinRelativeYaw = double.NaN;
			TurnJointRoll = double.NaN;
			TurnJointPitch = double.NaN;
			TurnData = new List<WheelMeasurementModel>();
		}

		public TurnCasterKpiModel(double yaw, double yawMax, double yawMin, double roll, double pitch,
			IReadOnlyList<WheelMeasurementModel> turnData = null)
		{
			RelativeYaw = yaw;
			MaxRelativeYaw = yawMax;
			MinRelativeYaw = yawMin;
			TurnJointRoll = roll;
			TurnJointPitch = pitch;
			TurnData = turnData ?? new List<WheelMeasurementModel>();
		}

		/// <summary>
		/// Takes yaw, roll and pitch from one wheel reading. The range is supplied separately and
		/// TurnData starts empty.
		/// </summary>
		public TurnCasterKpiModel(WheelMeasurementModel rawWheel, double yawMax, double yawMin)
		{
			RelativeYaw = rawWheel.Yaw;
			MaxRelativeYaw = yawMax;
			MinRelativeYaw = yawMin;
			TurnJointRoll = rawWheel.Roll;
			TurnJointPitch = rawWheel.Pitch;
			TurnData = new List<WheelMeasurementModel>();
		}

		public double RelativeYaw { get; }

		public double MaxRelativeYaw { get; }

		public double MinRelativeYaw { get; }

		public double TurnJointRoll { get; }

		public double TurnJointPitch { get; }

		/// <summary>
		/// Only MaxRelativeYaw is checked, so an instance built with a NaN yawMax also counts as
		/// invalid.
		/// </summary>
		public bool Valid => !double.IsNaN(MaxRelativeYaw);

		public IReadOnlyList<WheelMeasurementModel> TurnData { get; }

		public override string ToString()
		{
			return
				$"Raw Joint Data YMax:{MaxRelativeYaw} YMin:{MinRelativeYaw} Yaw:{RelativeYaw} Roll:{TurnJointRoll} Pitch:{TurnJointPitch}";
		}
	}
}
