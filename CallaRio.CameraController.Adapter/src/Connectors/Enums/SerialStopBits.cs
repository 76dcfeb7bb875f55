/*
 * Serial stop-bit settings: one or two stop bits, values zero and one.
 */
namespace CallaRio.CameraController.Adapter.Connectors.Enums
{
    public enum SerialStopBits { BITS_1, BITS_2 }
}
