/*
 * Drives a serial radio modem through an IServerDeviceConnector, switching it between a binary
 * Data mode and a text Control mode, and tracks the remote devices reported in the data stream.
 * Incoming bytes arrive in OnDataReceived: in Data mode CheckForPacket parses them into Info,
 * Connect and Disconnect packets, which add, refresh or schedule removal of entries in the static
 * Remotes dictionary and raise events; in Control mode they are also gathered as text, which
 * CheckForString matches to complete the single pending WaitForString. Open starts a timer that
 * reopens a closed connector, and a Connected report from the connector runs OpenConnector.
 * OpenConnector configures the serial line, reads modem parameters in Control mode and returns to
 * Data mode. Channel changes go through the same command sequence, and because Remotes is static
 * it is shared by every instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CallaRio.CameraController.Adapter.Connectors;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.EventArguments;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Adapter.Models;
using NORVEDEX.Logging.Core;

namespace CallaRio.CameraController.Adapter.Modules {
    public class WITServerDevice : IServerDevice, IDisposable {
        internal IServerDeviceConnector _connector;
        /// <summary>
        /// Shared by all instances; the constructor takes its current value as the instance number
        /// and increments it, and nothing here decrements it.
        /// </summary>
        private static int _nrOfCirronetModules = 0;

        /// <summary>
        /// Holds values read from the modem. The id property packs three bytes: setting id =
        /// 0x123456 gives idl = 0x56, idm = 0x34 and idh = 0x12, and the getter rebuilds 0x123456.
        /// Bits above the lowest 24 are lost to the byte casts, so 0x01123456 reads back as
        /// 0x123456.
        /// </summary>
        private struct Config {
            public int Channel;
            public int idl;
            public int idm;
            public int idh;
            public int slots;
            public int id {
                set {
                    idl = (byte)value;
                    idm = (byte)(value >> 8);
                    idh = (byte)(value >> 16);
                }
                get {
                    return (idh << 16) + (idm << 8) + idl;
                }
            }
        }
        /// <summary>
        /// Filled by OpenConnector and updated by ApplyChannelAsync; every field reads zero until
        /// the first successful open.
        /// </summary>
        private Config _config;

        private readonly Timer _connectionTimer;
        private readonly ILogger _logger;
        private readonly string _instanceId;
        private readonly int _instance;
        /// <summary>
        /// A key is present only while a remote's disconnect is pending. Info and Connect packets
        /// remove the key, which cancels the disconnect when the timer fires.
        /// </summary>
        private readonly ConcurrentDictionary<int, Timer> _disconnectTimers = new ConcurrentDictionary<int, Timer>();
        /// <summary>
        /// The one outstanding string wait; non-null while WaitForString runs. Only one target can
        /// be matched at a time, so a new wait first lets the previous one finish.
        /// </summary>
        private TaskCompletionSource<string> _checkStringFound;
        /// <summary>
        /// Text gathered in Control mode; each match removes the text up to and including the
        /// target.
        /// </summary>
        private string _stringBuffer = String.Empty;
        private readonly object _stringBufferLock = new object();
        private string _checkString = "";

        // Mode control.
        private enum CommMode { Data, Control }
        /// <summary>
        /// Chooses how OnDataReceived interprets bytes, and makes WriteRemote drop writes while set
        /// to Control.
        /// </summary>
        private CommMode _currentMode;

        // Incoming buffer.
        private List<byte> _inBuffer = new List<byte>();
        /// <summary>
        /// Set for the whole of OpenConnector, so repeated Connected reports do not start a second
        /// configuration sequence alongside it.
        /// </summary>
        private bool _isOpenConnectorRunning = false;

        // Protocol.
        private const int _packageHeaderStartValue = 0xE9;
        private static readonly int ServiceChannel = 62;
        private static readonly int DefaultChannel = 59;

        /// <summary>
        /// Static and keyed by the 24-bit remote id taken from packets, so every instance reads and
        /// changes the same set of remotes.
        /// </summary>
        public static IDictionary<int, WitRemoteDeviceConnector> Remotes { get; protected set; } = new ConcurrentDictionary<int, WitRemoteDeviceConnector>();

        /// <summary>
        /// Subscribes the handlers but does not open the connector; the keep-alive timer starts
        /// only when Open is called.
        /// </summary>
        public WITServerDevice(IServerDeviceConnector connector, ILogger logger) {
            _inBuffer.Clear();
            _logger = logger;
            _connectionTimer = new Timer(ConnectionTimer_CallBack);
            _connector = connector;
            _instance = _nrOfCirronetModules++;
            _instanceId = Guid.NewGuid().ToString("N").Substring(0, 6);

            _logger?.Information($"Created {this}");
            _connector.DataReceived += OnDataReceived;
            _connector.ConnectedChanged += OnConnectorConnectedChanged;
        }

        public override string ToString() {
            // Used in almost every log line. ConfigId shows as 00000000 until the modem parameters
            // have been read.
            return $"[{"WITServerDevice"} > ConfigId:{GetConfigId():X8} Instance:{_instanceId}(#{_instance}) Identity:{Id}]";
        }

        public FtdiServerDeviceId Id {
            get {
                return _connector.Id;
            }
        }

        public string Type => "WIT";

        public event EventHandler<RemoteRadioEventArgs> RemoteDeviceConnected;
        public event EventHandler<RemoteRadioEventArgs> RemoteDeviceDisconnected;
        public event EventHandler<int> ServerChannelChanged;

        public bool IsOpen() {
            return _connector.IsOpen;
        }

        public void Open() {
            _logger?.Debug(GetType(), $"Open {this}");
            // The first tick comes after 2 s and then one every second; each tick acts only if the
            // connector is closed.
            _connectionTimer.Change(2000, 1000); // Enable the "keep-alive" timer.
        }

        public void Close() {
            _logger?.Debug(GetType(), $"Trying to close {this}");
            _connectionTimer.Change(-1, -1); // Disable the "keep-alive" timer.
            // CloseConnector also unsubscribes the handlers, so no data or connect events arrive
            // until AttachConnectorHandlers runs again.
            CloseConnector();
        }

        public void DisconnectRemoteDevice(int id) {
            // An unknown id is ignored silently, with no event.
            if (!Remotes.TryGetValue(id, out WitRemoteDeviceConnector remote)) { return; }
            _logger?.Debug(GetType(), $"{this} {System.Reflection.MethodBase.GetCurrentMethod ().Name} Remote Disconnect: {id:X8}");
            remote.SetDisconnected();
            Remotes.Remove(id);
            RemoteDeviceDisconnected?.Invoke(this, new RemoteRadioEventArgs(remote, this));
        }

        public int GetChannel() {
            return _config.Channel;
        }

        public int GetSlots() {
            return _config.slots;
        }

        public int GetConfigId() {
            return _config.id;
        }

        public async Task SetChannelAsync(int channel) {
            // Accepts channels 0 to 63 only.
            if (channel < 64 && channel >= 0) {
                _logger?.Information($"{this} Channel = {channel}");
                await ApplyChannelAsync(channel);
            } else {
                throw new ArgumentOutOfRangeException($"{this} Channel need to be between 0-64");
            }
        }

        public int[] GetRemoteIds(bool IncludeClosed = false) {
            // The array always has room for every remote, and is then trimmed to the ids
            // actually written.
            int[] res = new int[Remotes.Count];
            // For example, with three remotes of which one is closed and IncludeClosed false, res
            // starts at length 3, i ends at 2 and the array is trimmed to 2.
            int i = 0;
            foreach (WitRemoteDeviceConnector dev in Remotes.Values) {
                if (dev.IsOpen | IncludeClosed) {
                    res[i] = dev.Id;
                    i++;
                }
            }
            Array.Resize(ref res, i);
            return res;
        }

        /// <summary>
        /// Returns at once when no wait is pending. Otherwise it polls every 50 ms until
        /// _checkStringFound is cleared, and clears it itself once the timeout passes.
        /// </summary>
        private async Task WaitForPreviousTaskToComplete(TimeSpan timeout) {
            if (_checkStringFound == null) { return; }

            Task waitTask = Task.Run(async () => {
                while (_checkStringFound != null) {
                    await Task.Delay(TimeSpan.FromMilliseconds(50));
                }
            });

            // If the previous task took longer than the time out to complete, assume it was cancelled without informing us and remove it here, should be cleared out but just in case.
            await Task.WhenAny(waitTask, Task.Delay(timeout));
            if (!waitTask.IsCompleted) {
                _logger?.Debug(GetType(), $"WaitForPreviousTaskToComplete timed out.");
                _checkStringFound = null;
            }
        }

        /// <summary>
        /// Handlers are reattached before Open so that events from the reopened connector reach
        /// this instance. The configuration itself runs from OnConnectorConnectedChanged when the
        /// connector reports Connected.
        /// </summary>
        private void ConnectionTimer_CallBack(object state) {
            if (!_connector.IsOpen) {
                AttachConnectorHandlers();
                if (!_connector.Open()) {
                    _logger?.Error(GetType(), $"ConnectionTimer_CallBack connector is closed and cannot be opened");
                }
            }
        }

        /// <summary>
        /// This is async void, so its caller cannot await it. OpenConnector catches its own
        /// exceptions.
        /// </summary>
        private async void OnConnectorConnectedChanged(object sender, ConnectedChangeType e) {
            if(e != ConnectedChangeType.Connected) { return; }
            if (_isOpenConnectorRunning) { return; }
            lock (_stringBufferLock) {
                // Clears text from before the reconnect so that it cannot satisfy a new wait.
                _stringBuffer = String.Empty;
            }
            await OpenConnector();
        }

        private void OnDataReceived(object sender, int num) {
            try {
                byte[] buffer = new byte[0];
                // Reads every byte available rather than the num reported by the event.
                _connector.Read(ref buffer, _connector.AvailableRxBytes());
                lock (_inBuffer) {
                    // Bytes are added to _inBuffer in both modes. Bytes received in Control mode
                    // stay there, and the next CheckForPacket in Data mode discards them unless
                    // they form a packet.
                    _inBuffer.AddRange(buffer);
                }

                if (_currentMode == CommMode.Data) {
                    CheckForPacket();
                } else {
                    lock (_stringBufferLock) {
                        _stringBuffer += Encoding.Default.GetString(buffer);
                    }
                    CheckForString();
                }

            } catch (Exception e) {
                _logger?.Error($"{this} WIT/BLE Server error: " + e.Message);
            }
        }

        /// <summary>
        /// A non-null str sets a new target, while null rechecks the current target against the
        /// grown buffer. For example, with the buffer "wn?\r3B\r&gt; " and the target "wn?\r",
        /// found is "" and the buffer becomes "3B\r&gt; "; a later target of "\r&gt; " then yields
        /// "3B".
        /// </summary>
        private void CheckForString(string str = null) {
            lock (_stringBufferLock) {
                if (str != null) {
                    _checkString = str;
                }
                int loc = _stringBuffer.IndexOf(_checkString, StringComparison.Ordinal);

                if (loc == -1) {
                    return;
                }

                string found = _stringBuffer.Substring(0, loc);
                _stringBuffer = _stringBuffer.Remove(0, loc + _checkString.Length);
                _checkString = "";
                // If no wait is pending, or it already completed, the match is only logged; the
                // text is still consumed.
                if (!(_checkStringFound?.TrySetResult(found) ?? false)) {
                    _logger?.Debug(GetType(), $"CheckForString Found string '{_checkString}' in buffer but completion source was already finished");
                }
            }
        }

        private async Task<string> WaitForString(string str, int timeout = 1500) {
            await WaitForPreviousTaskToComplete(TimeSpan.FromSeconds(2));
            _checkStringFound = new TaskCompletionSource<string>();
            // Checks right away against text already buffered, because the reply may have arrived
            // before the wait began.
            CheckForString(str);

            Task<string> taskString = _checkStringFound.Task;
            if (await Task.WhenAny(taskString, Task.Delay(timeout)) == taskString) {
                _checkStringFound = null;
                return await taskString;
            } else {
                // On timeout the target is cleared but _checkStringFound stays set, so the next
                // WaitForString can spend up to 2 s in WaitForPreviousTaskToComplete before
                // clearing it.
                _checkString = "";
                throw new TimeoutException("Waiting for string " + str);
            }
        }

        /// <summary>
        /// Writes the channel, waits 500 ms, then reads it back and keeps the value the modem
        /// reports. The event is raised only when that value differs, then the setting is stored
        /// and the mode returns to Data. Errors are logged and not rethrown, so callers of
        /// SetChannelAsync never see them.
        /// </summary>
        private async Task ApplyChannelAsync(int channel) {
            try {
                int previousChannel = _config.Channel;
                _logger?.Debug(GetType(), $"{this} {System.Reflection.MethodBase.GetCurrentMethod ().Name}: from channel {previousChannel}, to channel {channel}");

                // The channel is sent as two hex digits; for example, 59 becomes "3B".
                await SetModemParameter("wn", channel.ToString("X2"));
                await Task.Delay(TimeSpan.FromMilliseconds(500));
                _config.Channel = await GetModemParameter("wn");
                if (previousChannel != _config.Channel) {
                    TriggerChannelChanged();
                }

                await StoreModemParameterAsync();
                _logger?.Debug(GetType(), $"{this} Store Config");

                await SwitchMode(CommMode.Data);
            } catch (Exception e) {
                _logger?.Error($"{this} {System.Reflection.MethodBase.GetCurrentMethod ().Name} {e.Message}", e);
            }
        }

        private void TriggerChannelChanged() {
            ServerChannelChanged?.Invoke(this, _config.Channel);
        }

        /// <summary>
        /// Does nothing if already in newMode. Both branches write a command and wait for the
        /// expected echo or prompt, and on timeout they restore the earlier mode and throw a new
        /// TimeoutException.
        /// </summary>
        private async Task SwitchMode(CommMode newMode) {
            CommMode oldMode = _currentMode; //Storing the mode in case it fails
            if (_currentMode == newMode) {
                return;
            }
            _logger?.Information($"{this} Change mode to: {newMode}");
            switch (newMode) {
                case CommMode.Data:

                    _connector.Write("z>\r");
                    try {
                        await WaitForString("z>\r");
                        _currentMode = newMode;
                    } catch (TimeoutException) {
                        _currentMode = oldMode;
                        throw new TimeoutException($"Timeout While Going to NormalMode");
                    }
                    break;
                case CommMode.Control:
                    try {
                        //Disconnecting all the remotes if the mode changes.
                        foreach (WitRemoteDeviceConnector remote in Remotes.Values) {
                            _logger?.Debug(GetType(), $"{this} {System.Reflection.MethodBase.GetCurrentMethod ().Name} Remote Disconnect: {remote.Id:X8}");
                            remote.SetDisconnected();
                            Remotes.Remove(remote.Id);
                            RemoteDeviceDisconnected?.Invoke(this, new RemoteRadioEventArgs(remote, this));
                        }
                        //Setting it the ModemMode take about 1 sec before it returns.
                        _currentMode = newMode;
                        await Task.Delay(1000);
                        _connector.Write(":wit2410\r");
                        await WaitForString("> ");
                    } catch (TimeoutException) {
                        _currentMode = oldMode;
                        throw new TimeoutException($"Timeout While Going to ModemMode");
                    }

                    break;
            }
        }

        //Functions for talking to the internal protocol
        private async Task StoreModemParameterAsync() {
            try {
                await SwitchMode(CommMode.Control);
                _connector.Write("m>\r");
                await WaitForString("\r> ");
            } catch (Exception e) {
                _logger?.Error($"{this} {System.Reflection.MethodBase.GetCurrentMethod ().Name} {e.Message}", e);
            }
        }

        /// <summary>
        /// Expects the echoed command, then the value, then the prompt. For example, the reply
        /// "wn?\r3B\r&gt; " gives 59. A reply of "Error" or a timeout becomes an
        /// InvalidOperationException. A reply that is not hex makes Convert throw a
        /// FormatException, which is not caught here.
        /// </summary>
        private async Task<short> GetModemParameter(string parameter) {
            try {
                await SwitchMode(CommMode.Control);
                _connector.Write(parameter + "?\r");
                await WaitForString(parameter + "?\r");
                string val = await WaitForString("\r> ");
                if (val == "Error") {
                    throw new InvalidOperationException("GetModemParameter \"" + parameter + "\" returned Error");
                }
                return Convert.ToInt16(val, 16);
            } catch (TimeoutException) {
                throw new InvalidOperationException("GetModemParameter \"" + parameter + "\" Timeout");
            }
        }

        /// <summary>
        /// Waits for the first carriage return that ends the echo, then reads the value up to the
        /// prompt and parses it as hex. A timeout is rethrown with the parameter name, and
        /// ApplyChannelAsync ignores the returned value.
        /// </summary>
        private async Task<int> SetModemParameter(string parameter, string value) {
            try {
                await SwitchMode(CommMode.Control);
                _connector.Write(parameter + value + "\r");
                await WaitForString("\r");
                string val = await WaitForString("\r> ");
                if (val == "Error") {
                    throw new InvalidOperationException("SetModemParameter \"" + parameter + "\" returned Error");
                }
                return Convert.ToInt16(val, 16);
            } catch (TimeoutException) {
                throw new TimeoutException("SetModemParameter \"" + parameter + "\" Timeout");
            }
        }

        /// <summary>
        /// Lowers DTR and RTS and waits 100 ms. GoToWake raises both, and OpenConnector calls the
        /// two in pairs around line setup and to reset the modem.
        /// </summary>
        private async Task GoToSleep(int timeout) {
            _connector.SetDTR(false); //Equal to dataterminalreadybit
            _connector.SetRTS(false); //Equal to requesttosendbit
            await Task.Delay(100);
        }

        private async Task GoToWake(int timeout) {
            _connector.SetDTR(true);
            _connector.SetRTS(true);
            await Task.Delay(100);
        }

        /// <summary>
        /// Makes up to three attempts. A failed attempt closes the connector, which also
        /// unsubscribes the handlers, and the next attempt reattaches them. After three failures it
        /// stops with only log entries.
        /// </summary>
        private async Task OpenConnector() {
            _isOpenConnectorRunning = true;


            int count = 0;
            while (count < 3) {
                try {
                    _logger?.Debug(GetType(), $"{this} Opening Connector");

                    AttachConnectorHandlers();

                    if (!_connector.IsOpen) {
                        if (!_connector.Open()) {
                            throw new Exception("Could not open the connector");
                        }
                    }

                    //Open
                    await GoToSleep(1000);
                    // The line is set to 230400 baud, 8 data bits, no parity, 1 stop bit and
                    // RTS/CTS flow control while DTR and RTS are low.
                    _connector.SetBaudRate(230400);
                    _connector.SetCharacteristics(
                        CallaRio.CameraController.Adapter.Connectors.Enums.SerialParity.NONE,
                        CallaRio.CameraController.Adapter.Connectors.Enums.SerialStopBits.BITS_1,
                        CallaRio.CameraController.Adapter.Connectors.Enums.SerialWordLength.BITS_8
                    );
                    _connector.SetFlowControl(CallaRio.CameraController.Adapter.Connectors.Enums.SerialFlowControl.RTS_CTS, 0, 0);
                    await GoToWake(1000);

                    // Modem Settings.
                    if (_connector.IsOpen) {
                        // The modem is assumed to be in Data mode after the line toggle. Because
                        // of that, the next SwitchMode(Control) sends the command to enter Control
                        // mode instead of returning early.
                        _currentMode = CommMode.Data;
                        await Task.Delay(100);
                        _logger?.Debug(GetType(), $"{this} Opened Connector");


                        await SwitchMode(CommMode.Control);

                        // Get initial parameters.
                        _config.Channel = await GetModemParameter("wn");
                        _config.idl = await GetModemParameter("zl");
                        _config.idm = await GetModemParameter("zm");
                        _config.idh = await GetModemParameter("zh");
                        _config.slots = await GetModemParameter("pn");

                        //If Service Channel Quit Service
                        if (_config.Channel == ServiceChannel) {
                            _logger?.Debug(GetType(), $"{this} is in Service Channel, Channel changing to {DefaultChannel}...");
                            await SetChannelAsync(DefaultChannel);
                        }

                        await SwitchMode(CommMode.Data);

                        // Reset the modem to boot it into NCMP mode.
                        await GoToSleep(1000);
                        await GoToWake(1000);


                        // Raised on every successful open, so listeners learn the channel even
                        // when it did not change.
                        TriggerChannelChanged();
                    }
                    // Leaves the retry loop even when the connector was found closed at the check
                    // above.
                    break;
                } catch (Exception e) {
                    _logger?.Error($"{this}: error opening connector, {e.Message}", e);
                    CloseConnector();
                    count++;
                }
            }
            _isOpenConnectorRunning = false;
        }

        /// <summary>
        /// Subscribes OnDataReceived and OnConnectorConnectedChanged to the connector once, whether
        /// or not they were subscribed before.
        /// </summary>
        private void AttachConnectorHandlers() {
            _connector.DataReceived -= OnDataReceived;
            _connector.ConnectedChanged -= OnConnectorConnectedChanged;
            _connector.DataReceived += OnDataReceived;
            _connector.ConnectedChanged += OnConnectorConnectedChanged;
        }

        /// <summary>
        /// Lowers DTR and RTS before closing. Exceptions are logged and not rethrown.
        /// </summary>
        private void CloseConnector() {
            try {
                _connector.DataReceived -= OnDataReceived;
                _connector.ConnectedChanged -= OnConnectorConnectedChanged;
                _connector.SetDTR(false);
                _connector.SetRTS(false);
                _connector.Close();
                _logger?.Debug(GetType(), $"Closed connector for {this}");

            } catch (Exception e) {
                _logger?.Error("Error Closing Connector " + e.Message, e);
            }

        }

        /// <summary>
        /// Needs at least two bytes: a header byte and a type byte. Info carries 3 id bytes
        /// (big-endian), a length byte and the payload; Connect uses 4 bytes after the type, of
        /// which the first 3 are the id; Disconnect carries 3 id bytes. A first byte that is not
        /// the header, or a type byte that is not recognised, causes one byte to be discarded
        /// before rescanning. An incomplete packet stops parsing and leaves its bytes for the next
        /// call.
        /// </summary>
        private void CheckForPacket() {
            lock (_inBuffer) {
                int id = 0;
                int idx = 0;

                List<byte> discarded = new List<byte>();

                while (_inBuffer.Count > 1) {
                    // Check for the package header.
                    idx = 0;
                    if (_inBuffer[idx++] == _packageHeaderStartValue) {
                        // Process the package type.
                        switch (_inBuffer[idx++]) {
                            case (int)WITPackageType.Info: // Info.
                                if (_inBuffer.Count >= idx + 4) {
                                    List<byte> x = _inBuffer.GetRange(idx, 4);
                                    // For example, E9, the Info type, then 12 34 56 02 AA BB gives
                                    // id 0x123456, len 2 and payload AA BB, and the first 8 bytes
                                    // are removed.
                                    id = (x[0] << 16) + (x[1] << 8) + x[2];
                                    int len = x[3];
                                    idx += 4;
                                    if (_inBuffer.Count >= idx + len) {
                                        byte[] payload = _inBuffer.GetRange(idx, len).ToArray();
                                        _inBuffer.RemoveRange(0, idx + len);
                                        HandleInfoPackage(id, payload);
                                        continue;
                                    }
                                }
                                // Returning here also skips the discarded-bytes log below.
                                return;

                            case (int)WITPackageType.Connect: // Connect.
                                if (_inBuffer.Count >= idx + 4) {
                                    List<byte> x = _inBuffer.GetRange(idx, 3);
                                    id = (x[0] << 16) + (x[1] << 8) + x[2];
                                    idx += 4;
                                    _inBuffer.RemoveRange(0, idx);
                                    HandleRemoteConnect(id);
                                    continue;
                                }
                                return;

                            case (int)WITPackageType.Disconnect: // Disconnect.
                                if (_inBuffer.Count >= idx + 3) {
                                    List<byte> x = _inBuffer.GetRange(idx, 3);
                                    id = (x[0] << 16) + (x[1] << 8) + x[2];
                                    idx += 3;
                                    _inBuffer.RemoveRange(0, idx);
                                    HandleRemoteDisconnect(id);
                                    continue;
                                }
                                return;
                        }
                    }

                    discarded.Add(_inBuffer[0]);
                    _inBuffer.RemoveAt(0);
                }
                if (discarded.Count > 0) {
                    _logger?.Debug(string.Format("{0} Thrown bytes {1} @ {2}", this, BitConverter.ToString(discarded.ToArray()), Encoding.ASCII.GetString(discarded.ToArray())));
                }
            }
        }

        /// <summary>
        /// An unknown id creates a remote and raises RemoteDeviceConnected; a known but closed
        /// remote is reopened without an event. Either way the pending disconnect key is removed,
        /// and that timer's callback then finds no key and does nothing.
        /// </summary>
        private void HandleInfoPackage(int id, byte[] payload) {
            if (Remotes.TryGetValue(id, out WitRemoteDeviceConnector remote)) {
                if (!remote.IsOpen) {
                    remote.SetConnected();
                }
            } else {
                remote = new WitRemoteDeviceConnector(id, this, _logger);
                Remotes.Add(id, remote);
                remote.SetConnected();
                RemoteDeviceConnected?.Invoke(this, new RemoteRadioEventArgs(remote, this));
            }
            _disconnectTimers.TryRemove(id, out var _);
            remote.SetData(payload);
        }


        /// <summary>
        /// Raises RemoteDeviceConnected on every Connect packet, including for a remote that
        /// already exists and is open.
        /// </summary>
        private void HandleRemoteConnect(int id) {
            if (!Remotes.TryGetValue(id, out WitRemoteDeviceConnector remote)) {
                remote = new WitRemoteDeviceConnector(id, this, _logger);
                Remotes.Add(id, remote);
            }
            _disconnectTimers.TryRemove(id, out var _);
            _logger?.Debug(GetType(), $"{this} Remote Connect: {id:X8}");


            remote.SetConnected();
            RemoteDeviceConnected?.Invoke(this, new RemoteRadioEventArgs(remote, this));
        }

        /// <summary>
        /// Delays the disconnect by 2 s with a one-shot timer and replaces any pending one. An Info
        /// or Connect packet for the id within that delay cancels it.
        /// </summary>
        private void HandleRemoteDisconnect(int id) {
            _disconnectTimers.TryRemove(id, out Timer timer);
            timer?.Dispose();
            _disconnectTimers[id] = new Timer(DisconnectTimerElapsed, id, 2000, -1);
        }

        private void DisconnectTimerElapsed(object state) {
            int id;
            if (state is int p) {
                id = p;
            } else {
                _logger?.Warning($"WIT disconnect timer did not receive the id of the remote trying to disconnect");
                return;
            }

            // A missing key means an Info or Connect packet cancelled this disconnect.
            if (!_disconnectTimers.TryRemove(id, out Timer timer)) {
                _logger?.Debug(GetType(), $"{this} {System.Reflection.MethodBase.GetCurrentMethod ().Name} {id:X8} has reconnected or sent information during disconnect delay, ignoring disconnect request");
                timer?.Dispose();
                return;
            }
            timer?.Dispose();

            if (!Remotes.TryGetValue(id, out WitRemoteDeviceConnector remote)) {
                _logger?.Debug(GetType(), $"{this} {System.Reflection.MethodBase.GetCurrentMethod ().Name} An attempt to disconnect remote {id:X8} was made, but it's not connected, ignoring disconnect request");
                return;
            }
            _logger?.Debug(GetType(), $"{this} {System.Reflection.MethodBase.GetCurrentMethod ().Name} Remote Disconnect: {id:X8}");

            remote.SetDisconnected();
            Remotes.Remove(id);
            RemoteDeviceDisconnected?.Invoke(this, new RemoteRadioEventArgs(remote, this));
        }

        /// <summary>
        /// Drops writes while in Control mode and returns 0 as the number of bytes written.
        /// </summary>
        internal uint WriteRemote(byte[] data) {
            if (_currentMode == CommMode.Control) {
                return 0;
            }
            return _connector.Write(data);
        }

        /// <summary>
        /// Connected subscribers are cleared before the remotes are dropped, and Disconnected
        /// subscribers are cleared after. Because Remotes is static, GetRemoteIds here covers every
        /// open remote in it, including those added by other instances. Remotes that are already
        /// closed stay in the dictionary.
        /// </summary>
        public void Dispose() {
            //Cannot Dispose remote a when it is connected to this, so will stop listening for this event
            RemoteDeviceConnected = null;

            //Close all the remote radios
            foreach (int i in GetRemoteIds()) {
                DisconnectRemoteDevice(i);
            }


            //Remove the event listeners ASAP
            RemoteDeviceDisconnected = null;

            //Closes the server radio
            if (_connector.IsOpen) {
                Close();
            }

            _connector?.Dispose();
            _connectionTimer?.Dispose();
        }

        public void SetDoi(List<int> dois) {
            //Empty
        }
    }
}
