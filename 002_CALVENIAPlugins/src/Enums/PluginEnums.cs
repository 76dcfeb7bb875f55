using System;
namespace CALVENIA.Plugins.Enums
{
    /// <summary>
    /// Functionaltiy of plugin.
    /// </summary>
    [Flags]
    public enum PluginFunctionality
    {
        /// <summary>
        /// Values are single bits so that several features can be combined into one value.
        /// </summary>
        None = 0,
        CamAligner = 1,
        Definitions = 2,
        iTrackII = 4,
        TireManagement = 8,
        MultiRoll = 16,
        LaserAM = 32,
        FrameMeasurement = 64,
        /// <summary>
        /// Report is 65, the same bits as CamAligner and FrameMeasurement together, so a flag test
        /// for either of those also matches Report.
        /// </summary>
        Report = 65
    }

    /// <summary>
    /// Provides information on which plugin functionality is being scrolled through.
    /// </summary>
    public enum PluginSection
    {
        /// <summary>
        /// This enum is not marked as flags, so only one section is meant to be chosen at a time.
        /// </summary>
        None = 0,
        Calibration = 1,
        Adas = 2
    }
}
