/*
 * Delegate signature for the DeviceDisconnected event, carrying ConnectionArgs.
 */
using CALVENIA.Communication.BluetoothCommunication;
using CALVENIA.Math;
namespace CALVENIA.HomeBase.Interfaces
{
    public delegate void DeviceDisonnectedEventHandler(object sender, ConnectionArgs e);
}
