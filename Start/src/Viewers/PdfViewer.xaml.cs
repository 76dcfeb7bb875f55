/*
 * Window that shows a PDF by navigating its View element to the file's full path.
 */
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace Viewers
{
    public partial class PdfViewer : Window
    {
        public PdfViewer(string title = "PDF Viewer")
        {
            string file = Process.GetCurrentProcess().MainModule.FileName;
            // Written under HKCU for this executable's file name before InitializeComponent, so
            // the value is in place when View is created.
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", Path.GetFileName(file), 11001, RegistryValueKind.DWord);
            InitializeComponent();
            Title = title;
        }

        public void Open(string filename)
        {
            // Relative names resolve against the current working directory, not the executable's
            // folder.
            string path = Path.GetFullPath(filename);
            View.Navigate(path);
        }
    }
}
