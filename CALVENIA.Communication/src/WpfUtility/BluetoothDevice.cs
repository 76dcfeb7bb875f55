/*
 * Bluetooth list entry that adds an address, an offset-tool flag and an in-range flag to the
 * shared device fields.
 */
namespace CALVENIA.Communication.WpfUtility
{
    public class BluetoothDevice : WpfCommunicationDevice
    {
        public string Address { get; set; }
        public bool OffsetTool { get; set; }
        public bool InRange { get; set; }
    }
}
