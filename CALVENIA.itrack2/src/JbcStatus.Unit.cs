using System.Timers;
using CALVENIA.Communication.BluetoothCommunication;

namespace CALVENIA.itrack2
{
    public partial class JbcStatus
    {
        /// <summary>
        /// Binds the status to a head, as CentreLineToolStatus binds to the laser: the serial
        /// number is asked for at once, the battery on each tick while battery commands are allowed.
        /// </summary>
        public void Init(JBC unit)
        {
            if (Unit != null)
            {
                Unit.OnMessage -= JbcStatus_OnMessage;
                Unit.Disconnected -= JbcStatus_Disconnected;
            }
            Unit = unit;
            if (Unit != null)
            {
                SerialNumber = "";
                Unit.OnMessage += JbcStatus_OnMessage;
                Unit.Disconnected += JbcStatus_Disconnected;
                Unit.SendMessage(JBC_Command.SerialNumber);
                if (Global.BatteryCommandAllowed) Unit.SendMessage(JBC_Command.Battery);
                timer.Start();
            }
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!Unit.IsOpen)
                State = StateEnum.Disconnected;
            else if (Global.BatteryCommandAllowed)
                Unit.SendMessage(JBC_Command.Battery);
        }
    }
}
