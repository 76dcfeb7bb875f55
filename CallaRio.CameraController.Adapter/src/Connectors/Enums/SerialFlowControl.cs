/*
 * Serial flow-control modes: none, hardware RTS/CTS or DTR/DSR, or software XON/XOFF.
 */
namespace CallaRio.CameraController.Adapter.Connectors.Enums
{
    public enum SerialFlowControl { NONE, RTS_CTS, DTR_DSR, XON_XOFF }
}
