using System.Linq;

namespace CALVENIA.HomeBase.Constants
{
    /// <summary>
    /// Definitions of CommandNames
    /// </summary>
    public static class CommandNames
    {
        /// <summary>
        /// Menu command to create a new order
        /// </summary>
        public const string FileNewOrder = "File.NewOrder";
        /// <summary>
        /// Copy the setup from a vehicle configuration to another
        /// </summary>
        public const string CopyVehicleConf = "Copy.VehicleConfiguration";
        /// <summary>
        /// Opens a weighing/level indication view
        /// </summary>
        public const string ViewPlugin = "View.Plugin";
        /// <summary>
        /// Enables/Disables a weighing/level indication input
        /// </summary>
        public const string TogglePlugin = "Toggle.Plugin";
        /// <summary>
        /// Menu to exit the HomeBase
        /// </summary>
        public const string FileExit = "File.Exit";

        /// <summary>
        /// Menu command to show the application in fullscreen
        /// </summary>
        public const string ViewFullscreen = "View.Fullscreen";
        /// <summary>
        /// Menu comand to show the navigator window
        /// </summary>
        public const string ViewNavigator = "View.Navigator";
        /// <summary>
        /// Menu command to show the vehicle configuration
        /// </summary>
        public const string ViewConfiguration = "View.Configuration";
        /// <summary>
        /// Menu command to show the Order
        /// </summary>
        public const string ViewOrder = "View.Order";
        /// <summary>
        /// Menu command to show the Report
        /// </summary>
        public const string ViewReport = "View.Report";
        /// <summary>
        /// Command names are plain string keys, so changing a value, and not just the constant's
        /// name, changes the key that every sender and handler must use. This constant has no
        /// summary of its own; it follows the View. prefix of the other view commands.
        /// </summary>
        public const string ViewReportNavigation = "View.ReportNavigation";
        

        /// <summary>
        /// Menu command to show the quickstart window
        /// </summary>
        public const string ViewStart = "View.QuickStart";
        /// <summary>
        /// Menu command to show the Technical information window
        /// </summary>
        public const string ViewDefinitions = "View.Definitions";
        /// <summary>
        /// Menu command to show the user settings window
        /// </summary>
        public const string ViewSettings = "View.Settings";
        /// <summary>
        /// Menu command to show the comment window
        /// </summary>
        public const string ViewComments = "View.Comments";
        /// <summary>
        /// Menu command to show the help window
        /// </summary>
        public const string ViewHelp = "View.Help";

        /// <summary>
        /// Returns to measuring view when on order view
        /// </summary>
        public const string ContinueOnOrder = "View.Continue";
    }
}
