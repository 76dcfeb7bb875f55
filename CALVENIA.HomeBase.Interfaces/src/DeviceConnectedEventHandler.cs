/*
 * Delegate signature for the DeviceConnected event, carrying ConnectionArgs.
 */
using CALVENIA.Math;
using CALVENIA.Communication.BluetoothCommunication;
namespace CALVENIA.HomeBase.Interfaces
{
    public delegate void DeviceConnectedEventHandler(object sender, ConnectionArgs e);
}
