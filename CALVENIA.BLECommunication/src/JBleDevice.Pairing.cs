using Windows.Devices.Enumeration;

namespace CALVENIA.BLECommunication
{
    public partial class JBleDevice
    {
        /// <summary>
        /// Answers the pairing request CheckPairing starts; no PIN is held anywhere, so the request is
        /// accepted as it is asked.
        /// </summary>
        private void Custom_PairingRequested(DeviceInformationCustomPairing sender, DevicePairingRequestedEventArgs args)
        {
            args.Accept();
        }
    }
}
