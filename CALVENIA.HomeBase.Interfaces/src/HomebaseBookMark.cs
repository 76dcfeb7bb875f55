/*
 * Lists the help bookmarks accepted by IHelpSystem.SetBookmark, each with its anchor text in a
 * Description attribute; hyphenated texts join a section and a subsection.
 */
using System.ComponentModel;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Enumerates all the possible bookmarks
    /// in TireManager.
    /// </summary>
    public enum HomebaseBookMark
    {
        [Description("")]
        None,
        [Description("start")]
        StartScreen,
        [Description("newOrder")]
        NewOrder,
        [Description("comments")]
        Comments,
        /// <summary>
        /// Definitions_Axle uses the bare section anchor, while the tire and model entries add a
        /// subsection suffix.
        /// </summary>
        [Description("definitions")]
        Definitions_Axle,
        [Description("definitions-tireConfiguration")]
        Definitions_Tire,
        [Description("definitions-modelConfiguration")]
        Definitions_Model,
        [Description("reportAndPreview")]
        Print,
        /// <summary>
        /// Navigator is the section anchor; the entries after it add subsections.
        /// </summary>
        [Description("navigator")]
        Navigator,
        [Description("navigator-orders")]
        Navigator_Order,
        [Description("navigator-vehicle")]
        Navigator_Vehicle,
        [Description("navigator-employee")]
        Navigator_Employee,
        [Description("navigator-customer")]
        Navigator_Customer,
        [Description("navigator-deletedOrders")]
        Navigator_DeletedOrder
    }
}
