using System.ComponentModel;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Enumeration ItrackIIBookMark<br/>
    /// Represents a comprehensive set of bookmarks used for navigation and action within the iTrackII application.<br/>
    /// Each value corresponds to a unique screen, measurement mode, tool, or plugin feature,<br/>
    /// and is annotated via <see cref="System.ComponentModel.DescriptionAttribute"/> for user-facing descriptions.<br/>
    /// This enum facilitates structured updates and targeted actions (such as configuring measurement tools, setup workflows, or calibration steps)<br/>
    /// and supports maintainability with clear separation of application features.
    /// </summary>
    public enum ItrackIIBookMark
    {
        /// <summary>
        /// Members take their values from their position, so None is 0 and the default. Inserting
        /// or reordering entries changes the number of every later entry.
        /// </summary>
        [Description("")] None, //(default)
        /// <summary>
        /// This shares the empty description with None, so the description alone cannot tell the
        /// two apart.
        /// </summary>
        [Description("")] MainMenu,

        //MeasurementWizard
        [Description("newOrder")] NewOrder,
        [Description("measure")] MeasureTruck,
        [Description("measureTrailer")] MeasureTrailer,
        [Description("measureSemiTrailer")] MeasureSemiTrailer,
        [Description("measureCombinedVehicle")] MeasureCombinedVehicle,
        [Description("measureArticulatedBus")] MeasureArticulatedBus,
        [Description("measureMaxTurn")] MeasureTurnangles,

        //Measurement Tools:
        [Description("measure-centrelineTool")] MeasureTruckCentreLine,
        /// <summary>
        /// Tool descriptions read as measurement-tool, where the part before the hyphen names the
        /// measurement, for example measureMaxTurn-adjustMaxTurn under measureMaxTurn.
        /// </summary>
        [Description("measureTwinsteer-noPlay")] MeasureTwinSteerWithoutPlay,
        [Description("measureTwinsteer-play")] MeasureTwinSteerPlay,
        [Description("measure-adjustToeCamber")] AdjustToeCamber,
        [Description("measureMaxTurn-adjustMaxTurn")] AdjustMaxTurn,
        [Description("measureTwinsteer-adjustTwinsteer")] AdjustTwinSteerWithoutPlay,
        [Description("measureTwinsteer-adjustTwinsteerPlay")] AdjustTwinSteerWithPlay,

        //Setup:
        [Description("setupMobileScales")] MobileScales,

        //Calibration:
        [Description("maintenanceMeasuringHead-toeCalibration")] CalibrateToe,
        [Description("maintenanceMeasuringHead-calibrateCamber")] CalibrateCamber,
        [Description("maintenanceMeasuringHead-calibration")] CalibrateCompare,
        /// <summary>
        /// This has the same description as CalibrateCompare, so mapping the string back matches
        /// two members.
        /// </summary>
        [Description("maintenanceMeasuringHead-calibration")] Calibration,
        [Description("runout")] RunOut,
        [Description("maintenanceMeasuringHead-maintenance")] Diagnose,

        //Articulated bus:
        [Description("alignArticulatedBus")] AlignArticulatedBus,

        //Combined Vehicle:
        [Description("measureCombinedVehicle-measure")] CombinedVehicleMeasure,
        [Description("measureCombinedVehicle-semiTrailerTool")] CombinedVehicleSemiTrailerTool,

        //Trailer:
        [Description("measureTrailer-scalesOnVehicle")] ScalesOnTrailer,
        [Description("measureTrailer-trailerBar")] TrailerBar,
        [Description("measureTrailer-towbarTool")] TowbarTool,

        //SemiTrailer:
        [Description("measureSemiTrailer-scalesOnVehicle")] ScalesOnSemiTrailer,
        [Description("measureSemiTrailer-trailerBar")] SemiTrailerTrailerBar,
        [Description("measureSemiTrailer-semiTrailerTool")] SemiTrailerTool,

        //ADAS
        [Description("ADAS")] ADAS,
        [Description("ADAS-dualBoard")] DualBoard,
        /// <summary>
        /// The description keeps the slash that an identifier cannot hold, so the member name uses
        /// an underscore instead.
        /// </summary>
        [Description("ADAS-FLS/LPOS")] FLS_LPOS,
        [Description("ADAS-FLR/FLC")] FLR_FLC
    }
}
