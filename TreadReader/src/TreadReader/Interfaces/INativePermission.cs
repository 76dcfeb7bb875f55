/*
 * Exposes one awaitable Bluetooth call for platform permission handling.
 */
using System.Threading.Tasks;

namespace TreadReader.Interfaces
{
    public interface INativePermission
    {
        Task Bluetooth();
    }
}
