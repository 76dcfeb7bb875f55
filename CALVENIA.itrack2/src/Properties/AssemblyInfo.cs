using System.Windows;

// The default template of ViewBase is in Themes/Generic.xaml (at the project root, where WPF looks for it).
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
