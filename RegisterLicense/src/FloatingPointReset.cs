using System.Runtime.InteropServices;

namespace RegisterLicenseWPF
{
    /// <summary>
    /// Resets the floating point unit (C runtime _fpreset) before each licence call.
    /// </summary>
    internal static class FloatingPointReset
    {
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void _fpreset();

        public static void Action()
        {
            _fpreset();
        }
    }
}
