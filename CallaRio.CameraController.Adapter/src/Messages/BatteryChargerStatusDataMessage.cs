/*
 * Immutable message carrying a single BatteryChargerStatus, set once in the constructor and
 * read-only afterwards.
 */
using CallaRio.CameraController.Adapter.Models;

namespace CallaRio.CameraController.Adapter.Messages
{
	public class BatteryChargerStatusDataMessage
	{
		public BatteryChargerStatus BatteryChargerStatus { get; }

		public BatteryChargerStatusDataMessage(BatteryChargerStatus batteryChargerStatus)
		{
			BatteryChargerStatus = batteryChargerStatus;
		}
	}
}
