/*
 * Names the settings pages that can be navigated to, each value carrying a Description string;
 * common pages come first, then per-product groups.
 */
using System.ComponentModel;

namespace CALVENIA.HomeBase.Interfaces
{
    public enum SettingsBookMark
    {
        /// <summary>
        /// None is the default (zero) value and has an empty description.
        /// </summary>
        [Description("")] None, //(default)
        [Description("settings-units")] Units,
        [Description("settings-customization")] Customization,
        [Description("settings-about")] About,
        [Description("settings-licenses")] Licenses,

        /// <summary>
        /// Tiremanager:
        /// </summary>
        [Description("settings-communication")] TireManager_Communication,
        [Description("settings-workflow")] TireManager_WorkFlow,
        [Description("settings-calibration")] TireManager_Calibration,

        /// <summary>
        /// ItrackII:
        /// </summary>
        [Description("settings-communication")] ItrackII_Communication,
        /// <summary>
        /// Description strings repeat across the TireManager, ItrackII and CamAligner groups, so a
        /// description alone does not identify a single member; the enum value tells the products
        /// apart.
        /// </summary>
        [Description("settings-equipment")] ItrackII_Equipment,
        [Description("settings-workflow")] ItrackII_WorkFlow,

        /// <summary>
        /// Truckaligner:
        /// </summary>
        [Description("settings-communication")] CamAligner_Communication,
        [Description("settings-equipment")] CamAligner_Equipment,
        [Description("settings-workflow")] CamAligner_WorkFlow
    }
}
