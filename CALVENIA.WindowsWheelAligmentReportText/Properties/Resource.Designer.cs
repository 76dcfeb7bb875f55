// The strongly-typed resource class for Resource.resx (both came without the code): the axle pictures,
// blank placeholders of the sizes the report composes.
namespace CALVENIA.WindowsWheelAligmentReportText.Properties {
    internal class Resource {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("CALVENIA.WindowsWheelAligmentReportText.Properties.Resource", typeof(Resource).Assembly);

        internal static global::System.Globalization.CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }

        internal static global::System.Drawing.Bitmap Empty => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Empty", resourceCulture);
    }
}
