/*
 * Gathers platform services: the BLE driver, a renderer, a root path, the IP address and Wi-Fi
 * SSID connection.
 */
namespace TreadReader.Interfaces
{
    public interface IPlatformHelpers
    {
        IDeviceCommunication GetBleDriver();
        IRenderBase Render();
        string RootPath { get; }
        string GetIP();
        string CurrentSSID { get; }
        bool Connect(string ssid, string password = null, bool requireInternet = false);
    }
}
