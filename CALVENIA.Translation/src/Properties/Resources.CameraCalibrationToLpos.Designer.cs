namespace CALVENIA.Translation.Properties {
    public partial class Resources {
        
        public static string CA_CameraCalibration_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_CameraCalibration_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_CameraCalibration_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_CameraCalibration_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_CameraCalibration_RibbonMenu_Print {
            get {
                return ResourceManager.GetString("CA_CameraCalibration_RibbonMenu_Print", resourceCulture);
            }
        }
        
        public static string CA_CameraCalibrationSub_CamberChange {
            get {
                return ResourceManager.GetString("CA_CameraCalibrationSub_CamberChange", resourceCulture);
            }
        }
        
        public static string CA_CameraCalibrationSub_ToeChange {
            get {
                return ResourceManager.GetString("CA_CameraCalibrationSub_ToeChange", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_HelpTexts_10 {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_HelpTexts_10", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_HelpTexts_11 {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_HelpTexts_11", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_HelpTexts_12 {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_HelpTexts_12", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_HelpTexts_13 {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_HelpTexts_13", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_HelpTexts_4 {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_HelpTexts_4", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_HelpTexts_5 {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_HelpTexts_5", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_HelpTexts_6 {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_HelpTexts_6", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_HelpTexts_7 {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_HelpTexts_7", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_HelpTexts_8 {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_HelpTexts_8", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_HelpTexts_9 {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_HelpTexts_9", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_RibbonMenu_Align {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_RibbonMenu_Align", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_RibbonMenu_Next {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_RibbonMenu_Next", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_RibbonMenu_Restart {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_RibbonMenu_Restart", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_RibbonMenu_SaveAfter {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_RibbonMenu_SaveAfter", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurn_RibbonMenu_SaveBefore {
            get {
                return ResourceManager.GetString("CA_CasterKPITurn_RibbonMenu_SaveBefore", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurnSub_LeftTurn {
            get {
                return ResourceManager.GetString("CA_CasterKPITurnSub_LeftTurn", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurnSub_RightTurn {
            get {
                return ResourceManager.GetString("CA_CasterKPITurnSub_RightTurn", resourceCulture);
            }
        }
        
        public static string CA_CasterKPITurnSub_TimeOut {
            get {
                return ResourceManager.GetString("CA_CasterKPITurnSub_TimeOut", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_ComboBox_Control_ReferenceType_item_0 {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_ComboBox_Control_ReferenceType_item_0", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_ComboBox_Control_ReferenceType_item_1 {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_ComboBox_Control_ReferenceType_item_1", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_ComboBox_Control_VehicleType_item_0 {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_ComboBox_Control_VehicleType_item_0", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_ComboBox_Control_VehicleType_item_1 {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_ComboBox_Control_VehicleType_item_1", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_ComboBox_Control_VehicleType_item_2 {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_ComboBox_Control_VehicleType_item_2", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_ComboBox_Control_VehicleType_item_3 {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_ComboBox_Control_VehicleType_item_3", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_Header {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_Header", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_ReferenceType {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_ReferenceType", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_RibbonMenu_Home {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_RibbonMenu_Home", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_RibbonMenu_Next {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_RibbonMenu_Next", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_RibbonMenu_VehicleDefinition {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_RibbonMenu_VehicleDefinition", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_RibbonMenu_VehicleTolerance {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_RibbonMenu_VehicleTolerance", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_SteeringGearSide {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_SteeringGearSide", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_SteeringGearSide_RadioButton_LeftSide {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_SteeringGearSide_RadioButton_LeftSide", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_SteeringGearSide_RadioButton_RightSide {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_SteeringGearSide_RadioButton_RightSide", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_VehicleTolerance {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_VehicleTolerance", resourceCulture);
            }
        }
        
        public static string CA_ChooseVehicle_VehicleType {
            get {
                return ResourceManager.GetString("CA_ChooseVehicle_VehicleType", resourceCulture);
            }
        }
        
        public static string CA_Connection_ServerError {
            get {
                return ResourceManager.GetString("CA_Connection_ServerError", resourceCulture);
            }
        }
        
        public static string CA_Connection_ServerError_Title {
            get {
                return ResourceManager.GetString("CA_Connection_ServerError_Title", resourceCulture);
            }
        }
        
        public static string CA_FloorReference_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_FloorReference_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_FloorReference_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_FloorReference_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_FloorReference_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_FloorReference_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_FloorReference_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_FloorReference_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_FloorReference_RibbonMenu_TakeValue {
            get {
                return ResourceManager.GetString("CA_FloorReference_RibbonMenu_TakeValue", resourceCulture);
            }
        }
        
        public static string CA_FLRFLC_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_FLRFLC_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_FLRFLC_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_FLRFLC_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_FLRFLC_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_FLRFLC_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_FLRFLC_HelpTexts_4 {
            get {
                return ResourceManager.GetString("CA_FLRFLC_HelpTexts_4", resourceCulture);
            }
        }
        
        public static string CA_FLS_LPOS_HelpText_1 {
            get {
                return ResourceManager.GetString("CA_FLS_LPOS_HelpText_1", resourceCulture);
            }
        }
        
        public static string CA_FrameDefinition_Header {
            get {
                return ResourceManager.GetString("CA_FrameDefinition_Header", resourceCulture);
            }
        }
        
        public static string CA_FrameDefinition_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_FrameDefinition_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_FrameDefinition_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_FrameDefinition_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_FrameDefinition_RibbonMenu_Home {
            get {
                return ResourceManager.GetString("CA_FrameDefinition_RibbonMenu_Home", resourceCulture);
            }
        }
        
        public static string CA_FrameDefinition_RibbonMenu_Next {
            get {
                return ResourceManager.GetString("CA_FrameDefinition_RibbonMenu_Next", resourceCulture);
            }
        }
        
        public static string CA_FrameGaugeCalibration_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_FrameGaugeCalibration_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_FrameGaugeCalibration_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_FrameGaugeCalibration_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_FrameGaugeCalibration_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_FrameGaugeCalibration_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_FrameGaugeCalibration_HelpTexts_4 {
            get {
                return ResourceManager.GetString("CA_FrameGaugeCalibration_HelpTexts_4", resourceCulture);
            }
        }
        
        public static string CA_FrameGaugeCalibration_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_FrameGaugeCalibration_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_FrameGaugeCalibration_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_FrameGaugeCalibration_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_FrameGaugeCalibrationSub_Side {
            get {
                return ResourceManager.GetString("CA_FrameGaugeCalibrationSub_Side", resourceCulture);
            }
        }
        
        public static string CA_FrameGaugeCalibrationSub_Vertical {
            get {
                return ResourceManager.GetString("CA_FrameGaugeCalibrationSub_Vertical", resourceCulture);
            }
        }
        
        public static string CA_FrameMeasurement_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_FrameMeasurement_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_FrameMeasurement_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_FrameMeasurement_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_FrameMeasurement_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_FrameMeasurement_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_FrameMeasurement_HelpTexts_4 {
            get {
                return ResourceManager.GetString("CA_FrameMeasurement_HelpTexts_4", resourceCulture);
            }
        }
        
        public static string CA_FrameMeasurement_HelpTexts_5 {
            get {
                return ResourceManager.GetString("CA_FrameMeasurement_HelpTexts_5", resourceCulture);
            }
        }
        
        public static string CA_FrameMeasurement_HelpTexts_6 {
            get {
                return ResourceManager.GetString("CA_FrameMeasurement_HelpTexts_6", resourceCulture);
            }
        }
        
        public static string CA_FrameMeasurement_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_FrameMeasurement_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_FrameMeasurement_RibbonMenu_Restart {
            get {
                return ResourceManager.GetString("CA_FrameMeasurement_RibbonMenu_Restart", resourceCulture);
            }
        }
        
        public static string CA_FrameMeasurement_RibbonMenu_Save {
            get {
                return ResourceManager.GetString("CA_FrameMeasurement_RibbonMenu_Save", resourceCulture);
            }
        }
        
        public static string CA_FrameMeasurement_RibbonMenu_TakeValue {
            get {
                return ResourceManager.GetString("CA_FrameMeasurement_RibbonMenu_TakeValue", resourceCulture);
            }
        }
        
        public static string CA_General_ACCLDWS {
            get {
                return ResourceManager.GetString("CA_General_ACCLDWS", resourceCulture);
            }
        }
        
        public static string CA_General_After {
            get {
                return ResourceManager.GetString("CA_General_After", resourceCulture);
            }
        }
        
        public static string CA_General_Alfa {
            get {
                return ResourceManager.GetString("CA_General_Alfa", resourceCulture);
            }
        }
        
        public static string CA_General_Align {
            get {
                return ResourceManager.GetString("CA_General_Align", resourceCulture);
            }
        }
        
        public static string CA_General_ArticulatedVehicle {
            get {
                return ResourceManager.GetString("CA_General_ArticulatedVehicle", resourceCulture);
            }
        }
        
        public static string CA_General_Axlenumber {
            get {
                return ResourceManager.GetString("CA_General_Axlenumber", resourceCulture);
            }
        }
        
        public static string CA_General_Before {
            get {
                return ResourceManager.GetString("CA_General_Before", resourceCulture);
            }
        }
        
        public static string CA_General_Bus {
            get {
                return ResourceManager.GetString("CA_General_Bus", resourceCulture);
            }
        }
        
        public static string CA_General_Camber {
            get {
                return ResourceManager.GetString("CA_General_Camber", resourceCulture);
            }
        }
        
        public static string CA_General_CamberCommon {
            get {
                return ResourceManager.GetString("CA_General_CamberCommon", resourceCulture);
            }
        }
        
        public static string CA_General_CamberLeft {
            get {
                return ResourceManager.GetString("CA_General_CamberLeft", resourceCulture);
            }
        }
        
        public static string CA_General_CamberRight {
            get {
                return ResourceManager.GetString("CA_General_CamberRight", resourceCulture);
            }
        }
        
        public static string CA_General_CameraReport {
            get {
                return ResourceManager.GetString("CA_General_CameraReport", resourceCulture);
            }
        }
        
        public static string CA_General_CasterCommon {
            get {
                return ResourceManager.GetString("CA_General_CasterCommon", resourceCulture);
            }
        }
        
        public static string CA_General_CasterKPITurn {
            get {
                return ResourceManager.GetString("CA_General_CasterKPITurn", resourceCulture);
            }
        }
        
        public static string CA_General_CasterLeft {
            get {
                return ResourceManager.GetString("CA_General_CasterLeft", resourceCulture);
            }
        }
        
        public static string CA_General_CasterRight {
            get {
                return ResourceManager.GetString("CA_General_CasterRight", resourceCulture);
            }
        }
        
        public static string CA_General_Configurationname {
            get {
                return ResourceManager.GetString("CA_General_Configurationname", resourceCulture);
            }
        }
        
        public static string CA_General_Customer {
            get {
                return ResourceManager.GetString("CA_General_Customer", resourceCulture);
            }
        }
        
        public static string CA_General_Date {
            get {
                return ResourceManager.GetString("CA_General_Date", resourceCulture);
            }
        }
        
        public static string CA_General_DegMin {
            get {
                return ResourceManager.GetString("CA_General_DegMin", resourceCulture);
            }
        }
        
        public static string CA_General_Degrees {
            get {
                return ResourceManager.GetString("CA_General_Degrees", resourceCulture);
            }
        }
        
        public static string CA_General_FloorReference {
            get {
                return ResourceManager.GetString("CA_General_FloorReference", resourceCulture);
            }
        }
        
        public static string CA_General_FrameMeasurement {
            get {
                return ResourceManager.GetString("CA_General_FrameMeasurement", resourceCulture);
            }
        }
        
        public static string CA_General_HorizontalDiff {
            get {
                return ResourceManager.GetString("CA_General_HorizontalDiff", resourceCulture);
            }
        }
        
        public static string CA_General_InclinometerReport {
            get {
                return ResourceManager.GetString("CA_General_InclinometerReport", resourceCulture);
            }
        }
        
        public static string CA_General_KPICommon {
            get {
                return ResourceManager.GetString("CA_General_KPICommon", resourceCulture);
            }
        }
        
        public static string CA_General_KPILeft {
            get {
                return ResourceManager.GetString("CA_General_KPILeft", resourceCulture);
            }
        }
        
        public static string CA_General_KPIRight {
            get {
                return ResourceManager.GetString("CA_General_KPIRight", resourceCulture);
            }
        }
        
        public static string CA_General_LPOS {
            get {
                return ResourceManager.GetString("CA_General_LPOS", resourceCulture);
            }
        }
        
        public static string CA_General_ManMFC {
            get {
                return ResourceManager.GetString("CA_General_ManMFC", resourceCulture);
            }
        }
        
        public static string CA_General_Manufacturer {
            get {
                return ResourceManager.GetString("CA_General_Manufacturer", resourceCulture);
            }
        }
        
        public static string CA_General_MaxTurnCommon {
            get {
                return ResourceManager.GetString("CA_General_MaxTurnCommon", resourceCulture);
            }
        }
        
        public static string CA_General_MaxTurnLeft {
            get {
                return ResourceManager.GetString("CA_General_MaxTurnLeft", resourceCulture);
            }
        }
        
        public static string CA_General_MaxTurnRight {
            get {
                return ResourceManager.GetString("CA_General_MaxTurnRight", resourceCulture);
            }
        }
        
        public static string CA_General_Mechanic {
            get {
                return ResourceManager.GetString("CA_General_Mechanic", resourceCulture);
            }
        }
        
        public static string CA_General_Milage {
            get {
                return ResourceManager.GetString("CA_General_Milage", resourceCulture);
            }
        }
        
        public static string CA_General_MinSec {
            get {
                return ResourceManager.GetString("CA_General_MinSec", resourceCulture);
            }
        }
        
        public static string CA_General_Minutes {
            get {
                return ResourceManager.GetString("CA_General_Minutes", resourceCulture);
            }
        }
        
        public static string CA_General_mmm {
            get {
                return ResourceManager.GetString("CA_General_mmm", resourceCulture);
            }
        }
        
        public static string CA_General_Model {
            get {
                return ResourceManager.GetString("CA_General_Model", resourceCulture);
            }
        }
        
        public static string CA_General_Modelyear {
            get {
                return ResourceManager.GetString("CA_General_Modelyear", resourceCulture);
            }
        }
        
        public static string CA_General_None {
            get {
                return ResourceManager.GetString("CA_General_None", resourceCulture);
            }
        }
        
        public static string CA_General_Notes {
            get {
                return ResourceManager.GetString("CA_General_Notes", resourceCulture);
            }
        }
        
        public static string CA_General_Offset {
            get {
                return ResourceManager.GetString("CA_General_Offset", resourceCulture);
            }
        }
        
        public static string CA_General_Ordernumber {
            get {
                return ResourceManager.GetString("CA_General_Ordernumber", resourceCulture);
            }
        }
        
        public static string CA_General_OutOfSquare {
            get {
                return ResourceManager.GetString("CA_General_OutOfSquare", resourceCulture);
            }
        }
        
        public static string CA_General_Parallelism {
            get {
                return ResourceManager.GetString("CA_General_Parallelism", resourceCulture);
            }
        }
        
        public static string CA_General_RadarMirror {
            get {
                return ResourceManager.GetString("CA_General_RadarMirror", resourceCulture);
            }
        }
        
        public static string CA_General_RadarReference {
            get {
                return ResourceManager.GetString("CA_General_RadarReference", resourceCulture);
            }
        }
        
        public static string CA_General_RadarReport {
            get {
                return ResourceManager.GetString("CA_General_RadarReport", resourceCulture);
            }
        }
        
        public static string CA_General_Radionumber {
            get {
                return ResourceManager.GetString("CA_General_Radionumber", resourceCulture);
            }
        }
        
        public static string CA_General_ReferenceAxleCommon {
            get {
                return ResourceManager.GetString("CA_General_ReferenceAxleCommon", resourceCulture);
            }
        }
        
        public static string CA_General_ReferenceFrameCommon {
            get {
                return ResourceManager.GetString("CA_General_ReferenceFrameCommon", resourceCulture);
            }
        }
        
        public static string CA_General_Regnumber {
            get {
                return ResourceManager.GetString("CA_General_Regnumber", resourceCulture);
            }
        }
        
        public static string CA_General_RunOut {
            get {
                return ResourceManager.GetString("CA_General_RunOut", resourceCulture);
            }
        }
        
        public static string CA_General_RunOutClassic {
            get {
                return ResourceManager.GetString("CA_General_RunOutClassic", resourceCulture);
            }
        }
        
        public static string CA_General_RunOutIncl {
            get {
                return ResourceManager.GetString("CA_General_RunOutIncl", resourceCulture);
            }
        }
        
        public static string CA_General_SplitToe {
            get {
                return ResourceManager.GetString("CA_General_SplitToe", resourceCulture);
            }
        }
        
        public static string CA_General_Steered {
            get {
                return ResourceManager.GetString("CA_General_Steered", resourceCulture);
            }
        }
        
        public static string CA_General_SteeringBox {
            get {
                return ResourceManager.GetString("CA_General_SteeringBox", resourceCulture);
            }
        }
        
        public static string CA_General_Stiff {
            get {
                return ResourceManager.GetString("CA_General_Stiff", resourceCulture);
            }
        }
        
        public static string CA_General_ToeCamberMultiRoll {
            get {
                return ResourceManager.GetString("CA_General_ToeCamberMultiRoll", resourceCulture);
            }
        }
        
        public static string CA_General_ToeCamberRoll {
            get {
                return ResourceManager.GetString("CA_General_ToeCamberRoll", resourceCulture);
            }
        }
        
        public static string CA_General_ToeCamberRunOut {
            get {
                return ResourceManager.GetString("CA_General_ToeCamberRunOut", resourceCulture);
            }
        }
        
        public static string CA_General_ToeLeft {
            get {
                return ResourceManager.GetString("CA_General_ToeLeft", resourceCulture);
            }
        }
        
        public static string CA_General_ToeRight {
            get {
                return ResourceManager.GetString("CA_General_ToeRight", resourceCulture);
            }
        }
        
        public static string CA_General_TOOTCommon {
            get {
                return ResourceManager.GetString("CA_General_TOOTCommon", resourceCulture);
            }
        }
        
        public static string CA_General_TotalToe {
            get {
                return ResourceManager.GetString("CA_General_TotalToe", resourceCulture);
            }
        }
        
        public static string CA_General_Trailer {
            get {
                return ResourceManager.GetString("CA_General_Trailer", resourceCulture);
            }
        }
        
        public static string CA_General_TwinsteerCommon {
            get {
                return ResourceManager.GetString("CA_General_TwinsteerCommon", resourceCulture);
            }
        }
        
        public static string CA_General_Vehicletype {
            get {
                return ResourceManager.GetString("CA_General_Vehicletype", resourceCulture);
            }
        }
        
        public static string CA_General_VerticalDiff {
            get {
                return ResourceManager.GetString("CA_General_VerticalDiff", resourceCulture);
            }
        }
        
        public static string CA_General_WheelAlignment {
            get {
                return ResourceManager.GetString("CA_General_WheelAlignment", resourceCulture);
            }
        }
        
        public static string CA_InclinometerCalibration_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_InclinometerCalibration_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_InclinometerCalibration_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_InclinometerCalibration_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_InclinometerCalibration_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_InclinometerCalibration_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_InclinometerCalibration_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_InclinometerCalibration_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_InclinometerCalibration_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_InclinometerCalibration_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_InclinometerCalibration_RibbonMenu_TakeValue {
            get {
                return ResourceManager.GetString("CA_InclinometerCalibration_RibbonMenu_TakeValue", resourceCulture);
            }
        }
        
        public static string CA_InclinometerCalibrationSub_CamberRealtime {
            get {
                return ResourceManager.GetString("CA_InclinometerCalibrationSub_CamberRealtime", resourceCulture);
            }
        }
        
        public static string CA_InclinometerCalibrationSub_CamberUpdate {
            get {
                return ResourceManager.GetString("CA_InclinometerCalibrationSub_CamberUpdate", resourceCulture);
            }
        }
        
        public static string CA_Braritia_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_Braritia_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_Braritia_HelpTexts_10 {
            get {
                return ResourceManager.GetString("CA_Braritia_HelpTexts_10", resourceCulture);
            }
        }
        
        public static string CA_Braritia_HelpTexts_10_OnlyRadar {
            get {
                return ResourceManager.GetString("CA_Braritia_HelpTexts_10_OnlyRadar", resourceCulture);
            }
        }
        
        public static string CA_Braritia_HelpTexts_11 {
            get {
                return ResourceManager.GetString("CA_Braritia_HelpTexts_11", resourceCulture);
            }
        }
        
        public static string CA_Braritia_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_Braritia_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_Braritia_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_Braritia_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_Braritia_HelpTexts_4 {
            get {
                return ResourceManager.GetString("CA_Braritia_HelpTexts_4", resourceCulture);
            }
        }
        
        public static string CA_Braritia_HelpTexts_5 {
            get {
                return ResourceManager.GetString("CA_Braritia_HelpTexts_5", resourceCulture);
            }
        }
        
        public static string CA_Braritia_HelpTexts_6 {
            get {
                return ResourceManager.GetString("CA_Braritia_HelpTexts_6", resourceCulture);
            }
        }
        
        public static string CA_Braritia_HelpTexts_7 {
            get {
                return ResourceManager.GetString("CA_Braritia_HelpTexts_7", resourceCulture);
            }
        }
        
        public static string CA_Braritia_HelpTexts_8 {
            get {
                return ResourceManager.GetString("CA_Braritia_HelpTexts_8", resourceCulture);
            }
        }
        
        public static string CA_Braritia_HelpTexts_9 {
            get {
                return ResourceManager.GetString("CA_Braritia_HelpTexts_9", resourceCulture);
            }
        }
        
        public static string CA_LPOS_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_LPOS_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_LPOS_HelpTexts_10 {
            get {
                return ResourceManager.GetString("CA_LPOS_HelpTexts_10", resourceCulture);
            }
        }
        
        public static string CA_LPOS_HelpTexts_11 {
            get {
                return ResourceManager.GetString("CA_LPOS_HelpTexts_11", resourceCulture);
            }
        }
        
        public static string CA_LPOS_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_LPOS_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_LPOS_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_LPOS_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_LPOS_HelpTexts_4 {
            get {
                return ResourceManager.GetString("CA_LPOS_HelpTexts_4", resourceCulture);
            }
        }
        
        public static string CA_LPOS_HelpTexts_5 {
            get {
                return ResourceManager.GetString("CA_LPOS_HelpTexts_5", resourceCulture);
            }
        }
        
        public static string CA_LPOS_HelpTexts_6 {
            get {
                return ResourceManager.GetString("CA_LPOS_HelpTexts_6", resourceCulture);
            }
        }
    }
}
