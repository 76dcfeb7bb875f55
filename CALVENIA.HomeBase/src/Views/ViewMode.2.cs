using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Views
{
    /// <summary>
    /// Allows a view to determine if it should allow a user to edit and save an
    /// the current report.
    /// </summary>
    public enum ViewMode
    {
        /// <summary>
        /// <para>This is used to identify that there is no current view.</para>
        /// </summary>
        None,
		/// <summary>
		/// <para>This is used to define a view that allows data to be changed.</para>
		/// <para>The function, <see cref="OrderService.Update"/>, must be called to update the data.</para>
		/// </summary>
		View,
        /// <summary>
        /// <para>This is used to define a view that allows data to be changed with a change to the costumer.</para>
        /// <para>If the view does not have an associated order, a new order will be obtained.</para>
        /// </summary>
        NewView,
        /// <summary>
        /// <para>This is used to define a view that allows data to be changed, but requires that the data will be
        /// updated when navigating away.</para>
        /// </summary>
        EditView,
        /// <summary>
        /// <para>This is used to define a view that allows data to be displayed in a locked state.</para>
        /// </summary>
        RestoreView
    }
}
