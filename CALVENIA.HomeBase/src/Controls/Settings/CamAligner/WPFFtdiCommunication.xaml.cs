/*
 * Shows the one usable receiver server, along with its channel and ID, and three device slots (two
 * cameras and an inclinometer), and lets the user change the channel or search for units. Server
 * events and visibility changes call UpdateServerInformation. It picks the server, clears the
 * slots, fills them from saved device IDs and marks live remotes as connected. The visibility
 * handler subscribes to device connect and disconnect events only while the control is shown.
 * DeviceConnect writes a slot's new ID back through SaveConnections.
 */
namespace CALVENIA.HomeBase.Controls.Settings.CamAligner
{
    using CALVENIA.HomeBase.Interfaces;
    using CALVENIA.HomeBase.Windows;
    using CALVENIA.WPFUtilities;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using ICommand = System.Windows.Input.ICommand;
    using CallaRio.CameraController.Adapter.Enums;
    using CallaRio.CameraController.Controller.Api;
    using CallaRio.CameraController.Controller.Enums;

    /// <summary>
    /// Interaction logic for WPFFtdiCommunication.xaml
    /// </summary>
    public partial class WPFFtdiCommunication : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        #region Properties

        /// <summary>
        /// Holds the selectable channels 0 through 28, built in the constructor and passed to the
        /// channel picker.
        /// </summary>
        public List<int> Channels { get; set; }

        #region ServerChannel

        private bool _isSetChannelButtonEnabled = true;

        /// <summary>
        /// Falls back to 0 when no server is selected, so the text property below shows "--"
        /// instead of this value.
        /// </summary>
        public int ServerChannel => _server?.Channel ?? default;
        public string ServerChannelText => _singleValidServerConnected ? ServerChannel.ToString() : "--";
        public int ServerId => _server?.Id ?? default;
        /// <summary>
        /// Formats the ID as six uppercase hex digits: ID 6699 (0x1A2B) shows as "001A2B".
        /// Bluetooth servers show the word instead, and "------" appears unless exactly one valid
        /// server is connected.
        /// </summary>
        public string ServerIdText
        {
            get
            {
                if (!_singleValidServerConnected) return "------";
                if (_server!.ServerDeviceType is ServerDeviceType.Bluetooth) return "Bluetooth";
                return ServerId.ToString("X6");
            }
        }

        public ServerDeviceType ServerType => _server?.ServerDeviceType ?? ServerDeviceType.Unknown;

