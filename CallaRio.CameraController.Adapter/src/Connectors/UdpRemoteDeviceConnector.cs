/*
 * Presents a shared server connector as one per-device connector with its own Id: open, close,
 * write, read and byte counts pass straight through, and data pushed in through SetData is raised
 * as NewDataBlock. IsConnected is always true.
 */
using System;
using System.Text;
using CallaRio.CameraController.Adapter.CameraPackages.Enums;
using CallaRio.CameraController.Adapter.Enums;

namespace CallaRio.CameraController.Adapter.Connectors {
    public class UdpRemoteDeviceConnector : IRemoteDeviceConnector {
        private readonly IServerDeviceConnector _serverDeviceConnector;
        public UdpRemoteDeviceConnector(int id, IServerDeviceConnector serverDeviceConnector) {
            Id = id;
            _serverDeviceConnector = serverDeviceConnector;
        }

        /// <summary>
        /// Does not close the shared server connector; only Close does that.
        /// </summary>
        public void Dispose() {
        }

        public event EventHandler<byte[]> NewDataBlock;
        public event EventHandler<ConnectedChangeType> ConnectedChanged;

        public bool IsOpen => _serverDeviceConnector.IsOpen;

        public PackageType ReturnPackageType { get; private set; }
        
        public bool Open() {
            return _serverDeviceConnector.Open();
        }

        public void Close() {
            _serverDeviceConnector.Close();
        }

        public uint Write(string data) {
            // ASCII encoding turns each non-ASCII character into '?'.
            var b = Encoding.ASCII.GetBytes(data);
            return Write(b);
        }

        public uint Write(byte[] data) {
            // The first byte of each outgoing packet is kept as the type expected in reply; an
            // empty array throws here before anything is sent.
            ReturnPackageType = (PackageType)data[0];
            return _serverDeviceConnector.Write(data);
        }

        public uint Read(ref string data, uint numOfBytes) {
            return _serverDeviceConnector.Read(ref data, numOfBytes);
        }

        public uint Read(ref byte[] data, uint numOfBytes) {
            return _serverDeviceConnector.Read(ref data, numOfBytes);
        }

        public uint AvailableRxBytes() {
            return _serverDeviceConnector.AvailableRxBytes();
        }

        public int Id { get; }

        public void SetData(byte[] d) {
            // The block is handed to NewDataBlock subscribers unchanged, if any.
            NewDataBlock?.Invoke(this, d);
        }

        public void SetConnected() {
        }

        public void SetDisconnected() {
        }

        public bool IsConnected => true;
        
        public bool IsServerOpen => IsOpen;
    }
}
