/*
 * Whether a connector's link has just come up or just gone down.
 */
namespace CallaRio.CameraController.Adapter.Enums
{
    public enum ConnectedChangeType
    {
        Connected,
        Disconnected
    }
}
