// Stand-in for WinRT Windows.Devices.Bluetooth (LE device, adapter, advertisement watcher, GATT),
// Windows.Devices.Enumeration (pairing) and Windows.Devices.Radios: device, plain.
// There is no adapter unless a test sets BluetoothAdapter.Present; then only the LE devices a test puts in
// its Devices list advertise and answer, with the GATT services and characteristics the test gave them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth.Advertisement;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Devices.Enumeration;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Devices.Bluetooth
{
    public enum BluetoothConnectionStatus { Disconnected, Connected }

    public enum BluetoothCacheMode { Cached, Uncached }

    public sealed class BluetoothAdapter
    {
        /// <summary>Stand-in only: the adapter a test sets up; null (the default) means none.</summary>
        public static BluetoothAdapter Present { get; set; }

        /// <summary>Stand-in only: the LE devices in range.</summary>
        public List<BluetoothLEDevice> Devices { get; } = new List<BluetoothLEDevice>();

        /// <summary>
        /// Fixed at true in this stub; WinRT reports what the radio hardware supports.
        /// </summary>
        public bool IsCentralRoleSupported => true;

        public static IAsyncOperation<BluetoothAdapter> GetDefaultAsync() => new AsyncOperation<BluetoothAdapter>(() => Present);
    }

    public sealed class BluetoothLEDevice
    {
        private readonly GattDeviceService[] _services;

        /// <summary>Stand-in only: a device a test configures.</summary>
        public BluetoothLEDevice(ulong address, string name, params GattDeviceService[] services)
        {
            BluetoothAddress = address;
            DeviceInformation = new DeviceInformation(name);
            _services = services;
        }

        public ulong BluetoothAddress { get; }

        public DeviceInformation DeviceInformation { get; }

        /// <summary>
        /// Always Disconnected in this stub, even after services are read or written, and
        /// ConnectionStatusChanged is never raised; in WinRT the status follows the link and the
        /// event fires on each change.
        /// </summary>
        public BluetoothConnectionStatus ConnectionStatus => BluetoothConnectionStatus.Disconnected;

        public event TypedEventHandler<BluetoothLEDevice, object> ConnectionStatusChanged;

        /// <summary>Null when no device with that address is in range.</summary>
        public static IAsyncOperation<BluetoothLEDevice> FromBluetoothAddressAsync(ulong bluetoothAddress) =>
            new AsyncOperation<BluetoothLEDevice>(() => BluetoothAdapter.Present?.Devices.FirstOrDefault(d => d.BluetoothAddress == bluetoothAddress));

        /// <summary>
        /// The cache mode is ignored and Status is always Success, even for an empty list; WinRT
        /// can report Unreachable.
        /// </summary>
        public IAsyncOperation<GattDeviceServicesResult> GetGattServicesForUuidAsync(Guid serviceUuid, BluetoothCacheMode cacheMode) =>
            new AsyncOperation<GattDeviceServicesResult>(() => new GattDeviceServicesResult(_services.Where(s => s.Uuid == serviceUuid).ToList()));
    }
}

namespace Windows.Devices.Bluetooth.Advertisement
{
    public enum BluetoothLEScanningMode { Passive, Active }

    public sealed class BluetoothLEAdvertisement
    {
        public string LocalName { get; internal set; }
    }

    public sealed class BluetoothLEAdvertisementReceivedEventArgs
    {
        public ulong BluetoothAddress { get; internal set; }

        public BluetoothLEAdvertisement Advertisement { get; internal set; }
    }

    public sealed class BluetoothLEAdvertisementWatcher
    {
        private volatile bool _started;

        public BluetoothLEScanningMode ScanningMode { get; set; }

        public event TypedEventHandler<BluetoothLEAdvertisementWatcher, BluetoothLEAdvertisementReceivedEventArgs> Received;

        /// <summary>Without an adapter the watcher aborts and receives nothing; otherwise each device in
        /// range advertises its name once, on a pool thread.</summary>
        public void Start()
        {
            var adapter = BluetoothAdapter.Present;
            if (adapter == null) return;
            _started = true;
            Task.Run(() =>
            {
                foreach (var d in adapter.Devices.ToArray())
                {
                    if (!_started) return;
                    Received?.Invoke(this, new BluetoothLEAdvertisementReceivedEventArgs
                    {
                        BluetoothAddress = d.BluetoothAddress,
                        Advertisement = new BluetoothLEAdvertisement { LocalName = d.DeviceInformation.Name }
                    });
                }
            });
        }

