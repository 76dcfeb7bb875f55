// Stand-in for the FTDI D2XX driver's status codes (device, plain).
namespace CallaRio.CameraController.Adapter.Driver.Enums
{
    public enum FT_STATUS
    {
        FT_OK,
        FT_INVALID_HANDLE,
        FT_DEVICE_NOT_FOUND,
        FT_DEVICE_NOT_OPENED,
        FT_IO_ERROR,
        FT_INSUFFICIENT_RESOURCES,
        FT_INVALID_PARAMETER,
        FT_INVALID_BAUD_RATE,
        FT_OTHER_ERROR = 18
    }
}
