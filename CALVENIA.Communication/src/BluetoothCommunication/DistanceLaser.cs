/*
 * Drives a Bluetooth distance laser: commands go out as single letters, and replies arrive as byte
 * frames that end with a zero byte and are recognised by their first byte. DataReceived adds
 * incoming chunks to a buffer under a mutex and parses every complete frame, raising OnMessage
 * with a command, a status, and either numeric values or a string. With Simulator set, no
 * connection is made and SendMessage answers itself with fixed replies after a short delay.
 * Address, IsOpen, Open and Close hide the base members instead of overriding them, so the
 * simulator behaviour applies only when they are called through a DistanceLaser reference.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NORVEDEX.Logging.Core;


namespace CALVENIA.Communication.BluetoothCommunication
{
    public class DistanceLaser : BluetoothMeasuringDevice
    {
        /// <summary>
        /// Either Values or StringValue is set, depending on which FireOnMessage overload built the
        /// args; the other stays null.
        /// </summary>
        public class OnMessageEventArgs : EventArgs
        {
            public LASER_Command Command;
            public LASER_Statuscode Status;
            public List<double> Values;

            public string StringValue;
        }

        public event EventHandler<OnMessageEventArgs> OnMessage;

        /// <summary>
        /// Holds bytes received but not yet parsed; a frame split across chunks waits here until
        /// its terminating zero byte arrives.
        /// </summary>
        readonly List<byte> _inBuffer = new List<byte>();
        /// <summary>
        /// Serializes DataReceived calls, which can come from different receive threads.
        /// </summary>
        private readonly Mutex _dataReceivedMutex = new Mutex();

        public DistanceLaser(ILogger logger = null) : base(logger)
        {
        }

        /// <summary>
        /// When true, no connection is used: Open succeeds, IsOpen reads true, Close does nothing,
        /// and SendMessage produces simulated replies.
        /// </summary>
        public bool Simulator = false;

        /// <summary>
        /// Returns an empty string while simulating, since no address is in use then.
        /// </summary>
        public string Address
        {
            get
            {
                if (Simulator)
                {
                    return "";
                }

                return base.Address;
            }
        }

        public void Close()
        {
            if (!Simulator)
            {
                base.Close();
            }
        }

        public bool Open(string address)
        {
            if (Simulator)
            {
                return true;
            }

            return base.Open(address);
        }

        public bool IsOpen
        {
            get
            {
                if (Simulator)
                {
                    return true;
                }

                return base.IsOpen;
            }
        }

        /// <summary>
        /// Exceptions from parsing are swallowed, and the finally block still releases the mutex,
        /// so later chunks are not blocked.
        /// </summary>
        public override void DataReceived(byte[] bytes)
        {
            _dataReceivedMutex.WaitOne();
            _inBuffer.AddRange(bytes);

            try
            {
                CheckForCommand();
            }
            catch (Exception)
            {
            }
            finally
            {
                _dataReceivedMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Consumes complete frames from the front of the buffer. It returns as soon as the frame
        /// at the front lacks its zero terminator, keeping those bytes for the next chunk.
        /// </summary>
        private void CheckForCommand()
        {
            while (_inBuffer.Count > 0)
            {
                int foundIndex;
                switch (_inBuffer[0])
                {
                    case (byte)'3':
                        {
                            // IndexOf returns -1 while the terminator is missing; 0 cannot occur
                            // because the first byte is the non-zero '3'.
                            foundIndex = _inBuffer.IndexOf(0);
                            if (foundIndex > 0)
                            {
                                // A frame beginning with '3', '1', '.', '.' carries its value in
                                // the eight characters at offsets 7 to 14, read as a whole number
                                // of tenths. Example: "00012345" there gives 12345 / 10.0 = 1234.5
                                // with status Succes. Non-digit text makes Convert.ToInt32 throw
                                // and gives Fail, and other leading bytes give Error.
                                if ((_inBuffer[1] == (byte)'1') && (_inBuffer[2] == (byte)'.') &&
                                    ((_inBuffer[3] == (byte)'.')))
                                {
                                    string callValue = "";
                                    for (int i = 0; i < 8; i++)
                                    {
                                        callValue += (char)_inBuffer[7 + i];
                                    }

                                    try
                                    {
                                        double dValue = Convert.ToInt32(callValue) / 10.0;

                                        List<double> values = new List<double> { dValue };
                                        FireOnMessage(LASER_Command.Measure, LASER_Statuscode.Succes, values);
                                    }
                                    catch
                                    {
                                        //value is not correct.
                                        FireOnMessage(LASER_Command.Measure, LASER_Statuscode.Fail,
                                            new List<double>());
                                    }
                                }
                                else
                                {
                                    //number is out of range.
                                    FireOnMessage(LASER_Command.Measure, LASER_Statuscode.Error, new List<double>());
                                }

                                // Drops the frame including its terminator, whatever status was
                                // reported.
                                _inBuffer.RemoveRange(0, foundIndex + 1);
                            }
                            else
                            {
                                return;
                            }
                        }
                        break;
                    case (byte)'@': //error
                        {
                            foundIndex = _inBuffer.IndexOf(0);
                            if (foundIndex > 0)
                            {
                                // Logs the frame text without the terminator, then reports Error
                                // with command None.
                                _logger?.Error($"{this} {Encoding.UTF8.GetString(_inBuffer.GetRange(0, foundIndex).ToArray(), 0, foundIndex)}");
                                _inBuffer.RemoveRange(0, foundIndex + 1);
                                FireOnMessage(LASER_Command.None, LASER_Statuscode.Error, new List<double>()); 
                            }
                            else
                            {
                                return;
                            }
                        }
                        break;
                    // Frames starting with 'A' are logged and discarded without raising an event.
                    case (byte)'A':
                        foundIndex = _inBuffer.IndexOf(0);
                        if (foundIndex > 0)
                        {
                            _logger?.Debug(
                                $"{this} DistanceLacer Got command: {Encoding.UTF8.GetString(_inBuffer.GetRange(0, foundIndex).ToArray(), 0, foundIndex)}");
                            _inBuffer.RemoveRange(0, foundIndex + 1);
                        }
                        else
                        {
                            return;
                        }
                        break;
                    case (byte)'J':
                        foundIndex = _inBuffer.IndexOf(0);
                        if (foundIndex > 0)
                        {
                            // The serial number text runs from the frame start, including the 'J',
                            // up to the first line feed, or up to the terminator when there is no
                            // line feed. Example: bytes J, 4, 2, LF, 0 give "J42".
                            var remember = _inBuffer.IndexOf(10);
                            if (remember == -1)
                                remember = foundIndex;

                            byte[] bytes = _inBuffer.ToArray();
                            FireOnMessage(LASER_Command.GetSerialNumber,
                                LASER_Statuscode.Succes, Encoding.UTF8.GetString(bytes, 0, remember));
                            _inBuffer.RemoveRange(0, foundIndex + 1);
                        }
                        else
                        {
                            return;
                        }
                        break;
                    default:
                        {
                            // Unknown bytes are dropped one at a time, so parsing resynchronises
                            // on the next byte that starts a known frame.
                            _logger?.Error( $"{this} Unknown laser command " + _inBuffer[0].ToString("x"));
                            _inBuffer.RemoveRange(0, 1);
                        }
                        break;
                }
            }
        }

        private void FireOnMessage(LASER_Command command, LASER_Statuscode status, List<double> values)
        {
            OnMessage?.Invoke(this, new OnMessageEventArgs
            { Command = command, Status = status, Values = values });
        }

        private void FireOnMessage(LASER_Command command, LASER_Statuscode status, string str)
        {
            OnMessage?.Invoke(this, new OnMessageEventArgs
            { Command = command, Status = status, StringValue = str });
        }

        /// <summary>
        /// Send the command.
        /// If the device is offline the callback will return with status error.
        /// </summary>
        /// <param name="command"></param>
        public bool SendMessage(LASER_Command command)
        {
            // Returns false when a real device is not open; otherwise it sends the mapped letter,
            // with None and any unlisted command sent as "L".
            bool res = false;
            if (!Simulator)
            {
                if (IsOpen)
                {
                    string writeCommand = command switch
                    {
                        LASER_Command.Measure => "S",
                        LASER_Command.Point => "P",
                        LASER_Command.Listen => "L",
                        LASER_Command.Continuous => "C",
                        LASER_Command.GetSerialNumber => "G",
                        _ => "L",
                    };

                    //clear inbuffer
                    _inBuffer.Clear();
                    // Bytes left in the buffer from before the command are discarded above; after
                    // writing, the caller is blocked for 150 ms.
                    res = true;
                    WriteData(writeCommand);
                    Thread.Sleep(150);
                }

                return res;
            }

            // In simulator mode every command returns true at once; any reply arrives later
            // through OnMessage.
            SimSendResponse(command);

            return true;
        }

        /// <summary>
        /// Answers on a thread-pool task after 100 ms: Measure gives one value of 1.0 and
        /// GetSerialNumber gives a fixed name, while None, Continuous, Listen and Point raise no
        /// event.
        /// </summary>
        private void SimSendResponse(LASER_Command simCommand)
        {
            Task.Run(() =>
            {
                Thread.Sleep(100);
                switch (simCommand)
                {
                    case LASER_Command.None:
                        return;

                    case LASER_Command.Measure:
                        {
                            List<double> values = new List<double>();
                            values.Add(1d);
                            FireOnMessage(simCommand, LASER_Statuscode.Succes, values);
                        }
                        break;

                    case LASER_Command.GetSerialNumber:
                        {
                            FireOnMessage(simCommand, LASER_Statuscode.Succes, "JT712-DEMO");
                        }
                        break;

                    case LASER_Command.Continuous:
                        break;
                    case LASER_Command.Listen:
                        break;
                    case LASER_Command.Point:
                        break;
                }

                simCommand = LASER_Command.None;
            });
        }
    }
}
