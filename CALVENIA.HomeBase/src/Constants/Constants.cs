namespace CALVENIA.HomeBase.Constants
{
    /// <summary>
    /// Contains all the names of all commands that can be used to subscribe
    /// to events.
    /// </summary>
    public static class CommandNames
    {
        /// <summary>
        /// These strings are the keys used to subscribe to commands, so changing a value breaks
        /// every subscriber that uses the old text.
        /// </summary>
        public const string FileNewOrder = "File.NewOrder";
        public const string CopyVehicleConf = "Copy.VehicleConfiguration";
        public const string ViewPlugin = "View.Plugin";
        public const string TogglePlugin = "Toggle.Plugin";
    public const string FileExit = "File.Exit";
    public const string ViewFullscreen = "View.Fullscreen";
    public const string ViewNavigator = "View.Navigator";
    public const string ViewConfiguration = "View.Configuration";
    public const string ViewOrder = "View.Order";
    public const string ViewReport = "View.Report";
    public const string ViewReportNavigation = "View.ReportNavigation";
    public const string ViewStart = "View.QuickStart";
    public const string ViewDefinitions = "View.Definitions";
    public const string ViewSettings = "View.Settings";
    public const string ViewComments = "View.Comments";
    public const string ViewHelp = "View.Help";
    /// <summary>
    /// The constant name and its string value differ; subscribers match on the string
    /// "View.Continue".
    /// </summary>
    public const string ContinueOnOrder = "View.Continue";

    }

    /// <summary>
    /// Contains all the names of the applications in the HomeBase. These are
    /// used in the <see cref="Controls.ModuleController"/> to correctly identify
    /// and set focus to the desired application in the program.
    /// </summary>
    public static class PanelAppNames
    {
        /// <summary>
        /// These lower-case keys identify the panel applications that the module controller brings
        /// into focus; they must match the names used when the panels are registered.
        /// </summary>
        public const string Start = "start";
        public const string Help = "help";
        public const string Settings = "settings";
        public const string Comments = "comments";
        public const string Report = "report";
        public const string Continue = "continue";
        public const string NewOrder = "neworder";
        public const string Navigator = "navigator";
        public const string Definitions = "definitions";
        public const string Plugin = "plugin";
    }
}
