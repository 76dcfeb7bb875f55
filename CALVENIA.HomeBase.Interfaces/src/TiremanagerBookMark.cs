using System.ComponentModel;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Defines a set of navigation bookmarks used within the TireManager application.
    /// Each value represents a distinct workflow step or action available to the user,
    /// such as starting a new order or initiating a tire measurement.
    /// </summary>
    public enum TireManagerBookMark
    {
        /// <summary>
        /// Represents the default state when no specific action is selected.
        /// </summary>
        [Description("")] None,

        /// <summary>
        /// Navigates to the screen or process for creating a new tire service order.
        /// </summary>
        [Description("newOrder")] NewOrder,

        /// <summary>
        /// Navigates to the tire measurement interface, where measurements can be taken.
        /// </summary>
        [Description("measure")] Measure,

        /// <summary>
        /// Navigates to the tread reader scan of the tyres.
        /// </summary>
        [Description("scanTires")] ScanTires
    }
}
