using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace CALVENIA.HomeBase.Utils;

/// <summary>
///     Class to throw on an executable to determine whether the executable should
///     be considered the master instance of the process.
///     The next time an executable is run, you are given the option of raising
///     the one running already, or ignoring it.
/// </summary>
public class SingleProgramInstance : IDisposable
{
    private const int SW_RESTORE = 9;

    /// <summary>
    ///     Win32 functions that need to be imported to bring a specified
    ///     window to the foreground.
    /// </summary>
    [DllImport("User32.dll")]
    private static extern bool SetForegroundWindow(IntPtr hWnd);

    [DllImport("User32.dll")]
    private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

    [DllImport("User32.DLL")]
    private static extern bool IsIconic(IntPtr hWnd);

    private Mutex _processSync;
    private bool _owned;

    /// <summary>
    ///     Creates a new SingleProgramInstance object
    ///     This generic constructor uses the assemblies name as the Unique part
    ///     of the name for the global sync object.
    /// </summary>
    public SingleProgramInstance()
    {
        // Created owned: only the first process to create this name gets _owned true. The name has
        // no "Global\" prefix, so Windows scopes it to the current session.
        _processSync = new Mutex(true,
            Assembly.GetExecutingAssembly().GetName().Name,
            out _owned);
    }

    /// <summary>  
    ///     Creates a new SingleProgramInstance object.
    /// </summary>
    /// <param name="identifier">
    ///     Unique piece of the name for the synchronization object. 
    /// </param>
    public SingleProgramInstance(string identifier)
    {
        // The identifier is appended with no separator, e.g. assembly "App" with "X" gives "AppX".
        string name = Assembly.GetExecutingAssembly().GetName().Name + identifier;
        _processSync = new Mutex(true, name, out _owned);
    }

    /// <summary>  
    ///     Will return True if the Mutex was successfully opened or created, 
    ///     False if it was not.
    /// </summary>
    public bool IsSingleInstance => _owned;

    /// <summary>  
    ///     Will find and bring to the foreground any application that is 
    ///     using the same name for the Global synchronization object.
    /// </summary>
    public void RaiseOtherProcess()
    {
        Process current = Process.GetCurrentProcess();
        string pname = Assembly.GetExecutingAssembly().GetName().Name;
        try
        {
            // Matches by process name, which excludes ".exe", so the other copy is found only when
            // its executable file name equals the assembly name.
            foreach (Process p in Process.GetProcessesByName(pname))
            {
                if (current.Id == p.Id) continue;
                IntPtr hWnd = p.MainWindowHandle;
                // A minimized window is restored first, because bringing it to the foreground
                // alone leaves it minimized.
                if (IsIconic(hWnd))
                {
                    ShowWindowAsync(hWnd, SW_RESTORE);
                }
                SetForegroundWindow(hWnd);
                // Only the first other matching process is raised.
                break;
            }
        }
        catch
        {
            // ignored
        }
    }

    /// <summary>  
    ///     Release the Global Lock
    /// </summary>
    private void Release()
    {
        // Only the owner releases. A Mutex belongs to the thread that acquired it, so Dispose must
        // run on the thread that constructed this object.
        if (!_owned || _processSync == null) return;
        _processSync.ReleaseMutex();
        _owned = false;
        _processSync = null;
    }

    #region IDisposable Members

    public void Dispose()
    {
        Release();
    }

    #endregion
}
