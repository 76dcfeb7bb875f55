using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CallaRio.CameraController.Adapter.Connectors;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Adapter.Utility;

namespace CallaRio.CameraController.Adapter.Modules
{
    /// <summary>
    /// Sends one request at a time to a remote head and assembles its reply from the data blocks
    /// the connector delivers; a finished reply is handed to onPackage.
    /// </summary>
    public class ConnectorAdapter : IDisposable
    {
        private readonly IRemoteDeviceConnector _connector;
        private readonly Action<IPackageReceiveModel> _onPackage;
        private readonly object _sendLock = new object();
        private readonly object _bufferLock = new object();
        private readonly RemoteDeviceStatisticsHandler _statistics = new RemoteDeviceStatisticsHandler();
        private readonly List<byte> _buffer = new List<byte>();
        private IPackageHandler _pending;
        private IPackageReceiveModel _reply;
        private readonly ManualResetEventSlim _replied = new ManualResetEventSlim(false);

        public ConnectorAdapter(IRemoteDeviceConnector connector, Action<IPackageReceiveModel> onPackage)
        {
            _connector = connector;
            _onPackage = onPackage;
            _connector.NewDataBlock += OnNewDataBlock;
        }

        public IRemoteDeviceStatisticsHandler StatisticsHandler => _statistics;

        /// <summary>
        /// Writes the request and waits up to the handler's Timeout for a valid reply; false when
        /// nothing could be written or no valid reply came.
        /// </summary>
        public bool Send(IPackageHandler handler)
        {
            lock (_sendLock)
            {
                lock (_bufferLock)
                {
                    _buffer.Clear();
                    _reply = null;
                    _replied.Reset();
                    _pending = handler;
                }
                var data = handler.Send();
                if (_connector.Write(data) == 0)
                {
                    _pending = null;
                    return false;
                }
                _statistics.AddToSentPackageStatistic();
                bool replied = _replied.Wait(TimeSpan.FromMilliseconds(handler.Timeout));
                IPackageReceiveModel reply;
                lock (_bufferLock)
                {
                    _pending = null;
                    reply = _reply;
                }
                if (!replied || reply == null) return false;
                _statistics.AddToReceivedPackageStatistic();
                _onPackage(reply);
                return true;
            }
        }

        private void OnNewDataBlock(object sender, byte[] block)
        {
            lock (_bufferLock)
            {
                if (_pending == null || _replied.IsSet)
                {
                    _statistics.AddToThrownPackageStatistic();
                    return;
                }
                _buffer.AddRange(block);
                // Bytes that cannot start the awaited reply are thrown away.
                while (_buffer.Count > 0 && !_pending.ValidReturnOps.Contains(_buffer[0]))
                    _buffer.RemoveAt(0);
                if (_buffer.Count == 0) return;
                var data = _buffer.ToArray();
                if (!_pending.IsPackageComplete(data, out int length) || length <= 0) return;
                _reply = _pending.CreateReturnPackage(data.Take(length).ToArray());
                if (_reply == null)
                {
                    // A reply with a bad checksum is refused.
                    _statistics.AddToThrownPackageStatistic();
                    _buffer.Clear();
                    return;
                }
                _replied.Set();
            }
        }

        public void Dispose()
        {
            _connector.NewDataBlock -= OnNewDataBlock;
            _statistics.Dispose();
        }
    }
}
