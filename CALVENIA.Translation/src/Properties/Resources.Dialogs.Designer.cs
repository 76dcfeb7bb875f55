namespace CALVENIA.Translation.Properties {
    public partial class Resources {
        
        public static string Dialog_LicensesLabelDaysLeft {
            get {
                return ResourceManager.GetString("Dialog_LicensesLabelDaysLeft", resourceCulture);
            }
        }
        
        public static string Dialog_LicensesLabelDescription {
            get {
                return ResourceManager.GetString("Dialog_LicensesLabelDescription", resourceCulture);
            }
        }
        
        public static string Dialog_LicensesLabelLicens {
            get {
                return ResourceManager.GetString("Dialog_LicensesLabelLicens", resourceCulture);
            }
        }

        public static string Dialog_LicensesLabelName {
            get {
                return ResourceManager.GetString("Dialog_LicensesLabelName", resourceCulture);
            }
        }
        
        public static string Dialog_LicensesLabelRegister {
            get {
                return ResourceManager.GetString("Dialog_LicensesLabelRegister", resourceCulture);
            }
        }
        
        public static string Dialog_LicensesLabelVersion {
            get {
                return ResourceManager.GetString("Dialog_LicensesLabelVersion", resourceCulture);
            }
        }
        
        public static string Dialog_LicensesSubTitle {
            get {
                return ResourceManager.GetString("Dialog_LicensesSubTitle", resourceCulture);
            }
        }
        
        public static string Dialog_LicensesTitle {
            get {
                return ResourceManager.GetString("Dialog_LicensesTitle", resourceCulture);
            }
        }
        
        public static string Dialog_Login {
            get {
                return ResourceManager.GetString("Dialog_Login", resourceCulture);
            }
        }
        
        public static string Dialog_LoginButtonCancel {
            get {
                return ResourceManager.GetString("Dialog_LoginButtonCancel", resourceCulture);
            }
        }
        
        public static string Dialog_LoginButtonOK {
            get {
                return ResourceManager.GetString("Dialog_LoginButtonOK", resourceCulture);
            }
        }
        
        public static string Dialog_LoginLablePassword {
            get {
                return ResourceManager.GetString("Dialog_LoginLablePassword", resourceCulture);
            }
        }
        
        public static string Dialog_LoginLableUserName {
            get {
                return ResourceManager.GetString("Dialog_LoginLableUserName", resourceCulture);
            }
        }
        
        public static string Dialog_LoginSubTitle {
            get {
                return ResourceManager.GetString("Dialog_LoginSubTitle", resourceCulture);
            }
        }
        
        public static string Dialog_LoginTitle {
            get {
                return ResourceManager.GetString("Dialog_LoginTitle", resourceCulture);
            }
        }
        
        public static string Dialog_ManufacturerDelete {
            get {
                return ResourceManager.GetString("Dialog_ManufacturerDelete", resourceCulture);
            }
        }
        
        public static string Dialog_ManufacturerEdit {
            get {
                return ResourceManager.GetString("Dialog_ManufacturerEdit", resourceCulture);
            }
        }
        
        public static string Dialog_ManufacturerEditButtonCancel {
            get {
                return ResourceManager.GetString("Dialog_ManufacturerEditButtonCancel", resourceCulture);
            }
        }
        
        public static string Dialog_ManufacturerEditButtonOK {
            get {
                return ResourceManager.GetString("Dialog_ManufacturerEditButtonOK", resourceCulture);
            }
        }
        
        public static string Dialog_ManufacturerEditLabelManufacturer {
            get {
                return ResourceManager.GetString("Dialog_ManufacturerEditLabelManufacturer", resourceCulture);
            }
        }
        
        public static string Dialog_ManufacturerEditSubTitle {
            get {
                return ResourceManager.GetString("Dialog_ManufacturerEditSubTitle", resourceCulture);
            }
        }
        
        public static string Dialog_ManufacturerEditTitle {
            get {
                return ResourceManager.GetString("Dialog_ManufacturerEditTitle", resourceCulture);
            }
        }
        
        public static string Dialog_ManufacturerNew {
            get {
                return ResourceManager.GetString("Dialog_ManufacturerNew", resourceCulture);
            }
        }
        
        public static string Dialog_ManufacturerNewButtonCancel {
            get {
                return ResourceManager.GetString("Dialog_ManufacturerNewButtonCancel", resourceCulture);
            }
        }
        
        public static string Dialog_ManufacturerNewButtonOK {
            get {
                return ResourceManager.GetString("Dialog_ManufacturerNewButtonOK", resourceCulture);
            }
        }
        
        public static string Dialog_ManufacturerNewLabelManufacturer {
            get {
                return ResourceManager.GetString("Dialog_ManufacturerNewLabelManufacturer", resourceCulture);
            }
        }
        
        public static string Dialog_ManufacturerNewSubTitle {
            get {
                return ResourceManager.GetString("Dialog_ManufacturerNewSubTitle", resourceCulture);
            }
        }
        
        public static string Dialog_ManufacturerNewTitle {
            get {
                return ResourceManager.GetString("Dialog_ManufacturerNewTitle", resourceCulture);
            }
        }
        
        public static string Dialog_MaxLeftCamber {
            get {
                return ResourceManager.GetString("Dialog_MaxLeftCamber", resourceCulture);
            }
        }
        
        public static string Dialog_MaxLeftCaster {
            get {
                return ResourceManager.GetString("Dialog_MaxLeftCaster", resourceCulture);
            }
        }
        
        public static string Dialog_MaxLeftKPI {
            get {
                return ResourceManager.GetString("Dialog_MaxLeftKPI", resourceCulture);
            }
        }
        
        public static string Dialog_MaxLeftMaxTurn {
            get {
                return ResourceManager.GetString("Dialog_MaxLeftMaxTurn", resourceCulture);
            }
        }
        
        public static string Dialog_MaxLeftTOOT {
            get {
                return ResourceManager.GetString("Dialog_MaxLeftTOOT", resourceCulture);
            }
        }
        
        public static string Dialog_MaxOutOfSquare {
            get {
                return ResourceManager.GetString("Dialog_MaxOutOfSquare", resourceCulture);
            }
        }
        
        public static string Dialog_MaxParallism {
            get {
                return ResourceManager.GetString("Dialog_MaxParallism", resourceCulture);
            }
        }
        
        public static string Dialog_MaxRightCamber {
            get {
                return ResourceManager.GetString("Dialog_MaxRightCamber", resourceCulture);
            }
        }
        
        public static string Dialog_MaxRightCaster {
            get {
                return ResourceManager.GetString("Dialog_MaxRightCaster", resourceCulture);
            }
        }
        
        public static string Dialog_MaxRightKPI {
            get {
                return ResourceManager.GetString("Dialog_MaxRightKPI", resourceCulture);
            }
        }
        
        public static string Dialog_MaxRightMaxTurn {
            get {
                return ResourceManager.GetString("Dialog_MaxRightMaxTurn", resourceCulture);
            }
        }
        
        public static string Dialog_MaxRightTOOT {
            get {
                return ResourceManager.GetString("Dialog_MaxRightTOOT", resourceCulture);
            }
        }
        
        public static string Dialog_MaxSteeringBox {
            get {
                return ResourceManager.GetString("Dialog_MaxSteeringBox", resourceCulture);
            }
        }
        
        public static string Dialog_MaxTotalToe {
            get {
                return ResourceManager.GetString("Dialog_MaxTotalToe", resourceCulture);
            }
        }
        
        public static string Dialog_MaxTwinSteer {
            get {
                return ResourceManager.GetString("Dialog_MaxTwinSteer", resourceCulture);
            }
        }
        
        public static string Dialog_MaxValueMustBeHigherThanMinValue {
            get {
                return ResourceManager.GetString("Dialog_MaxValueMustBeHigherThanMinValue", resourceCulture);
            }
        }
        
        public static string Dialog_MinLeftCamber {
            get {
                return ResourceManager.GetString("Dialog_MinLeftCamber", resourceCulture);
            }
        }
        
        public static string Dialog_MinLeftCaster {
            get {
                return ResourceManager.GetString("Dialog_MinLeftCaster", resourceCulture);
            }
        }
        
        public static string Dialog_MinLeftKPI {
            get {
                return ResourceManager.GetString("Dialog_MinLeftKPI", resourceCulture);
            }
        }
        
        public static string Dialog_MinLeftMaxTurn {
            get {
                return ResourceManager.GetString("Dialog_MinLeftMaxTurn", resourceCulture);
            }
        }
        
        public static string Dialog_MinLeftTOOT {
            get {
                return ResourceManager.GetString("Dialog_MinLeftTOOT", resourceCulture);
            }
        }
        
        public static string Dialog_MinOutOfSquare {
            get {
                return ResourceManager.GetString("Dialog_MinOutOfSquare", resourceCulture);
            }
        }
        
        public static string Dialog_MinParallism {
            get {
                return ResourceManager.GetString("Dialog_MinParallism", resourceCulture);
            }
        }
        
        public static string Dialog_MinRightCamber {
            get {
                return ResourceManager.GetString("Dialog_MinRightCamber", resourceCulture);
            }
        }
        
        public static string Dialog_MinRightCaster {
            get {
                return ResourceManager.GetString("Dialog_MinRightCaster", resourceCulture);
            }
        }
        
        public static string Dialog_MinRightKPI {
            get {
                return ResourceManager.GetString("Dialog_MinRightKPI", resourceCulture);
            }
        }
        
        public static string Dialog_MinRightMaxTurn {
            get {
                return ResourceManager.GetString("Dialog_MinRightMaxTurn", resourceCulture);
            }
        }
        
        public static string Dialog_MinRightTOOT {
            get {
                return ResourceManager.GetString("Dialog_MinRightTOOT", resourceCulture);
            }
        }
        
        public static string Dialog_MinSteeringBox {
            get {
                return ResourceManager.GetString("Dialog_MinSteeringBox", resourceCulture);
            }
        }
        
        public static string Dialog_MinTotalToe {
            get {
                return ResourceManager.GetString("Dialog_MinTotalToe", resourceCulture);
            }
        }
        
        public static string Dialog_MinTwinSteer {
            get {
                return ResourceManager.GetString("Dialog_MinTwinSteer", resourceCulture);
            }
        }
        
        public static string Dialog_MissingDrivenAxle {
            get {
                return ResourceManager.GetString("Dialog_MissingDrivenAxle", resourceCulture);
            }
        }
        
        public static string Dialog_MissingFramesAxleConfiguration {
            get {
                return ResourceManager.GetString("Dialog_MissingFramesAxleConfiguration", resourceCulture);
            }
        }
        
        public static string Dialog_MissingSteeringAxle {
            get {
                return ResourceManager.GetString("Dialog_MissingSteeringAxle", resourceCulture);
            }
        }
        
        public static string Dialog_ModelDelete {
            get {
                return ResourceManager.GetString("Dialog_ModelDelete", resourceCulture);
            }
        }
        
        public static string Dialog_ModelEdit {
            get {
                return ResourceManager.GetString("Dialog_ModelEdit", resourceCulture);
            }
        }
        
        public static string Dialog_ModelEditButtonCancel {
            get {
                return ResourceManager.GetString("Dialog_ModelEditButtonCancel", resourceCulture);
            }
        }
        
        public static string Dialog_ModelEditButtonOK {
            get {
                return ResourceManager.GetString("Dialog_ModelEditButtonOK", resourceCulture);
            }
        }
        
        public static string Dialog_ModelEditLabelModel {
            get {
                return ResourceManager.GetString("Dialog_ModelEditLabelModel", resourceCulture);
            }
        }
        
        public static string Dialog_ModelEditSubTitle {
            get {
                return ResourceManager.GetString("Dialog_ModelEditSubTitle", resourceCulture);
            }
        }
        
        public static string Dialog_ModelEditTitle {
            get {
                return ResourceManager.GetString("Dialog_ModelEditTitle", resourceCulture);
            }
        }
        
        public static string Dialog_ModelNew {
            get {
                return ResourceManager.GetString("Dialog_ModelNew", resourceCulture);
            }
        }
        
        public static string Dialog_ModelNewButtonCancel {
            get {
                return ResourceManager.GetString("Dialog_ModelNewButtonCancel", resourceCulture);
            }
        }
        
        public static string Dialog_ModelNewButtonOK {
            get {
                return ResourceManager.GetString("Dialog_ModelNewButtonOK", resourceCulture);
            }
        }
        
        public static string Dialog_ModelNewLabelModel {
            get {
                return ResourceManager.GetString("Dialog_ModelNewLabelModel", resourceCulture);
            }
        }
        
        public static string Dialog_ModelNewSubTitle {
            get {
                return ResourceManager.GetString("Dialog_ModelNewSubTitle", resourceCulture);
            }
        }
        
        public static string Dialog_ModelNewTitle {
            get {
                return ResourceManager.GetString("Dialog_ModelNewTitle", resourceCulture);
            }
        }
        
        public static string Dialog_MustBeFilledOut {
            get {
                return ResourceManager.GetString("Dialog_MustBeFilledOut", resourceCulture);
            }
        }
        
        public static string Dialog_NagScreen_NoVehicleCriteriaError {
            get {
                return ResourceManager.GetString("Dialog_NagScreen_NoVehicleCriteriaError", resourceCulture);
            }
        }
        
        public static string Dialog_NagScreen_PluginOrderNotCompatible {
            get {
                return ResourceManager.GetString("Dialog_NagScreen_PluginOrderNotCompatible", resourceCulture);
            }
        }
        
        public static string Dialog_NagScreen_RegisterPlugin {
            get {
                return ResourceManager.GetString("Dialog_NagScreen_RegisterPlugin", resourceCulture);
            }
        }
        
        public static string Dialog_NagScreen_VehicleWithScalesOnVehicleIncompatible {
            get {
                return ResourceManager.GetString("Dialog_NagScreen_VehicleWithScalesOnVehicleIncompatible", resourceCulture);
            }
        }
        
        public static string Dialog_NameTooLong {
            get {
                return ResourceManager.GetString("Dialog_NameTooLong", resourceCulture);
            }
        }
        
        public static string Dialog_NoDrivenAxleOnAttachedVehicle {
            get {
                return ResourceManager.GetString("Dialog_NoDrivenAxleOnAttachedVehicle", resourceCulture);
            }
        }
        
        public static string Dialog_NoSteeringAxleOnAttachedVehicle {
            get {
                return ResourceManager.GetString("Dialog_NoSteeringAxleOnAttachedVehicle", resourceCulture);
            }
        }
        
        public static string Dialog_NoSteeringAxleOnRearFrame {
            get {
                return ResourceManager.GetString("Dialog_NoSteeringAxleOnRearFrame", resourceCulture);
            }
        }
        
        public static string dialog_NotAValidUserOrPassword {
            get {
                return ResourceManager.GetString("dialog_NotAValidUserOrPassword", resourceCulture);
            }
        }
        
        public static string Dialog_OpenFirmwareFile {
            get {
                return ResourceManager.GetString("Dialog_OpenFirmwareFile", resourceCulture);
            }
        }
        
        public static string Dialog_OrderDelete {
            get {
                return ResourceManager.GetString("Dialog_OrderDelete", resourceCulture);
            }
        }
        
        public static string Dialog_OrderEdit {
            get {
                return ResourceManager.GetString("Dialog_OrderEdit", resourceCulture);
            }
        }
        
        public static string Dialog_OrderEditButtonCancel {
            get {
                return ResourceManager.GetString("Dialog_OrderEditButtonCancel", resourceCulture);
            }
        }
        
        public static string Dialog_OrderEditButtonNewCustomer {
            get {
                return ResourceManager.GetString("Dialog_OrderEditButtonNewCustomer", resourceCulture);
            }
        }

        public static string Dialog_OrderEditButtonOK {
            get {
                return ResourceManager.GetString("Dialog_OrderEditButtonOK", resourceCulture);
            }
        }
        
        public static string Dialog_OrderEditLabelComment {
            get {
                return ResourceManager.GetString("Dialog_OrderEditLabelComment", resourceCulture);
            }
        }
        
        public static string Dialog_OrderEditLabelCreated {
            get {
                return ResourceManager.GetString("Dialog_OrderEditLabelCreated", resourceCulture);
            }
        }
        
        public static string Dialog_OrderEditLabelCustomer {
            get {
                return ResourceManager.GetString("Dialog_OrderEditLabelCustomer", resourceCulture);
            }
        }
        
        public static string Dialog_OrderEditLabelEmployee {
            get {
                return ResourceManager.GetString("Dialog_OrderEditLabelEmployee", resourceCulture);
            }
        }
        
        public static string Dialog_OrderEditLabelMileage {
            get {
                return ResourceManager.GetString("Dialog_OrderEditLabelMileage", resourceCulture);
            }
        }
        
        public static string Dialog_OrderEditLabelModified {
            get {
                return ResourceManager.GetString("Dialog_OrderEditLabelModified", resourceCulture);
            }
        }
        
        public static string Dialog_OrderEditLabelOrderNumber {
            get {
                return ResourceManager.GetString("Dialog_OrderEditLabelOrderNumber", resourceCulture);
            }
        }
        
        public static string Dialog_OrderEditLabelVehicle {
            get {
                return ResourceManager.GetString("Dialog_OrderEditLabelVehicle", resourceCulture);
            }
        }
        
        public static string Dialog_OrderEditSubTitle {
            get {
                return ResourceManager.GetString("Dialog_OrderEditSubTitle", resourceCulture);
            }
        }
        
        public static string Dialog_OrderEditTitle {
            get {
                return ResourceManager.GetString("Dialog_OrderEditTitle", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNew {
            get {
                return ResourceManager.GetString("Dialog_OrderNew", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewButtonCancel {
            get {
                return ResourceManager.GetString("Dialog_OrderNewButtonCancel", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewButtonNewCustomer {
            get {
                return ResourceManager.GetString("Dialog_OrderNewButtonNewCustomer", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewButtonNewEmployee {
            get {
                return ResourceManager.GetString("Dialog_OrderNewButtonNewEmployee", resourceCulture);
            }
        }

        public static string Dialog_OrderNewButtonNewVehicleConfiguration {
            get {
                return ResourceManager.GetString("Dialog_OrderNewButtonNewVehicleConfiguration", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewButtonOK {
            get {
                return ResourceManager.GetString("Dialog_OrderNewButtonOK", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewLabelComment {
            get {
                return ResourceManager.GetString("Dialog_OrderNewLabelComment", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewLabelCustomer {
            get {
                return ResourceManager.GetString("Dialog_OrderNewLabelCustomer", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewLabelEmployee {
            get {
                return ResourceManager.GetString("Dialog_OrderNewLabelEmployee", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewLabelFrameList {
            get {
                return ResourceManager.GetString("Dialog_OrderNewLabelFrameList", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewLabelLeft {
            get {
                return ResourceManager.GetString("Dialog_OrderNewLabelLeft", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewLabelManufacturer {
            get {
                return ResourceManager.GetString("Dialog_OrderNewLabelManufacturer", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewLabelMilage {
            get {
                return ResourceManager.GetString("Dialog_OrderNewLabelMilage", resourceCulture);
            }
        }

        public static string Dialog_OrderNewLabelModel {
            get {
                return ResourceManager.GetString("Dialog_OrderNewLabelModel", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewLabelModelYear {
            get {
                return ResourceManager.GetString("Dialog_OrderNewLabelModelYear", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewLabelOrderNumber {
            get {
                return ResourceManager.GetString("Dialog_OrderNewLabelOrderNumber", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewLabelRight {
            get {
                return ResourceManager.GetString("Dialog_OrderNewLabelRight", resourceCulture);
            }
        }

        public static string Dialog_OrderNewLabelSteering {
            get {
                return ResourceManager.GetString("Dialog_OrderNewLabelSteering", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewLabelVehicleConfiguration {
            get {
                return ResourceManager.GetString("Dialog_OrderNewLabelVehicleConfiguration", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewLabelVehicleID {
            get {
                return ResourceManager.GetString("Dialog_OrderNewLabelVehicleID", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewLabelVehicleType {
            get {
                return ResourceManager.GetString("Dialog_OrderNewLabelVehicleType", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewSubTitle {
            get {
                return ResourceManager.GetString("Dialog_OrderNewSubTitle", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewTitle {
            get {
                return ResourceManager.GetString("Dialog_OrderNewTitle", resourceCulture);
            }
        }

        public static string Dialog_OrderNewTitlePanel1 {
            get {
                return ResourceManager.GetString("Dialog_OrderNewTitlePanel1", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNewTitlePanel2 {
            get {
                return ResourceManager.GetString("Dialog_OrderNewTitlePanel2", resourceCulture);
            }
        }
        
        public static string Dialog_OrderNumberIsRequired {
            get {
                return ResourceManager.GetString("Dialog_OrderNumberIsRequired", resourceCulture);
            }
        }
        
        public static string Dialog_Overwrite {
            get {
                return ResourceManager.GetString("Dialog_Overwrite", resourceCulture);
            }
        }
        
        public static string Dialog_PasswordDoNotMatch {
            get {
                return ResourceManager.GetString("Dialog_PasswordDoNotMatch", resourceCulture);
            }
        }
        
        public static string Dialog_PasswordNeeded {
            get {
                return ResourceManager.GetString("Dialog_PasswordNeeded", resourceCulture);
            }
        }
        
        public static string Dialog_PasswordTooLong {
            get {
                return ResourceManager.GetString("Dialog_PasswordTooLong", resourceCulture);
            }
        }
        
        public static string Dialog_PleaseCorrectErrorInProperties {
            get {
                return ResourceManager.GetString("Dialog_PleaseCorrectErrorInProperties", resourceCulture);
            }
        }
        
        public static string Dialog_PleaseEnterAName {
            get {
                return ResourceManager.GetString("Dialog_PleaseEnterAName", resourceCulture);
            }
        }
        
        public static string Dialog_PleaseEnterAUserName {
            get {
                return ResourceManager.GetString("Dialog_PleaseEnterAUserName", resourceCulture);
            }
        }
        
        public static string Dialog_PleaseEnterRegistrationNumber {
            get {
                return ResourceManager.GetString("Dialog_PleaseEnterRegistrationNumber", resourceCulture);
            }
        }
        
        public static string Dialog_PleaseEnterValidModelYear {
            get {
                return ResourceManager.GetString("Dialog_PleaseEnterValidModelYear", resourceCulture);
            }
        }
        
        public static string Dialog_PleaseSelectAFrameConfigurationBeforeContinuing {
            get {
                return ResourceManager.GetString("Dialog_PleaseSelectAFrameConfigurationBeforeContinuing", resourceCulture);
            }
        }
        
        public static string Dialog_ProgramTitle_Header {
            get {
                return ResourceManager.GetString("Dialog_ProgramTitle_Header", resourceCulture);
            }
        }

        public static string Dialog_RegistrationNumberIsToLong {
            get {
                return ResourceManager.GetString("Dialog_RegistrationNumberIsToLong", resourceCulture);
            }
        }
        
        public static string Dialog_ReportSettings_DefaultTireType {
            get {
                return ResourceManager.GetString("Dialog_ReportSettings_DefaultTireType", resourceCulture);
            }
        }
        
        public static string Dialog_ReportSettings_LegalTreadDepth {
            get {
                return ResourceManager.GetString("Dialog_ReportSettings_LegalTreadDepth", resourceCulture);
            }
        }
        
        public static string Dialog_ReportSettings_Summer {
            get {
                return ResourceManager.GetString("Dialog_ReportSettings_Summer", resourceCulture);
            }
        }
        
        public static string Dialog_ReportSettings_TireType {
            get {
                return ResourceManager.GetString("Dialog_ReportSettings_TireType", resourceCulture);
            }
        }
        
        public static string Dialog_ReportSettings_WarningTreadDepth {
            get {
                return ResourceManager.GetString("Dialog_ReportSettings_WarningTreadDepth", resourceCulture);
            }
        }
        
        public static string Dialog_ReportSettings_Winter {
            get {
                return ResourceManager.GetString("Dialog_ReportSettings_Winter", resourceCulture);
            }
        }
        
        public static string Dialog_RotateAllWheelsOnAllAxles {
            get {
                return ResourceManager.GetString("Dialog_RotateAllWheelsOnAllAxles", resourceCulture);
            }
        }
        
        public static string Dialog_RotateAllWheelsOnAxle {
            get {
                return ResourceManager.GetString("Dialog_RotateAllWheelsOnAxle", resourceCulture);
            }
        }

        public static string Dialog_ScreenResolution {
            get {
                return ResourceManager.GetString("Dialog_ScreenResolution", resourceCulture);
            }
        }
        
        public static string Dialog_SelectAxleConfiguration {
            get {
                return ResourceManager.GetString("Dialog_SelectAxleConfiguration", resourceCulture);
            }
        }
        
        public static string Dialog_SelectConfiguration {
            get {
                return ResourceManager.GetString("Dialog_SelectConfiguration", resourceCulture);
            }
        }
        
        public static string Dialog_SelectedAttachedConfiguration {
            get {
                return ResourceManager.GetString("Dialog_SelectedAttachedConfiguration", resourceCulture);
            }
        }
        
        public static string Dialog_SendingReportToPrinter {
            get {
                return ResourceManager.GetString("Dialog_SendingReportToPrinter", resourceCulture);
            }
        }
        
        public static string Dialog_SteeringAxleAttachedVehicle {
            get {
                return ResourceManager.GetString("Dialog_SteeringAxleAttachedVehicle", resourceCulture);
            }
        }
        
        public static string Dialog_SteeringAxleExist {
            get {
                return ResourceManager.GetString("Dialog_SteeringAxleExist", resourceCulture);
            }
        }
        
        public static string Dialog_SteeringAxleRearFrame {
            get {
                return ResourceManager.GetString("Dialog_SteeringAxleRearFrame", resourceCulture);
            }
        }
        
        public static string Dialog_TRCalibratingInfoText {
            get {
                return ResourceManager.GetString("Dialog_TRCalibratingInfoText", resourceCulture);
            }
        }
        
        public static string Dialog_TRCalibrationDoneInfoText {
            get {
                return ResourceManager.GetString("Dialog_TRCalibrationDoneInfoText", resourceCulture);
            }
        }
        
        public static string Dialog_TRCalibrationInfoText {
            get {
                return ResourceManager.GetString("Dialog_TRCalibrationInfoText", resourceCulture);
            }
        }
        
        public static string Dialog_UseCALVENIAValues {
            get {
                return ResourceManager.GetString("Dialog_UseCALVENIAValues", resourceCulture);
            }
        }
        
        public static string Dialog_UserNameTooLong {
            get {
                return ResourceManager.GetString("Dialog_UserNameTooLong", resourceCulture);
            }
        }
        
        public static string Dialog_ValueCanNotBeLessThan {
            get {
                return ResourceManager.GetString("Dialog_ValueCanNotBeLessThan", resourceCulture);
            }
        }
        
        public static string Dialog_ValuesNotSavedDoYouWantToSave {
            get {
                return ResourceManager.GetString("Dialog_ValuesNotSavedDoYouWantToSave", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaDelete {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaDelete", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEdit {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEdit", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditButtonCancel {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditButtonCancel", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditButtonClearAll {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditButtonClearAll", resourceCulture);
            }
        }

        public static string Dialog_VehicleCriteriaEditButtonDelete {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditButtonDelete", resourceCulture);
            }
        }

        public static string Dialog_VehicleCriteriaEditButtonDeleteFrame {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditButtonDeleteFrame", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditButtonNewFrame {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditButtonNewFrame", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditButtonOK {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditButtonOK", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditButtonSaveAs {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditButtonSaveAs", resourceCulture);
            }
        }

        public static string Dialog_VehicleCriteriaEditButtonSpecification {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditButtonSpecification", resourceCulture);
            }
        }

        public static string Dialog_VehicleCriteriaEditLabelComment {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditLabelComment", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditLabelConfigurationName {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditLabelConfigurationName", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditLabelConstruction {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditLabelConstruction", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditLabelDistribution {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditLabelDistribution", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditLabelHighWay {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditLabelHighWay", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditLabelLeft {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditLabelLeft", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditLabelManufacturer {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditLabelManufacturer", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditLabelModel {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditLabelModel", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditLabelRight {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditLabelRight", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditLabelSteering {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditLabelSteering", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditLabelUsage {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditLabelUsage", resourceCulture);
            }
        }
        
        public static string Dialog_VehicleCriteriaEditLabelUsespecification {
            get {
                return ResourceManager.GetString("Dialog_VehicleCriteriaEditLabelUsespecification", resourceCulture);
            }
        }
    }
}
