/*
 * Exposes embedded PNG pictures as bitmaps, building a fresh Bitmap from the assembly on every
 * property read.
 */
using System.Drawing;

namespace CALVENIA.itrack2.Properties
{
    /// <summary>
    /// The plug-in's pictures, embedded from Resources/*.png.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap JT731_perspektiv_256x256 => Load("JT731_perspektiv_256x256");
        internal static Bitmap JT731_perspektiv_64x64 => Load("JT731_perspektiv_64x64");
        internal static Bitmap JT691B_perspektiv_32x32 => Load("JT691B_perspektiv_32x32");

        /// <summary>
        /// The name must exactly match an embedded resource
        /// CALVENIA.itrack2.Resources.&lt;name&gt;.png, since manifest names are case-sensitive.
        /// </summary>
        private static Bitmap Load(string name) =>
            new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("CALVENIA.itrack2.Resources." + name + ".png"));
    }
}
