// A stand-in for the native aligner engines (TA, TA180, i-track, Garrorex) and their C++ host wrapper,
// which are Windows programs not built here: engine host, plain. No engine window is created; every
// call is reported on the trace as not done and returns -1.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using CALVENIA.HomeBase.Interfaces;

namespace TaMixedModePlugin
{
    /// <summary>The native wrapper that hands the data layer and the host to an engine.</summary>
    public struct CHomeBaseWrapper { }

    /// <summary>The engine's view of the host wrapper.</summary>
    public struct CHomeBaseWin32I { }

    public static unsafe class NativeMethods
    {
        private static int NotAvailable(string call)
        {
            Trace.WriteLine("Native aligner engine not available: " + call + " not done, no engine window.");
            return -1;
        }

        public static void* @new(uint size) => (void*)Marshal.AllocHGlobal((int)size);
        public static void delete(void* memory) => Marshal.FreeHGlobal((IntPtr)memory);
        public static CHomeBaseWrapper* ConstructHomeBaseWrapper(CHomeBaseWrapper* memory, IDataLayer dataLayer, IPluginHost host) => memory;

        public static int TaWin32_Create(int hParentWnd, CHomeBaseWin32I* host) => NotAvailable($"TaWin32_Create({hParentWnd})");
        public static int TaWin32_ShowAxle(int frame, int axle) => NotAvailable($"TaWin32_ShowAxle({frame}, {axle})");
        public static int TaWin32_SetOrderDetail(int orderDetailId) => NotAvailable($"TaWin32_SetOrderDetail({orderDetailId})");
        public static int TaWin32_SetLanguage(int languageId) => NotAvailable($"TaWin32_SetLanguage({languageId})");
        public static void TaWin32_Activate() => NotAvailable("TaWin32_Activate()");
        public static void TaWin32_Deactivate() => NotAvailable("TaWin32_Deactivate()");
        public static void TaWin32_Destroy() => NotAvailable("TaWin32_Destroy()");

        public static int Ta180Win32_Create(int hParentWnd, CHomeBaseWin32I* host) => NotAvailable($"Ta180Win32_Create({hParentWnd})");
        public static int Ta180Win32_ShowAxle(int frame, int axle) => NotAvailable($"Ta180Win32_ShowAxle({frame}, {axle})");
        public static int Ta180Win32_SetOrderDetail(int orderDetailId) => NotAvailable($"Ta180Win32_SetOrderDetail({orderDetailId})");
        public static int Ta180Win32_SetLanguage(int languageId) => NotAvailable($"Ta180Win32_SetLanguage({languageId})");
        public static void Ta180Win32_Activate() => NotAvailable("Ta180Win32_Activate()");
        public static void Ta180Win32_Deactivate() => NotAvailable("Ta180Win32_Deactivate()");
        public static void Ta180Win32_Destroy() => NotAvailable("Ta180Win32_Destroy()");

        public static int itrackWin32_Create(int hParentWnd, CHomeBaseWin32I* host) => NotAvailable($"itrackWin32_Create({hParentWnd})");
        public static int itrackWin32_ShowAxle(int frame, int axle) => NotAvailable($"itrackWin32_ShowAxle({frame}, {axle})");
        public static int itrackWin32_SetOrderDetail(int orderDetailId) => NotAvailable($"itrackWin32_SetOrderDetail({orderDetailId})");
        public static int itrackWin32_SetLanguage(int languageId) => NotAvailable($"itrackWin32_SetLanguage({languageId})");
        public static void itrackWin32_Activate() => NotAvailable("itrackWin32_Activate()");
        public static void itrackWin32_Deactivate() => NotAvailable("itrackWin32_Deactivate()");
        public static void itrackWin32_Destroy() => NotAvailable("itrackWin32_Destroy()");

        public static int GarrorexWin32_Create(int hParentWnd, CHomeBaseWin32I* host) => NotAvailable($"GarrorexWin32_Create({hParentWnd})");
        public static int GarrorexWin32_ShowAxle(int frame, int axle) => NotAvailable($"GarrorexWin32_ShowAxle({frame}, {axle})");
        public static int GarrorexWin32_SetOrderDetail(int orderDetailId) => NotAvailable($"GarrorexWin32_SetOrderDetail({orderDetailId})");
        public static int GarrorexWin32_SetLanguage(int languageId) => NotAvailable($"GarrorexWin32_SetLanguage({languageId})");
        public static void GarrorexWin32_Activate() => NotAvailable("GarrorexWin32_Activate()");
        public static void GarrorexWin32_Deactivate() => NotAvailable("GarrorexWin32_Deactivate()");
        public static void GarrorexWin32_Destroy() => NotAvailable("GarrorexWin32_Destroy()");
    }
}
