namespace CALVENIA.HomeBase.Views
{
    /// <summary>
    /// Specifies the current mode of a view
    /// </summary>
    public enum ViewMode
    {
        /// <summary>
        /// No mode has been selected
        /// </summary>
        None,
        /// <summary>
        /// Normal mode - data is not editable
        /// </summary>
        View,
        /// <summary>
        /// New mode - creates new data, returns true or false regarding saving
        /// </summary>
        NewView,
        /// <summary>
        /// Edit data - Edits the selected data, return true or false regarding saving
        /// </summary>
        EditView,
        /// <summary>
        /// Restore mode - shows deleted items
        /// </summary>
        RestoreView
    }
}
