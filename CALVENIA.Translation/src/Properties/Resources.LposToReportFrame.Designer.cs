namespace CALVENIA.Translation.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string CA_LPOS_HelpTexts_7 {
            get {
                return ResourceManager.GetString("CA_LPOS_HelpTexts_7", resourceCulture);
            }
        }
        
        public static string CA_LPOS_HelpTexts_8 {
            get {
                return ResourceManager.GetString("CA_LPOS_HelpTexts_8", resourceCulture);
            }
        }
        
        public static string CA_LPOS_HelpTexts_9 {
            get {
                return ResourceManager.GetString("CA_LPOS_HelpTexts_9", resourceCulture);
            }
        }
        
        public static string CA_LPOS_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_LPOS_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_LPOS_RibbonMenu_Home {
            get {
                return ResourceManager.GetString("CA_LPOS_RibbonMenu_Home", resourceCulture);
            }
        }
        
        public static string CA_LPOS_RibbonMenu_Next {
            get {
                return ResourceManager.GetString("CA_LPOS_RibbonMenu_Next", resourceCulture);
            }
        }
        
        public static string CA_LPOS_RibbonMenu_SaveAfter {
            get {
                return ResourceManager.GetString("CA_LPOS_RibbonMenu_SaveAfter", resourceCulture);
            }
        }
        
        public static string CA_LPOS_RibbonMenu_SaveBefore {
            get {
                return ResourceManager.GetString("CA_LPOS_RibbonMenu_SaveBefore", resourceCulture);
            }
        }
        
        public static string CA_LPOSSub_ChecklistText {
            get {
                return ResourceManager.GetString("CA_LPOSSub_ChecklistText", resourceCulture);
            }
        }
        
        public static string CA_ManMFC_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_ManMFC_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_ManMFC_HelpTexts_10 {
            get {
                return ResourceManager.GetString("CA_ManMFC_HelpTexts_10", resourceCulture);
            }
        }
        
        public static string CA_ManMFC_HelpTexts_11 {
            get {
                return ResourceManager.GetString("CA_ManMFC_HelpTexts_11", resourceCulture);
            }
        }
        
        public static string CA_ManMFC_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_ManMFC_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_ManMFC_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_ManMFC_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_ManMFC_HelpTexts_4 {
            get {
                return ResourceManager.GetString("CA_ManMFC_HelpTexts_4", resourceCulture);
            }
        }
        
        public static string CA_ManMFC_HelpTexts_5 {
            get {
                return ResourceManager.GetString("CA_ManMFC_HelpTexts_5", resourceCulture);
            }
        }
        
        public static string CA_ManMFC_HelpTexts_6 {
            get {
                return ResourceManager.GetString("CA_ManMFC_HelpTexts_6", resourceCulture);
            }
        }
        
        public static string CA_ManMFC_HelpTexts_7 {
            get {
                return ResourceManager.GetString("CA_ManMFC_HelpTexts_7", resourceCulture);
            }
        }
        
        public static string CA_ManMFC_HelpTexts_8 {
            get {
                return ResourceManager.GetString("CA_ManMFC_HelpTexts_8", resourceCulture);
            }
        }
        
        public static string CA_ManMFC_HelpTexts_9 {
            get {
                return ResourceManager.GetString("CA_ManMFC_HelpTexts_9", resourceCulture);
            }
        }
        
        public static string CA_ManMFC_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_ManMFC_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_ManMFC_RibbonMenu_Home {
            get {
                return ResourceManager.GetString("CA_ManMFC_RibbonMenu_Home", resourceCulture);
            }
        }
        
        public static string CA_ManMFC_RibbonMenu_SaveAfter {
            get {
                return ResourceManager.GetString("CA_ManMFC_RibbonMenu_SaveAfter", resourceCulture);
            }
        }
        
        public static string CA_ManMFC_RibbonMenu_SaveBefore {
            get {
                return ResourceManager.GetString("CA_ManMFC_RibbonMenu_SaveBefore", resourceCulture);
            }
        }
        
        public static string CA_MaxturnAdjust_HelpTexts_AimRearNext {
            get {
                return ResourceManager.GetString("CA_MaxturnAdjust_HelpTexts_AimRearNext", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_ChecklistHeader {
            get {
                return ResourceManager.GetString("CA_NewOrder_ChecklistHeader", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_ComboBox_Control_Measure_item_0 {
            get {
                return ResourceManager.GetString("CA_NewOrder_ComboBox_Control_Measure_item_0", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_ComboBox_Control_Measure_item_1 {
            get {
                return ResourceManager.GetString("CA_NewOrder_ComboBox_Control_Measure_item_1", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_ComboBox_Control_Measure_item_2 {
            get {
                return ResourceManager.GetString("CA_NewOrder_ComboBox_Control_Measure_item_2", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_CustomerData {
            get {
                return ResourceManager.GetString("CA_NewOrder_CustomerData", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_Date {
            get {
                return ResourceManager.GetString("CA_NewOrder_Date", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_Header {
            get {
                return ResourceManager.GetString("CA_NewOrder_Header", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_HelpTexts_ChecklistText {
            get {
                return ResourceManager.GetString("CA_NewOrder_HelpTexts_ChecklistText", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_InfoPage {
            get {
                return ResourceManager.GetString("CA_NewOrder_InfoPage", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_MakeType {
            get {
                return ResourceManager.GetString("CA_NewOrder_MakeType", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_Measure {
            get {
                return ResourceManager.GetString("CA_NewOrder_Measure", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_Milage {
            get {
                return ResourceManager.GetString("CA_NewOrder_Milage", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_RegNo {
            get {
                return ResourceManager.GetString("CA_NewOrder_RegNo", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_RibbonMenu_Cancel {
            get {
                return ResourceManager.GetString("CA_NewOrder_RibbonMenu_Cancel", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_RibbonMenu_FM {
            get {
                return ResourceManager.GetString("CA_NewOrder_RibbonMenu_FM", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_NewOrder_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_RibbonMenu_Home {
            get {
                return ResourceManager.GetString("CA_NewOrder_RibbonMenu_Home", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_RibbonMenu_Next {
            get {
                return ResourceManager.GetString("CA_NewOrder_RibbonMenu_Next", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_RibbonMenu_Save {
            get {
                return ResourceManager.GetString("CA_NewOrder_RibbonMenu_Save", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_RibbonMenu_WA {
            get {
                return ResourceManager.GetString("CA_NewOrder_RibbonMenu_WA", resourceCulture);
            }
        }
        
        public static string CA_NewOrder_Sign {
            get {
                return ResourceManager.GetString("CA_NewOrder_Sign", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_CustomerData {
            get {
                return ResourceManager.GetString("CA_OpenOrder_CustomerData", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_Date {
            get {
                return ResourceManager.GetString("CA_OpenOrder_Date", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_EndDate {
            get {
                return ResourceManager.GetString("CA_OpenOrder_EndDate", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_MakeType {
            get {
                return ResourceManager.GetString("CA_OpenOrder_MakeType", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_Milage {
            get {
                return ResourceManager.GetString("CA_OpenOrder_Milage", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_MulticolumnListbox_Control_VehicleList_item_0 {
            get {
                return ResourceManager.GetString("CA_OpenOrder_MulticolumnListbox_Control_VehicleList_item_0", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_MulticolumnListbox_Control_VehicleList_item_1 {
            get {
                return ResourceManager.GetString("CA_OpenOrder_MulticolumnListbox_Control_VehicleList_item_1", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_MulticolumnListbox_Control_VehicleList_item_2 {
            get {
                return ResourceManager.GetString("CA_OpenOrder_MulticolumnListbox_Control_VehicleList_item_2", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_MulticolumnListbox_Control_VehicleList_item_3 {
            get {
                return ResourceManager.GetString("CA_OpenOrder_MulticolumnListbox_Control_VehicleList_item_3", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_MulticolumnListbox_Control_VehicleList_item_4 {
            get {
                return ResourceManager.GetString("CA_OpenOrder_MulticolumnListbox_Control_VehicleList_item_4", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_MulticolumnListbox_Control_VehicleList_item_5 {
            get {
                return ResourceManager.GetString("CA_OpenOrder_MulticolumnListbox_Control_VehicleList_item_5", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_RegNo {
            get {
                return ResourceManager.GetString("CA_OpenOrder_RegNo", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_OpenOrder_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_RibbonMenu_Cancel {
            get {
                return ResourceManager.GetString("CA_OpenOrder_RibbonMenu_Cancel", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_RibbonMenu_Delete {
            get {
                return ResourceManager.GetString("CA_OpenOrder_RibbonMenu_Delete", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_RibbonMenu_DeleteOK {
            get {
                return ResourceManager.GetString("CA_OpenOrder_RibbonMenu_DeleteOK", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_RibbonMenu_Edit {
            get {
                return ResourceManager.GetString("CA_OpenOrder_RibbonMenu_Edit", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_OpenOrder_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_RibbonMenu_Home {
            get {
                return ResourceManager.GetString("CA_OpenOrder_RibbonMenu_Home", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_RibbonMenu_Next {
            get {
                return ResourceManager.GetString("CA_OpenOrder_RibbonMenu_Next", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_RibbonMenu_Save {
            get {
                return ResourceManager.GetString("CA_OpenOrder_RibbonMenu_Save", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_RibbonMenu_Search {
            get {
                return ResourceManager.GetString("CA_OpenOrder_RibbonMenu_Search", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_SearchRegNo {
            get {
                return ResourceManager.GetString("CA_OpenOrder_SearchRegNo", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_Sign {
            get {
                return ResourceManager.GetString("CA_OpenOrder_Sign", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_StartDate {
            get {
                return ResourceManager.GetString("CA_OpenOrder_StartDate", resourceCulture);
            }
        }
        
        public static string CA_OpenOrder_VehicleList {
            get {
                return ResourceManager.GetString("CA_OpenOrder_VehicleList", resourceCulture);
            }
        }
        
        public static string CA_Pairing_AdvancedChannel {
            get {
                return ResourceManager.GetString("CA_Pairing_AdvancedChannel", resourceCulture);
            }
        }
        
        public static string CA_Pairing_Camera1Header {
            get {
                return ResourceManager.GetString("CA_Pairing_Camera1Header", resourceCulture);
            }
        }
        
        public static string CA_Pairing_Camera2Header {
            get {
                return ResourceManager.GetString("CA_Pairing_Camera2Header", resourceCulture);
            }
        }
        
        public static string CA_Pairing_Header {
            get {
                return ResourceManager.GetString("CA_Pairing_Header", resourceCulture);
            }
        }
        
        public static string CA_Pairing_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_Pairing_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_Pairing_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_Pairing_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_Pairing_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_Pairing_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_Pairing_HelpTexts_4 {
            get {
                return ResourceManager.GetString("CA_Pairing_HelpTexts_4", resourceCulture);
            }
        }
        
        public static string CA_Pairing_HelpTexts_5 {
            get {
                return ResourceManager.GetString("CA_Pairing_HelpTexts_5", resourceCulture);
            }
        }
        
        public static string CA_Pairing_HelpTexts_6 {
            get {
                return ResourceManager.GetString("CA_Pairing_HelpTexts_6", resourceCulture);
            }
        }
        
        public static string CA_Pairing_HelpTexts_7 {
            get {
                return ResourceManager.GetString("CA_Pairing_HelpTexts_7", resourceCulture);
            }
        }
        
        public static string CA_Pairing_HelpTexts_8 {
            get {
                return ResourceManager.GetString("CA_Pairing_HelpTexts_8", resourceCulture);
            }
        }
        
        public static string CA_Pairing_InclinometerHeader {
            get {
                return ResourceManager.GetString("CA_Pairing_InclinometerHeader", resourceCulture);
            }
        }
        
        public static string CA_Pairing_NoDriver {
            get {
                return ResourceManager.GetString("CA_Pairing_NoDriver", resourceCulture);
            }
        }
        
        public static string CA_Pairing_NoDriver_Title {
            get {
                return ResourceManager.GetString("CA_Pairing_NoDriver_Title", resourceCulture);
            }
        }
        
        public static string CA_Pairing_RibbonMenu_Advanced {
            get {
                return ResourceManager.GetString("CA_Pairing_RibbonMenu_Advanced", resourceCulture);
            }
        }
        
        public static string CA_Pairing_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_Pairing_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_Pairing_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_Pairing_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_Pairing_RibbonMenu_Pair {
            get {
                return ResourceManager.GetString("CA_Pairing_RibbonMenu_Pair", resourceCulture);
            }
        }
        
        public static string CA_RadarCalibration_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_RadarCalibration_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_RadarCalibration_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_RadarCalibration_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_RadarCalibration_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_RadarCalibration_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_RadarCalibration_HelpTexts_4 {
            get {
                return ResourceManager.GetString("CA_RadarCalibration_HelpTexts_4", resourceCulture);
            }
        }
        
        public static string CA_RadarCalibration_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_RadarCalibration_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_RadarCalibration_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_RadarCalibration_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_RadarCalibrationSub_Horizontal {
            get {
                return ResourceManager.GetString("CA_RadarCalibrationSub_Horizontal", resourceCulture);
            }
        }
        
        public static string CA_RadarCalibrationSub_Vertical {
            get {
                return ResourceManager.GetString("CA_RadarCalibrationSub_Vertical", resourceCulture);
            }
        }
        
        public static string CA_RadarDefinition_RibbonMenu_Back {
            get {
                return ResourceManager.GetString("CA_RadarDefinition_RibbonMenu_Back", resourceCulture);
            }
        }
        
        public static string CA_RadarDefinition_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_RadarDefinition_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_RadarDefinition_RibbonMenu_Home {
            get {
                return ResourceManager.GetString("CA_RadarDefinition_RibbonMenu_Home", resourceCulture);
            }
        }
        
        public static string CA_RadarDefinition_RibbonMenu_Next {
            get {
                return ResourceManager.GetString("CA_RadarDefinition_RibbonMenu_Next", resourceCulture);
            }
        }
        
        public static string CA_RadarDistance_FLR {
            get {
                return ResourceManager.GetString("CA_RadarDistance_FLR", resourceCulture);
            }
        }
        
        public static string CA_RadarMirror_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_RadarMirror_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_RadarMirror_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_RadarMirror_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_RadarMirror_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_RadarMirror_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_RadarMirror_HelpTexts_4 {
            get {
                return ResourceManager.GetString("CA_RadarMirror_HelpTexts_4", resourceCulture);
            }
        }
        
        public static string CA_RadarMirror_HelpTexts_5 {
            get {
                return ResourceManager.GetString("CA_RadarMirror_HelpTexts_5", resourceCulture);
            }
        }
        
        public static string CA_RadarMirror_HelpTexts_6 {
            get {
                return ResourceManager.GetString("CA_RadarMirror_HelpTexts_6", resourceCulture);
            }
        }
        
        public static string CA_RadarMirror_HelpTexts_7 {
            get {
                return ResourceManager.GetString("CA_RadarMirror_HelpTexts_7", resourceCulture);
            }
        }
        
        public static string CA_RadarMirror_RibbonMenu_Align {
            get {
                return ResourceManager.GetString("CA_RadarMirror_RibbonMenu_Align", resourceCulture);
            }
        }
        
        public static string CA_RadarMirror_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_RadarMirror_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_RadarMirror_RibbonMenu_Home {
            get {
                return ResourceManager.GetString("CA_RadarMirror_RibbonMenu_Home", resourceCulture);
            }
        }
        
        public static string CA_RadarMirror_RibbonMenu_SaveAfter {
            get {
                return ResourceManager.GetString("CA_RadarMirror_RibbonMenu_SaveAfter", resourceCulture);
            }
        }
        
        public static string CA_RadarMirror_RibbonMenu_SaveBefore {
            get {
                return ResourceManager.GetString("CA_RadarMirror_RibbonMenu_SaveBefore", resourceCulture);
            }
        }
        
        public static string CA_RadarMirror_RibbonMenu_TakeValue {
            get {
                return ResourceManager.GetString("CA_RadarMirror_RibbonMenu_TakeValue", resourceCulture);
            }
        }
        
        public static string CA_RadarMirrorSub_AZOF {
            get {
                return ResourceManager.GetString("CA_RadarMirrorSub_AZOF", resourceCulture);
            }
        }
        
        public static string CA_RadarMirrorSub_ChecklistText {
            get {
                return ResourceManager.GetString("CA_RadarMirrorSub_ChecklistText", resourceCulture);
            }
        }
        
        public static string CA_RadarMirrorSub_CorrectionFactors {
            get {
                return ResourceManager.GetString("CA_RadarMirrorSub_CorrectionFactors", resourceCulture);
            }
        }
        
        public static string CA_RadarMirrorSub_CorrectionFactors_Cluster_AZOF {
            get {
                return ResourceManager.GetString("CA_RadarMirrorSub_CorrectionFactors_Cluster_AZOF", resourceCulture);
            }
        }
        
        public static string CA_RadarMirrorSub_CorrectionFactors_Cluster_ELOF {
            get {
                return ResourceManager.GetString("CA_RadarMirrorSub_CorrectionFactors_Cluster_ELOF", resourceCulture);
            }
        }
        
        public static string CA_RadarMirrorSub_ELOF {
            get {
                return ResourceManager.GetString("CA_RadarMirrorSub_ELOF", resourceCulture);
            }
        }
        
        public static string CA_RadarMirrorSub_EnterCorrFactor_Cluster_Azimuth {
            get {
                return ResourceManager.GetString("CA_RadarMirrorSub_EnterCorrFactor_Cluster_Azimuth", resourceCulture);
            }
        }
        
        public static string CA_RadarMirrorSub_EnterCorrFactor_Cluster_Elevation {
            get {
                return ResourceManager.GetString("CA_RadarMirrorSub_EnterCorrFactor_Cluster_Elevation", resourceCulture);
            }
        }
        
        public static string CA_RadarMirrorSub_Horizontal {
            get {
                return ResourceManager.GetString("CA_RadarMirrorSub_Horizontal", resourceCulture);
            }
        }
        
        public static string CA_RadarMirrorSub_HorizontalError {
            get {
                return ResourceManager.GetString("CA_RadarMirrorSub_HorizontalError", resourceCulture);
            }
        }
        
        public static string CA_RadarMirrorSub_RadarHoriz {
            get {
                return ResourceManager.GetString("CA_RadarMirrorSub_RadarHoriz", resourceCulture);
            }
        }
        
        public static string CA_RadarMirrorSub_RadarVertical {
            get {
                return ResourceManager.GetString("CA_RadarMirrorSub_RadarVertical", resourceCulture);
            }
        }
        
        public static string CA_RadarMirrorSub_Stand {
            get {
                return ResourceManager.GetString("CA_RadarMirrorSub_Stand", resourceCulture);
            }
        }
        
        public static string CA_RadarMirrorSub_Vertical {
            get {
                return ResourceManager.GetString("CA_RadarMirrorSub_Vertical", resourceCulture);
            }
        }
        
        public static string CA_RadarMirrorSub_VerticalError {
            get {
                return ResourceManager.GetString("CA_RadarMirrorSub_VerticalError", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_HelpTexts_1 {
            get {
                return ResourceManager.GetString("CA_RadarReference_HelpTexts_1", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_HelpTexts_2 {
            get {
                return ResourceManager.GetString("CA_RadarReference_HelpTexts_2", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_HelpTexts_3 {
            get {
                return ResourceManager.GetString("CA_RadarReference_HelpTexts_3", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_HelpTexts_4 {
            get {
                return ResourceManager.GetString("CA_RadarReference_HelpTexts_4", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_HelpTexts_5 {
            get {
                return ResourceManager.GetString("CA_RadarReference_HelpTexts_5", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_HelpTexts_6 {
            get {
                return ResourceManager.GetString("CA_RadarReference_HelpTexts_6", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_HelpTexts_7 {
            get {
                return ResourceManager.GetString("CA_RadarReference_HelpTexts_7", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_HelpTexts_8 {
            get {
                return ResourceManager.GetString("CA_RadarReference_HelpTexts_8", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_Notice {
            get {
                return ResourceManager.GetString("CA_RadarReference_Notice", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_RibbonMenu_Align {
            get {
                return ResourceManager.GetString("CA_RadarReference_RibbonMenu_Align", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_RibbonMenu_Help {
            get {
                return ResourceManager.GetString("CA_RadarReference_RibbonMenu_Help", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_RibbonMenu_Home {
            get {
                return ResourceManager.GetString("CA_RadarReference_RibbonMenu_Home", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_RibbonMenu_Next {
            get {
                return ResourceManager.GetString("CA_RadarReference_RibbonMenu_Next", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_RibbonMenu_Restart {
            get {
                return ResourceManager.GetString("CA_RadarReference_RibbonMenu_Restart", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_RibbonMenu_SaveAfter {
            get {
                return ResourceManager.GetString("CA_RadarReference_RibbonMenu_SaveAfter", resourceCulture);
            }
        }
        
        public static string CA_RadarReference_RibbonMenu_SaveBefore {
            get {
                return ResourceManager.GetString("CA_RadarReference_RibbonMenu_SaveBefore", resourceCulture);
            }
        }
        
        public static string CA_RadarReferenceSub_AlignHorizontalInd {
            get {
                return ResourceManager.GetString("CA_RadarReferenceSub_AlignHorizontalInd", resourceCulture);
            }
        }
        
        public static string CA_RadarReferenceSub_AlignParInd {
            get {
                return ResourceManager.GetString("CA_RadarReferenceSub_AlignParInd", resourceCulture);
            }
        }
        
        public static string CA_RadarReferenceSub_AlignVerticalInd {
            get {
                return ResourceManager.GetString("CA_RadarReferenceSub_AlignVerticalInd", resourceCulture);
            }
        }
        
        public static string CA_RadarReferenceSub_ChecklistText {
            get {
                return ResourceManager.GetString("CA_RadarReferenceSub_ChecklistText", resourceCulture);
            }
        }
        
        public static string CA_RadarReferenceSub_Horizontal {
            get {
                return ResourceManager.GetString("CA_RadarReferenceSub_Horizontal", resourceCulture);
            }
        }
        
        public static string CA_RadarReferenceSub_ParallelismInd {
            get {
                return ResourceManager.GetString("CA_RadarReferenceSub_ParallelismInd", resourceCulture);
            }
        }
        
        public static string CA_RadarReferenceSub_Vertical {
            get {
                return ResourceManager.GetString("CA_RadarReferenceSub_Vertical", resourceCulture);
            }
        }
        
        public static string CA_RadarReferenceSub_Warning {
            get {
                return ResourceManager.GetString("CA_RadarReferenceSub_Warning", resourceCulture);
            }
        }
        
        public static string CA_Report_ChoosePreview_RadioButton_CasterKPITurn {
            get {
                return ResourceManager.GetString("CA_Report_ChoosePreview_RadioButton_CasterKPITurn", resourceCulture);
            }
        }
        
        public static string CA_Report_ChoosePreview_RadioButton_FrameMeas {
            get {
                return ResourceManager.GetString("CA_Report_ChoosePreview_RadioButton_FrameMeas", resourceCulture);
            }
        }
        
        public static string CA_Report_ChoosePreview_RadioButton_Notes {
            get {
                return ResourceManager.GetString("CA_Report_ChoosePreview_RadioButton_Notes", resourceCulture);
            }
        }
        
        public static string CA_Report_ChoosePreview_RadioButton_Radar {
            get {
                return ResourceManager.GetString("CA_Report_ChoosePreview_RadioButton_Radar", resourceCulture);
            }
        }
        
        public static string CA_Report_ChoosePreview_RadioButton_ToeCamber {
            get {
                return ResourceManager.GetString("CA_Report_ChoosePreview_RadioButton_ToeCamber", resourceCulture);
            }
        }
        
        public static string CA_Report_Reports {
            get {
                return ResourceManager.GetString("CA_Report_Reports", resourceCulture);
            }
        }
        
        public static string CA_Report_RibbonMenu_Home {
            get {
                return ResourceManager.GetString("CA_Report_RibbonMenu_Home", resourceCulture);
            }
        }
        
        public static string CA_Report_RibbonMenu_Print {
            get {
                return ResourceManager.GetString("CA_Report_RibbonMenu_Print", resourceCulture);
            }
        }
        
        public static string CA_ReportFrame_Comments {
            get {
                return ResourceManager.GetString("CA_ReportFrame_Comments", resourceCulture);
            }
        }
        
        public static string CA_ReportFrame_Employee {
            get {
                return ResourceManager.GetString("CA_ReportFrame_Employee", resourceCulture);
            }
        }
        
        public static string CA_ReportFrame_Length {
            get {
                return ResourceManager.GetString("CA_ReportFrame_Length", resourceCulture);
            }
        }
        
        public static string CA_ReportFrame_Make {
            get {
                return ResourceManager.GetString("CA_ReportFrame_Make", resourceCulture);
            }
        }
        
        public static string CA_ReportFrame_Milage {
            get {
                return ResourceManager.GetString("CA_ReportFrame_Milage", resourceCulture);
            }
        }
        
        public static string CA_ReportFrame_RegNumber {
            get {
                return ResourceManager.GetString("CA_ReportFrame_RegNumber", resourceCulture);
            }
        }
        
        public static string CA_ReportFrame_SideBending {
            get {
                return ResourceManager.GetString("CA_ReportFrame_SideBending", resourceCulture);
            }
        }
        
        public static string CA_ReportFrame_Tilt {
            get {
                return ResourceManager.GetString("CA_ReportFrame_Tilt", resourceCulture);
            }
        }
        
        public static string CA_ReportFrame_Twist {
            get {
                return ResourceManager.GetString("CA_ReportFrame_Twist", resourceCulture);
            }
        }
        
        public static string CA_ReportFrame_VerticalBending {
            get {
                return ResourceManager.GetString("CA_ReportFrame_VerticalBending", resourceCulture);
            }
        }
    }
}
