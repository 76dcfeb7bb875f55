/*
 * Connector for a single fixed wireless device ID whose open state is tracked only in this object.
 * Open and Close flip IsOpen and raise ConnectedChanged only on a real change. Write, Read and
 * AvailableRxBytes report zero bytes. The serial-port members required by IServerDeviceConnector
 * return defaults or do nothing. The device list is built from one shared static ID, and it holds
 * that ID only when the Bluetooth LE check reports true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORVEDEX.Logging.Core;
using CALVENIA.BLECommunication;
using CallaRio.CameraController.Adapter.Connectors.Enums;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Models;

namespace CallaRio.CameraController.Adapter.Connectors
{
    public class NordicUartServerDeviceConnector : IServerDeviceConnector
    {
        private readonly ILogger _logger;

        #region Singleton FtdiServerDeviceId
        /// <summary>
        /// One ID instance shared by every connector of this type; Id and the device list both hand
        /// out this same object.
        /// </summary>
        private static readonly FtdiServerDeviceId ServerDeviceIdInstance = new FtdiServerDeviceId("GalbeTro Wireless NordicUart", "Uart01", 1);
        #endregion

        public NordicUartServerDeviceConnector(ILogger logger)
        {
            IsOpen = false;
            _logger = logger;
            Id = ServerDeviceIdInstance;
        }

        #region Disposable
        /// <summary>
        /// Disposing an open connector goes through Close, so subscribers still get a Disconnected
        /// event.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
        #endregion

        #region IConnector
        public event EventHandler<byte[]> NewDataBlock;
        public event EventHandler<ConnectedChangeType> ConnectedChanged;

        public bool IsOpen { get; private set; }
        /// <summary>
        /// Opening again while open returns true and raises no second Connected event.
        /// </summary>
        public bool Open()
        {
            if (IsOpen)
                return true;

            IsOpen = true;
            // Raised synchronously on the caller's thread after IsOpen is already true.
            ConnectedChanged?.Invoke(this, ConnectedChangeType.Connected);
            return true;
        }

        public void Close()
        {
            // Closing when already closed raises nothing, so Close and Dispose can both be called
            // safely in sequence.
            if (!IsOpen)
                return;

            IsOpen = false;
            ConnectedChanged?.Invoke(this, ConnectedChangeType.Disconnected);
        }

        public uint Write(string data)
        {
            return 0;
        }

        public uint Write(byte[] data)
        {
            return 0;
        }

        public uint Read(ref string data, uint numOfBytes)
        {
            return 0;
        }

        public uint Read(ref byte[] data, uint numOfBytes)
        {
            return 0;
        }

        public uint AvailableRxBytes()
        {
            return 0;
        }

        #pragma warning disable 67
        public event EventHandler<int> DataReceived;       // Do nothing
        public event EventHandler ModemStatus;             // Do nothing
        #pragma warning restore 67

        #endregion

        #region IServerDeviceConnector
        public uint BaudRate { get; }                                       // Do nothing
        public SerialParity Parity { get; }                                 // Do nothing
        public SerialStopBits StopBits { get; }                             // Do nothing
        public SerialWordLength WordLength { get; }                         // Do nothing
        public SerialFlowControl FlowControl { get; }                       // Do nothing
        public byte XOn { get; }                                            // Do nothing
        public byte XOff { get; }                                           // Do nothing
        public bool DCD { get; }                                            // Do nothing
        public bool RI { get; }                                             // Do nothing
        public bool CTS { get; }                                            // Do nothing
        public bool DSR { get; }                                            // Do nothing
        public void SetDTR(bool dtr) {}                                     // Do nothing
        public void SetRTS(bool rts) {}                                     // Do nothing
        public void SetBaudRate(uint baudRate) {}                           // Do nothing
        public void SetCharacteristics(SerialParity parity, SerialStopBits stopBits, SerialWordLength wordLength) {}  // Do nothing
        public void SetFlowControl(SerialFlowControl flowControl, byte xOn, byte xOff) {}           // Do nothing

        public FtdiServerDeviceId Id { get; }
        /// <summary>
        /// A fresh array is built on each access, repeating the Bluetooth LE check through
        /// StaticDeviceList.
        /// </summary>
        public FtdiServerDeviceId[] DevicesList => StaticDeviceList.ToArray();
        public static HashSet<FtdiServerDeviceId> StaticDeviceList
        {
            get
            {
                try
                {
                    // .Result blocks the calling thread until the async check completes. Any
                    // failure, including the AggregateException that .Result wraps faults in,
                    // falls to the catch and yields an empty set.
                    if (JBleUtils.IsBleEnabledAsync().Result)
                    {
                        // A new set is created on each access, so callers can change it without
                        // affecting others.
                        return new HashSet<FtdiServerDeviceId> {ServerDeviceIdInstance};
                    }

                    return new HashSet<FtdiServerDeviceId>();
                }
                catch
                {
                    return new HashSet<FtdiServerDeviceId>();
                }
            }
        }

        #endregion
    }
}
