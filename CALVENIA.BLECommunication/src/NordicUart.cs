/*
 * Wraps a UART-style BLE GATT service on a JBleDevice. Connecting looks up the service by UUID,
 * then finds its read and write characteristics and subscribes to notifications on the read one.
 * Each notified value is copied to a byte array and raised through DataReceived, while outgoing
 * bytes go through WriteAsync (acknowledged) or Write (blocking, unacknowledged). The device's
 * connection-status changes are relayed as OnConnect and OnDisconnect. The characteristic fields
 * are only filled by ConnectAsync, so reads and writes depend on a prior successful connect; most
 * failures are logged at debug level and returned as false.
 */
namespace CALVENIA.BLECommunication
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices.WindowsRuntime;
    using System.Threading.Tasks;
    using NORVEDEX.Logging.Core;
    using CALVENIA.BLECommunication;
    using Windows.Devices.Bluetooth.GenericAttributeProfile;
    using Windows.Foundation;
    using Windows.Security.Cryptography;

    public partial class NordicUart : IDisposable
    {
        JBleDevice _jBleDevice;
        /// <summary>
        /// The service is matched by this UUID; the next two select the characteristic used for
        /// writing and the one used for notifications.
        /// </summary>
        readonly Guid _nusServiceUuid = Guid.Parse("6e400001-b5a3-f393-e0a9-e50e24dcca9e");
        readonly Guid _nusWriteCharacteristicsUuid = Guid.Parse("6e400002-b5a3-f393-e0a9-e50e24dcca9e");
        readonly Guid _nusReadCharacteristicsUuid = Guid.Parse("6e400003-b5a3-f393-e0a9-e50e24dcca9e");
        /// <summary>
        /// Filled by ObtainServiceAsync and then used by ObtainServiceCharacteristicsAsync to list
        /// characteristics.
        /// </summary>
        GattDeviceService _nusService;
        GattCharacteristic _nusReadCharacteristic;
        GattCharacteristic _nusWriteCharacteristic;
        readonly ILogger _logger;
        /// <summary>
        /// Raised from ReadNotify with a new array per notification; exceptions thrown by handlers
        /// are caught and logged there.
        /// </summary>
        public event EventHandler<byte[]> DataReceived;
        public event EventHandler OnConnect;
        public event EventHandler OnDisconnect;
        public NordicUart(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Returns true only on Success with a matching service in _nusService; every other
        /// status counts as failure.
        /// </summary>
        private async Task<bool> ObtainServiceAsync()
        {
            // Uncached mode makes discovery query the device itself instead of a stored service
            // list.
            GattDeviceServicesResult servicesResult =
                await _jBleDevice.BleDevice?.GetGattServicesForUuidAsync(_nusServiceUuid,
                    Windows.Devices.Bluetooth.BluetoothCacheMode.Uncached);
            if (servicesResult.Status == GattCommunicationStatus.Success)
            {
                // Every matching service overwrites the field, so with several matches the last
                // one is kept.
                foreach (GattDeviceService service in servicesResult.Services)
                {
                    if (service.Uuid == _nusServiceUuid)
                        _nusService = service;
                }

                return _nusService != null;
            }

            // Only AccessDenied and Unreachable get a log message; any other non-success status
            // falls through to the final false without logging.
            if (servicesResult.Status == GattCommunicationStatus.AccessDenied)
            {
                _logger.Debug($"{this} ObtainService: access denied");
                return false;
            }

            if (servicesResult.Status == GattCommunicationStatus.Unreachable)
            {
                _logger.Debug($"{this} ObtainService: unreachable");
                return false;
            }

            return false;
        }

        private async Task<bool> ObtainServiceCharacteristicsAsync()
        {
            // ConnectAsync only reaches this after a service was found, so _nusService is set
            // here.
            GattCharacteristicsResult characteristicsResult =
                await _nusService?.GetCharacteristicsAsync();

            var characteristics = characteristicsResult?.Characteristics;
            // FirstOrDefault returns null when no characteristic has the read UUID, and the field
            // is then left as it was.
            var readCharacteristic = characteristics.FirstOrDefault(x => x.Uuid == _nusReadCharacteristicsUuid);
            if (readCharacteristic != null)
            {
                _nusReadCharacteristic = readCharacteristic;

                try
                {
                    // Writing Notify to the client configuration descriptor asks the peripheral to
                    // push value changes; ReadNotify is attached only when that write succeeds,
                    // though the characteristic is kept either way.
                    if (await _nusReadCharacteristic.WriteClientCharacteristicConfigurationDescriptorAsync(
                        GattClientCharacteristicConfigurationDescriptorValue.Notify) ==
                        GattCommunicationStatus.Success)
                    {
                        _nusReadCharacteristic.ValueChanged += ReadNotify;
                    }
                    else
                    {
                        _logger.Debug($"{this} ObtainServiceCharacteristicsAsync: fail");
                    }
                }
                catch (Exception)
                { }
            }

            var writeCharacteristic = characteristics.FirstOrDefault(x => x.Uuid == _nusWriteCharacteristicsUuid);
            if (writeCharacteristic != null)
            {
                _nusWriteCharacteristic = writeCharacteristic;
            }

            // Both characteristics are required, e.g. a service exposing only the write
            // characteristic yields false.
            return _nusReadCharacteristic != null && _nusWriteCharacteristic != null;
        }

        public async Task<bool> ConnectAsync(JBleDevice device)
        {
            _jBleDevice = device;
            if (device.BleDevice == null)
                return false;

            // The status handler is attached before discovery, so OnConnect and OnDisconnect can
            // still fire when discovery later fails.
            device.ConnectionStatusChanged += Device_ConnectionStatusChanged;

            if (!await ObtainServiceAsync())
                return false;

            if (!await ObtainServiceCharacteristicsAsync())
                return false;

            return true;
        }

        /// <summary>
        /// e carries the new connection state: true raises OnConnect, false raises OnDisconnect.
        /// </summary>
        private void Device_ConnectionStatusChanged(object sender, bool e)
        {
            if (e)
            {
                OnConnect?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                OnDisconnect?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool Connect(JBleDevice device)
        {
            // Blocks the calling thread until ConnectAsync completes and returns its result.
            return ConnectAsync(device).GetAwaiter().GetResult();
        }

        public async Task<bool> WriteAsync(byte[] data)
        {
            try
            {
                var writeBuffer = CryptographicBuffer.CreateFromByteArray(data);
                // WriteWithResponse waits for the peripheral's acknowledgement, so the status
                // reports whether the device accepted the bytes.
                GattWriteResult result = 
                    await _nusWriteCharacteristic?.WriteValueWithResultAsync(writeBuffer, GattWriteOption.WriteWithResponse);
                if (result.Status != GattCommunicationStatus.Success)
                {
                    _logger.Debug($"{this} Write Status: {result.Status}");
                    return false;
                }
            }
            catch (Exception ex)
            {
                _logger.Debug($"{this} WriteAsync failed", ex);
                return false;
            }

            return true;
        }

        public bool Write(byte[] data)
        {
            try
            {
                var writeBuffer = CryptographicBuffer.CreateFromByteArray(data);
                GattWriteResult result =
                    _nusWriteCharacteristic?.WriteValueWithResultAsync(writeBuffer, GattWriteOption.WriteWithoutResponse).GetAwaiter().GetResult();
                if (result == null || result.Status != GattCommunicationStatus.Success)
                {
                    _logger.Debug($"{this} Unable to write Status: {result?.Status}");
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _logger.Debug($"{this} Write failed", ex);
                return false;
            }
        }

        private void ReadNotify(GattCharacteristic sender, GattValueChangedEventArgs args)
        {
            try
            {
                // ToArray copies the characteristic's IBuffer into a new byte array before it is
                // handed to subscribers.
                DataReceived?.Invoke(this, args.CharacteristicValue.ToArray());
            }
            catch (Exception ex)
            {
                _logger.Debug($"{this} ReadNotify failed", ex);
            }
        }
    }
}
