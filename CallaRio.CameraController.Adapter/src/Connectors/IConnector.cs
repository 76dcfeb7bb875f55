/*
 * Declares a two-way byte link that can be opened, closed and written as text or bytes, reports
 * incoming data blocks and connect changes through events, and is disposable.
 */
using System;
using CallaRio.CameraController.Adapter.Enums;

namespace CallaRio.CameraController.Adapter.Connectors
{
    public interface IConnector : IDisposable
    {
        event EventHandler<byte[]> NewDataBlock;
        event EventHandler<ConnectedChangeType> ConnectedChanged;

        bool IsOpen { get; }
        bool Open();
        void Close();
        uint Write(string data);
        uint Write(byte[] data);
        uint Read(ref string data, uint numOfBytes);
        uint Read(ref byte[] data, uint numOfBytes);
        uint AvailableRxBytes();
    }
}
