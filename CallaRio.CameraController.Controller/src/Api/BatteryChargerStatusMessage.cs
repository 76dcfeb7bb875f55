using CallaRio.CameraController.Adapter.Messages;

namespace CallaRio.CameraController.Controller.Api
{
    /// <summary>
    /// Message that contains the state of the BMS of a CTR.
    /// </summary>
    public class BatteryChargerStatusMessage
    {
        /// <summary>
        /// Neither the id nor the data is checked here.
        /// </summary>
        public BatteryChargerStatusMessage(int id, BatteryChargerStatusDataMessage parsedData)
        {
            Id = id;
            ParsedData = parsedData;
        }

        /// <summary>
        /// Id of the CTR from which this message was emitted.
        /// </summary>
        public int Id { get; }

        /// <summary>
        /// The data of the message.
        /// </summary>
        public BatteryChargerStatusDataMessage ParsedData { get; }
    }
}
