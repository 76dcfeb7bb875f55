/*
 * Kinds of server device; Invalid is the zero and default value, so an unset field reads as
 * Invalid.
 */
namespace CallaRio.CameraController.Adapter.Enums
{
    public enum ServerDeviceType
    {
        Invalid,
        DNT,
        WIT,
        Simulator,
        BLE,
        Unknown,
        FTDI,
        Serial,
        Bluetooth,
        TracXLS,
        Cockpit,
        CAMERAWHEEL,
        PATHDISPLAY,
        LiveBoard,
        BSplit
    }
}