        /// <summary>
        /// This only stops further deliveries from the running loop; unlike WinRT, no Stopped event
        /// is raised.
        /// </summary>
        public void Stop() => _started = false;
    }
}

namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    public enum GattCommunicationStatus { Success, Unreachable, ProtocolError, AccessDenied }

    public enum GattClientCharacteristicConfigurationDescriptorValue { None, Notify, Indicate }

    public enum GattWriteOption { WriteWithResponse, WriteWithoutResponse }

    [Flags]
    public enum GattCharacteristicProperties : uint { None = 0, Broadcast = 1, Read = 2, WriteWithoutResponse = 4, Write = 8, Notify = 16, Indicate = 32 }

    public sealed class GattDeviceServicesResult
    {
        internal GattDeviceServicesResult(IReadOnlyList<GattDeviceService> services) { Services = services; }

        public GattCommunicationStatus Status => GattCommunicationStatus.Success;

        public IReadOnlyList<GattDeviceService> Services { get; }
    }

    public sealed class GattCharacteristicsResult
    {
        internal GattCharacteristicsResult(IReadOnlyList<GattCharacteristic> characteristics) { Characteristics = characteristics; }

        public GattCommunicationStatus Status => GattCommunicationStatus.Success;

        public IReadOnlyList<GattCharacteristic> Characteristics { get; }
    }

    public sealed class GattWriteResult
    {
        public GattCommunicationStatus Status => GattCommunicationStatus.Success;
    }

    public sealed class GattValueChangedEventArgs
    {
        internal GattValueChangedEventArgs(IBuffer value) { CharacteristicValue = value; }

        public IBuffer CharacteristicValue { get; }
    }

    public sealed class GattDeviceService : IDisposable
    {
        private readonly GattCharacteristic[] _characteristics;

        /// <summary>Stand-in only: a service a test gives a device.</summary>
        public GattDeviceService(Guid uuid, params GattCharacteristic[] characteristics)
        {
            Uuid = uuid;
            _characteristics = characteristics;
        }

        public Guid Uuid { get; }

        public IAsyncOperation<GattCharacteristicsResult> GetCharacteristicsAsync() =>
            new AsyncOperation<GattCharacteristicsResult>(() => new GattCharacteristicsResult(_characteristics));

        public IAsyncOperation<GattCharacteristicsResult> GetCharacteristicsAsync(BluetoothCacheMode cacheMode) => GetCharacteristicsAsync();

        public void Dispose() { }
    }

    public sealed class GattCharacteristic
    {
        private GattClientCharacteristicConfigurationDescriptorValue _subscribed;

        /// <summary>Stand-in only: a characteristic a test gives a service.</summary>
        public GattCharacteristic(Guid uuid) { Uuid = uuid; }

        /// <summary>Stand-in only: a characteristic a test gives a service, with the properties it reports.</summary>
        public GattCharacteristic(Guid uuid, GattCharacteristicProperties properties) : this(uuid) { CharacteristicProperties = properties; }

        public Guid Uuid { get; }

        public GattCharacteristicProperties CharacteristicProperties { get; }

        public event TypedEventHandler<GattCharacteristic, GattValueChangedEventArgs> ValueChanged;

        /// <summary>Stand-in only: the device side sees each value the client writes.</summary>
        public event EventHandler<byte[]> Written;

        public IAsyncOperation<GattCommunicationStatus> WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue clientCharacteristicConfigurationDescriptorValue)
        {
            _subscribed = clientCharacteristicConfigurationDescriptorValue;
            return new AsyncOperation<GattCommunicationStatus>(() => GattCommunicationStatus.Success);
        }

        /// <summary>
        /// The write option is ignored and Status is always Success. The value must be a buffer
        /// made by this stub's AsBuffer or CreateFromByteArray, because any other IBuffer fails the
        /// cast, whereas WinRT accepts any buffer.
        /// </summary>
        public IAsyncOperation<GattWriteResult> WriteValueWithResultAsync(IBuffer value, GattWriteOption writeOption)
        {
            var bytes = ((ByteBuffer)value).Data;
            return new AsyncOperation<GattWriteResult>(() => { Written?.Invoke(this, bytes); return new GattWriteResult(); });
        }

        public IAsyncOperation<GattWriteResult> WriteValueWithResultAsync(IBuffer value) => WriteValueWithResultAsync(value, GattWriteOption.WriteWithResponse);

        /// <summary>Stand-in only: the device sends a value; it reaches the client only while it has
        /// notifications switched on.</summary>
        public void Notify(byte[] value)
        {
            if (_subscribed != GattClientCharacteristicConfigurationDescriptorValue.None)
                ValueChanged?.Invoke(this, new GattValueChangedEventArgs(new ByteBuffer(value)));
        }
    }
}

