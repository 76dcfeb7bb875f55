/*
 * A radio base that hosts remote heads. It raises events when a head joins or leaves, carrying
 * that head's connector, and when its channel changes. It reports its channel, slot count, config
 * id and remote ids, optionally including closed ones, and it can change channel, drop a remote,
 * or take a list of integers through SetDoi.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CallaRio.CameraController.Adapter.Connectors;
using CallaRio.CameraController.Adapter.EventArguments;
using CallaRio.CameraController.Adapter.Models;

namespace CallaRio.CameraController.Adapter.Interfaces
{
    public interface IServerDevice : IDisposable
    {
        event EventHandler<RemoteRadioEventArgs> RemoteDeviceConnected;
        event EventHandler<RemoteRadioEventArgs> RemoteDeviceDisconnected;
        event EventHandler<int> ServerChannelChanged;

        string Type { get; }
        FtdiServerDeviceId Id { get; }
        bool IsOpen();
        void Open();
        void Close();
        int GetChannel();
        int GetSlots();
        int GetConfigId();
        int[] GetRemoteIds(bool includeClosed = false);
        Task SetChannelAsync(int channel);
        void DisconnectRemoteDevice(int deviceId);
        void SetDoi(List<int> dois);
    }
}
