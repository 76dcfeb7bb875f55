namespace CALVENIA.HomeBase.Reports.TireReport.UserControls
{
    /// <summary>
    /// Identifies the style of the staple to display.
    /// </summary>
    public enum StapleStyleEnum
    {
        /// <summary>
        /// Used to identify that the staple should be displayed
        /// with a confirmation, e.g. a gree checkmark.
        /// </summary>
        Approved = 1,
        /// <summary>
        /// Used to identify that the staple should be displayed
        /// with a warning.
        /// </summary>
        Warning = 2,
        /// <summary>
        /// User to identify that the staple should be displayed
        /// with a warning dangerous outcome.
        /// </summary>
        Danger = 3,
        /// <summary>
        /// User to identify that th staple should be displayed
        /// when there is no value.
        /// </summary>
        NoValue = 4,
    }
}
