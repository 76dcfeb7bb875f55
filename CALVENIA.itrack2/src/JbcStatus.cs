/*
 * Tracks a Bluetooth JBC unit's serial number and battery level for data binding, raising
 * PropertyChanged whenever either is set. The message handler turns a SerialNumber command into
 * text and maps the first value of a Battery command onto a StateEnum band. The disconnect handler
 * resets State to Disconnected. Dispose stops the timer and, when Unit is set, unhooks both
 * handlers from it.
 */
using CALVENIA.Communication;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Timers;

namespace CALVENIA.itrack2
{
    public partial class JbcStatus : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Level1 to Level6 are battery bands from lowest to highest; Charging covers raw battery
        /// values above 127.
        /// </summary>
        public enum StateEnum
        {
            Disconnected,
            Level1,
            Level2,
            Level3,
            Level4,
            Level5,
            Level6,
            Charging
        }

        Communication.BluetoothCommunication.JBC Unit;

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion Events


        /// <summary>
        /// Interval is 3000 ms; Elapsed is hooked in the constructor and Dispose stops the timer.
        /// </summary>
        private Timer timer = new Timer(3000);

        /// <summary>
        /// Returns Disconnected regardless of the current State.
        /// </summary>
        public StateEnum StateItems { get { return StateEnum.Disconnected; } }

        string _SerialNumber = "";
        public string SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                _SerialNumber = value;
                OnPropertyChanged("SerialNumber");
            }
        }

        StateEnum _State = StateEnum.Disconnected;
        public StateEnum State
        {
            get
            {
                return _State;
            }
            set
            {
                _State = value;
                OnPropertyChanged("State");
            }
        }
        
        public JbcStatus()
        {
            timer.Elapsed += Timer_Elapsed;
        }

        private void JbcStatus_Disconnected(object sender, Communication.BluetoothCommunication.BluetoothMeasuringDevice.ConnectionArgs e)
        {
            // Only State is reset; SerialNumber keeps its last value after a disconnect.
            State = StateEnum.Disconnected;
        }

        private void JbcStatus_OnMessage(object sender, Communication.BluetoothCommunication.JBC.OnMessageEventArgs e)
        {
            if (e.Command == Communication.BluetoothCommunication.JBC_Command.SerialNumber)
            {
                // "f0" prints the value with no decimals, rounding it, so 12345.6 becomes "12346".
                SerialNumber = e.Values[0].ToString("f0");
            }
            if (e.Command == Communication.BluetoothCommunication.JBC_Command.Battery)
            {
                // Bands are half-open: 19.9 gives Level1, 85 gives Level4, 127 gives Level6 and
                // 128 gives Charging. A negative value matches no branch, so State keeps its
                // previous value.
                if (e.Values[0] >= 0 && e.Values[0] < 20)
                    State = StateEnum.Level1;
                else if (e.Values[0] >= 20 && e.Values[0] < 40)
                    State = StateEnum.Level2;
                else if (e.Values[0] >= 40 && e.Values[0] < 70)
                    State = StateEnum.Level3;
                else if (e.Values[0] >= 70 && e.Values[0] < 90)
                    State = StateEnum.Level4;
                else if (e.Values[0] >= 90 && e.Values[0] < 110)
                    State = StateEnum.Level5;
                else if (e.Values[0] >= 110 && e.Values[0] <= 127)
                    State = StateEnum.Level6;
                else if (e.Values[0] > 127)
                    State = StateEnum.Charging;
            }
        }

        public void Dispose()
        {
            timer.Stop();
            // Unit may be null, in which case there are no handlers to detach and only the timer
            // is stopped.
            if (Unit != null)
            {
                Unit.OnMessage -= JbcStatus_OnMessage;
                Unit.Disconnected -= JbcStatus_Disconnected;
            }
        }
    }
}
