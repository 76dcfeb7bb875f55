// Typed access to Properties/Resources.resx (the plug-in's tile pictures; blank placeholders).
namespace CALVENIA.CamAligner.Properties
{
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new System.Resources.ResourceManager("CALVENIA.CamAligner.Properties.Resources", typeof(Resources).Assembly);

        internal static System.Drawing.Bitmap camera_64x64 => (System.Drawing.Bitmap)ResourceManager.GetObject("camera_64x64");
        internal static System.Drawing.Bitmap camera_128x128 => (System.Drawing.Bitmap)ResourceManager.GetObject("camera_128x128");
        internal static System.Drawing.Bitmap camera_256x256 => (System.Drawing.Bitmap)ResourceManager.GetObject("camera_256x256");
        internal static System.Drawing.Bitmap frame_64x64 => (System.Drawing.Bitmap)ResourceManager.GetObject("frame_64x64");
        internal static System.Drawing.Bitmap frame_256x256 => (System.Drawing.Bitmap)ResourceManager.GetObject("frame_256x256");
    }
}
