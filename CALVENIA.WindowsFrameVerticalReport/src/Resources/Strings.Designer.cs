// The strongly-typed string class for Strings.resx (its designer file came without it).
namespace CALVENIA.WindowsFrameVerticalReport.Resources {
    internal class Strings {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("CALVENIA.WindowsFrameVerticalReport.Resources.Strings", typeof(Strings).Assembly);

        internal static global::System.Globalization.CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }

        internal static string ReportCaption => ResourceManager.GetString("ReportCaption", resourceCulture);

        internal static string ReportTitle => ResourceManager.GetString("ReportTitle", resourceCulture);

        internal static string HeaderDate => ResourceManager.GetString("HeaderDate", resourceCulture);

        internal static string HeaderOrder => ResourceManager.GetString("HeaderOrder", resourceCulture);

        internal static string BeforeAdjustment => ResourceManager.GetString("BeforeAdjustment", resourceCulture);

        internal static string AfterAdjustment => ResourceManager.GetString("AfterAdjustment", resourceCulture);

        internal static string HeaderOwner => ResourceManager.GetString("HeaderOwner", resourceCulture);

        internal static string HeaderMechanic => ResourceManager.GetString("HeaderMechanic", resourceCulture);

        internal static string HeaderLicensNo => ResourceManager.GetString("HeaderLicensNo", resourceCulture);

        internal static string HeaderManufacturer => ResourceManager.GetString("HeaderManufacturer", resourceCulture);

        internal static string HeaderModel => ResourceManager.GetString("HeaderModel", resourceCulture);
    }
}
