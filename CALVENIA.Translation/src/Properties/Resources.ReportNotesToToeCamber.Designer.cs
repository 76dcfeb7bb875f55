namespace CALVENIA.Translation.Properties {
    public partial class Resources
    {
        public static string CA_ReportNotes_Comments {
            get {
                return ResourceManager.GetString("CA_ReportNotes_Comments", resourceCulture);
            }
        }
        
        public static string CA_ReportNotes_Employee {
            get {
                return ResourceManager.GetString("CA_ReportNotes_Employee", resourceCulture);
            }
        }
        
        public static string CA_ReportNotes_Make {
            get {
                return ResourceManager.GetString("CA_ReportNotes_Make", resourceCulture);
            }
        }
        
        public static string CA_ReportNotes_Milage {
            get {
                return ResourceManager.GetString("CA_ReportNotes_Milage", resourceCulture);
            }
        }
        
        public static string CA_ReportNotes_RegNumber {
            get {
                return ResourceManager.GetString("CA_ReportNotes_RegNumber", resourceCulture);
            }
        }
        
        public static string CA_ReportRadar_Comments {
            get {
                return ResourceManager.GetString("CA_ReportRadar_Comments", resourceCulture);
            }
        }
        
        public static string CA_ReportRadar_Employee {
            get {
                return ResourceManager.GetString("CA_ReportRadar_Employee", resourceCulture);
            }
        }
        
        public static string CA_ReportRadar_Make {
            get {
                return ResourceManager.GetString("CA_ReportRadar_Make", resourceCulture);
            }
        }
        
        public static string CA_ReportRadar_Milage {
            get {
                return ResourceManager.GetString("CA_ReportRadar_Milage", resourceCulture);
            }
        }
        
        public static string CA_ReportRadar_RegNumber {
            get {
                return ResourceManager.GetString("CA_ReportRadar_RegNumber", resourceCulture);
            }
        }
        
        public static string CA_ReportToeCamber_Comments {
            get {
                return ResourceManager.GetString("CA_ReportToeCamber_Comments", resourceCulture);
            }
        }
        
        public static string CA_ReportToeCamber_Employee {
            get {
                return ResourceManager.GetString("CA_ReportToeCamber_Employee", resourceCulture);
            }
        }
        
        public static string CA_ReportToeCamber_Make {
            get {
                return ResourceManager.GetString("CA_ReportToeCamber_Make", resourceCulture);
            }
        }
        
        public static string CA_ReportToeCamber_Milage {
            get {
                return ResourceManager.GetString("CA_ReportToeCamber_Milage", resourceCulture);
            }
        }
        
        public static string CA_ReportToeCamber_RegNumber {
            get {
                return ResourceManager.GetString("CA_ReportToeCamber_RegNumber", resourceCulture);
            }
        }
        
        public static string CA_ReportToeCamber_Unit {
            get {
                return ResourceManager.GetString("CA_ReportToeCamber_Unit", resourceCulture);
            }
        }
        
        public static string CA_ReportTurn_Comments {
            get {
                return ResourceManager.GetString("CA_ReportTurn_Comments", resourceCulture);
            }
        }
        
        public static string CA_ReportTurn_Employee {
            get {
                return ResourceManager.GetString("CA_ReportTurn_Employee", resourceCulture);
            }
        }
        
        public static string CA_ReportTurn_Make {
            get {
                return ResourceManager.GetString("CA_ReportTurn_Make", resourceCulture);
            }
        }
        
        public static string CA_ReportTurn_Milage {
            get {
                return ResourceManager.GetString("CA_ReportTurn_Milage", resourceCulture);
            }
        }
        
        public static string CA_ReportTurn_RegNumber {
            get {
                return ResourceManager.GetString("CA_ReportTurn_RegNumber", resourceCulture);
            }
        }
        
        public static string CA_RunOut_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_RunOut_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_RunOut_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_RunOut_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_RunOut_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_RunOut_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_RunOut_HelpTexts_4 {
            get {
                return ResourceManager.GetString("CA_RunOut_HelpTexts_4", resourceCulture);
            }
        }
        
        public static string CA_RunOut_HelpTexts_5 {
            get {
                return ResourceManager.GetString("CA_RunOut_HelpTexts_5", resourceCulture);
            }
        }
        
        public static string CA_RunOut_HelpTexts_6 {
            get {
                return ResourceManager.GetString("CA_RunOut_HelpTexts_6", resourceCulture);
            }
        }
        
        public static string CA_RunOut_HelpTexts_7 {
            get {
                return ResourceManager.GetString("CA_RunOut_HelpTexts_7", resourceCulture);
            }
        }
        
        public static string CA_RunOut_HelpTexts_8 {
            get {
                return ResourceManager.GetString("CA_RunOut_HelpTexts_8", resourceCulture);
            }
        }
        
        public static string CA_RunOut_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_RunOut_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_RunOut_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_RunOut_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_RunOutClassic_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_RunOutClassic_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_RunOutClassic_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_RunOutClassic_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_RunOutClassic_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_RunOutClassic_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_RunOutClassic_HelpTexts_4 {
            get {
                return ResourceManager.GetString("CA_RunOutClassic_HelpTexts_4", resourceCulture);
            }
        }
        
        public static string CA_RunOutClassic_HelpTexts_5 {
            get {
                return ResourceManager.GetString("CA_RunOutClassic_HelpTexts_5", resourceCulture);
            }
        }
        
        public static string CA_RunOutClassic_HelpTexts_6 {
            get {
                return ResourceManager.GetString("CA_RunOutClassic_HelpTexts_6", resourceCulture);
            }
        }
        
        public static string CA_RunOutClassic_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_RunOutClassic_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_RunOutClassic_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_RunOutClassic_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_RunOutIncl_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_RunOutIncl_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_RunOutIncl_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_RunOutIncl_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_RunOutIncl_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_RunOutIncl_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_RunOutIncl_HelpTexts_4 {
            get {
                return ResourceManager.GetString("CA_RunOutIncl_HelpTexts_4", resourceCulture);
            }
        }
        
        public static string CA_RunOutIncl_HelpTexts_5 {
            get {
                return ResourceManager.GetString("CA_RunOutIncl_HelpTexts_5", resourceCulture);
            }
        }
        
        public static string CA_RunOutIncl_HelpTexts_6 {
            get {
                return ResourceManager.GetString("CA_RunOutIncl_HelpTexts_6", resourceCulture);
            }
        }
        
        public static string CA_RunOutIncl_HelpTexts_7 {
            get {
                return ResourceManager.GetString("CA_RunOutIncl_HelpTexts_7", resourceCulture);
            }
        }
        
        public static string CA_RunOutIncl_HelpTexts_8 {
            get {
                return ResourceManager.GetString("CA_RunOutIncl_HelpTexts_8", resourceCulture);
            }
        }
        
        public static string CA_RunOutIncl_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_RunOutIncl_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_RunOutIncl_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_RunOutIncl_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_Setup_Comm_Server {
            get {
                return ResourceManager.GetString("CA_Setup_Comm_Server", resourceCulture);
            }
        }
        
        public static string CA_Setup_Communication {
            get {
                return ResourceManager.GetString("CA_Setup_Communication", resourceCulture);
            }
        }
        
        public static string CA_Setup_General {
            get {
                return ResourceManager.GetString("CA_Setup_General", resourceCulture);
            }
        }
        
        public static string CA_Setup_Registration {
            get {
                return ResourceManager.GetString("CA_Setup_Registration", resourceCulture);
            }
        }
        
        public static string CA_Setup_Report {
            get {
                return ResourceManager.GetString("CA_Setup_Report", resourceCulture);
            }
        }
        
        public static string CA_Setup_RibbonMenu_Calibration {
            get {
                return ResourceManager.GetString("CA_Setup_RibbonMenu_Calibration", resourceCulture);
            }
        }
        
        public static string CA_Setup_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_Setup_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_Setup_RibbonMenu_Home {
            get {
                return ResourceManager.GetString("CA_Setup_RibbonMenu_Home", resourceCulture);
            }
        }
        
        public static string CA_Setup_RibbonMenu_Pair {
            get {
                return ResourceManager.GetString("CA_Setup_RibbonMenu_Pair", resourceCulture);
            }
        }
        
        public static string CA_Setup_RibbonMenu_Registration {
            get {
                return ResourceManager.GetString("CA_Setup_RibbonMenu_Registration", resourceCulture);
            }
        }
        
        public static string CA_Setup_RibbonMenu_Restore {
            get {
                return ResourceManager.GetString("CA_Setup_RibbonMenu_Restore", resourceCulture);
            }
        }
        
        public static string CA_Setup_RibbonMenu_Save {
            get {
                return ResourceManager.GetString("CA_Setup_RibbonMenu_Save", resourceCulture);
            }
        }
        
        public static string CA_Setup_RibbonMenu_SetDefault {
            get {
                return ResourceManager.GetString("CA_Setup_RibbonMenu_SetDefault", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_Address {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_Address", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_CamberCastorKPIUnit_RadioButton_CamberDecDeg {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_CamberCastorKPIUnit_RadioButton_CamberDecDeg", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_CamberCastorKPIUnit_RadioButton_CamberDegMin {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_CamberCastorKPIUnit_RadioButton_CamberDegMin", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_CamberCastorKPIUnitHeader {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_CamberCastorKPIUnitHeader", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_Camera1 {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_Camera1", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_Camera2 {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_Camera2", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_CompanyName {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_CompanyName", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_DBPath {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_DBPath", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_Inclinometer {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_Inclinometer", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_InclOption {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_InclOption", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_Language {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_Language", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_Licenses {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_Licenses", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_LogoPath {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_LogoPath", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_MeasSteerBox {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_MeasSteerBox", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_MeasSteerBoxRadio_RadioButton_No {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_MeasSteerBoxRadio_RadioButton_No", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_MeasSteerBoxRadio_RadioButton_Yes {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_MeasSteerBoxRadio_RadioButton_Yes", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_MulticolumnListbox_Control_Licenses_item_0 {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_MulticolumnListbox_Control_Licenses_item_0", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_MulticolumnListbox_Control_Licenses_item_1 {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_MulticolumnListbox_Control_Licenses_item_1", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_MulticolumnListbox_Control_Licenses_item_2 {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_MulticolumnListbox_Control_Licenses_item_2", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_NewOrderReminder {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_NewOrderReminder", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_OffsetVisible {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_OffsetVisible", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_Phone {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_Phone", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_Reference {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_Reference", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_RefType_RadioButton_Centerline {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_RefType_RadioButton_Centerline", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_RefType_RadioButton_RearAxle {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_RefType_RadioButton_RearAxle", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_ReportFotText {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_ReportFotText", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_ReportHeader {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_ReportHeader", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_ReportPreview {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_ReportPreview", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_ReportStyle {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_ReportStyle", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_ReportStyleOption {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_ReportStyleOption", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_ReportStyleOption_RadioButton_Combined {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_ReportStyleOption_RadioButton_Combined", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_ReportStyleOption_RadioButton_Separated {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_ReportStyleOption_RadioButton_Separated", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_RunOutMode_RadioButton_3Click {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_RunOutMode_RadioButton_3Click", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_RunOutMode_RadioButton_Incl {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_RunOutMode_RadioButton_Incl", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_RunOutMode_RadioButton_Normal {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_RunOutMode_RadioButton_Normal", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_RunOutModeHeader {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_RunOutModeHeader", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_ShowNewOrderReminder_RadioButton_No {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_ShowNewOrderReminder_RadioButton_No", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_ShowNewOrderReminder_RadioButton_Yes {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_ShowNewOrderReminder_RadioButton_Yes", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_SteerboxMeasType {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_SteerboxMeasType", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_SteerboxType_RadioButton_Doublesided {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_SteerboxType_RadioButton_Doublesided", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_SteerboxType_RadioButton_Singlesided {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_SteerboxType_RadioButton_Singlesided", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_SystemStandby {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_SystemStandby", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_Timeout {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_Timeout", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_ToeUnit_RadioButton_ToeDecDeg {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_ToeUnit_RadioButton_ToeDecDeg", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_ToeUnit_RadioButton_ToeDegMin {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_ToeUnit_RadioButton_ToeDegMin", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_ToeUnit_RadioButton_Toemmm {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_ToeUnit_RadioButton_Toemmm", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_ToeUnitHeader {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_ToeUnitHeader", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_Unit {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_Unit", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_UseInclinometer {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_UseInclinometer", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_WorkingMode {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_WorkingMode", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_WorkMode_RadioButton_Advanced {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_WorkMode_RadioButton_Advanced", resourceCulture);
            }
        }
        
        public static string CA_Setup_Tab_Control_Tab_WorkMode_RadioButton_Standard {
            get {
                return ResourceManager.GetString("CA_Setup_Tab_Control_Tab_WorkMode_RadioButton_Standard", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_ACC {
            get {
                return ResourceManager.GetString("CA_StartWindow_ACC", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_Administation {
            get {
                return ResourceManager.GetString("CA_StartWindow_Administation", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_CustomerData {
            get {
                return ResourceManager.GetString("CA_StartWindow_CustomerData", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_Date {
            get {
                return ResourceManager.GetString("CA_StartWindow_Date", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_DefineVehicles {
            get {
                return ResourceManager.GetString("CA_StartWindow_DefineVehicles", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_FM {
            get {
                return ResourceManager.GetString("CA_StartWindow_FM", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_Help {
            get {
                return ResourceManager.GetString("CA_StartWindow_Help", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_MakeType {
            get {
                return ResourceManager.GetString("CA_StartWindow_MakeType", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_Milage {
            get {
                return ResourceManager.GetString("CA_StartWindow_Milage", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_Navigator {
            get {
                return ResourceManager.GetString("CA_StartWindow_Navigator", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_NewOrder {
            get {
                return ResourceManager.GetString("CA_StartWindow_NewOrder", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_Print {
            get {
                return ResourceManager.GetString("CA_StartWindow_Print", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_RegNo {
            get {
                return ResourceManager.GetString("CA_StartWindow_RegNo", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_Settings {
            get {
                return ResourceManager.GetString("CA_StartWindow_Settings", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_Sign {
            get {
                return ResourceManager.GetString("CA_StartWindow_Sign", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_Vehicle_Information {
            get {
                return ResourceManager.GetString("CA_StartWindow_Vehicle_Information", resourceCulture);
            }
        }
        
        public static string CA_StartWindow_WA {
            get {
                return ResourceManager.GetString("CA_StartWindow_WA", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_10 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_10", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_11 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_11", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_12 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_12", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_13 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_13", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_14 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_14", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_15 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_15", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_16 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_16", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_17 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_17", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_18 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_18", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_19 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_19", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_20 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_20", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_4 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_4", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_5 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_5", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_6 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_6", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_7 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_7", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_8 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_8", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_HelpTexts_9 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_HelpTexts_9", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_RibbonMenu_Restart {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_RibbonMenu_Restart", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_RibbonMenu_SaveAfter {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_RibbonMenu_SaveAfter", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_RibbonMenu_SaveBefore {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_RibbonMenu_SaveBefore", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRoll_RibbonMenu_TakeValue {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRoll_RibbonMenu_TakeValue", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRollSub_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRollSub_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRollSub_HelpTexts_10 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRollSub_HelpTexts_10", resourceCulture);
            }
        }
        
        public static string CA_ToeCamberMultiRollSub_HelpTexts_11 {
            get {
                return ResourceManager.GetString("CA_ToeCamberMultiRollSub_HelpTexts_11", resourceCulture);
            }
        }
    }
}
