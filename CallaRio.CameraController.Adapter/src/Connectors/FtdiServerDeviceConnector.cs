/*
 * Opens a radio modem by serial number through the Ftdi driver, stores the serial settings it is
 * given and reports presence changes. A timer checks once a second whether this connector's Id is
 * in the static device set. StaticDevicesList rebuilds that set from the driver's list each time
 * it is read, and all connectors share it. ConnectedChanged fires only when the answer flips, so
 * listeners see one Connected, then one Disconnected, and so on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CallaRio.CameraController.Adapter.Connectors.Enums;
using CallaRio.CameraController.Adapter.Driver;
using CallaRio.CameraController.Adapter.Driver.Enums;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Models;
using NORVEDEX.Logging.Core;

namespace CallaRio.CameraController.Adapter.Connectors
{
    /// <summary>
    /// Serial link to one radio modem through the FTDI driver. It reports Connected once the driver
    /// (or the controller) lists its device and Disconnected when the device is gone again.
    /// </summary>
    public class FtdiServerDeviceConnector : IServerDeviceConnector
    {
        private readonly ILogger _logger;
        private readonly Timer _presenceTimer;
        /// <summary>
        /// Starts false, so a device that is already listed raises Connected on the first check.
        /// </summary>
        private bool _present;
        /// <summary>
        /// Shared by every connector; CheckPresence only reads it, so presence follows the set as
        /// it was last built or changed.
        /// </summary>
        private static HashSet<FtdiServerDeviceId> _devices = new HashSet<FtdiServerDeviceId>();

        public FtdiServerDeviceConnector(FtdiServerDeviceId id, ILogger logger)
        {
            Id = id;
            _logger = logger;
            // The first check runs after 100 ms and then every 1000 ms on a thread-pool thread, so
            // ConnectedChanged handlers run there.
            _presenceTimer = new Timer(CheckPresence, null, 100, 1000);
        }

        // The driver's devices, in a set that is kept: the servers the controller adds to it count as present too.
        public static HashSet<FtdiServerDeviceId> StaticDevicesList =>
            _devices = new HashSet<FtdiServerDeviceId>(Ftdi.Devices.Select(d => new FtdiServerDeviceId(d.Description, d.SerialNumber, d.Id)));

        public FtdiServerDeviceId Id { get; }
        public FtdiServerDeviceId[] DevicesList => StaticDevicesList.ToArray();

        public event EventHandler<byte[]> NewDataBlock;
        public event EventHandler<ConnectedChangeType> ConnectedChanged;
        public event EventHandler<int> DataReceived;
        public event EventHandler ModemStatus;

        public bool IsOpen { get; private set; }

        public bool Open()
        {
            // On any status other than FT_OK the failure is logged at debug level and IsOpen is
            // left unchanged.
            var status = Ftdi.Open(Id.SerialNumber);
            if (status != FT_STATUS.FT_OK)
            {
                _logger?.Debug(GetType(), $"{Id} could not be opened: {status}");
                return false;
            }
            IsOpen = true;
            return true;
        }

        public void Close()
        {
            IsOpen = false;
        }

        /// <summary>
        /// ASCII encoding turns characters outside 0 to 127 into question marks before the bytes
        /// are passed on.
        /// </summary>
        public uint Write(string data) => Write(System.Text.Encoding.ASCII.GetBytes(data));

        public uint Write(byte[] data) => 0;

        public uint Read(ref string data, uint numOfBytes) => 0;

        public uint Read(ref byte[] data, uint numOfBytes) => 0;

        public uint AvailableRxBytes() => 0;

        public uint BaudRate { get; private set; }
        public SerialParity Parity { get; private set; }
        public SerialStopBits StopBits { get; private set; }
        public SerialWordLength WordLength { get; private set; }
        public SerialFlowControl FlowControl { get; private set; }
        public byte XOn { get; private set; }
        public byte XOff { get; private set; }
        public bool DCD => false;
        public bool RI => false;
        public bool CTS => false;
        public bool DSR => false;
        public void SetDTR(bool dtr) { }
        public void SetRTS(bool rts) { }
        public void SetBaudRate(uint baudRate) => BaudRate = baudRate;

        public void SetCharacteristics(SerialParity parity, SerialStopBits stopBits, SerialWordLength wordLength)
        {
            Parity = parity;
            StopBits = stopBits;
            WordLength = wordLength;
        }

        public void SetFlowControl(SerialFlowControl flowControl, byte xOn, byte xOff)
        {
            FlowControl = flowControl;
            XOn = xOn;
            XOff = xOff;
        }

        private void CheckPresence(object state)
        {
            // Membership uses FtdiServerDeviceId equality; if Id leaves the set after being
            // present, Disconnected is raised once, and later ticks stay silent until it returns.
            var present = _devices.Contains(Id);
            if (present == _present) return;
            _present = present;
            ConnectedChanged?.Invoke(this, present ? ConnectedChangeType.Connected : ConnectedChangeType.Disconnected);
        }

        public void Dispose()
        {
            // Stops the presence timer before clearing IsOpen.
            _presenceTimer.Dispose();
            Close();
        }
    }
}
