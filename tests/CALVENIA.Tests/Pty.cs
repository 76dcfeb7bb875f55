using System;
using System.IO;
using System.Runtime.InteropServices;

namespace CALVENIA.Tests
{
    /// <summary>A pseudo-terminal pair: the program opens <see cref="PortName"/> as its serial port, the test talks on <see cref="Device"/>.
    /// Mono opens a pty as a serial port only with ptyline.so preloaded (.ci/run builds it).</summary>
    public sealed class Pty : IDisposable
    {
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);

        public string PortName { get; }
        public FileStream Device { get; }

        public Pty()
        {
            // Opened through FileStream: Mono's FileStream refuses a descriptor it did not open itself.
            Device = new FileStream("/dev/ptmx", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            int fd = (int)Device.SafeFileHandle.DangerousGetHandle();
            grantpt(fd);
            unlockpt(fd);
            PortName = Marshal.PtrToStringAnsi(ptsname(fd));
        }

        public void Dispose() => Device.Dispose();
    }
}
