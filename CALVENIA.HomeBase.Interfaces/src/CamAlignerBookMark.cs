/*
 * Maps each help-enabled page to the bookmark key held in its Description attribute. The first
 * block gives each page a distinct value. The second block only adds alias names that reuse those
 * values, and each alias repeats its target's key. Because of that, converting a value to a name
 * may give either the original or the alias, but both give the same key.
 */
using System.ComponentModel;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Enumerates all the possible bookmarks
    /// in TireManager.
    /// </summary>
    public enum CamAlignerBookMark
    {
        /// <summary>
        /// Each Description is the help bookmark key passed on to the help system. None maps to an
        /// empty key, and changing a text changes which help page opens.
        /// </summary>
        [Description("")] None,
        /// <summary>
        /// Values are numbered implicitly from None = 0, so NewOrder is 1 and FLR_FLC is 25;
        /// inserting a member shifts every later value, while the aliases follow because they refer
        /// to members by name.
        /// </summary>
        [Description("newOrder")] NewOrder,
        [Description("measurement")] MainPage,
        [Description("measurement-runout")] RunOut,
        [Description("measurement-toeCamber")] ToeCamberRunOut,
        [Description("measurement-rollingOneAxle")] ToeCamberRoll,
        [Description("measurement-maxturn")] TurnCasterKPI,
        [Description("measurement-multiAxleRoll")] MultiRoll,
        [Description("equipmentCalibration-inclinometer")] InclinometerCal,
        [Description("equipmentCalibration-camera")] CameraCal,
        [Description("measurement-floorReference")] FloorRef,
        [Description("alignVehicle")] AlignArticulated,
        [Description("adasTorronixRenault-dualBoard")] AdasTorronix,
        [Description("calibrationRadarWithMirror-measurement")] AdasRadarMirror,
        [Description("calibrationWabcoRadar-measurement")] AdasRadarRef,
        [Description("LDWS")] AdasMan,
        [Description("adasBraritia")] AdasBraritia,
        [Description("frameMeasurement")] FrameMainMenu,
        [Description("adjustment-twinsteer")] AlignTwinSteer,
        [Description("adjustment-caster")] AlignCaster,
        [Description("adjustment")] Align,
        [Description("adjustment-maxTurn")] MaxTurnAdjust,
        [Description("calibrationWabcoRadar")] WabcoCal,
        [Description("sideRadar")] SideRadar,
        /// <summary>
        /// These keys contain a slash. They are used verbatim as stored here.
        /// </summary>
        [Description("adasTorronixRenault-FLS/LPOS")] FLS_LPOS,
        /// <summary>
        /// FLR_FLC is the last member with its own value, so the next explicit member would be 26.
        /// </summary>
        [Description("adasTorronixRenault-FLR/FLC")] FLR_FLC,

        // The camera aligner's pages name the same help pages so:
        [Description("frameMeasurement")] FrameAlignment = FrameMainMenu,
        /// <summary>
        /// ACC_RADAR_MIRROR has the same value, 13, as AdasRadarMirror, so the two compare equal
        /// and a switch on the value cannot have a case for each.
        /// </summary>
        [Description("calibrationRadarWithMirror-measurement")] ACC_RADAR_MIRROR = AdasRadarMirror,
        [Description("LDWS")] AccLdwsManControl = AdasMan,
        [Description("measurement-maxturn")] turn_maxturn_kpi_caster_etc = TurnCasterKPI,
        [Description("adjustment-twinsteer")] TwinSteer = AlignTwinSteer,
        [Description("measurement-toeCamber")] ToeCamber = ToeCamberRunOut,
        [Description("measurement-runout")] Runout = RunOut,
        [Description("measurement-floorReference")] ReferenceAFloor = FloorRef,
        [Description("calibrationWabcoRadar")] RadarCalibration = WabcoCal,
        /// <summary>
        /// PrepareAdasCalib has no page of its own and opens the main measurement page through the
        /// MainPage key.
        /// </summary>
        [Description("measurement")] PrepareAdasCalib = MainPage,
        [Description("adjustment-caster")] PageSetCasterMain = AlignCaster,
        [Description("adjustment-maxTurn")] KPI_MaxturnAdjust_L1 = MaxTurnAdjust,
        [Description("equipmentCalibration-inclinometer")] InclinometerCalibrationPage = InclinometerCal,
        [Description("adjustment")] HelpAlign = Align,
        [Description("equipmentCalibration-camera")] CameraFieldCalibration = CameraCal,
        [Description("adjustment-twinsteer")] AlignTwinSteerDecision = AlignTwinSteer,
        /// <summary>
        /// AlignMainView and HelpAlign both alias Align, so three names share the value 20 and the
        /// adjustment key.
        /// </summary>
        [Description("adjustment")] AlignMainView = Align,
        [Description("calibrationWabcoRadar-measurement")] AdasRadarReference = AdasRadarRef,
        [Description("adasTorronixRenault-FLS/LPOS")] ADAS_LPOS_FLS01 = FLS_LPOS,
        /// <summary>
        /// Any alias added here must copy its target's Description text, or the key found would
        /// depend on which name the lookup picks.
        /// </summary>
        [Description("adasTorronixRenault-FLR/FLC")] ADAS_FLR_FLC01 = FLR_FLC
    }
}
