using System;
using System.Runtime.InteropServices;

namespace RegisterLicenseWPF
{
    /// <summary>
    /// user32 calls for the close message another process sends.
    /// </summary>
    internal class Win32Calls
    {
        public enum ChangeWindowMessageFilterExAction : uint
        {
            Reset = 0,
            Allow = 1,
            DisAllow = 2
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct CHANGEFILTERSTRUCT
        {
            /// <summary>
            /// Must hold the size of this struct (8 bytes) before the call; FilterStruct fills it
            /// in.
            /// </summary>
            public uint cbSize;
            public uint ExtStatus;
        }

        /// <summary>
        /// Each read gives a new struct with cbSize set and ExtStatus 0.
        /// </summary>
        public CHANGEFILTERSTRUCT FilterStruct
        {
            get { return new CHANGEFILTERSTRUCT { cbSize = (uint)Marshal.SizeOf(typeof(CHANGEFILTERSTRUCT)) }; }
        }

        /// <summary>
        /// Every process asking for the same string gets the same message id; 0 means failure.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// Allow lets the message through the user interface privilege isolation filter for this
        /// one window only.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool ChangeWindowMessageFilterEx(IntPtr hWnd, uint msg, ChangeWindowMessageFilterExAction action, ref CHANGEFILTERSTRUCT changeInfo);
    }
}
