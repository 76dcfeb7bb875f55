/*
 * Tears down what connecting set up: the notify handler and the device's connection-status handler
 * are unsubscribed, then the service is disposed and it and both characteristic fields are set to
 * null.
 */
namespace CALVENIA.BLECommunication
{
    public partial class NordicUart
    {
        /// <summary>
        /// Drops the subscriptions ConnectAsync made and releases the service.
        /// </summary>
        public void Dispose()
        {
            if (_nusReadCharacteristic != null)
                _nusReadCharacteristic.ValueChanged -= ReadNotify;

            if (_jBleDevice != null)
                _jBleDevice.ConnectionStatusChanged -= Device_ConnectionStatusChanged;

            _nusService?.Dispose();
            _nusService = null;
            _nusReadCharacteristic = null;
            _nusWriteCharacteristic = null;
        }
    }
}