namespace Windows.Devices.Enumeration
{
    [Flags]
    public enum DevicePairingKinds : uint { None = 0, ConfirmOnly = 1, DisplayPin = 2, ProvidePin = 4, ConfirmPinMatch = 8 }

    public enum DevicePairingProtectionLevel { Default, None, Encryption, EncryptionAndAuthentication }

    public enum DevicePairingResultStatus { Paired, NotPaired, AlreadyPaired, RejectedByHandler }

    public sealed class DeviceInformation
    {
        internal DeviceInformation(string name)
        {
            Name = name;
            Pairing = new DeviceInformationPairing();
        }

        public string Name { get; }

        public DeviceInformationPairing Pairing { get; }
    }

    public sealed class DeviceUnpairingResult { }

    public sealed class DevicePairingResult
    {
        internal DevicePairingResult(DevicePairingResultStatus status) { Status = status; }

        public DevicePairingResultStatus Status { get; }
    }

    public sealed class DeviceInformationPairing
    {
        internal DeviceInformationPairing() { Custom = new DeviceInformationCustomPairing(this); }

        public bool IsPaired { get; internal set; }

        /// <summary>
        /// Fixed at true; WinRT reports whether the device can be paired.
        /// </summary>
        public bool CanPair => true;

        public DeviceInformationCustomPairing Custom { get; }

        public IAsyncOperation<DeviceUnpairingResult> UnpairAsync()
        {
            IsPaired = false;
            return new AsyncOperation<DeviceUnpairingResult>(() => new DeviceUnpairingResult());
        }
    }

    public sealed class DevicePairingRequestedEventArgs
    {
        internal bool Accepted;

        public void Accept() => Accepted = true;
    }

    public sealed class DeviceInformationCustomPairing
    {
        private readonly DeviceInformationPairing _pairing;

        internal DeviceInformationCustomPairing(DeviceInformationPairing pairing) { _pairing = pairing; }

        public event TypedEventHandler<DeviceInformationCustomPairing, DevicePairingRequestedEventArgs> PairingRequested;

        /// <summary>The device asks for confirmation; it pairs when a handler accepts.</summary>
        public IAsyncOperation<DevicePairingResult> PairAsync(DevicePairingKinds pairingKindsSupported, DevicePairingProtectionLevel minProtectionLevel)
        {
            return new AsyncOperation<DevicePairingResult>(() =>
            {
                var request = new DevicePairingRequestedEventArgs();
                PairingRequested?.Invoke(this, request);
                _pairing.IsPaired = request.Accepted;
                return new DevicePairingResult(request.Accepted ? DevicePairingResultStatus.Paired : DevicePairingResultStatus.RejectedByHandler);
            });
        }
    }
}

namespace Windows.Devices.Radios
{
    public enum RadioKind { Other, WiFi, MobileBroadband, Bluetooth, FM }

    public enum RadioState { Unknown, On, Off, Disabled }

    public sealed class Radio
    {
        public RadioKind Kind => RadioKind.Bluetooth;

        /// <summary>
        /// Always On here, and GetRadiosAsync lists only this Bluetooth radio; WinRT reports the
        /// real switch state and lists radios of every kind.
        /// </summary>
        public RadioState State => RadioState.On;

        /// <summary>One Bluetooth radio when an adapter is present, else none.</summary>
        public static IAsyncOperation<IReadOnlyList<Radio>> GetRadiosAsync() =>
            new AsyncOperation<IReadOnlyList<Radio>>(() => Bluetooth.BluetoothAdapter.Present == null ? new Radio[0] : new[] { new Radio() });
    }
}
