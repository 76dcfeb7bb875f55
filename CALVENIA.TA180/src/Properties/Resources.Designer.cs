namespace CALVENIA.TA180.Properties
{
    /// <summary>
    /// The plug-in's resources, looked up by name.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("CALVENIA.TA180.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static global::System.Drawing.Bitmap TruckAligner
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TruckAligner"); }
        }
    }
}
