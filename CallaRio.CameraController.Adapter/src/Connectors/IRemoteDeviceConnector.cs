namespace CallaRio.CameraController.Adapter.Connectors
{
    /// <summary>
    /// One remote head reached through a server; the server hands its data in with SetData.
    /// </summary>
    public interface IRemoteDeviceConnector : IConnector
    {
        int Id { get; }
        bool IsConnected { get; }
        bool IsServerOpen { get; }
        void SetData(byte[] d);
        void SetConnected();
        void SetDisconnected();
    }
}
