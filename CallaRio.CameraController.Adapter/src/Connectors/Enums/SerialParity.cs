/*
 * Serial parity modes, numbered zero to four in declaration order.
 */
namespace CallaRio.CameraController.Adapter.Connectors.Enums
{
    public enum SerialParity { NONE, ODD, EVEN, MARK, SPACE }
}
