/*
 * Bundles inclinometer readings with inclinometer device data in a message whose two fields are
 * fixed at construction.
 */
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.Messages
{
	public class InclinometerDataMessage
	{
		public readonly InclinometerData Incl;
		public readonly InclinometerDeviceData Misc;


		public InclinometerDataMessage(InclinometerData i, InclinometerDeviceData d)
		{
			Incl = i;
			Misc = d;
		}

		/// <summary>
		/// Builds Incl from the fixed vector (0, 0, 1) and a default Vector3D, and Misc from a
		/// builder left at its defaults.
		/// </summary>
		public InclinometerDataMessage(Vector3D inc)
		{
			Incl = new InclinometerData
				.InclinometerDataBuilder( new Vector3D( 0, 0, 1 ), default ( Vector3D ) )
				.Build();
			Misc = new InclinometerDeviceData.InclinometerDeviceDataBuilder().Build();
		}
	}
}
