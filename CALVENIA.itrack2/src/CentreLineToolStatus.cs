/*
 * Tracks the connection state and a serial number of a DistanceLaser so they can be bound. Init
 * subscribes to the laser's message and disconnect events, sends a battery command when that is
 * allowed, and starts a two-second timer. Each tick resends the command and sets State from
 * IsOpen. The string value of a battery reply is stored as SerialNumber. Dispose stops the timer
 * and removes the handlers.
 */
using CALVENIA.Communication.BluetoothCommunication;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Timers;

namespace CALVENIA.itrack2
{
    #region Status

    public class CentreLineToolStatus : INotifyPropertyChanged, IDisposable
    {
        public enum StateEnum { Disconnected, Connected }
        #region Members

        #region WheelTorque StatusItems



        DistanceLaser Unit;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so State changes made by the
        /// timer raise PropertyChanged off the UI thread.
        /// </summary>
        System.Timers.Timer timer = new System.Timers.Timer(2000);

        #endregion


        #endregion

        #region Events Implementing INotifyPropertyChange

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Always reports Disconnected, whatever State holds.
        /// </summary>
        public StateEnum StateItems { get => StateEnum.Disconnected; }

        string _SerialNumber = "";
        public string SerialNumber
        {
            get => _SerialNumber;
            set
            {
                _SerialNumber = value;
                OnPropertyChanged();
            }
        }

        StateEnum _State = StateEnum.Disconnected;
        public StateEnum State
        {
            get => _State;
            set
            {
                _State = value;
                OnPropertyChanged();
            }
        }

        #endregion




        public CentreLineToolStatus()
        {
            timer.Elapsed += Timer_Elapsed;
        }

        /// <summary>
        /// With a null unit nothing is subscribed and the timer is not started, so State stays
        /// Disconnected.
        /// </summary>
        public void Init(DistanceLaser unit)
        {
            Unit = unit;
            if (Unit != null)
            {
                SerialNumber = "";
                Unit.OnMessage += Laser_OnMessage;
                Unit.Disconnected += Laser_Disconnected;
                if (Global.BatteryCommandAllowed) Unit.SendMessage(LASER_Command.Battery);
                timer.Start();
            }
        }

        private void Laser_Disconnected(object sender, DistanceLaser.ConnectionArgs e)
        {
            State = StateEnum.Disconnected;
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (Global.BatteryCommandAllowed) Unit.SendMessage(LASER_Command.Battery);
            // Reached only once Init has started the timer with a non-null unit.
            State = Unit.IsOpen ? StateEnum.Connected : StateEnum.Disconnected;
        }

        private void Laser_OnMessage(object sender, DistanceLaser.OnMessageEventArgs e)
        {
            // A Battery reply's string value is what feeds SerialNumber; replies to other commands
            // are ignored.
            if (e.Command == LASER_Command.Battery)
            {
                SerialNumber = e.StringValue;
            }
        }


        #region Disposable Client

        /// <summary>
        /// Stops polling and detaches from the laser; the laser itself is not disposed here.
        /// </summary>
        public void Dispose()
        {
            timer.Stop();
            if (Unit != null)
            {
                Unit.OnMessage -= Laser_OnMessage;
                Unit.Disconnected -= Laser_Disconnected;
            }
        }
        #endregion
    }

    #endregion

}
