/*
 * One request and its reply: Send gives the bytes to write, and the other methods judge and decode
 * the received bytes.
 */
using System.Collections.Generic;

namespace CallaRio.CameraController.Adapter.Interfaces
{
    public interface IPackageHandler
    {
        long Timeout { get; set; }
        byte Op { get; }
        IList<byte> ValidReturnOps { get; }
        byte[] Send();
        IPackageReceiveModel CreateReturnPackage(byte[] data);
        bool IsPackageComplete(byte[] data, out int length);
    }
}