        /// <summary>
        /// Also raises IsSearchButtonEnabled, because search is blocked while a channel switch
        /// runs.
        /// </summary>
        public bool IsSetChannelButtonEnabled
        {
            get => _isSetChannelButtonEnabled;
            private set
            {
                if (_isSetChannelButtonEnabled == value) return;
                _isSetChannelButtonEnabled = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsSearchButtonEnabled));
            }
        }

        /// <summary>
        /// Search needs three things: no search already running, no channel switch in progress, and
        /// exactly one valid server.
        /// </summary>
        public bool IsSearchButtonEnabled => !Searching && IsSetChannelButtonEnabled && _singleValidServerConnected;

        private bool _searching;

        public bool Searching
        {
            get => _searching;
            private set
            {
                if (value == _searching) return;
                _searching = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsSearchButtonEnabled));
            }
        }

        public ICommand SetChannelCommand { get; }
        public ICommand SearchCommand { get; }

        #endregion ServerChannel

        #region Camera1

        private readonly ITCDeviceService _deviceService;

        #region public Models

        /// <summary>
        /// The three slots are fixed instances. Their order in ConnectedDeviceModels (Camera1,
        /// Camera2, Inclinometer) decides which camera slot is filled first.
        /// </summary>
        public ConnectedDeviceModel Camera1 { get; } = new ConnectedDeviceModel(DeviceType.Camera);

        public ConnectedDeviceModel Camera2 { get; } = new ConnectedDeviceModel(DeviceType.Camera);

        public ConnectedDeviceModel Inclinometer { get; } = new ConnectedDeviceModel(DeviceType.Inclinometer);

        #endregion public Models

        /// <summary>
        /// A channel outside the 0 to 28 range offered to the user. Search moves the server here
        /// for a while and then returns it to its working channel.
        /// </summary>
        private const int ServiceChannel = 62;

        private CallaRio.CameraController.Controller.Models.ServerDeviceInformation? _server;

        /// <summary>
        /// True only when exactly one server of the preferred kind was found. Most actions return
        /// early when it is false.
        /// </summary>
        private bool _singleValidServerConnected;

        #endregion Camera1

        /// <summary>
        /// Dynamic, so each translation key such as CA_Pairing_NoDriver is looked up when used, not
        /// checked at build time.
        /// </summary>
        public dynamic Translation { get; }
        public IEquipment Equipment { get; }

        #endregion Properties

        #region constructor

        public WPFFtdiCommunication()
        {
            #region Service calls

            // All three server events go to one handler that ignores its ID argument and rebuilds
            // the whole server state.
            _deviceService = Services.ServiceManager.Services.Service<ITCDeviceService>();
            _deviceService.ServerConnected += DeviceService_ServerChange;
            _deviceService.ServerDisconnected += DeviceService_ServerChange;
            _deviceService.ServerChannelChanged += DeviceService_ServerChange;

            // Runs before DataContext is set and before InitializeComponent, so the first server
            // state is in place when the bindings attach.
            UpdateServerInformation();

            Translation = Services.ServiceManager.Services.Service<ILanguageService>().Translate;
            Equipment = Services.ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.Equipment;

            #endregion Service calls

            Channels = Enumerable.Range(0, 29).ToList();
            DataContext = this;
            SetChannelCommand = new SimpleCommand(SetChannel);
            SearchCommand = new SimpleCommand(StartSearch);
            InitializeComponent();
        }

        /// <summary>
        /// Bluetooth servers skip the driver check. The message box is queued on the dispatcher so
        /// it appears after the current visibility change finishes.
        /// </summary>
        private void ValidateDriver()
        {
            if (_server?.ServerDeviceType is ServerDeviceType.Bluetooth)
            {
                return;
            }
            if (!_deviceService.HasDriverErrors)
            {
                return;
            }
            Dispatcher.InvokeAsync(() => { _MessageBox.Show(Translation.CA_Pairing_NoDriver, Translation.CA_Pairing_NoDriver_Title, MessageBoxButton.OK); });
        }

        #endregion constructor

        #region Private Functions

        /// <summary>
        /// Gives the non-zero IDs in slot order (Camera1, Camera2, Inclinometer). Zero means an
        /// empty slot.
        /// </summary>
        private IEnumerable<int> UsedDevicesIds() => ConnectedDeviceModels.Where(x => x.Id != 0).Select(x => x.Id);

        /// <summary>
        /// Order matters: SequenceEqual compares position by position, so the same IDs in a
        /// different order than SavedDevices() cause a save. The IDs are saved as a set.
        /// </summary>
        private void SaveConnections()
        {
            if (!_singleValidServerConnected) return;
            List<int> usedIds = UsedDevicesIds().ToList();
            if (usedIds.SequenceEqual(_deviceService.SavedDevices())) return;
            _deviceService.SaveDevices(new HashSet<int>(usedIds));
        }

        private void DeviceService_ServerChange(object sender, int id)
        {
            UpdateServerInformation();
        }

        #region Set Channel

        /// <summary>
        /// Sets the channel of the server without attemting to pair the server
        /// And then connects to all the devices
        /// </summary>
        private async void SetChannel()
        {
            // The message box returns true when the user confirms. The local named cancel holds
            // that result, so a false value returns without changing anything.
            if (!_singleValidServerConnected)
                return;

            WPFChannelSelector channelSelector = new()
            {
                Message = "Make sure all units are turned on and within range.",
                Channel = ServerChannel,
                Channels = Channels
            };

            bool cancel = _MessageBox.Show(channelSelector, "Change channel", MessageBoxButton.OKCancel);
            if (!cancel)
            {
                return;
            }
            // Server state is read again after the dialog closes, because the server may have
            // disconnected while it was open.
            UpdateServerInformation();
            if (_server == null || _deviceService == null)
            {
                return;
            }

            // Disabling this button also disables search through IsSearchButtonEnabled until the
            // switch completes and the state is refreshed.
            IsSetChannelButtonEnabled = false;
            await _deviceService.SwitchChannel(_server!.Id, channelSelector.Channel);
            UpdateServerInformation();
            IsSetChannelButtonEnabled = true;
        }

        #endregion Set Channel

        #region Server 

        /// <summary>
        /// The slots are rebuilt only with a single valid server: first the saved IDs as
        /// Disconnected, then live remotes as Connected. The notifications are raised every time,
        /// even when no server is found.
        /// </summary>
        private void UpdateServerInformation()
        {
            UpdateServer();
            if (_singleValidServerConnected)
            {
                DeviceInitialize();
                ConnectAllDeviceServiceRemotes();
            }
            OnPropertyChanged(nameof(ServerId));
            OnPropertyChanged(nameof(ServerIdText));
            OnPropertyChanged(nameof(ServerType));
            OnPropertyChanged(nameof(ServerChannel));
            OnPropertyChanged(nameof(ServerChannelText));
            OnPropertyChanged(nameof(IsSearchButtonEnabled));
        }

        private void UpdateServer()
        {
            // FTDI and Serial servers take priority. If two of them are connected, the count is 2,
            // no server is selected, and Bluetooth is not tried.
            var validServers = _deviceService
                .GetConnectedServerInformation()
                .Where(x => x.ServerDeviceType is ServerDeviceType.FTDI or ServerDeviceType.Serial)
                .ToList();

            if (validServers.Count == 0)
            {
                /// We try Bluetooth if FTDI and Serial devices not connected
                validServers = _deviceService.GetConnectedServerInformation().Where(x => x.ServerDeviceType == ServerDeviceType.Bluetooth).ToList();
            }

            _singleValidServerConnected = validServers.Count == 1;
            _server = _singleValidServerConnected ? validServers.FirstOrDefault() : null;

            // Slots are cleared whenever at least one candidate exists, even when there are
            // several. With no candidates, the slots keep their last state.
            if (validServers.Count > 0)
            {
                ResetConnectedDeviceModels();
            }
        }

        #endregion Server

        #region Remote management

        private void ConnectAllDeviceServiceRemotes()
        {
            // Only remote keys above 9 are passed on, and DeviceConnect ignores IDs of 10 or less.
            var devices = _deviceService.GetConnectedRemoteDevices().Where(x => x.Key > 9);
            foreach (var device in devices)
            {
                DeviceConnect(device.Key, device.Value);
            }
        }

        private void ResetConnectedDeviceModels()
        {
            foreach (var device in ConnectedDeviceModels)
            {
                device.Reset();
            }
        }

        #endregion Remote management

        private async void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Both values must be bools. Work is done only on a real hidden-to-shown or
            // shown-to-hidden change, so device handlers are never subscribed twice.
            if (e.NewValue is not bool isVisible) return;
            if (e.OldValue is not bool wasVisible) return;

            if (isVisible && !wasVisible)
            {
                _deviceService.DeviceConnected += DeviceService_OnDeviceConnected;
                _deviceService.DeviceDisconnected += DeviceService_OnDeviceDisconnected;
                // UpdateServerInformation already calls DeviceInitialize when a single server
                // exists. The second call only fills slots whose ID is still 0.
                UpdateServerInformation();
                DeviceInitialize();
                ValidateDriver();
            }
            else if (!isVisible & wasVisible)
            {
                _deviceService.DeviceConnected -= DeviceService_OnDeviceConnected;
                _deviceService.DeviceDisconnected -= DeviceService_OnDeviceDisconnected;
            }

            // The help bookmark is set on every visibility change, including when the control is
            // hidden.
            Services.ServiceManager.Services.Service<IHelpSystem>().SetBookmark(SettingsBookMark.CamAligner_Communication);
        }

        /// <summary>
        /// Each saved device takes the first slot of its type whose ID is 0. Saved devices beyond
        /// the number of slots for their type are skipped. For example, with a third saved camera,
        /// both camera slots are already filled.
        /// </summary>
        private void DeviceInitialize()
        {
            if (!_singleValidServerConnected) return;
            var devices = _deviceService.SavedDevicesMap();
            foreach (var device in devices)
            {
                var model = ConnectedDeviceModels
                    .Where(x => x.Type == device.DeviceType)
                    .FirstOrDefault(x => x.Id == default);

                if (model == null) continue;

                model.Id = device.Id;
                model.ConnectedState = ConnectedState.Disconnected;
            }

            _deviceService
                .GetConnectedRemoteDevices()
                .Where(x => x.Key > 9).ToList()
                .ForEach(device => DeviceConnect(device.Key, device.Value));
        }

        #endregion Private Functions

        #region Device Manager

        #region Device Models

        public enum ConnectedState
        {
            Connected,
            Disconnected,
            NotSet
        }

        /// <summary>
        /// Slot state bound by the view. Both setters raise PropertyChanged even when the value
        /// does not change.
        /// </summary>
        public class ConnectedDeviceModel : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler? PropertyChanged;
            protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
                => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

            #region Properties

            private ConnectedState _connectedState = ConnectedState.NotSet;
            private int _id = 0;

            public ConnectedDeviceModel(DeviceType type)
            {
                Type = type;
            }

            public DeviceType Type { get; }

            public ConnectedState ConnectedState
            {
                get => _connectedState;
                set
                {
                    _connectedState = value;
                    OnPropertyChanged();
                }
            }

            public int Id
            {
                get => _id;
                set
                {
                    _id = value;
                    OnPropertyChanged();
                }
            }

            #endregion Properties

            public void Reset()
            {
                ConnectedState = ConnectedState.NotSet;
                Id = 0;
            }
        }

        #endregion Device Models

        #region Properties

        /// <summary>
        /// Builds a new array on each call, but it always holds the same three model instances, so
        /// changes made through it persist.
        /// </summary>
        private IEnumerable<ConnectedDeviceModel> ConnectedDeviceModels => new[] { Camera1, Camera2, Inclinometer };

        #endregion Properties

        #region Helper functions

        /// <summary>
        /// Matches on ID only, not on device type. DeviceConnect rejects IDs of 10 or less, so a
        /// connect never matches an empty slot's 0.
        /// </summary>
        private ConnectedDeviceModel? GetMatchingDeviceModel(int id)
            => ConnectedDeviceModels.FirstOrDefault(x => x.Id == id);

        private ConnectedDeviceModel? GetVacantDeviceModel(DeviceType type)
            => ConnectedDeviceModels.Where(x => x.Type == type).FirstOrDefault(x => x.ConnectedState == ConnectedState.NotSet);

        private ConnectedDeviceModel? GetUnconnectedDeviceModel(DeviceType type)
            => ConnectedDeviceModels.Where(x => x.Type == type).FirstOrDefault(x => x.ConnectedState != ConnectedState.Connected);

        #endregion Helper functions

        #region device management

        /// <summary>
        /// A slot is chosen in three steps: the slot already holding this ID, then a slot of this
        /// type never set, then any slot of this type not connected. Example: cameras 11 and 12 are
        /// connected and camera 13 arrives. No slot qualifies and the connect is ignored.
        /// </summary>
        private void DeviceConnect(int id, DeviceType type)
        {
            if (!_singleValidServerConnected || id <= 10)
            {
                return;
            }

            ConnectedDeviceModel? deviceModel = GetMatchingDeviceModel(id) // If the device is connected and has an id add it
              ?? GetVacantDeviceModel(type) // If there's a model that was never used add it
              ?? GetUnconnectedDeviceModel(type); // If there's a Model that isn't connected yet add it 

            if (deviceModel == null)
            {
                return;
            }

            // Only a change of ID is saved, so reconnecting a known device does not write to
            // storage.
            if (deviceModel.Id != id)
            {
                deviceModel.Id = id;
                SaveConnections();
            }
            deviceModel.ConnectedState = ConnectedState.Connected;//<------ Visual change
        }

        /// <summary>
        /// Unknown IDs are ignored. A matched slot keeps its ID and only shows Disconnected.
        /// </summary>
        private void DeviceDisconnect(int id)
        {
            ConnectedDeviceModel? deviceModel = GetMatchingDeviceModel(id);

            if (deviceModel != null)
            {
                deviceModel.ConnectedState = ConnectedState.Disconnected; //<------ Visual change
            }
        }

        #endregion device management

        #endregion Device Manager

        #region search
        private async Task Search()
        {
            // The null-forgiving access relies on StartSearch checking _server before calling
            // this.
            var serverId = _server!.Id;

            Searching = true;
            IsSetChannelButtonEnabled = false;
            // The current channel is captured before moving to the service channel, so the server
            // can return to it afterwards.
            var workingChannel = ServerChannel;

            // Slots are cleared first, so only units reported during and after the search fill
            // them again.
            ResetConnectedDeviceModels();

            try
            {
                await _deviceService.ChangeServerChannelAsync(serverId, ServiceChannel);
                UpdateServerInformation();
                // The server stays on the service channel for 15 seconds before switching back.
                await Task.Delay(TimeSpan.FromSeconds(15)); // Allow ids bytes to be written
                await _deviceService.SwitchChannel(serverId, workingChannel);
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            finally
            {
                // Runs whether the switch succeeds or an ArgumentOutOfRangeException is caught and
                // ignored, so the buttons are always turned back on.
                UpdateServerInformation();
                Searching = false;
                IsSetChannelButtonEnabled = true;
            }
        }

        private async void StartSearch()
        {
            // The enabled check is repeated here because the command runs whatever the button's
            // state is.
            if (_server == null || !IsSearchButtonEnabled)
            {
                return;
            }

            if (_MessageBox.Show(Translation.CA_Pairing_HelpTexts_1, Translation.SearchForUnits, MessageBoxButton.OKCancel))
            {
                await Search();
            }
        }

        #endregion search

        #region event handlers
        private void DeviceService_OnDeviceConnected(object sender, OnDeviceConnectedEventArgs e)
        {
            // IDs below 10, unknown device types, or no single valid server stop the event here.
            // DeviceConnect then also rejects ID 10.
            if (e.Id < 10 || e.DeviceType == DeviceType.Unknown || !_singleValidServerConnected) return;

            DeviceConnect(e.Id, e.DeviceType);
        }

        private void DeviceService_OnDeviceDisconnected(object sender, int e)
        {
            // Uses the same lower limit as the connect handler, so disconnects for IDs below 10
            // are ignored.
            if (e < 10) return;

            DeviceDisconnect(e);
        }

        #endregion
    }
}
