/*
 * Drives a serial radio modem through an IServerDeviceConnector. It sets up the serial link, reads
 * the modem's channel and 24-bit id, and splits the incoming byte stream into frames: parameter
 * replies, data from remotes and remote announcements. Open starts a timer that reopens a closed
 * connector and drops remotes that have gone quiet. Each Connected event from the connector runs
 * OpenConnector, which configures the line, reads the config, moves the modem off the service
 * channel and raises ServerChannelChanged. Parameter queries write a command and then wait on the
 * shared _dntResponseTask, which CheckForPacket completes when the reply frame arrives. Remotes is
 * a static dictionary shared by every instance and guarded by the static _remotesLock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NORVEDEX.Logging.Core;
using CallaRio.CameraController.Adapter.Connectors;
using CallaRio.CameraController.Adapter.Connectors.Enums;
using CallaRio.CameraController.Adapter.EventArguments;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.Modules
{
  public class DNTServerDevice : IServerDevice, IDisposable
  {
    /// <summary>
    /// Instance counter: each constructor takes the current value as _instance and then increments
    /// it, so the first instance is #0.
    /// </summary>
    private static int _nrOfDNTModules = 0;
    private readonly int _instance;
    /// <summary>
    /// Created with no schedule; Open starts it and Close stops it.
    /// </summary>
    private readonly Timer _connectionTimer;

    private struct Config
    {
      public int Channel;
      /// <summary>
      /// Packs three bytes into a 24-bit id. Example: setting 0x123456 stores idl=0x56, idm=0x34,
      /// idh=0x12, and the getter rebuilds 0x123456. The byte casts drop any bits above bit 23.
      /// </summary>
      public int id
      {
        get { return (idh << 16) + (idm << 8) + idl; }
        set
        {
          idl = (byte)(value);
          idm = (byte)(value >> 8);
          idh = (byte)(value >> 16);
        }
      }
      public int idl;
      public int idm;
      public int idh;
    }
    /// <summary>
    /// A struct field, so assignments such as _config.Channel = ... change this instance's copy in
    /// place.
    /// </summary>
    private Config _config;

    /// <summary>
    /// Describes a modem register by bank, offset and size in bytes; Value is either the value read
    /// back or the value to write.
    /// </summary>
    private struct DNTParameter
    {
      public byte Bank;
      public byte Offset;
      public byte Size;
      public int Value;

      public byte[] GetData8()
      {
        // Get frame: 0xFB start byte, a length byte that counts the type byte plus the payload (4
        // = 1 + 3), type byte 0x03, then a 3-byte payload. CheckForPacket parses replies using the
        // same layout.
        return new byte[] { 0xFB, 0x04, 0x03, Offset, Bank, Size };
      }

      public byte[] SetData8()
      {
        // Set frame, laid out like the get frame with one extra payload byte. Only the low byte of
        // Value is sent, so only single-byte parameters can be written this way.
        return new byte[] { 0xFB, 0x05, 0x04, Offset, Bank, Size, (byte)Value };
      }

      public override string ToString()
      {
        return "Bank:" + Bank.ToString() + " Offset:" + Offset.ToString() + " Size:" + Size + " Value:" + Value.ToString();
      }
    }

    /// <summary>
    /// Not readonly because SetChannelAsync stores the requested channel in its Value before
    /// writing it.
    /// </summary>
    private DNTParameter _dntChannelParameter = new DNTParameter { Bank = 0, Offset = 48, Size = 1 };
    /// <summary>
    /// Three-byte register that OpenConnector reads into _config.id.
    /// </summary>
    private readonly DNTParameter _dntIdParameter = new DNTParameter { Bank = 2, Offset = 0, Size = 3 };


    /// <summary>
    /// Created by WaitForResponseAsync and completed by CheckForPacket when a GetRadioNum or
    /// SetEepromReply frame arrives. It is set back to null after a response or a timeout, so a
    /// reply that arrives while it is null is dropped by the ?. calls.
    /// </summary>
    private TaskCompletionSource<DNTParameter> _dntResponseTask;

    private readonly IServerDeviceConnector _connector;
    private readonly ILogger _logger;
    /// <summary>
    /// Holds received bytes until a whole frame is present. It is only touched under _bufferLock.
    /// </summary>
    private readonly List<byte> _inBuffer = new List<byte>();
    private readonly object _bufferLock = new object();
    /// <summary>
    /// Static because Remotes is static, so every instance must lock on the same object.
    /// </summary>
    private static readonly object _remotesLock = new object();
    private readonly string _instanceId;
    /// <summary>
    /// Stops a second Connected event from starting OpenConnector while a run is already in
    /// progress.
    /// </summary>
    private bool _isOpenConnectorRunning = false;

    /// <summary>
    /// OpenConnector moves a modem found on channel 62 to channel 59.
    /// </summary>
    private static readonly int ServiceChannel = 62;
    private static readonly int DefaultChannel = 59;

    /// <summary>
    /// Keyed by the remote's 24-bit device id. Entries are added by announce frames in
    /// CheckForPacket and removed by DisconnectRemoteDevice or the timer.
    /// </summary>
    public static IDictionary<int, DntRemoteDeviceConnector> Remotes { get; protected set; } = new Dictionary<int, DntRemoteDeviceConnector>();

    public DNTServerDevice(IServerDeviceConnector connector, NORVEDEX.Logging.Core.ILogger logger)
    {
      _connectionTimer = new Timer(ConnectionTimer_CallBack);

      _connector = connector;

      _instance = _nrOfDNTModules++;
      _logger = logger;
      // Six hex characters taken from a new GUID, used in log lines to tell instances apart.
      _instanceId = Guid.NewGuid().ToString("N").Substring(0, 6);

      _logger?.Information($"Created {this}");

      _connector.DataReceived += OnDataReceived;
      _connector.ConnectedChanged += OnConnectorConnectedChanged;

      // A connector that is already open is closed and reopened after the handlers are attached,
      // so the open happens with this instance subscribed.
      if (_connector.IsOpen)
      {
        _connector.Close();
        _connector.Open();
      }
    }

    public Models.FtdiServerDeviceId Id => _connector.Id;

    public override string ToString() => $"[{nameof(DNTServerDevice)} > ConfigId:{GetConfigId():X8} Instance:{_instanceId}(#{_instance}) Identity:{this.Id}]";

    /// <summary>
    /// async void event handler. It reacts only to Connected and only when no OpenConnector run is
    /// active. The buffer is cleared first so leftover bytes from before the reconnect cannot
    /// misalign frame parsing.
    /// </summary>
    private async void OnConnectorConnectedChanged(object sender, ConnectedChangeType e)
    {
      _logger?.Information($"ConnectorConnectedChanged {this} - {e}");

      if (e == ConnectedChangeType.Connected && !_isOpenConnectorRunning)
      {
        lock (_bufferLock)
        {
          _inBuffer.Clear();
        }
        await OpenConnector();
      }
    }

    public event EventHandler<RemoteRadioEventArgs> RemoteDeviceConnected;
    public event EventHandler<RemoteRadioEventArgs> RemoteDeviceDisconnected;

    public event EventHandler<int> ServerChannelChanged;

    public string Type
    {
      get
      {
        return "DNT";
      }
    }

    public bool IsOpen()
    {
      return _connector.IsOpen;
    }

    public void Open()
    {
      _logger?.Debug(GetType(), $"Open {this}");
      // Does not open the connector itself: the timer first fires after 4000 ms and then every
      // 1000 ms, and its callback opens the connector.
      _connectionTimer.Change(4000, 1000);
    }

    public void Close()
    {
      _logger?.Debug(GetType(), $"Trying to close {this}, initiated");

      // The timer is stopped before the connector is closed so its callback cannot reopen the
      // connector.
      _connectionTimer.Change(-1, -1);

      CloseConnector();

      _logger?.Debug(GetType(), $"Trying to close {this}, completed");
    }

    /// <summary>
    /// An unknown id is ignored. The RemoteDeviceDisconnected event is raised while _remotesLock is
    /// still held.
    /// </summary>
    public void DisconnectRemoteDevice(int id)
    {
      lock (_remotesLock)
      {
        if (Remotes.TryGetValue(id, out var device))
        {
          _logger?.Debug(GetType(), $"{this} Remote Disconnect: {id:X8}");
          device.SetDisconnected();
          Remotes.Remove(device.Id);
          RemoteDeviceDisconnected?.Invoke(this, new RemoteRadioEventArgs(device, this));
        }
      }
    }

    /// <summary>
    /// The channel last read from the modem; ApplyChannelAsync sets it to 0 when the read-back
    /// fails.
    /// </summary>
    public int GetChannel() => _config.Channel;

    public int GetSlots() => 0;

    public int GetConfigId() => _config.id;

    /// <summary>
    /// Accepts 0 through 63. ApplyChannelAsync catches its own failures, so the only exception this
    /// method throws is for an out-of-range channel.
    /// </summary>
    public async Task SetChannelAsync(int channel)
    {
      if (channel >= 0 && channel < 64)
      {
        _logger?.Information($"{this} Channel = {channel}");

        _dntChannelParameter.Value = (byte)channel;

        await ApplyChannelAsync();
      }
      else
      {
        throw new ArgumentOutOfRangeException("DNTServerDevice Channel need to be between 0-64");
      }
    }

    /// <summary>
    /// Without IncludeClosed, only remotes whose IsOpen is true are returned.
    /// </summary>
    public int[] GetRemoteIds(bool IncludeClosed = false)
    {
      lock (_remotesLock)
      {
        // Sized to all remotes, then trimmed to the IDs actually written.
        int[] ids = new int[Remotes.Count];
        int i = 0;
        foreach (var remote in Remotes.Values.Where(c => c.IsOpen || IncludeClosed))
        {
          ids[i] = remote.Id;
          i++;
        }
        Array.Resize(ref ids, i);
        return ids;
      }
    }

    internal uint WriteRemote(byte[] data) => _connector.Write(data);

    /// <summary>
    /// Runs on a timer thread once per second. If the connector is closed, handlers are reattached
    /// and an open is tried; when that fails, every open remote is disconnected and the tick ends.
    /// </summary>
    private void ConnectionTimer_CallBack(object state)
    {
      if (!_connector.IsOpen)
      {
        AttachConnectorHandlers();
        if (!_connector.Open())
        {
          _logger?.Error(GetType(), "ConnectionTimer_CallBack connector is closed and cannot be opened");
          foreach (var id in GetRemoteIds(false))
          {
            DisconnectRemoteDevice(id);
          }
          return;
        }
      }

      lock (_remotesLock)
      {
        // Drops open remotes whose last keep-alive is more than 4000 ms old. ToList copies the
        // matches first, so the loop can remove entries from the dictionary while it runs.
        foreach (var remote in Remotes.Where(connector => connector.Value.IsOpen).Where(connector => connector.Value.MsSinceKeepAlive > 4000).ToList())
        {
          remote.Value.SetDisconnected();

          _logger?.Debug(GetType(), $"Disconnecting remote  {remote.Value.Id:X8} from {nameof(ConnectionTimer_CallBack)}");
          
          Remotes.Remove(remote.Value.Id);

          RemoteDeviceDisconnected?.Invoke(this, new RemoteRadioEventArgs(remote.Value, this));

        }
      }
    }

    /// <summary>
    /// Reads every available byte, whatever num says, and parses under _bufferLock. Exceptions are
    /// logged and not rethrown, because this runs as an event handler.
    /// </summary>
    private void OnDataReceived(object sender, int num)
    {
      try
      {
        var inBuffer = new byte[] { };

        _connector.Read(ref inBuffer, _connector.AvailableRxBytes());

        lock (_bufferLock)
        {
          _inBuffer.AddRange(inBuffer);
          CheckForPacket();
        }
      }
      catch (Exception exception)
      {
        _logger?.Error($"{this} {nameof(OnDataReceived)}" + $" Error:  = {exception.Message}", exception);
      }
    }

    /// <summary>
    /// Writes the channel, waits 500 ms and reads it back (the read-back is only logged), sends the
    /// store frame, then waits another 500 ms. Errors are logged, not thrown.
    /// </summary>
    private async Task ApplyChannelAsync()
    {
      try
      {
        _logger?.Debug(GetType(), $"{this} {nameof(ApplyChannelAsync)}: from channel {_config.Channel}, to channel {_dntChannelParameter.Value}");

        await SetModemParameterAsync(_dntChannelParameter);

        await Task.Delay(TimeSpan.FromMilliseconds(500));

        var currentChannel = await GetModemParameterAsync(_dntChannelParameter);

        _logger?.Debug(GetType(), $"{this} {nameof(ApplyChannelAsync)}: current channel {currentChannel}");

        // To save changes to non-volatile
        StoreModemParameter();
        _logger?.Debug(GetType(), $"{this} Store Config");

        await Task.Delay(TimeSpan.FromMilliseconds(500));
      }
      catch (Exception ex)
      {
        _logger?.Error($"{this} {nameof(ApplyChannelAsync)} Failed apply channel {_dntChannelParameter.Value}: {ex.Message}", ex);
      }
      finally
      {
        // Runs even when the write failed. It re-reads the real channel, raises
        // ServerChannelChanged only when the value differs from before, and falls back to channel
        // 0 with no event when the read fails.
        try
        {
          var previousConfig = _config.Channel;
          _config.Channel = await GetModemParameterAsync(_dntChannelParameter);
          if(previousConfig != _config.Channel)
          {
            RaiseChannelChanged();
          }
        }
        catch (Exception ex)
        {
          _config.Channel = 0;
          _logger?.Error($"{this} {nameof(ApplyChannelAsync)} Failed read channel {_dntChannelParameter.Value}: {ex.Message}", ex);
        }
      }
    }

    private void RaiseChannelChanged()
    {
      ServerChannelChanged?.Invoke(this, _config.Channel);
    }

    private void StoreModemParameter()
    {
      // Written without waiting for a reply, so whatever the modem answers is handled by
      // CheckForPacket like any other frame.
      var command = new byte[] { 0xFB, 0x05, 0x04, 0x01, 0xFF, 0x01, 0xD2 }; //save0-1
      _connector.Write(command);
    }

    private async Task<int> GetModemParameterAsync(DNTParameter parameter)
    {
      try
      {
        var value = await ModemQueryAsync(parameter.GetData8());
        _logger?.Debug(GetType(), $"{nameof(GetModemParameterAsync)}: {value}");
        return value;
      }
      catch (TimeoutException)
      {
        _logger?.Debug(GetType(), $"{nameof(GetModemParameterAsync)}: Timeout (invalid operation)");
        throw;
      }
    }

    /// <summary>
    /// A SetEepromReply completes the wait with a default DNTParameter, so this returns 0 on
    /// success.
    /// </summary>
    private async Task<int> SetModemParameterAsync(DNTParameter parameter)
    {
      try
      {
        var value = await ModemQueryAsync(parameter.SetData8());
        _logger?.Debug(GetType(), $"{nameof(SetModemParameterAsync)}: {value}");
        return value;
      }
      catch (TimeoutException)
      {
        _logger?.Debug(GetType(), $"{nameof(SetModemParameterAsync)}: Timeout (invalid operation)");
        throw;
      }
    }

    /// <summary>
    /// Waits up to 2 s for an earlier query to finish, then writes and waits up to 15 s for the
    /// reply. If the earlier query is still pending after 2 s, WaitForResponseAsync replaces its
    /// completion source.
    /// </summary>
    private async Task<int> ModemQueryAsync(byte[] query)
    {
      await WaitForPreviousTaskToComplete(TimeSpan.FromMilliseconds(2000));
      _connector.Write(query);
      return await WaitForResponseAsync(TimeSpan.FromMilliseconds(15000));
    }

    /// <summary>
    /// Polls every 10 ms. It returns true once the task has completed, and false when the task is
    /// null or the token cancels; the cancellation shows up as TaskCanceledException from
    /// Task.Delay.
    /// </summary>
    private async Task<bool> WaitForTaskToFinish(IAsyncResult task, CancellationToken token)
    {
      try
      {
        while (task != null && !task.IsCompleted)
          await Task.Delay(TimeSpan.FromMilliseconds(10), token);
        return task != null && task.IsCompleted;

      }
      catch (TaskCanceledException)
      {
        _logger?.Debug(GetType(), "WaitForTaskToFinish timed out.");
        return false;
      }
    }

    /// <summary>
    /// Returns the Value of the DNTParameter that CheckForPacket supplies. On timeout it clears
    /// _dntResponseTask and throws TimeoutException, which the Get and Set methods pass on.
    /// </summary>
    private async Task<int> WaitForResponseAsync(TimeSpan timeout)
    {
      var timeStart = DateTime.Now;
      _dntResponseTask = new TaskCompletionSource<DNTParameter>();
      CancellationTokenSource cancelSource = new CancellationTokenSource(timeout);
      CancellationToken cancellationToken = cancelSource.Token;
      if (await WaitForTaskToFinish(_dntResponseTask?.Task, cancellationToken))
      {
        var response = await _dntResponseTask.Task;
        _logger?.Debug(GetType(), $"{this} Got response object {response}");
        _dntResponseTask = null;
        return response.Value;
      }

      var runningmilli = (DateTime.Now - timeStart).TotalMilliseconds;
      _logger?.Debug(GetType(), $"Timeout after elapsed millis: {runningmilli}");

      _dntResponseTask = null;
      throw new TimeoutException($"Waiting for DNT Parameter ");
    }

    /// <summary>
    /// The result is ignored; this returns at once when no query is pending.
    /// </summary>
    private async Task WaitForPreviousTaskToComplete(TimeSpan timeout)
    {
      var cancelSource = new CancellationTokenSource(timeout);
      var cancellationToken = cancelSource.Token;
      await WaitForTaskToFinish(_dntResponseTask?.Task, cancellationToken);
    }

    private async Task GoToSleepAsync(int timeoutMs)
    {
      // Only waits; nothing is sent to the modem.
      await Task.Delay(timeoutMs);
    }

    /// <summary>
    /// Raises DTR and RTS, then checks CTS and DCD every 100 ms until both are true. The elapsed
    /// time is checked after each delay, so a 1000 ms timeout allows about ten checks before
    /// TimeoutException.
    /// </summary>
    private async Task GoToWakeAsync(int timeout)
    {
      Stopwatch time = new Stopwatch();

      _connector.SetDTR(true);
      _connector.SetRTS(true);
      time.Start();
      while (!_connector.CTS || !_connector.DCD)
      {
        await Task.Delay(100);
        if (time.ElapsedMilliseconds > timeout)
          throw new TimeoutException("Timeout Error Going to Wake");
      }
    }

    /// <summary>
    /// Makes up to three attempts. A failed attempt closes the connector, which also detaches the
    /// handlers, and the next attempt starts over. After three failures the method stops with only
    /// the error log entries.
    /// </summary>
    private async Task OpenConnector()
    {
      _isOpenConnectorRunning = true;

      var count = 0;
      

        while (count < 3)
        {
          try
          {
            _logger?.Debug(GetType(), $"{this} Opening Connector");

            // Needed on retries, because CloseConnector in the catch block removed both handlers.
            AttachConnectorHandlers();

            if (!_connector.IsOpen)
            {
              if (!_connector.Open())
                throw new Exception("Could not open the connector");
            }

            await GoToSleepAsync(1000);

            // 230400 baud, 8 data bits, no parity, 1 stop bit, RTS/CTS flow control.
            _connector.SetBaudRate(230400);
            _connector.SetCharacteristics(SerialParity.NONE, SerialStopBits.BITS_1, SerialWordLength.BITS_8);
            _connector.SetFlowControl(SerialFlowControl.RTS_CTS, 0, 0);

            await GoToSleepAsync(1000);

            await GoToWakeAsync(1000);

            if (_connector.IsOpen)
            {
              await Task.Delay(100);

              _logger?.Debug(GetType(), $"{this} Connector Open");
              // Each read goes through ModemQueryAsync; a timeout throws into the catch block and
              // counts as a failed attempt.
              _config.Channel = await GetModemParameterAsync(_dntChannelParameter);
              var id = await GetModemParameterAsync(_dntIdParameter);
              _config.id = id;

              if (_config.Channel == ServiceChannel)
              {
                _logger?.Debug(GetType(), $"{this} is in Service Channel, Channel changing to {DefaultChannel}...");
                // SetChannelAsync updates _config.Channel and may raise ServerChannelChanged
                // itself; the event at the end is still raised regardless.
                await SetChannelAsync(DefaultChannel);
              }

              await GoToSleepAsync(1000);

              await GoToWakeAsync(1000);

              RaiseChannelChanged();
            }

            // Also reached when the connector reports closed after waking; in that case no config
            // is read.
            break;
          }
          catch (Exception e)
          {
            _logger?.Error($"{this}: error opening connector, {e.Message}", e);
            CloseConnector();
            count++;
          }
        }

      // Cleared even after three failed attempts, so a later Connected event can try again.
      _isOpenConnectorRunning = false;
    }

    /// <summary>
    /// Subscribes OnConnectorConnectedChanged and OnDataReceived to the connector once, whether or
    /// not they were subscribed before.
    /// </summary>
    private void AttachConnectorHandlers()
    {
      _connector.ConnectedChanged -= OnConnectorConnectedChanged;
      _connector.DataReceived -= OnDataReceived;
      _connector.ConnectedChanged += OnConnectorConnectedChanged;
      _connector.DataReceived += OnDataReceived;
    }

    private void CloseConnector()
    {
      try
      {
        // Handlers are removed before the port is closed. The timer callback or OpenConnector
        // attaches them again.
        _connector.ConnectedChanged -= OnConnectorConnectedChanged;
        _connector.DataReceived -= OnDataReceived;

        _connector.SetDTR(false);
        _connector.SetRTS(false);
        _connector.Close();

        _logger?.Debug(GetType(), $"Closed connector for {this}");
      }
      catch (Exception e)
      {
        _logger?.Error($"Error Closing Connector " + e.Message, e);
      }
    }

    /// <summary>
    /// Frame layout: 0xFB, a length byte L, a type byte, then L-1 payload bytes, so L+2 bytes in
    /// all. Any byte other than 0xFB at the front is dropped one at a time until a frame start is
    /// found.
    /// </summary>
    private void CheckForPacket()
    {
      while (_inBuffer.Count > 2)
      {
        if (_inBuffer[0] == 0xFB)
        {
          if (_inBuffer.Count > 2)
          {
            var length = _inBuffer[1] - 1;
            // A length byte of 0 cannot hold the type byte; only the 0xFB is dropped, and the scan
            // starts again from the next byte.
            if (length < 0)
            {
              _logger?.Error($"{this}  Protocol Error, Unexpected Length {_inBuffer[1]:x}");
              _inBuffer.RemoveAt(0);
              continue;
            }
            var header = _inBuffer.GetRange(0, 3);
            
            // Stops when the whole frame has not arrived yet. Example: L=7 needs 9 bytes, so with
            // 8 buffered it waits for the next OnDataReceived.
            if (_inBuffer.Count <= length + 2) break;
            
            var payload = _inBuffer.GetRange(3, length);
            _inBuffer.RemoveRange(0, length + 3);
            
            switch ((DntMessage)header[2])
            {
              case DntMessage.GetRadioNum:
                // payload[2] is the register size and decides how many value bytes follow, read
                // little-endian. Example: size 3 with value bytes 0x56, 0x34, 0x12 gives 0x123456.
                switch (payload[2])
                {
                  
                  case 1:
                    {
                      _dntResponseTask?.SetResult(new DNTParameter
                      {
                        Bank = payload[0],
                        Offset = payload[1],
                        Size = payload[2],
                        Value = payload[3]
                      });
                    }
                    break;
                  case 2:
                    {
                      _dntResponseTask?.SetResult(new DNTParameter
                      {
                        Bank = payload[0],
                        Offset = payload[1],
                        Size = payload[2],
                        Value = payload[3] + (payload[4]<<8)
                      });
                    }
                    break;
                  case 3:
                    {
                      _dntResponseTask?.SetResult(new DNTParameter
                      {
                        Bank = payload[0],
                        Offset = payload[1],
                        Size = payload[2],
                        Value = payload[3] + (payload[4]<<8) + (payload[5]<<16)
                      });
                    }
                    break;
                  default:
                    _logger?.Warning($"{this} package ({(DntMessage)header[2]}) not handled");
                    break;
                }
                break;
              case DntMessage.SetEepromReply:
                _dntResponseTask?.SetResult(new DNTParameter());
                break;
              
              
              // The device id is read little-endian from payload[0..2], payload[3] is skipped, and
              // the remote's data starts at index 4. Data from ids not in Remotes is dropped,
              // because only announce frames add remotes.
              case DntMessage.RxDataReply:
                {
                  var deviceId = (payload[2] << 16) + (payload[1] << 8) + payload[0];

                  var radioPayload = payload.GetRange(4, payload.Count - 4);

                  lock (_remotesLock)
                  {
                    if (Remotes.TryGetValue(deviceId, out var remote))
                    {
                      if (!remote.IsOpen)
                        remote.SetConnected();
                      remote.KeepAlive();
                      remote.SetData(radioPayload.ToArray());
                    }
                  }
                  break;
                }
              
              case DntMessage.AnnounceOrError:
                if (payload[0] == (byte)DntAnnounceStatus.Announce || payload[0] == (byte)DntAnnounceStatus.AnnounceNoNetwork)
                {
                  // Here the id is at payload[1..3], after the status byte.
                  var deviceId = (payload[3] << 16) + (payload[2] << 8) + payload[1];

                  bool remoteWasOpen = false;
                  DntRemoteDeviceConnector remote;
                  lock (_remotesLock)
                  {
                    if (Remotes.TryGetValue(deviceId, out remote))
                    {
                      remoteWasOpen = remote.IsOpen;
                    }
                    else
                    {
                      remote = new DntRemoteDeviceConnector(deviceId, this, _logger);
                      Remotes.Add(deviceId, remote);
                    }
                  }

                  // Runs outside the lock and refreshes the keep-alive for both new and known
                  // remotes, so the timer keeps them.
                  remote.KeepAlive();

                  // Moves on to the next frame in the outer loop, so an already open remote does
                  // not raise RemoteDeviceConnected again.
                  if (remoteWasOpen) continue;

                  // The event is raised before SetConnected and outside _remotesLock.
                  RemoteDeviceConnected?.Invoke(this, new RemoteRadioEventArgs(remote, this));
                  remote.SetConnected();
                  _logger?.Debug(GetType(), $"{this} Remote Connect: {deviceId:X8}");

                }
                else
                {
                  _logger?.Warning($"{this} received {DntMessage.AnnounceOrError} package but with unexpected DntAnnounceStatus {(DntAnnounceStatus)payload[0]}, package ignored");
                }
                break;
              case DntMessage.TxDataReply:
                _logger?.Debug(GetType(), $"{this} received {DntMessage.TxDataReply} package (transmit acc)");
                break;
              
              default:
                _logger?.Warning($"{this} package ({(DntMessage)header[2]}) not handled");
                break;
            }
          }
        }
        else
        {
          _logger?.Error($"{this}  Protocol Error, Unexpected Byte {_inBuffer[0]:x}");
          _inBuffer.RemoveAt(0);
        }
      }
    }
    /// <summary>
    /// Disposes the timer, closes the port if it is open and disposes the connector.
    /// RemoteDeviceConnected is cleared first, but RemoteDeviceDisconnected is cleared only after
    /// the remaining open remotes are disconnected, so its subscribers still get those events.
    /// </summary>
    public void Dispose()
    {
      _connectionTimer?.Dispose();
      if (_connector.IsOpen)
      {
        Close();
      }
      _connector?.Dispose();

      RemoteDeviceConnected = null;
      foreach (var id in GetRemoteIds(false))
      {
        DisconnectRemoteDevice(id);
      }
      RemoteDeviceDisconnected = null;
    }

    public void SetDoi(List<int> dois)
    {
    }
  }
}
