/*
 * Carries news of a remote head joining or leaving. The constructor combines the connector and its
 * server into one RemoteDeviceInfo, and Id reads through to that info.
 */
using System;
using CallaRio.CameraController.Adapter.Connectors;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Adapter.Models;

namespace CallaRio.CameraController.Adapter.EventArguments
{
    public class RemoteRadioEventArgs : EventArgs
    {
        public RemoteRadioEventArgs(IRemoteDeviceConnector connector, IServerDevice server)
        {
            RemoteDeviceInfo = new RemoteDeviceInfo(connector, server);
        }

        public RemoteDeviceInfo RemoteDeviceInfo { get; }

        public int Id => RemoteDeviceInfo.Id;
    }
}
