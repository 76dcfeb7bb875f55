/*
 * Wraps one GATT service of a Bluetooth LE device as a byte stream. The constructor finds the
 * service by a fixed UUID, picks its Rx and Tx characteristics, subscribes to both, then announces
 * an initial receive window. Rx notifications are either raised as button or acknowledgement
 * events or queued in ReceivedBytes for Read. Tx notifications report the peer's buffer credits,
 * and Write spends those credits chunk by chunk. A shared busy flag keeps SetRxBuffer and each
 * Write chunk from overlapping; it starts true and is cleared only after setup succeeds.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using CALVENIA.Utilities;
using CALVENIA.BLECommunication;
using NORVEDEX.Logging.Core;
using Windows.Devices.Bluetooth.Advertisement;
using Windows.Devices.Enumeration;
using Windows.Storage.Streams;
using Windows.Security.Cryptography;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Storage;
using TreadReader.Interfaces;
using System.IO;
using System.Linq;
using TreadReader.Helpers;
using CALVENIA.HomeBase.Interfaces;
using System.Threading;
using CALVENIA.TreadReaderController.Helpers;
using TreadReader.HandHeld.DeviceDriver;
using System.Collections.Concurrent;
using TreadReader.Events;

namespace CALVENIA.TreadReaderController
{
    public partial class XPressServices : IDeviceCommunication
    {
        #region Constants
        private const string BgxService_UID = "331a36f5-2459-45ea-9d95-6142f0c4b307";
        private const string RxCharacteristic_UID = "a73e9a10-628f-4494-a099-12efaf72258f";
        private const string TxCharacteristic_UID = "a9da6040-0823-4995-94ec-9ce41ca28833";
        private readonly Guid BgxServiceUuid = Guid.Parse("331a36f5-2459-45ea-9d95-6142f0c4b307");
        private readonly Guid TxCharacteristicUuid = Guid.Parse("a9da6040-0823-4995-94ec-9ce41ca28833");
        private readonly Guid RxCharacteristicUuid = Guid.Parse("a73e9a10-628f-4494-a099-12efaf72258f");
        /// <summary>
        /// These are the messages CheckButtonReceived matches. Their lengths are 16, 18 and 4
        /// bytes, and the header's length field must equal one of them.
        /// </summary>
        private const string powerButtonMsg = "PowerButtonPress";
        private const string batteryButtonMsg = "BatteryButtonPress";
        private const string ackMsg = "Yes!";
        /// <summary>
        /// Header bytes before the message text. Bytes 0-3 hold the signature and bytes 4-7 the
        /// message length; the remaining 8 are not read here.
        /// </summary>
        private const int dataHeaderSize = 16;
        /// <summary>
        /// The first four bytes, read as a UInt32, must equal this value for a packet to count as a
        /// control message.
        /// </summary>
        private const uint HeaderSignature = 1601598303u;
        #endregion

        #region Local variables
        private GattDeviceService BGXService;
        private GattCharacteristic Rx = null;
        private GattCharacteristic Tx = null;
        private GattCharacteristic Mode;
        bool subscribedForTxNotifications = false;
        bool subscribedForRxNotifications = false;
        private GattCharacteristic registeredRxCharacteristic;
        private GattCharacteristic registeredTxCharacteristic;
        /// <summary>
        /// Gate shared by SetRxBuffer and Write: each waits for false, sets it true for its write,
        /// then clears it. It starts true so nothing is written before the constructor finishes
        /// setup.
        /// </summary>
        private bool busy = true;
        /// <summary>
        /// Milliseconds, compared against a Stopwatch. Int32.MaxValue for reads means the wait has
        /// no practical limit.
        /// </summary>
        private int writeTimeout = 30000;
        private int readTimeout = Int32.MaxValue;
        /// <summary>
        /// When RxCounter reaches 28672, the Rx handler reports the received count through
        /// SetRxBuffer. 32768 is the initial window the constructor announces; both values fit the
        /// 16-bit size field of the command.
        /// </summary>
        const int ClearRxAmount = 28672;
        const int MaxRxAmount = 32768;
        /// <summary>
        /// Bytes received through Rx since the last window report, control packets included.
        /// </summary>
        uint RxCounter = 0;
        /// <summary>
        /// Tx credits: TxAvailableBuffer is how many bytes the peer can still accept, and
        /// TxMaxBuffer is the full size that ResetTx restores. Both stay at 2047 until the peer
        /// reports its own size.
        /// </summary>
        const int TxAvailableInitial = 2047;
        int TxAvailableBuffer = TxAvailableInitial;
        int TxMaxBuffer = TxAvailableInitial;
        public bool IsAdaptorAvailable { get; set; } = true;
        public bool Connected { get; set; }
        /// <summary>
        /// Both flags are set by the Tx handler when the peer reports its initial size, and cleared
        /// by Disconnect.
        /// </summary>
        bool connecting = false;
        bool bufferSetDone = false;
        #endregion

        #region Events
        public event EventHandler<TreadReader.Events.StatusChangedEventArgs> StatusChanged;
        #endregion

        /// <summary>
        /// If the service or its characteristics cannot be obtained, it releases what it got and
        /// returns early with busy still true. Later SetRxBuffer calls then wait out writeTimeout
        /// and throw, and Write returns without sending.
        /// </summary>
        public XPressServices(BluetoothLEDevice bleDevice)
        {
            // Obtain the central's services based on the services it advertises.
            if (!ObtainXPressService(bleDevice))
            {
                Dispose();
                return;
            }
            if (!ObtainXPressServiceCharacteristics())
            {
                Dispose();
                return;
            }
            busy = false;
            // Sends the initial-window command with first byte 0 and 32768 bytes. busy must
            // already be false here, or this call would wait out writeTimeout and throw.
            SetRxBuffer(MaxRxAmount, true);
            Task.Delay(100);
            // The Tx handler also sets this flag when the peer answers with its buffer size.
            bufferSetDone = true;
        }

        #region Connect to Service and Characteristics
        /// <summary>
        /// Releases any earlier characteristics and service first, so a repeat call starts fresh.
        /// It then blocks on an uncached query for services matching the fixed UUID. Any exception
        /// is swallowed and reported as false.
        /// </summary>
        internal bool ObtainXPressService(BluetoothLEDevice bleDevice)
        {
            // Release service and characteristics if they exist
            DisposeCharacteristics();
            DisposeServices();
            bool success = false;

            // Obtain the central's services based on its advertised services. If the central doesn't advertise 
            // the service of interest, then Windows does not include any GattDeviceServices in the service's
            // Services property:
            try
            {
                // Uncached makes Windows query the device instead of returning stored GATT data.
                GattDeviceServicesResult s = bleDevice.GetGattServicesForUuidAsync(BgxServiceUuid, BluetoothCacheMode.Uncached).GetAwaiter().GetResult();

                if (s.Status == GattCommunicationStatus.Success)
                {
                    // If several entries match, the last one is kept.
                    foreach (GattDeviceService service in s.Services)
                    {
                        if (service.Uuid == BgxServiceUuid)
                        {
                            BGXService = service;
                            success = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Set even when success is false, so Connected reads true after a failed lookup.
            Connected = true;
            return success;
        }

        /// <summary>
        /// Requires BGXService from ObtainXPressService. It assigns Rx and Tx by UUID, subscribes
        /// to each one found, and returns true only when both subscriptions are active.
        /// </summary>
        internal bool ObtainXPressServiceCharacteristics()
        {
            int retry = 0;
            bool retryReachable;
            do
            {
                retryReachable = false;
                GattCharacteristicsResult cs = BGXService.GetCharacteristicsAsync(BluetoothCacheMode.Uncached).GetAwaiter().GetResult();

                if (cs.Status == GattCommunicationStatus.Success)
                {
                    foreach (GattCharacteristic characteristic in cs.Characteristics)
                    {
                        if (characteristic.Uuid == RxCharacteristicUuid)
                        {
                            Rx = characteristic;
                        }
                        else if (characteristic.Uuid == TxCharacteristicUuid)
                        {
                            Tx = characteristic;
                        }
                    }
                }
                else if (cs.Status == GattCommunicationStatus.Unreachable)
                {
                    // Unreachable is the only status that can trigger another attempt, and only
                    // while Rx or Tx is still missing.
                    retryReachable = true;
                    Task.Delay(1000);
                }
                else
                {
                    Task.Delay(500);
                }

                if (Rx == null || Tx == null)
                {
                    if (retryReachable)
                    {
                        // retry++ compares before incrementing. Checks at 0 through 4 continue and
                        // the check at 5 breaks, so there are six attempts in total.
                        if (retry++ >= 5)
                        {
                            break;
                        }
                        continue;
                    }
                }
                // Success with both found, or any status other than Unreachable, ends the loop
                // after that attempt.
                break;
            } while (true);

            if (Tx != null)
            {
                SubscribeToTxNotifications();
            }

            if (Rx != null)
            {
                SubscribeToRxNotifications();
            }

            // Both flags are set only by the Add*ValueChangedHandler methods, which run after a
            // successful CCCD write.
            return subscribedForRxNotifications && subscribedForTxNotifications;
        }

        /// <summary>
        /// For Tx, Indicate is preferred over Notify; the Rx method prefers the opposite. If the
        /// characteristic has neither property, None is written, which turns updates off. The
        /// method returns false when Tx is already subscribed.
        /// </summary>
        private bool SubscribeToTxNotifications()
        {
            if (!subscribedForTxNotifications)
            {
                GattClientCharacteristicConfigurationDescriptorValue cccdValue = GattClientCharacteristicConfigurationDescriptorValue.None;
                if (Tx.CharacteristicProperties.HasFlag(GattCharacteristicProperties.Indicate))
                {
                    cccdValue = GattClientCharacteristicConfigurationDescriptorValue.Indicate;
                }
                else if (Tx.CharacteristicProperties.HasFlag(GattCharacteristicProperties.Notify))
                {
                    cccdValue = GattClientCharacteristicConfigurationDescriptorValue.Notify;
                }

                try
                {
                    // Blocks on the descriptor write. Exceptions other than
                    // UnauthorizedAccessException propagate up to the constructor.
                    GattCommunicationStatus status = Tx.WriteClientCharacteristicConfigurationDescriptorAsync(cccdValue).GetAwaiter().GetResult();
                    if (status == GattCommunicationStatus.Success)
                    {
                        AddTxValueChangedHandler();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // This usually happens when a device reports that it support indicate, but it actually doesn't.
                }
            }

            return false;
        }

        /// <summary>
        /// Keeps the exact characteristic the handler was attached to, so unsubscribing works from
        /// registeredTxCharacteristic regardless of what Tx holds later.
        /// </summary>
        private void AddTxValueChangedHandler()
        {
            if (!subscribedForTxNotifications)
            {
                registeredTxCharacteristic = Tx;
                registeredTxCharacteristic.ValueChanged += PeripheralTxCharacteristic_ValueChanged;
                subscribedForTxNotifications = true;
            }
        }

        /// <summary>
        /// Writes the CCCD for Rx, preferring Notify, and attaches the data handler on success.
        /// </summary>
        private bool SubscribeToRxNotifications()
        {
            if (!subscribedForRxNotifications)
            {
                GattClientCharacteristicConfigurationDescriptorValue cccdValue = GattClientCharacteristicConfigurationDescriptorValue.None;

                if (Rx.CharacteristicProperties.HasFlag(GattCharacteristicProperties.Notify))
                {
                    cccdValue = GattClientCharacteristicConfigurationDescriptorValue.Notify;
                }
                else if (Rx.CharacteristicProperties.HasFlag(GattCharacteristicProperties.Indicate))
                {
                    cccdValue = GattClientCharacteristicConfigurationDescriptorValue.Indicate;
                }

                // BT_Code: Must write the CCCD in order for server to send indications.
                //We receive them in the ValueChanged event handler.
                try
                {
                    GattCommunicationStatus status = Rx.WriteClientCharacteristicConfigurationDescriptorAsync(cccdValue).GetAwaiter().GetResult();

                    if (status == GattCommunicationStatus.Success)
                    {
                        AddRxValueChangedHandler();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // This usually happens when a device reports that it support indicate, but it actually doesn't.
                }
            }
            // Reached when Rx is already subscribed or after UnauthorizedAccessException. It
            // reports true only when both Rx and Tx are subscribed.
            return subscribedForRxNotifications ? subscribedForTxNotifications : false;
        }

        private void AddRxValueChangedHandler()
        {
            if (!subscribedForRxNotifications)
            {
                registeredRxCharacteristic = Rx;
                registeredRxCharacteristic.ValueChanged += PeripheralRxCharacteristic_ValueChanged;
                subscribedForRxNotifications = true;
            }
        }
        #endregion

        #region Socket Read/Write
        /// <summary>
        /// Runs once per Rx notification. The byte count is added before the control check, so
        /// control packets count toward the window too. Example: once 30000 bytes have arrived, it
        /// sends 30000 (0x7530) as bytes 01 30 75 through SetRxBuffer, then resets the counter.
        /// </summary>
        void PeripheralRxCharacteristic_ValueChanged(GattCharacteristic sender, GattValueChangedEventArgs args)
        {
            // An Indicate or Notify reported that the value has changed.
            RxCounter += args.CharacteristicValue.Length;
            byte[] data = new byte[args.CharacteristicValue.Length];
            DataReader dataReader = DataReader.FromBuffer(args.CharacteristicValue);
            dataReader.ReadBytes(data);
            if (!CheckButtonReceived(data))
            {
                // Anything that is not a recognized control packet is queued whole for Read and
                // ReadCurrent.
                ReceivedBytes.Write(data);
            }
            if (RxCounter >= ClearRxAmount)
            {
                SetRxBuffer(RxCounter); // clear existing buffer
                RxCounter -= RxCounter;
            }
        }
        public event EventHandler<ButtonPress> OnButtonPress;
        public event EventHandler AckRecieved;

        /// <summary>
        /// A packet counts as control when it has at least 16 bytes, the signature at offset 0, a
        /// length at offset 4 of 16, 18 or 4, and that many UTF-8 bytes from offset 16 that exactly
        /// match one message. Both integers are read by BitConverter in machine byte order.
        /// Example: a 32-byte packet with length 16 and the text PowerButtonPress raises
        /// OnButtonPress with Power. Any bytes after the message are not queued.
        /// </summary>
        private bool CheckButtonReceived(byte[] data)
        {
            bool buttonPress = false;

            if (data.Length >= dataHeaderSize)
            {
                uint signature = BitConverter.ToUInt32(data, 0);
                if (signature == HeaderSignature)
                {
                    int buttonHeaderSize = BitConverter.ToInt32(data, 4);
                    if (buttonHeaderSize == powerButtonMsg.Length || buttonHeaderSize == batteryButtonMsg.Length || buttonHeaderSize == ackMsg.Length)
                    {
                        if (data.Length >= dataHeaderSize + buttonHeaderSize)
                        {
                            string message = Encoding.UTF8.GetString(data, dataHeaderSize, buttonHeaderSize);
                            if (message == batteryButtonMsg)
                            {
                                OnButtonPress?.Invoke(this, ButtonPress.Battery);
                                buttonPress = true;
                            }
                            else if (message == powerButtonMsg)
                            {
                                OnButtonPress?.Invoke(this, ButtonPress.Power);
                                buttonPress = true;
                            }
                            else if (message == ackMsg)
                            {
                                AckRecieved?.Invoke(this, EventArgs.Empty);
                                buttonPress = true;
                            }
                        }
                    }
                }
            }
            return buttonPress;
        }

        /// <summary>
        /// Reads 3-byte flow-control packets from the peer; the 16-bit value in bytes 1-2 is read
        /// by BitConverter, which is little-endian on Windows. First byte 0 sets both
        /// TxAvailableBuffer and TxMaxBuffer to the peer's size and marks setup done. First byte 1
        /// adds freed bytes to the credits; example: 01 00 04 frees 0x0400 = 1024. Other lengths or
        /// first bytes change no state.
        /// </summary>
        void PeripheralTxCharacteristic_ValueChanged(GattCharacteristic sender, GattValueChangedEventArgs args)
        {
            byte[] data = new byte[args.CharacteristicValue.Length];
            DataReader dataReader = DataReader.FromBuffer(args.CharacteristicValue);
            dataReader.ReadBytes(data);
            string receivedData = String.Empty;
            for (int i = 0; i < (int)args.CharacteristicValue.Length; i++)
            {
                receivedData += data[i].ToString("X2") + " ";
            }
            if (args.CharacteristicValue.Length == 3)
            {
                if (data[0] == 0)
                {
                    int bufferSize = BitConverter.ToInt16(data, 1);
                    receivedData = "initial tx available buffer size = " + bufferSize.ToString();
                    TxAvailableBuffer = bufferSize;
                    TxMaxBuffer = bufferSize;
                    connecting = false;
                    bufferSetDone = true;
                }
                else if (data[0] == 1)
                {
                    int freeBytes = BitConverter.ToInt16(data, 1);
                    TxAvailableBuffer += freeBytes;
                    receivedData = "tx buffer bytes freed = " + freeBytes.ToString() + ", available = " + TxAvailableBuffer.ToString();
                }
            }
        }

        /// <summary>
        /// Waits for busy to clear, throwing IOException after writeTimeout ms, and holds busy
        /// during the blocking Rx write. It returns whether the write succeeded.
        /// </summary>
        private bool SetRxBuffer(uint size, bool initial = false)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            while (busy)
            {
                if (stopWatch.ElapsedMilliseconds > writeTimeout)
                {
                    throw new IOException("Timeout");
                }
                Task.Delay(50);
            }
            busy = true;

            stopWatch.Stop();

            // Layout is a flag byte (0 for the initial window, 1 for a consumed-bytes report),
            // then size as two little-endian bytes; only the low 16 bits are sent. Example: 32768
            // with initial gives 00 00 80.
            byte[] writeCommand = new byte[3] { initial ? (byte)0 : (byte)1, (byte)(size & 0xff), (byte)((size & 0xff00) >> 8) };
            IBuffer buffer = writeCommand.AsBuffer();

            bool success = WriteBufferToRxCharacteristicAsync(buffer);

            busy = false;

            return success;
        }

        /// <summary>
        /// Blocks on the Rx write and maps any non-Success status, or any exception, to false.
        /// </summary>
        private bool WriteBufferToRxCharacteristicAsync(IBuffer buffer)
        {
            try
            {
                GattWriteResult v = Rx.WriteValueWithResultAsync(buffer).GetAwaiter().GetResult();
                if (v.Status == GattCommunicationStatus.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends size bytes from offset in chunks limited by Tx credits. Each chunk waits for busy
        /// to clear and for credits above zero, sends min(size, credits), sleeps 25 ms, then clears
        /// busy. Example: 5000 bytes with 2047 credits sends 2047, then waits until the Tx handler
        /// adds freed credits. writeTimeout is measured from the start of the call, not per chunk.
        /// Past it, the method returns with the rest unsent.
        /// </summary>
        public async void Write(byte[] buffer, int offset, int size)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            while (size > 0)
            {
                while (busy)
                {
                    if (stopWatch.ElapsedMilliseconds > writeTimeout)
                    {
                        return;
                    }
                    Thread.Sleep(25);
                }
                busy = true;

                while (TxAvailableBuffer <= 0)
                {
                    if (stopWatch.ElapsedMilliseconds > writeTimeout)
                    {
                        // busy is cleared before returning, so other writers are not locked out
                        // after a credit timeout.
                        busy = false;
                        return;
                    }
                    Thread.Sleep(25);
                }

                int byteCount = size > TxAvailableBuffer ? TxAvailableBuffer : size;
                // Credits are deducted before sending, so the next chunk is sized against what
                // remains.
                TxAvailableBuffer -= byteCount;
                IBuffer write_buffer = (buffer.AsSpan().Slice(offset, byteCount)).ToArray().AsBuffer();
                await WriteBufferToTxCharacteristicAsync(write_buffer);
                offset += byteCount;
                size -= byteCount;

                Thread.Sleep(25);
                busy = false;
            }

            stopWatch.Stop();
        }
        private async Task<bool> WriteBufferToTxCharacteristicAsync(IBuffer buffer)
        {
            try
            {
                GattWriteResult v = await Tx.WriteValueWithResultAsync(buffer);
                if (v.Status == GattCommunicationStatus.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Restores credits to the peer's last reported maximum, or to 2047 before any report.
        /// Nothing changes if credits are already full or the maximum is 0.
        /// </summary>
        public void ResetTx()
        {
            if (TxMaxBuffer != 0 && TxAvailableBuffer < TxMaxBuffer)
            {
                TxAvailableBuffer = TxMaxBuffer;
            }
        }

        /// <summary>
        /// Filled by the Rx handler, drained by Read and ReadCurrent, and emptied by Disconnect.
        /// </summary>
        public FifoStream ReceivedBytes = new FifoStream();
        /// <summary>
        /// Polls every 10 ms until at least size bytes are queued, then reads that many. It throws
        /// IOException after readTimeout ms; with the default of Int32.MaxValue, the wait has no
        /// practical limit.
        /// </summary>
        public int Read(byte[] buffer, int offset, int size)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            while (ReceivedBytes.Count < size)
            {
                if (stopWatch.ElapsedMilliseconds > readTimeout)
                {
                    throw new IOException("Timeout");
                }
                Thread.Sleep(10);
            }

            stopWatch.Stop();

            return ReceivedBytes.Read(buffer, offset, size);
        }

        /// <summary>
        /// Does not wait: it takes what is queued, capped at maxSize, and asks for 0 bytes when the
        /// queue is empty. Example: with 500 queued and maxSize 256, it reads 256.
        /// </summary>
        public int ReadCurrent(byte[] buffer, int offset, int maxSize)
        {
            int size = ReceivedBytes.Count;
            if (size > 0 && size > maxSize)
            {
                size = maxSize;
            }

            return ReceivedBytes.Read(buffer, offset, size);
        }

        public bool DataAvailable()
        {
            return ReceivedBytes.Count > 0;
        }

        public int DataAvailableCount()
        {
            return ReceivedBytes.Count;
        }

        /// <summary>
        /// Zero or negative removes the practical limit; other values are milliseconds used by
        /// Read.
        /// </summary>
        public void ReadTimeout(int timeout)
        {
            if (timeout <= 0)
            {
                readTimeout = Int32.MaxValue;
            }
            else
            {
                readTimeout = timeout;
            }
        }

        /// <summary>
        /// Zero or negative removes the practical limit; the value bounds the busy and credit waits
        /// in Write and SetRxBuffer.
        /// </summary>
        public void WriteTimeout(int timeout)
        {
            if (timeout <= 0)
            {
                writeTimeout = Int32.MaxValue;
            }
            else
            {
                writeTimeout = timeout;
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clears the flag as well, so a later SubscribeToRxNotifications writes the CCCD and
        /// attaches again.
        /// </summary>
        private void UnsubscribeFromRxNotifications()
        {
            if (subscribedForRxNotifications && registeredRxCharacteristic != null)
            {
                RemoveRxValueChangedHandler();
                registeredRxCharacteristic = null;
                subscribedForRxNotifications = false;
            }
        }

        private void UnsubscribeFromTxNotifications()
        {
            if (subscribedForTxNotifications && registeredTxCharacteristic != null)
            {
                RemoveTxValueChangedHandler();
                registeredTxCharacteristic = null;
                subscribedForTxNotifications = false;
            }
        }

        /// <summary>
        /// Each unsubscribe is wrapped separately, so an exception while detaching Rx still lets Tx
        /// be detached. The characteristic fields are then dropped without any dispose call.
        /// </summary>
        private void DisposeCharacteristics()
        {
            try
            {
                UnsubscribeFromRxNotifications();
            }
            catch (Exception)
            {
            }
            try
            {
                UnsubscribeFromTxNotifications();
            }
            catch (Exception)
            {
            }

            if (Rx != null)
            {
                Rx = null;
            }

            if (Tx != null)
            {
                Tx = null;
            }
            if (Mode != null)
            {
                Mode = null;
            }
        }

        /// <summary>
        /// Disposes the GattDeviceService and clears the field, so the next ObtainXPressService
        /// starts without it.
        /// </summary>
        private void DisposeServices()
        {
            if (BGXService != null)
            {
                BGXService.Dispose();
                BGXService = null;
            }
        }

        /// <summary>
        /// Detaches handlers and drops characteristics before disposing the service they came from,
        /// then forces a garbage collection.
        /// </summary>
        internal void Dispose()
        {
            DisposeCharacteristics();
            DisposeServices();
            GC.Collect();
        }

        public Task<List<string>> ScanList(int timeout = 3000)
        {
            return null;
        }

        public Task Connect(string reference = "", int retry = 5)
        {
            return null;
        }

        /// <summary>
        /// Unlike Dispose, it only resets fields. It clears the receive queue, drops references,
        /// and sets busy, so SetRxBuffer and Write wait until busy is cleared again.
        /// </summary>
        public void Disconnect()
        {
            connecting = false;
            bufferSetDone = false;
            busy = true;
            ReceivedBytes?.Clear();
            BGXService = null;
            Rx = null;
            Tx = null;
            Mode = null;
        }
        #endregion
    }
}
