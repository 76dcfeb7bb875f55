namespace CALVENIA.Translation.Properties {
    public partial class Resources {
        
        public static string Menu_ViewEmployees {
            get {
                return ResourceManager.GetString("Menu_ViewEmployees", resourceCulture);
            }
        }
        
        public static string Menu_ViewFullScreen {
            get {
                return ResourceManager.GetString("Menu_ViewFullScreen", resourceCulture);
            }
        }
        
        public static string Menu_ViewManufacturer {
            get {
                return ResourceManager.GetString("Menu_ViewManufacturer", resourceCulture);
            }
        }
        
        public static string Menu_ViewOrder {
            get {
                return ResourceManager.GetString("Menu_ViewOrder", resourceCulture);
            }
        }
        
        public static string Menu_ViewVehicles {
            get {
                return ResourceManager.GetString("Menu_ViewVehicles", resourceCulture);
            }
        }
        
        public static string Menu_ViewVehiclesCriteria {
            get {
                return ResourceManager.GetString("Menu_ViewVehiclesCriteria", resourceCulture);
            }
        }
        
        public static string Meter {
            get {
                return ResourceManager.GetString("Meter", resourceCulture);
            }
        }
        
        public static string Mileage {
            get {
                return ResourceManager.GetString("Mileage", resourceCulture);
            }
        }
        
        public static string Millimeter {
            get {
                return ResourceManager.GetString("Millimeter", resourceCulture);
            }
        }
        
        public static string MillimeterPerMeter {
            get {
                return ResourceManager.GetString("MillimeterPerMeter", resourceCulture);
            }
        }
        
        public static string Model {
            get {
                return ResourceManager.GetString("Model", resourceCulture);
            }
        }
        
        public static string MostRecentSoftwareInstalled {
            get {
                return ResourceManager.GetString("MostRecentSoftwareInstalled", resourceCulture);
            }
        }
        
        public static string Move {
            get {
                return ResourceManager.GetString("Move", resourceCulture);
            }
        }
        
        public static string MSSQL {
            get {
                return ResourceManager.GetString("MSSQL", resourceCulture);
            }
        }
        
        public static string NA_Specification {
            get {
                return ResourceManager.GetString("NA_Specification", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string NoAcrobatReader {
            get {
                return ResourceManager.GetString("NoAcrobatReader", resourceCulture);
            }
        }
        
        public static string None_selected {
            get {
                return ResourceManager.GetString("None_selected", resourceCulture);
            }
        }
        
        public static string NonSteering {
            get {
                return ResourceManager.GetString("NonSteering", resourceCulture);
            }
        }
        
        public static string NotAValidEmail {
            get {
                return ResourceManager.GetString("NotAValidEmail", resourceCulture);
            }
        }
        
        public static string NotAValidNumber {
            get {
                return ResourceManager.GetString("NotAValidNumber", resourceCulture);
            }
        }
        
        public static string NotAValidYear {
            get {
                return ResourceManager.GetString("NotAValidYear", resourceCulture);
            }
        }
        
        public static string NotCompatibleDb {
            get {
                return ResourceManager.GetString("NotCompatibleDb", resourceCulture);
            }
        }
        
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        public static string OrderStatusClosed {
            get {
                return ResourceManager.GetString("OrderStatusClosed", resourceCulture);
            }
        }
        
        public static string OrderStatusDeleted {
            get {
                return ResourceManager.GetString("OrderStatusDeleted", resourceCulture);
            }
        }
        
        public static string OrderStatusInProgress {
            get {
                return ResourceManager.GetString("OrderStatusInProgress", resourceCulture);
            }
        }
        
        public static string OrderStatusOffline {
            get {
                return ResourceManager.GetString("OrderStatusOffline", resourceCulture);
            }
        }
        
        public static string OrderStatusOpen {
            get {
                return ResourceManager.GetString("OrderStatusOpen", resourceCulture);
            }
        }
        
        public static string OutSideIn {
            get {
                return ResourceManager.GetString("OutSideIn", resourceCulture);
            }
        }
        
        public static string Parallelism {
            get {
                return ResourceManager.GetString("Parallelism", resourceCulture);
            }
        }
        
        public static string Parameter {
            get {
                return ResourceManager.GetString("Parameter", resourceCulture);
            }
        }
        
        public static string Permanent {
            get {
                return ResourceManager.GetString("Permanent", resourceCulture);
            }
        }
        
        public static string PleaseRestartHomeBase {
            get {
                return ResourceManager.GetString("PleaseRestartHomeBase", resourceCulture);
            }
        }
        
        public static string PleaseSelectWhichIndexToPrint {
            get {
                return ResourceManager.GetString("PleaseSelectWhichIndexToPrint", resourceCulture);
            }
        }
        
        public static string PopupLeftCamber {
            get {
                return ResourceManager.GetString("PopupLeftCamber", resourceCulture);
            }
        }
        
        public static string PopupLeftCaster {
            get {
                return ResourceManager.GetString("PopupLeftCaster", resourceCulture);
            }
        }
        
        public static string PopupLeftKPI {
            get {
                return ResourceManager.GetString("PopupLeftKPI", resourceCulture);
            }
        }
        
        public static string PopupLeftMaxTurn {
            get {
                return ResourceManager.GetString("PopupLeftMaxTurn", resourceCulture);
            }
        }
        
        public static string PopupLeftToe {
            get {
                return ResourceManager.GetString("PopupLeftToe", resourceCulture);
            }
        }
        
        public static string PopupLeftToot20 {
            get {
                return ResourceManager.GetString("PopupLeftToot20", resourceCulture);
            }
        }
        
        public static string PopupOutOfSquare {
            get {
                return ResourceManager.GetString("PopupOutOfSquare", resourceCulture);
            }
        }
        
        public static string PopupParallellism {
            get {
                return ResourceManager.GetString("PopupParallellism", resourceCulture);
            }
        }
        
        public static string PopupRightCamber {
            get {
                return ResourceManager.GetString("PopupRightCamber", resourceCulture);
            }
        }
        
        public static string PopupRightCaster {
            get {
                return ResourceManager.GetString("PopupRightCaster", resourceCulture);
            }
        }
        
        public static string PopupRightKPI {
            get {
                return ResourceManager.GetString("PopupRightKPI", resourceCulture);
            }
        }
        
        public static string PopupRightMaxTurn {
            get {
                return ResourceManager.GetString("PopupRightMaxTurn", resourceCulture);
            }
        }
        
        public static string PopupRightToe {
            get {
                return ResourceManager.GetString("PopupRightToe", resourceCulture);
            }
        }
        
        public static string PopupRightToot20 {
            get {
                return ResourceManager.GetString("PopupRightToot20", resourceCulture);
            }
        }
        
        public static string PopupTotalToe {
            get {
                return ResourceManager.GetString("PopupTotalToe", resourceCulture);
            }
        }
        
        public static string PopupTwinsteer {
            get {
                return ResourceManager.GetString("PopupTwinsteer", resourceCulture);
            }
        }
        
        public static string PopupTwinsteerPlay {
            get {
                return ResourceManager.GetString("PopupTwinsteerPlay", resourceCulture);
            }
        }
        
        public static string PositionInList {
            get {
                return ResourceManager.GetString("PositionInList", resourceCulture);
            }
        }
        
        public static string PrimarySteering {
            get {
                return ResourceManager.GetString("PrimarySteering", resourceCulture);
            }
        }
        
        public static string ProbelmPrintingTryAgain {
            get {
                return ResourceManager.GetString("ProbelmPrintingTryAgain", resourceCulture);
            }
        }
        
        public static string ProductInvalid {
            get {
                return ResourceManager.GetString("ProductInvalid", resourceCulture);
            }
        }
        
        public static string PromptValuesOutOfBounds {
            get {
                return ResourceManager.GetString("PromptValuesOutOfBounds", resourceCulture);
            }
        }
        
        public static string Quit {
            get {
                return ResourceManager.GetString("Quit", resourceCulture);
            }
        }
        
        public static string Rearrange {
            get {
                return ResourceManager.GetString("Rearrange", resourceCulture);
            }
        }
        
        public static string RegistrationNumber {
            get {
                return ResourceManager.GetString("RegistrationNumber", resourceCulture);
            }
        }
        
        public static string ReportFrameTitle {
            get {
                return ResourceManager.GetString("ReportFrameTitle", resourceCulture);
            }
        }
        
        public static string ReportGraphicTitle {
            get {
                return ResourceManager.GetString("ReportGraphicTitle", resourceCulture);
            }
        }
        
        public static string Reports_ReportFooterText {
            get {
                return ResourceManager.GetString("Reports_ReportFooterText", resourceCulture);
            }
        }
        
        public static string ReportSeperateTitle {
            get {
                return ResourceManager.GetString("ReportSeperateTitle", resourceCulture);
            }
        }
        
        public static string ReportTextTitle {
            get {
                return ResourceManager.GetString("ReportTextTitle", resourceCulture);
            }
        }
        
        public static string ReportTireTitle {
            get {
                return ResourceManager.GetString("ReportTireTitle", resourceCulture);
            }
        }
        
        public static string ReportTitle {
            get {
                return ResourceManager.GetString("ReportTitle", resourceCulture);
            }
        }
        
        public static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
            }
        }
        
        public static string RightHandDrive {
            get {
                return ResourceManager.GetString("RightHandDrive", resourceCulture);
            }
        }
        
        public static string RightInner {
            get {
                return ResourceManager.GetString("RightInner", resourceCulture);
            }
        }
        
        public static string RightOuter {
            get {
                return ResourceManager.GetString("RightOuter", resourceCulture);
            }
        }
        
        public static string RollAllAxles {
            get {
                return ResourceManager.GetString("RollAllAxles", resourceCulture);
            }
        }
        
        public static string RollBack {
            get {
                return ResourceManager.GetString("RollBack", resourceCulture);
            }
        }
        
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        public static string SearchForUnits {
            get {
                return ResourceManager.GetString("SearchForUnits", resourceCulture);
            }
        }
        
        public static string SecondarySteering {
            get {
                return ResourceManager.GetString("SecondarySteering", resourceCulture);
            }
        }
        
        public static string SelectBrand {
            get {
                return ResourceManager.GetString("SelectBrand", resourceCulture);
            }
        }
        
        public static string SelectModel {
            get {
                return ResourceManager.GetString("SelectModel", resourceCulture);
            }
        }
        
        public static string SelectWheelsize {
            get {
                return ResourceManager.GetString("SelectWheelsize", resourceCulture);
            }
        }
        
        public static string SemiTrailer {
            get {
                return ResourceManager.GetString("SemiTrailer", resourceCulture);
            }
        }
        
        public static string SetScanDirection {
            get {
                return ResourceManager.GetString("SetScanDirection", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string Settings_InflationWarningTreadDepth {
            get {
                return ResourceManager.GetString("Settings_InflationWarningTreadDepth", resourceCulture);
            }
        }
        
        public static string Settings_LegalTreadDepthSummer {
            get {
                return ResourceManager.GetString("Settings_LegalTreadDepthSummer", resourceCulture);
            }
        }
        
        public static string Settings_LegalTreadDepthWinter {
            get {
                return ResourceManager.GetString("Settings_LegalTreadDepthWinter", resourceCulture);
            }
        }
        
        public static string Settings_WheelAlignmentWarningTreadDepth {
            get {
                return ResourceManager.GetString("Settings_WheelAlignmentWarningTreadDepth", resourceCulture);
            }
        }
        
        public static string Setup {
            get {
                return ResourceManager.GetString("Setup", resourceCulture);
            }
        }
        
        public static string SetUpAndCenterMobileScales {
            get {
                return ResourceManager.GetString("SetUpAndCenterMobileScales", resourceCulture);
            }
        }
        
        public static string ShowChecklist {
            get {
                return ResourceManager.GetString("ShowChecklist", resourceCulture);
            }
        }
        
        public static string SingleAxle {
            get {
                return ResourceManager.GetString("SingleAxle", resourceCulture);
            }
        }
        
        public static string SmallScale {
            get {
                return ResourceManager.GetString("SmallScale", resourceCulture);
            }
        }
        
        public static string SQLiteDB {
            get {
                return ResourceManager.GetString("SQLiteDB", resourceCulture);
            }
        }
        
        public static string Start_OpenWith {
            get {
                return ResourceManager.GetString("Start_OpenWith", resourceCulture);
            }
        }
        
        public static string StartImportQuestion {
            get {
                return ResourceManager.GetString("StartImportQuestion", resourceCulture);
            }
        }
        
        public static string Steering {
            get {
                return ResourceManager.GetString("Steering", resourceCulture);
            }
        }
        
        public static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        public static string String_AfterAdjustment {
            get {
                return ResourceManager.GetString("String_AfterAdjustment", resourceCulture);
            }
        }
        
        public static string String_BeforeAdjustment {
            get {
                return ResourceManager.GetString("String_BeforeAdjustment", resourceCulture);
            }
        }
        
        public static string String_BothMeasHeadsNotConnected {
            get {
                return ResourceManager.GetString("String_BothMeasHeadsNotConnected", resourceCulture);
            }
        }
        
        public static string String_ChangeMeasuringHead {
            get {
                return ResourceManager.GetString("String_ChangeMeasuringHead", resourceCulture);
            }
        }
        
        public static string String_MeasuringHeadNotOnLeftSide {
            get {
                return ResourceManager.GetString("String_MeasuringHeadNotOnLeftSide", resourceCulture);
            }
        }
        
        public static string String_MeasuringHeadWrongSide {
            get {
                return ResourceManager.GetString("String_MeasuringHeadWrongSide", resourceCulture);
            }
        }
        
        public static string String_NoUnitConnected {
            get {
                return ResourceManager.GetString("String_NoUnitConnected", resourceCulture);
            }
        }
        
        public static string String_OffsetToolNotConnected {
            get {
                return ResourceManager.GetString("String_OffsetToolNotConnected", resourceCulture);
            }
        }
        
        public static string String_UseSameMeasuringHead {
            get {
                return ResourceManager.GetString("String_UseSameMeasuringHead", resourceCulture);
            }
        }
        
        public static string String_WarningCheckConnection {
            get {
                return ResourceManager.GetString("String_WarningCheckConnection", resourceCulture);
            }
        }
        
        public static string String_WarningWrongMeasuringHead {
            get {
                return ResourceManager.GetString("String_WarningWrongMeasuringHead", resourceCulture);
            }
        }
        
        public static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        public static string SwVersion {
            get {
                return ResourceManager.GetString("SwVersion", resourceCulture);
            }
        }
        
        public static string Tag {
            get {
                return ResourceManager.GetString("Tag", resourceCulture);
            }
        }
        
        public static string Tampered {
            get {
                return ResourceManager.GetString("Tampered", resourceCulture);
            }
        }
        
        public static string TaSyncLabelSyncStatusLocked {
            get {
                return ResourceManager.GetString("TaSyncLabelSyncStatusLocked", resourceCulture);
            }
        }
        
        public static string TaSyncLabelSyncStatusOpen {
            get {
                return ResourceManager.GetString("TaSyncLabelSyncStatusOpen", resourceCulture);
            }
        }
        
        public static string TireManagerCaption {
            get {
                return ResourceManager.GetString("TireManagerCaption", resourceCulture);
            }
        }
        
        public static string TireManufacturer {
            get {
                return ResourceManager.GetString("TireManufacturer", resourceCulture);
            }
        }
        
        public static string TireMilage {
            get {
                return ResourceManager.GetString("TireMilage", resourceCulture);
            }
        }
        
        public static string TireModel {
            get {
                return ResourceManager.GetString("TireModel", resourceCulture);
            }
        }
        
        public static string TireRatio {
            get {
                return ResourceManager.GetString("TireRatio", resourceCulture);
            }
        }
        
        public static string TireSize {
            get {
                return ResourceManager.GetString("TireSize", resourceCulture);
            }
        }
        
        public static string TireType {
            get {
                return ResourceManager.GetString("TireType", resourceCulture);
            }
        }
        
        public static string TireWidth {
            get {
                return ResourceManager.GetString("TireWidth", resourceCulture);
            }
        }
        
        public static string Titel_Address {
            get {
                return ResourceManager.GetString("Titel_Address", resourceCulture);
            }
        }
        
        public static string Titel_Contact {
            get {
                return ResourceManager.GetString("Titel_Contact", resourceCulture);
            }
        }
        
        public static string Title_Customer {
            get {
                return ResourceManager.GetString("Title_Customer", resourceCulture);
            }
        }
        
        public static string Title_Employee {
            get {
                return ResourceManager.GetString("Title_Employee", resourceCulture);
            }
        }
        
        public static string Title_FrameConfiguration {
            get {
                return ResourceManager.GetString("Title_FrameConfiguration", resourceCulture);
            }
        }
        
        public static string Title_FrameConfigurationDetails {
            get {
                return ResourceManager.GetString("Title_FrameConfigurationDetails", resourceCulture);
            }
        }
        
        public static string Title_GeneralSettings {
            get {
                return ResourceManager.GetString("Title_GeneralSettings", resourceCulture);
            }
        }
        
        public static string Title_Information {
            get {
                return ResourceManager.GetString("Title_Information", resourceCulture);
            }
        }
        
        public static string Title_Manufacturer {
            get {
                return ResourceManager.GetString("Title_Manufacturer", resourceCulture);
            }
        }
        
        public static string Title_ManufacturerInformation {
            get {
                return ResourceManager.GetString("Title_ManufacturerInformation", resourceCulture);
            }
        }
        
        public static string Title_ModelConfiguration {
            get {
                return ResourceManager.GetString("Title_ModelConfiguration", resourceCulture);
            }
        }
        
        public static string Title_NavigatorCustomers {
            get {
                return ResourceManager.GetString("Title_NavigatorCustomers", resourceCulture);
            }
        }
        
        public static string Title_NavigatorDeletedOrders {
            get {
                return ResourceManager.GetString("Title_NavigatorDeletedOrders", resourceCulture);
            }
        }
        
        public static string Title_NavigatorEmployees {
            get {
                return ResourceManager.GetString("Title_NavigatorEmployees", resourceCulture);
            }
        }
        
        public static string Title_NavigatorManufacturers {
            get {
                return ResourceManager.GetString("Title_NavigatorManufacturers", resourceCulture);
            }
        }
        
        public static string Title_NavigatorOrders {
            get {
                return ResourceManager.GetString("Title_NavigatorOrders", resourceCulture);
            }
        }
        
        public static string Title_NavigatorSetup {
            get {
                return ResourceManager.GetString("Title_NavigatorSetup", resourceCulture);
            }
        }
        
        public static string Title_NavigatorVehicles {
            get {
                return ResourceManager.GetString("Title_NavigatorVehicles", resourceCulture);
            }
        }
        
        public static string Title_NavigatorVehiclesCriteria {
            get {
                return ResourceManager.GetString("Title_NavigatorVehiclesCriteria", resourceCulture);
            }
        }
        
        public static string Title_Order {
            get {
                return ResourceManager.GetString("Title_Order", resourceCulture);
            }
        }
        
        public static string Title_OrderData {
            get {
                return ResourceManager.GetString("Title_OrderData", resourceCulture);
            }
        }
        
        public static string Title_OrderInformation {
            get {
                return ResourceManager.GetString("Title_OrderInformation", resourceCulture);
            }
        }
        
        public static string Title_Overview {
            get {
                return ResourceManager.GetString("Title_Overview", resourceCulture);
            }
        }
        
        public static string Title_ReportSettings {
            get {
                return ResourceManager.GetString("Title_ReportSettings", resourceCulture);
            }
        }
        
        public static string Title_SyncPanel {
            get {
                return ResourceManager.GetString("Title_SyncPanel", resourceCulture);
            }
        }
        
        public static string Title_TAsyncSettings {
            get {
                return ResourceManager.GetString("Title_TAsyncSettings", resourceCulture);
            }
        }
        
        public static string Title_TireConfiguration {
            get {
                return ResourceManager.GetString("Title_TireConfiguration", resourceCulture);
            }
        }
        
        public static string Title_TireInformation {
            get {
                return ResourceManager.GetString("Title_TireInformation", resourceCulture);
            }
        }
        
        public static string Title_TruckAlignerSettings {
            get {
                return ResourceManager.GetString("Title_TruckAlignerSettings", resourceCulture);
            }
        }
        
        public static string Title_Vehicle {
            get {
                return ResourceManager.GetString("Title_Vehicle", resourceCulture);
            }
        }
        
        public static string Title_VehicleConfiguration {
            get {
                return ResourceManager.GetString("Title_VehicleConfiguration", resourceCulture);
            }
        }
        
        public static string Title_VehicleInformation {
            get {
                return ResourceManager.GetString("Title_VehicleInformation", resourceCulture);
            }
        }
        
        public static string Title_WorkflowSettings {
            get {
                return ResourceManager.GetString("Title_WorkflowSettings", resourceCulture);
            }
        }
        
        public static string TitleWheelSize {
            get {
                return ResourceManager.GetString("TitleWheelSize", resourceCulture);
            }
        }
        
        public static string TM_CopyAxle {
            get {
                return ResourceManager.GetString("TM_CopyAxle", resourceCulture);
            }
        }
        
        public static string TM_CopyVehicle {
            get {
                return ResourceManager.GetString("TM_CopyVehicle", resourceCulture);
            }
        }
        
        public static string Toe {
            get {
                return ResourceManager.GetString("Toe", resourceCulture);
            }
        }
        
        public static string ToeCenterPoint {
            get {
                return ResourceManager.GetString("ToeCenterPoint", resourceCulture);
            }
        }
        
        public static string ToolbarButtonOffline {
            get {
                return ResourceManager.GetString("ToolbarButtonOffline", resourceCulture);
            }
        }
        
        public static string ToolbarButtonOnline {
            get {
                return ResourceManager.GetString("ToolbarButtonOnline", resourceCulture);
            }
        }
        
        public static string Toot20 {
            get {
                return ResourceManager.GetString("Toot20", resourceCulture);
            }
        }
        
        public static string TR_BLEFWVersion {
            get {
                return ResourceManager.GetString("TR_BLEFWVersion", resourceCulture);
            }
        }
        
        public static string TR_BleHWVersion {
            get {
                return ResourceManager.GetString("TR_BleHWVersion", resourceCulture);
            }
        }
        
        public static string TR_ButtonBoardFWVersion {
            get {
                return ResourceManager.GetString("TR_ButtonBoardFWVersion", resourceCulture);
            }
        }
        
        public static string TR_CompleteVehicle {
            get {
                return ResourceManager.GetString("TR_CompleteVehicle", resourceCulture);
            }
        }
        
        public static string TR_Disconnected {
            get {
                return ResourceManager.GetString("TR_Disconnected", resourceCulture);
            }
        }
        
        public static string TR_FpgaFWVersion {
            get {
                return ResourceManager.GetString("TR_FpgaFWVersion", resourceCulture);
            }
        }
        
        public static string TR_Hardware {
            get {
                return ResourceManager.GetString("TR_Hardware", resourceCulture);
            }
        }
        
        public static string TR_NextWheel {
            get {
                return ResourceManager.GetString("TR_NextWheel", resourceCulture);
            }
        }
        
        public static string TR_Rescan {
            get {
                return ResourceManager.GetString("TR_Rescan", resourceCulture);
            }
        }
        
        public static string TR_Scan {
            get {
                return ResourceManager.GetString("TR_Scan", resourceCulture);
            }
        }
        
        public static string TR_ScanResult {
            get {
                return ResourceManager.GetString("TR_ScanResult", resourceCulture);
            }
        }
        
        public static string TR_ScanVehicle {
            get {
                return ResourceManager.GetString("TR_ScanVehicle", resourceCulture);
            }
        }
        
        public static string TR_StartScan {
            get {
                return ResourceManager.GetString("TR_StartScan", resourceCulture);
            }
        }
        
        public static string TR_TooFast {
            get {
                return ResourceManager.GetString("TR_TooFast", resourceCulture);
            }
        }
        
        public static string TR_TooShort {
            get {
                return ResourceManager.GetString("TR_TooShort", resourceCulture);
            }
        }
        
        public static string TR_Unknown {
            get {
                return ResourceManager.GetString("TR_Unknown", resourceCulture);
            }
        }
        
        public static string Trailer {
            get {
                return ResourceManager.GetString("Trailer", resourceCulture);
            }
        }
        
        public static string Truck {
            get {
                return ResourceManager.GetString("Truck", resourceCulture);
            }
        }
        
        public static string Turntables {
            get {
                return ResourceManager.GetString("Turntables", resourceCulture);
            }
        }
        
        public static string Twinsteer {
            get {
                return ResourceManager.GetString("Twinsteer", resourceCulture);
            }
        }
        
        public static string UnableToWriteFiles {
            get {
                return ResourceManager.GetString("UnableToWriteFiles", resourceCulture);
            }
        }
        
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        public static string Updatefirmware_question {
            get {
                return ResourceManager.GetString("Updatefirmware_question", resourceCulture);
            }
        }
        
        public static string UpdatesAreAvailable {
            get {
                return ResourceManager.GetString("UpdatesAreAvailable", resourceCulture);
            }
        }
        
        public static string UpdatesCompleted {
            get {
                return ResourceManager.GetString("UpdatesCompleted", resourceCulture);
            }
        }
        
        public static string UpdatesHaveCompleted {
            get {
                return ResourceManager.GetString("UpdatesHaveCompleted", resourceCulture);
            }
        }
        
        public static string UseDefaultSpecLabel {
            get {
                return ResourceManager.GetString("UseDefaultSpecLabel", resourceCulture);
            }
        }
        
        public static string UseNASpecLabel {
            get {
                return ResourceManager.GetString("UseNASpecLabel", resourceCulture);
            }
        }
        
        public static string ValidationError_DegreeMinutePositiveNegative {
            get {
                return ResourceManager.GetString("ValidationError_DegreeMinutePositiveNegative", resourceCulture);
            }
        }
        
        public static string ValidationError_EmployeeNumberUnique {
            get {
                return ResourceManager.GetString("ValidationError_EmployeeNumberUnique", resourceCulture);
            }
        }
        
        public static string ValidationError_EmployeeNumberUnique1 {
            get {
                return ResourceManager.GetString("ValidationError_EmployeeNumberUnique1", resourceCulture);
            }
        }
        
        public static string ValidationError_MaximumEmpty {
            get {
                return ResourceManager.GetString("ValidationError_MaximumEmpty", resourceCulture);
            }
        }
        
        public static string ValidationError_MaxLessThanMin {
            get {
                return ResourceManager.GetString("ValidationError_MaxLessThanMin", resourceCulture);
            }
        }
        
        public static string ValidationError_MiniumumEmtpy {
            get {
                return ResourceManager.GetString("ValidationError_MiniumumEmtpy", resourceCulture);
            }
        }
        
        public static string ValidationError_MinMaxSame {
            get {
                return ResourceManager.GetString("ValidationError_MinMaxSame", resourceCulture);
            }
        }
        
        public static string ValidationError_MinMoreThanMax {
            get {
                return ResourceManager.GetString("ValidationError_MinMoreThanMax", resourceCulture);
            }
        }
        
        public static string ValidationError_MinuteLessThan {
            get {
                return ResourceManager.GetString("ValidationError_MinuteLessThan", resourceCulture);
            }
        }
        
        public static string ValidationError_MinuteMoreThan {
            get {
                return ResourceManager.GetString("ValidationError_MinuteMoreThan", resourceCulture);
            }
        }
        
        public static string ValidationError_MinuteNotValid {
            get {
                return ResourceManager.GetString("ValidationError_MinuteNotValid", resourceCulture);
            }
        }
        
        public static string ValidationError_NotValidDecimal {
            get {
                return ResourceManager.GetString("ValidationError_NotValidDecimal", resourceCulture);
            }
        }
        
        public static string ValidationError_NotValidDegree {
            get {
                return ResourceManager.GetString("ValidationError_NotValidDegree", resourceCulture);
            }
        }
        
        public static string ValidatioNError_NotValidDegreeNegative {
            get {
                return ResourceManager.GetString("ValidatioNError_NotValidDegreeNegative", resourceCulture);
            }
        }
        
        public static string ValidationError_NotValidDegreePositive {
            get {
                return ResourceManager.GetString("ValidationError_NotValidDegreePositive", resourceCulture);
            }
        }
        
        public static string ValidationError_NotValidDenominator {
            get {
                return ResourceManager.GetString("ValidationError_NotValidDenominator", resourceCulture);
            }
        }
        
        public static string ValidationError_NotValidFractionFormat {
            get {
                return ResourceManager.GetString("ValidationError_NotValidFractionFormat", resourceCulture);
            }
        }
        
        public static string ValidationError_NotValidInchFraction {
            get {
                return ResourceManager.GetString("ValidationError_NotValidInchFraction", resourceCulture);
            }
        }
        
        public static string ValidationError_NotValidInchNegative {
            get {
                return ResourceManager.GetString("ValidationError_NotValidInchNegative", resourceCulture);
            }
        }
        
        public static string ValidationError_NotValidInchPositive {
            get {
                return ResourceManager.GetString("ValidationError_NotValidInchPositive", resourceCulture);
            }
        }
        
        public static string ValidationError_NotValidMMMeter {
            get {
                return ResourceManager.GetString("ValidationError_NotValidMMMeter", resourceCulture);
            }
        }
        
        public static string ValidationError_NotValidMMMeterNegative {
            get {
                return ResourceManager.GetString("ValidationError_NotValidMMMeterNegative", resourceCulture);
            }
        }
        
        public static string ValidationError_NotValidNominator {
            get {
                return ResourceManager.GetString("ValidationError_NotValidNominator", resourceCulture);
            }
        }
        
        public static string ValuesOutOfBounds {
            get {
                return ResourceManager.GetString("ValuesOutOfBounds", resourceCulture);
            }
        }
        
        public static string Van {
            get {
                return ResourceManager.GetString("Van", resourceCulture);
            }
        }
        
        public static string VehicleIdentity {
            get {
                return ResourceManager.GetString("VehicleIdentity", resourceCulture);
            }
        }
        
        public static string VehicleType {
            get {
                return ResourceManager.GetString("VehicleType", resourceCulture);
            }
        }
        
        public static string VersionInvalid {
            get {
                return ResourceManager.GetString("VersionInvalid", resourceCulture);
            }
        }
        
        public static string View_AxleCreateNewAxle {
            get {
                return ResourceManager.GetString("View_AxleCreateNewAxle", resourceCulture);
            }
        }
        
        public static string View_AxleListTitle {
            get {
                return ResourceManager.GetString("View_AxleListTitle", resourceCulture);
            }
        }
        
        public static string View_AxleUnsaved {
            get {
                return ResourceManager.GetString("View_AxleUnsaved", resourceCulture);
            }
        }
        
        public static string View_ConfigCustomizationLabelLanguage {
            get {
                return ResourceManager.GetString("View_ConfigCustomizationLabelLanguage", resourceCulture);
            }
        }
        
        public static string View_ManufacturerLabelModels {
            get {
                return ResourceManager.GetString("View_ManufacturerLabelModels", resourceCulture);
            }
        }
        
        public static string View_NavigatorLabelSortByCustomer {
            get {
                return ResourceManager.GetString("View_NavigatorLabelSortByCustomer", resourceCulture);
            }
        }
        
        public static string View_NavigatorLabelSortByOrder {
            get {
                return ResourceManager.GetString("View_NavigatorLabelSortByOrder", resourceCulture);
            }
        }
        
        public static string View_NavigatorLabelSortByVehicle {
            get {
                return ResourceManager.GetString("View_NavigatorLabelSortByVehicle", resourceCulture);
            }
        }
        
        public static string View_ReportTitle {
            get {
                return ResourceManager.GetString("View_ReportTitle", resourceCulture);
            }
        }
        
        public static string View_ReportTitlePreview {
            get {
                return ResourceManager.GetString("View_ReportTitlePreview", resourceCulture);
            }
        }
        
        public static string View_VehicleCriteriaAxelConfiguration {
            get {
                return ResourceManager.GetString("View_VehicleCriteriaAxelConfiguration", resourceCulture);
            }
        }
        
        public static string View_VehicleCriteriaAxelTitleInformation {
            get {
                return ResourceManager.GetString("View_VehicleCriteriaAxelTitleInformation", resourceCulture);
            }
        }
    }
}
