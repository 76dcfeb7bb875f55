/*
 * Defines a flag set that marks which functions a plugin offers, where values combine with bitwise
 * OR, and a plain enum that names the section being scrolled through. PluginPointer holds one
 * value of each.
 */
using System;
namespace CALVENIA.Plugins.Enums
{
    /// <summary>
    /// Functionaltiy of plugin.
    /// </summary>
    [Flags]
    public enum PluginFunctionality : long
    {
        /// <summary>
        /// Zero means no function. HasFlag(None) is true for every value, so test for None with
        /// equality.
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
        /// 65 is 64 + 1, so this is not a single bit. It is the same as CamAligner |
        /// FrameMeasurement, and HasFlag(Report) is true only when both of those bits are set.
        /// </summary>
        Report = 65,
        /// <summary>
        /// From here on, values are written as shifts of a long. From 1L &lt;&lt; 31 upward they
        /// need the long base type, because 1L &lt;&lt; 31 is 2147483648, which is just above int's
        /// maximum.
        /// </summary>
        AxleAngleLimitControl = 1L << 7,
        AxleDefinitions = 1L << 8,
        Barcode = 1L << 9,
        CalibrationTest = 1L << 10,
        CamerasBasic = 1L << 11,
        CamerasLite = 1L << 12,
        CamerasRollsAlignmentParameters = 1L << 13,
        Centering = 1L << 14,
        Either = 1L << 15,
        Export = 1L << 16,
        Frame = 1L << 17,
        FrameAlignment = 1L << 18,
        Importer = 1L << 19,
        Itrack = 1L << 20,
        JobCloneableAxle = 1L << 21,
        JobNonCloneableAxle = 1L << 22,
        LaserCalibrationTest = 1L << 23,
        MachineConnection = 1L << 24,
        Measure = 1L << 25,
        Measurement = 1L << 26,
        Print = 1L << 27,
        PrintReferral = 1L << 28,
        ProgramInterface = 1L << 29,
        Projection = 1L << 30,
        Reports = 1L << 31,
        RunOutCalibration = 1L << 32,
        RunOutNormal = 1L << 33,
        Tire = 1L << 34,
        TireMeasure = 1L << 36,
        ToeCamber = 1L << 37,
        Tool = 1L << 38,
        TurnCasterKPI = 1L << 39,
        View = 1L << 40,
        WheelMeasure = 1L << 41,
        // The other CamAligner variants HomeBase's tool bar names (033 ToolBarManager).
        CamAligner2 = 1L << 42,
        CamAligner5 = 1L << 43
    }

    /// <summary>
    /// Provides information on which plugin functionality is being scrolled through.
    /// </summary>
    public enum PluginSection
    {
        /// <summary>
        /// The values are sequential, not flags, so a pointer names exactly one section.
        /// </summary>
        None = 0,
        Calibration = 1,
        Adas = 2,
        Menu = 3,
        Reports = 4,
        ReportNavigator = 5
    }
}
