/*
 * A decoded reply with its opcode and its sent and received time stamps.
 */
namespace CallaRio.CameraController.Adapter.Interfaces
{
    public interface IPackageReceiveModel
    {
        int Op { get; }
        long TimeStampReceived { get; set; }
        long TimeStampSent { get; set; }
    }
}
