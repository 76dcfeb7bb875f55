namespace CALVENIA.HomeBase.Constants
{
    /// <summary>
    /// Application definitions
    /// </summary>
    public static class PanelAppNames
    {
        /// <summary>
        /// Definition of the start application
        /// </summary>
        public const string Start = "start";
        /// <summary>
        /// Definition of the help application
        /// </summary>
        public const string Help = "help";
        /// <summary>
        /// Definition of the settings applicaton
        /// </summary>
        public const string Settings = "settings";
        /// <summary>
        /// Definition of the comment application
        /// </summary>
        public const string Comments = "comments";
        /// <summary>
        /// Definition of the report application
        /// </summary>
        public const string Report = "report";
        /// <summary>
        /// Definition of the continue application
        /// </summary>
        public const string Continue = "continue";
        /// <summary>
        /// Definition of the neworder application
        /// </summary>
        public const string NewOrder = "neworder";
        /// <summary>
        /// Defitition of the navigator application
        /// </summary>
        public const string Navigator = "navigator";
        /// <summary>
        /// Defintion of the definitions application
        /// </summary>
        public const string Definitions = "definitions";
        /// <summary>
        /// Defintion of the plugin application
        /// </summary>
        public const string Plugin = "plugin";
    }
}
