/*
 * Immutable message pairing a connection flag with a battery status number, both fixed by the
 * constructor.
 */
namespace CallaRio.CameraController.Adapter.Messages
{
	public class StatusDataMessage
	{
		public bool IsConnected { get; }
		public double BatteryStatus { get; }

		public StatusDataMessage(bool isConnected, double  batteryStatus)
		{
			IsConnected = isConnected;
			BatteryStatus = batteryStatus;
		}
	}
}
