using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace CALVENIA.Tests
{
    /// <summary>A pseudo-terminal pair: the program opens <see cref="PortName"/> as its serial port, the test talks on <see cref="Device"/>.
    /// Mono opens a pty as a serial port only with ptyline.so preloaded (.ci/run builds it).</summary>
    public sealed class Pty : IDisposable
    {
        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);

        public string PortName { get; }
        public FileStream Device { get; }

        public Pty()
        {
            int fd = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
            grantpt(fd);
            unlockpt(fd);
            PortName = Marshal.PtrToStringAnsi(ptsname(fd));
            Device = new FileStream(new SafeFileHandle((IntPtr)fd, true), FileAccess.ReadWrite, 1);
        }

        public void Dispose() => Device.Dispose();
    }
}
