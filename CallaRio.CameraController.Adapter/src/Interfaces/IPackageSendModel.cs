/*
 * A request body that turns itself into bytes and states its required length.
 */
namespace CallaRio.CameraController.Adapter.Interfaces
{
    public interface IPackageSendModel
    {
        int RequiredSendLength();

        byte[] ToBytes();
    }
}
