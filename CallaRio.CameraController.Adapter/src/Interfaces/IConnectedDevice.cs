/*
 * A device with an id whose radio channel can be changed asynchronously.
 */
using System.Threading.Tasks;

namespace CallaRio.CameraController.Adapter.Interfaces
{
    public interface IConnectedDevice
    {
        int Id { get; }

        Task ChangeChannel(int channel);
    }
}
