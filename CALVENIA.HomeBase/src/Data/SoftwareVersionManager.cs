using System.Linq;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Data
{
    /// <summary>
    /// The software version controller. This determines which access is allowed within the application
    /// </summary>
    public class SoftwareVersionManager: CALVENIA.HomeBase.Interfaces.ISoftwareVersion
    {
        /// <summary>
        /// Licensens level
        /// </summary>
        private HomeBaseLicenceLevelType _licensLevel;
        /// <summary>
        /// Application alla languages are allowed
        /// </summary>
        private bool _applicationAllLanguageAllowed;
        /// <summary>
        /// Application hannteringsrutinen allowed
        /// </summary>
        private bool _applicationOrderHandelingFullAllowed;
        /// <summary>
        /// Application employee view allowed
        /// </summary>
        private bool _applicationEmployeeViewAllowed;
        /// <summary>
        /// Application customer view allowed
        /// </summary>
        private bool _applicationCustomerViewAllowed;
        /// <summary>
        /// Application vehicle view allowed
        /// </summary>
        private bool _applicationVehicleViewAllowed;
        /// <summary>
        /// Application vehicle configuration view allowed
        /// </summary>
        private bool _applicationVehicleConfigurationViewAllowed;
        /// <summary>
        /// Manufacture view allowed
        /// </summary>
        private bool _applicationManufacturerViewAllowed;
        /// <summary>
        /// All vehicle types are allowed
        /// </summary>
        private bool _applicationAllVehicleTypesAllowed;
        /// <summary>
        /// The print preview is allowed
        /// </summary>
        private bool _applicationPrintPreviewAllowed;
        /// <summary>
        /// The company logo from the printer settings are allowed
        /// </summary>
        private bool _applicationCompanyLogoPrintAllowed;
        /// <summary>
        /// The company address on the printer settings are allowed
        /// </summary>
        private bool _applicationCompanyAddressPrintAllowed;
        /// <summary>
        /// The export print is allowed
        /// </summary>
        private bool _applicationExportPrintAllowed;
        /// <summary>
        /// The text report print is allowed
        /// </summary>
        private bool _applicationTextReportPrintAllowed;
        /// <summary>
        /// The graphi report print is allowed
        /// </summary>
        private bool _applicationGraphicReportPrintAllowed;
        /// <summary>
        /// The graphi report print settings is allowed
        /// </summary>
        private bool _applicationGraphicSplittReportPrintAllowed;
        /// <summary>
        /// The settings for report is allowed
        /// </summary>
        private bool _applicationReportSettingsAllowed;
        /// <summary>
        /// The truckaligner settings is allowed
        /// </summary>
        private bool _applicationTruckalignerSettingsAllowed;
        /// <summary>
        /// The unit settings is allowed
        /// </summary>
        private bool _applicationUnitSettingsAllowed;
        /// <summary>
        /// The workflow settings is allowed
        /// </summary>
        private bool _applicationWorkflowSettingsAllowed;
        /// <summary>
        /// primary steering axle on frame measurement is allowed
        /// </summary>
        private bool _applicationPrimarySteeringAllowed;
        /// <summary>
        /// primary steering driven axle on frame measurement is allowed
        /// </summary>
        private bool _applicationprimarySteeringDrivenAllowed;
        /// <summary>
        /// secondary steering axle on frame measurement is allowed
        /// </summary>
        private bool _applicationSecondarySteeringAllowed;
        /// <summary>
        /// secondary steering driven axle on frame measurement is allowed
        /// </summary>
        private bool _applicationSecondarySteeringDrivenAllowed;
        /// <summary>
        /// non-steering double mounted axle on frame measurement is allowed
        /// </summary>
        private bool _applicationNonSteeringDoubleMountedAllowed;
        /// <summary>
        /// non-steering driven double mounted axle on frame measurement is allowed
        /// </summary>
        private bool _applicationNonSteeringDrivenDoubleMountedAllowed;
        /// <summary>
        /// non-steering single mounted axle on frame measurement is allowed
        /// </summary>
        private bool _applicationNonSteeringSingleMountedAllowed;
        /// <summary>
        /// non-steering driven single mounted axle on frame measurement is allowed
        /// </summary>
        private bool _applicationNonSteeringDrivenSingleMountedAllowed;
        /// <summary>
        /// tag axle on frame measurement is allowed
        /// </summary>
        private bool _applicationTagAxleAllowed;
        /// <summary>
        /// tag axle driven on frame measurement is allowed
        /// </summary>
        private bool _applicationTagAxleDrivenAllowed;
        /// <summary>
        /// independent primary steering axle on frame measurement is allowed
        /// </summary>
        private bool _applicationIndependantPrimarySteeringAllowed;
        /// <summary>
        /// independent primary steering driven axle on frame measurement is allowed
        /// </summary>
        private bool _applicationIndependantPrimarySteeringDrivenAllowed;
        /// <summary>
        /// The client server module access is allowed
        /// </summary>
        private bool _applicationClientServerModuleAllowed;
        /// <summary>
        /// The Tasync module access is allowed
        /// </summary>
        private bool _applicationTasyncModuleAllowed;
        /// <summary>
        /// The Truckaligner module access is allowed
        /// </summary>
        private bool _applicationTruckalignerModuleAllowed;
        /// <summary>
        /// The Tireservice module access is allowed
        /// </summary>
        private bool _applicationTireManagementModuleAllowed;
        /// <summary>
        /// Application frame configuration view allowed
        /// </summary>
        private bool _applicationFrameConfigurationViewAllowed;
        /// <summary>
        /// measurement steering axle allowed
        /// </summary>
        private bool _measurementSteeringAxleAllowed;
        /// <summary>
        /// measurement non steering axle allowed
        /// </summary>
        private bool _measurementNonSteeringAxleAllowed;
        /// <summary>
        /// max turn using toe allowed
        /// </summary>
        private bool _measurementMaxTurnUsingToeAllowed;
        /// <summary>
        /// measurement twinsteer allowed
        /// </summary>
        private bool _measurementTwinsteerAllowed;
        /// <summary>
        /// set scale alignemnet allowed
        /// </summary>
        private bool _measurementSetScaleAlignementAllowed;
        /// <summary>
        /// vehicle alignemnet allowed
        /// </summary>
        private bool _measurementVehicleAlignementAllowed;
        /// <summary>
        /// multiple frames allowed
        /// </summary>
        private bool _measurementMultipleFramesAllowed;
        /// <summary>
        /// smalll scales allowed
        /// </summary>
        private bool _measurementSmallScalesAllowed;
        /// <summary>
        /// local runout on heads allowed
        /// </summary>
        private bool _measurementLocalRunoutOnHeadsAllowed;
        /// <summary>
        /// full electronic level compensation allowed
        /// </summary>
        private bool _measurementFullElectronicLevelCompensationAllowed;
        /// <summary>
        /// four wheel alignement allowed
        /// </summary>
        private bool _measurementFourWheelAllowed;
        /// <summary>
        /// measurement image primary steering axle allowed
        /// </summary>
        private bool _measurementImagePrimarySteeringAxleAllowed;
        /// <summary>
        /// measurement image primary steering axle driven allowed
        /// </summary>
        private bool _measurementImagePrimarySteeringAxleDrivenAllowed;
        /// <summary>
        /// measurement image secondary steering axle allowed
        /// </summary>
        private bool _measurementImageSecondarySteeringAxleAllowed;
        /// <summary>
        /// measurement image secondary steering axle driven allowed
        /// </summary>
        private bool _measurementImageSecondarySteeringAxleDrivenAllowed;
        /// <summary>
        /// measurement image non steering axle double mounted allowed
        /// </summary>
        private bool _measurementImageNonSteeringAxleDoubleMountedAllowed;
        /// <summary>
        /// measurement non image steering axle double mounted driven allowed
        /// </summary>
        private bool _measurementImageNonSteeringAxleDoubleMountedDrivenAllowed;
        /// <summary>
        /// measurement image tag axle allowed
        /// </summary>
        private bool _measurementImageTagAxleAllowed;
        /// <summary>
        /// measurement image tag axle driven allowed
        /// </summary>
        private bool _measurementImageTagAxleDrivenAllowed;
        /// <summary>
        /// measurement image independent primary steering axle allowed
        /// </summary>
        private bool _measurementImageIndependentPrimarySteeringAxleAllowed;
        /// <summary>
        /// measurement image independent primary steering axle driven allowed
        /// </summary>
        private bool _measurementImageIndependentPrimarySteeringAxleDrivenAllowed;

        #region public methods

        /// <summary>
        /// The software version changed eventhandelr
        /// </summary>
        public event SoftwareVersionChangedHandler SoftwareVersionChanged;

        #endregion

        /// <summary>
        /// The Data Manager for software settings
        /// </summary>
        /// <seealso cref="SoftwareVersionManager"/>
        public SoftwareVersionManager() 
        {
            // Every instance starts from the same restricted flag set, matching what the None
            // level assigns, before any licence level is applied.
            this.SetDefaultValues();
        }
        /// <summary>
        /// The Data Manager for software settings
        /// </summary>
        /// <param name="licensLevel">The licences level</param>
        /// <remarks>Use this for increased flexibility</remarks>
        /// <seealso cref="SoftwareVersionManager"/>
        public SoftwareVersionManager(HomeBaseLicenceLevelType licensLevel) : this()
        {
            // Only the level is stored here; ChangeSoftwareVersion is not called, so all flags
            // keep their default values and SoftwareVersionChanged is not raised until LicensLevel
            // is assigned.
            this._licensLevel = licensLevel;
        }

        /// <summary>
        /// The licence level
        /// </summary>
        /// <remarks>This will update the software if changed!</remarks>
        public CALVENIA.HomeBase.Interfaces.HomeBaseLicenceLevelType LicensLevel
        {
            get { return _licensLevel; }
            set
            {
                // The field is written before ChangeSoftwareVersion runs, so handlers of
                // SoftwareVersionChanged already read the new level.
                _licensLevel = value;
                // This runs on every assignment, even when the value is unchanged, so each
                // assignment rewrites the flags and raises SoftwareVersionChanged again. Any flag
                // changed through its own public setter is overwritten here.
                this.ChangeSoftwareVersion(_licensLevel);
            }
        }

        /// <summary>
        /// Set default values
        /// </summary>
        /// <seealso cref="SoftwareVersionManager"/>
        private void SetDefaultValues()
        {
            // This is the restricted set used for None and by the parameterless constructor. A few
            // flags are on here but off in BaseMeasurement, for example the non-steering driven
            // double and single mounted axles. Raising the level to BaseMeasurement therefore
            // switches some features off as well as on.
            this._applicationEmployeeViewAllowed = false;
            this._applicationAllLanguageAllowed = false;
            this._applicationOrderHandelingFullAllowed = false;
            this._applicationCustomerViewAllowed = false;
            // The vehicle view and the graphic report print are the only application screen and
            // print flags enabled with no licence.
            this._applicationVehicleViewAllowed = true;
            this._applicationVehicleConfigurationViewAllowed = false;
            this._applicationManufacturerViewAllowed = false;
            this._applicationAllVehicleTypesAllowed = false;
            this._applicationPrintPreviewAllowed = false;
            this._applicationCompanyLogoPrintAllowed = false;
            this._applicationCompanyAddressPrintAllowed = false;
            this._applicationExportPrintAllowed = false;
            this._applicationTextReportPrintAllowed = false;
            this._applicationGraphicReportPrintAllowed = true;
            this._applicationGraphicSplittReportPrintAllowed = false;
            this._applicationReportSettingsAllowed = false;
            this._applicationTruckalignerSettingsAllowed = false;
            this._applicationUnitSettingsAllowed = false;
            this._applicationWorkflowSettingsAllowed = false;
            this._applicationPrimarySteeringAllowed = true;
            this._applicationprimarySteeringDrivenAllowed = false;
            this._applicationSecondarySteeringAllowed = true;
            this._applicationSecondarySteeringDrivenAllowed = false;
            this._applicationFrameConfigurationViewAllowed = false;
            this._applicationNonSteeringDoubleMountedAllowed = false;
            // Here the driven double and single mounted non-steering axles are on while the plain
            // double mounted one is off. BaseMeasurement and Advanced reverse the double mounted
            // pair.
            this._applicationNonSteeringDrivenDoubleMountedAllowed = true;
            this._applicationNonSteeringSingleMountedAllowed = true;
            this._applicationNonSteeringDrivenSingleMountedAllowed = true;
            this._applicationTagAxleAllowed = false;
            this._applicationTagAxleDrivenAllowed = false;
            this._applicationIndependantPrimarySteeringAllowed = false;
            this._applicationIndependantPrimarySteeringDrivenAllowed = false;
            this._applicationClientServerModuleAllowed = false;
            this._applicationTasyncModuleAllowed = false;
            this._applicationTruckalignerModuleAllowed = true;
            this._applicationTireManagementModuleAllowed = false;
            this._measurementSteeringAxleAllowed = true;
            this._measurementNonSteeringAxleAllowed = true;
            this._measurementMaxTurnUsingToeAllowed = false;
            this._measurementTwinsteerAllowed = false;
            this._measurementSetScaleAlignementAllowed = false;
            this._measurementVehicleAlignementAllowed = false;
            this._measurementMultipleFramesAllowed = false;
            this._measurementSmallScalesAllowed = false;
            this._measurementLocalRunoutOnHeadsAllowed = false;
            this._measurementFullElectronicLevelCompensationAllowed = false;
            this._measurementFourWheelAllowed = false;
            // The primary, secondary and tag axle images are enabled with no licence, which keeps
            // the image flags in step with the frame measurement flags of the same axles.
            this._measurementImagePrimarySteeringAxleAllowed = true;
            this._measurementImagePrimarySteeringAxleDrivenAllowed = false;
            this._measurementImageSecondarySteeringAxleAllowed = true;
            this._measurementImageSecondarySteeringAxleDrivenAllowed = false;
            this._measurementImageNonSteeringAxleDoubleMountedAllowed = false;
            this._measurementImageNonSteeringAxleDoubleMountedDrivenAllowed = false;
            this._measurementImageTagAxleAllowed = true;
            this._measurementImageTagAxleDrivenAllowed = false;
            this._measurementImageIndependentPrimarySteeringAxleAllowed = false;
            this._measurementImageIndependentPrimarySteeringAxleDrivenAllowed = false;
        }
        /// <summary>
        /// Change version according to ledgend
        /// </summary>
        /// <param name="licensLevel"></param>
        private void ChangeSoftwareVersion(HomeBaseLicenceLevelType licensLevel)
        {
            // Each case assigns the flags itself instead of adding to the previous state. A flag
            // that a case leaves out keeps whatever value the last level, or a direct setter, gave
            // it. If a value has no matching case, no flag changes, but the event below is still
            // raised.
            switch(licensLevel)
            {
                case HomeBaseLicenceLevelType.None:
                    // None reuses the defaults, so moving down to None always restores the
                    // constructor state.
                    this.SetDefaultValues();
                    break;
                case HomeBaseLicenceLevelType.BaseMeasurement:
                    // BaseMeasurement adds order handling, customer and manufacturer views, print
                    // preview, text report print, report settings and frame configuration. It
                    // still leaves the employee view, languages, logo, export, unit settings and
                    // the extra modules off.
                    this._applicationEmployeeViewAllowed = false;
                    this._applicationAllLanguageAllowed = false;
                    this._applicationOrderHandelingFullAllowed = true;
                    this._applicationCustomerViewAllowed = true;
                    this._applicationVehicleViewAllowed = true;
                    this._applicationVehicleConfigurationViewAllowed = false;
                    this._applicationManufacturerViewAllowed = true;
                    this._applicationAllVehicleTypesAllowed = true;
                    this._applicationPrintPreviewAllowed = true;
                    this._applicationCompanyLogoPrintAllowed = false;
                    this._applicationCompanyAddressPrintAllowed = true;
                    this._applicationExportPrintAllowed = false;
                    this._applicationTextReportPrintAllowed = true;
                    this._applicationGraphicReportPrintAllowed = true;
                    this._applicationGraphicSplittReportPrintAllowed = true;
                    this._applicationReportSettingsAllowed = true;
                    this._applicationTruckalignerSettingsAllowed = false;
                    this._applicationUnitSettingsAllowed = false;
                    this._applicationWorkflowSettingsAllowed = false;
                    this._applicationPrimarySteeringAllowed = true;
                    this._applicationprimarySteeringDrivenAllowed = false;
                    this._applicationSecondarySteeringAllowed = true;
                    this._applicationSecondarySteeringDrivenAllowed = false;
                    this._applicationNonSteeringDoubleMountedAllowed = true;
                    this._applicationNonSteeringDrivenDoubleMountedAllowed = false;
                    this._applicationNonSteeringSingleMountedAllowed = true;
                    this._applicationNonSteeringDrivenSingleMountedAllowed = false;
                    this._applicationTagAxleAllowed = true;
                    this._applicationTagAxleDrivenAllowed = false;
                    this._applicationIndependantPrimarySteeringAllowed = false;
                    this._applicationIndependantPrimarySteeringDrivenAllowed = false;
                    // Frame configuration view is granted here. The Advanced case does not assign
                    // this flag, so under Advanced it keeps its previous value. Going from
                    // BaseMeasurement to Advanced leaves it on, and going from None to Advanced
                    // leaves it off.
                    this._applicationFrameConfigurationViewAllowed = true;
                    this._applicationClientServerModuleAllowed = false;
                    this._applicationTasyncModuleAllowed = false;
                    this._applicationTruckalignerModuleAllowed = true;
                    this._applicationTireManagementModuleAllowed = false;
                    this._measurementSteeringAxleAllowed = true;
                    this._measurementNonSteeringAxleAllowed = true;
                    this._measurementMaxTurnUsingToeAllowed = false;
                    // The measurement options granted here (twinsteer, set scale, vehicle
                    // alignment, multiple frames) are the same in Advanced. Max turn using toe,
                    // small scales, local runout, full electronic level compensation and four
                    // wheel become available only in Full and Professional.
                    this._measurementTwinsteerAllowed = true;
                    this._measurementSetScaleAlignementAllowed = true;
                    this._measurementVehicleAlignementAllowed = true;
                    this._measurementMultipleFramesAllowed = true;
                    this._measurementSmallScalesAllowed = false;
                    this._measurementLocalRunoutOnHeadsAllowed = false;
                    this._measurementFullElectronicLevelCompensationAllowed = false;
                    this._measurementFourWheelAllowed = false;
                    this._measurementImagePrimarySteeringAxleAllowed = true;
                    this._measurementImagePrimarySteeringAxleDrivenAllowed = false;
                    this._measurementImageSecondarySteeringAxleAllowed = true;
                    this._measurementImageSecondarySteeringAxleDrivenAllowed = false;
                    this._measurementImageNonSteeringAxleDoubleMountedAllowed = true;
                    this._measurementImageNonSteeringAxleDoubleMountedDrivenAllowed = false;
                    this._measurementImageTagAxleAllowed = true;
                    this._measurementImageTagAxleDrivenAllowed = false;
                    this._measurementImageIndependentPrimarySteeringAxleAllowed = false;
                    this._measurementImageIndependentPrimarySteeringAxleDrivenAllowed = false;
                    break;
                case HomeBaseLicenceLevelType.Advanced:
                    // Advanced differs from BaseMeasurement only in application flags: employee
                    // view, all languages, company logo, export print, unit settings, and the
                    // client server, Tasync and tire management modules. The axle and measurement
                    // flags are identical to BaseMeasurement.
                    this._applicationEmployeeViewAllowed = true;
                    this._applicationAllLanguageAllowed = true;
                    this._applicationOrderHandelingFullAllowed = true;
                    this._applicationCustomerViewAllowed = true;
                    this._applicationVehicleViewAllowed = true;
                    this._applicationVehicleConfigurationViewAllowed = false;
                    this._applicationManufacturerViewAllowed = true;
                    this._applicationAllVehicleTypesAllowed = true;
                    this._applicationPrintPreviewAllowed = true;
                    this._applicationCompanyLogoPrintAllowed = true;
                    this._applicationCompanyAddressPrintAllowed = true;
                    this._applicationExportPrintAllowed = true;
                    this._applicationTextReportPrintAllowed = true;
                    this._applicationGraphicReportPrintAllowed = true;
                    this._applicationGraphicSplittReportPrintAllowed = true;
                    this._applicationReportSettingsAllowed = true;
                    // Truckaligner settings, workflow settings and the vehicle configuration view
                    // stay off in Advanced. They are turned on only by Full and Professional.
                    this._applicationTruckalignerSettingsAllowed = false;
                    this._applicationUnitSettingsAllowed = true;
                    this._applicationWorkflowSettingsAllowed = false;
                    this._applicationPrimarySteeringAllowed = true;
                    this._applicationprimarySteeringDrivenAllowed = false;
                    this._applicationSecondarySteeringAllowed = true;
                    this._applicationSecondarySteeringDrivenAllowed = false;
                    this._applicationNonSteeringDoubleMountedAllowed = true;
                    // Every driven variant of the axles, and the independent primary steering
                    // axle, stays off through Advanced. Only Full and Professional enable them.
                    this._applicationNonSteeringDrivenDoubleMountedAllowed = false;
                    this._applicationNonSteeringSingleMountedAllowed = true;
                    this._applicationNonSteeringDrivenSingleMountedAllowed = false;
                    this._applicationTagAxleAllowed = true;
                    this._applicationTagAxleDrivenAllowed = false;
                    this._applicationIndependantPrimarySteeringAllowed = false;
                    this._applicationIndependantPrimarySteeringDrivenAllowed = false;
                    this._applicationClientServerModuleAllowed = true;
                    this._applicationTasyncModuleAllowed = true;
                    this._applicationTruckalignerModuleAllowed = true;
                    this._applicationTireManagementModuleAllowed = true;
                    this._measurementSteeringAxleAllowed = true;
                    this._measurementNonSteeringAxleAllowed = true;
                    this._measurementMaxTurnUsingToeAllowed = false;
                    this._measurementTwinsteerAllowed = true;
                    this._measurementSetScaleAlignementAllowed = true;
                    this._measurementVehicleAlignementAllowed = true;
                    this._measurementMultipleFramesAllowed = true;
                    this._measurementSmallScalesAllowed = false;
                    this._measurementLocalRunoutOnHeadsAllowed = false;
                    this._measurementFullElectronicLevelCompensationAllowed = false;
                    this._measurementFourWheelAllowed = false;
                    this._measurementImagePrimarySteeringAxleAllowed = true;
                    this._measurementImagePrimarySteeringAxleDrivenAllowed = false;
                    this._measurementImageSecondarySteeringAxleAllowed = true;
                    this._measurementImageSecondarySteeringAxleDrivenAllowed = false;
                    this._measurementImageNonSteeringAxleDoubleMountedAllowed = true;
                    this._measurementImageNonSteeringAxleDoubleMountedDrivenAllowed = false;
                    this._measurementImageTagAxleAllowed = true;
                    this._measurementImageTagAxleDrivenAllowed = false;
                    this._measurementImageIndependentPrimarySteeringAxleAllowed = false;
                    this._measurementImageIndependentPrimarySteeringAxleDrivenAllowed = false;
                    break;
                case HomeBaseLicenceLevelType.Full:
                    // Full sets every flag in the class to true, so the previous level has no
                    // effect on the result.
                    this._applicationEmployeeViewAllowed = true;
                    this._applicationAllLanguageAllowed = true;
                    this._applicationOrderHandelingFullAllowed = true;
                    this._applicationCustomerViewAllowed = true;
                    this._applicationVehicleViewAllowed = true;
                    this._applicationVehicleConfigurationViewAllowed = true;
                    this._applicationManufacturerViewAllowed = true;
                    this._applicationAllVehicleTypesAllowed = true;
                    this._applicationPrintPreviewAllowed = true;
                    this._applicationCompanyLogoPrintAllowed = true;
                    this._applicationCompanyAddressPrintAllowed = true;
                    this._applicationExportPrintAllowed = true;
                    this._applicationTextReportPrintAllowed = true;
                    this._applicationGraphicReportPrintAllowed = true;
                    this._applicationGraphicSplittReportPrintAllowed = true;
                    this._applicationReportSettingsAllowed = true;
                    this._applicationTruckalignerSettingsAllowed = true;
                    this._applicationUnitSettingsAllowed = true;
                    this._applicationWorkflowSettingsAllowed = true;
                    this._applicationPrimarySteeringAllowed = true;
                    this._applicationprimarySteeringDrivenAllowed = true;
                    this._applicationSecondarySteeringAllowed = true;
                    this._applicationSecondarySteeringDrivenAllowed = true;
                    this._applicationNonSteeringDoubleMountedAllowed = true;
                    this._applicationNonSteeringDrivenDoubleMountedAllowed = true;
                    this._applicationNonSteeringSingleMountedAllowed = true;
                    this._applicationNonSteeringDrivenSingleMountedAllowed = true;
                    this._applicationTagAxleAllowed = true;
                    this._applicationTagAxleDrivenAllowed = true;
                    this._applicationIndependantPrimarySteeringAllowed = true;
                    this._applicationIndependantPrimarySteeringDrivenAllowed = true;
                    this._applicationClientServerModuleAllowed = true;
                    this._applicationTasyncModuleAllowed = true;
                    this._applicationTruckalignerModuleAllowed = true;
                    this._applicationTireManagementModuleAllowed = true;
                    this._applicationFrameConfigurationViewAllowed = true;
                    this._measurementSteeringAxleAllowed = true;
                    this._measurementNonSteeringAxleAllowed = true;
                    this._measurementMaxTurnUsingToeAllowed = true;
                    this._measurementTwinsteerAllowed = true;
                    this._measurementSetScaleAlignementAllowed = true;
                    this._measurementVehicleAlignementAllowed = true;
                    this._measurementMultipleFramesAllowed = true;
                    this._measurementSmallScalesAllowed = true;
                    this._measurementLocalRunoutOnHeadsAllowed = true;
                    this._measurementFullElectronicLevelCompensationAllowed = true;
                    this._measurementFourWheelAllowed = true;
                    this._measurementImagePrimarySteeringAxleAllowed = true;
                    this._measurementImagePrimarySteeringAxleDrivenAllowed = true;
                    this._measurementImageSecondarySteeringAxleAllowed = true;
                    this._measurementImageSecondarySteeringAxleDrivenAllowed = true;
                    this._measurementImageNonSteeringAxleDoubleMountedAllowed = true;
                    this._measurementImageNonSteeringAxleDoubleMountedDrivenAllowed = true;
                    this._measurementImageTagAxleAllowed = true;
                    this._measurementImageTagAxleDrivenAllowed = true;
                    this._measurementImageIndependentPrimarySteeringAxleAllowed = true;
                    this._measurementImageIndependentPrimarySteeringAxleDrivenAllowed = true;
                    break;
                case HomeBaseLicenceLevelType.Professional:
                    // Professional assigns exactly the same values as Full. A change to one of
                    // these two cases must be copied to the other, or the two levels will differ.
                    this._applicationEmployeeViewAllowed = true;
                    this._applicationAllLanguageAllowed = true;
                    this._applicationOrderHandelingFullAllowed = true;
                    this._applicationCustomerViewAllowed = true;
                    this._applicationVehicleViewAllowed = true;
                    this._applicationVehicleConfigurationViewAllowed = true;
                    this._applicationManufacturerViewAllowed = true;
                    this._applicationAllVehicleTypesAllowed = true;
                    this._applicationPrintPreviewAllowed = true;
                    this._applicationCompanyLogoPrintAllowed = true;
                    this._applicationCompanyAddressPrintAllowed = true;
                    this._applicationExportPrintAllowed = true;
                    this._applicationTextReportPrintAllowed = true;
                    this._applicationGraphicReportPrintAllowed = true;
                    this._applicationGraphicSplittReportPrintAllowed = true;
                    this._applicationReportSettingsAllowed = true;
                    this._applicationTruckalignerSettingsAllowed = true;
                    this._applicationUnitSettingsAllowed = true;
                    this._applicationWorkflowSettingsAllowed = true;
                    this._applicationPrimarySteeringAllowed = true;
                    this._applicationprimarySteeringDrivenAllowed = true;
                    this._applicationSecondarySteeringAllowed = true;
                    this._applicationSecondarySteeringDrivenAllowed = true;
                    this._applicationNonSteeringDoubleMountedAllowed = true;
                    this._applicationNonSteeringDrivenDoubleMountedAllowed = true;
                    this._applicationNonSteeringSingleMountedAllowed = true;
                    this._applicationNonSteeringDrivenSingleMountedAllowed = true;
                    this._applicationTagAxleAllowed = true;
                    this._applicationTagAxleDrivenAllowed = true;
                    this._applicationIndependantPrimarySteeringAllowed = true;
                    this._applicationIndependantPrimarySteeringDrivenAllowed = true;
                    this._applicationClientServerModuleAllowed = true;
                    this._applicationTasyncModuleAllowed = true;
                    this._applicationTruckalignerModuleAllowed = true;
                    this._applicationTireManagementModuleAllowed = true;
                    this._measurementSteeringAxleAllowed = true;
                    this._measurementNonSteeringAxleAllowed = true;
                    this._measurementMaxTurnUsingToeAllowed = true;
                    this._measurementTwinsteerAllowed = true;
                    this._measurementSetScaleAlignementAllowed = true;
                    this._measurementVehicleAlignementAllowed = true;
                    this._measurementMultipleFramesAllowed = true;
                    this._measurementSmallScalesAllowed = true;
                    this._measurementLocalRunoutOnHeadsAllowed = true;
                    this._measurementFullElectronicLevelCompensationAllowed = true;
                    this._measurementFourWheelAllowed = true;
                    this._measurementImagePrimarySteeringAxleAllowed = true;
                    this._measurementImagePrimarySteeringAxleDrivenAllowed = true;
                    this._measurementImageSecondarySteeringAxleAllowed = true;
                    this._measurementImageSecondarySteeringAxleDrivenAllowed = true;
                    this._measurementImageNonSteeringAxleDoubleMountedAllowed = true;
                    this._measurementImageNonSteeringAxleDoubleMountedDrivenAllowed = true;
                    this._measurementImageTagAxleAllowed = true;
                    this._measurementImageTagAxleDrivenAllowed = true;
                    this._measurementImageIndependentPrimarySteeringAxleAllowed = true;
                    this._measurementImageIndependentPrimarySteeringAxleDrivenAllowed = true;
                    break;
            }
            //Lets notify the application about the change - Really Important
            if (this.SoftwareVersionChanged != null)
                this.SoftwareVersionChanged(this);
        }

        #region public member fields and properties


        /// <summary>
        /// measurement image primary steering axle driven allowed
        /// </summary>
        public bool MeasurementImagePrimarySteeringAxleDrivenAllowed
        {
            // The public setters below only store the value. They raise no event, and the next
            // LicensLevel assignment overwrites them.
            get { return _measurementImagePrimarySteeringAxleDrivenAllowed; }
            set { _measurementImagePrimarySteeringAxleDrivenAllowed = value; }
        }

        /// <summary>
        /// non - steering driven allowed
        /// </summary>
        public bool ApplicationNonSteeringDrivenSingleMountedAllowed
        {
            get { return _applicationNonSteeringDrivenSingleMountedAllowed; }
            set { _applicationNonSteeringDrivenSingleMountedAllowed = value; }
        }

        /// <summary>
        /// Alloow split graphical printer settings
        /// </summary>
        public bool ApplicationGraphicSplittReportPrintAllowed
        {
            get { return _applicationGraphicSplittReportPrintAllowed; }
            set { _applicationGraphicSplittReportPrintAllowed = value; }
        }

        /// <summary>
        /// measurement image primary steering axle allowed
        /// </summary>
        public bool MeasurementImagePrimarySteeringAxleAllowed
        {
            get { return _measurementImagePrimarySteeringAxleAllowed; }
            set { _measurementImagePrimarySteeringAxleAllowed = value; }
        }

        /// <summary>
        /// secondary steering axle on frame measurement is allowed
        /// </summary>
        public bool ApplicationSecondarySteeringAllowed
        {
            get { return _applicationSecondarySteeringAllowed; }
            set { _applicationSecondarySteeringAllowed = value; }
        }

        /// <summary>
        /// Application company address print allowed
        /// </summary>
        public bool ApplicationCompanyAddressPrintAllowed
        {
            get { return _applicationCompanyAddressPrintAllowed; }
            set { _applicationCompanyAddressPrintAllowed = value; }
        }

        /// <summary>
        /// measurement image independent primary steering axle driven allowed
        /// </summary>
        public bool MeasurementImageIndependentPrimarySteeringAxleDrivenAllowed
        {
            get { return _measurementImageIndependentPrimarySteeringAxleDrivenAllowed; }
            set { _measurementImageIndependentPrimarySteeringAxleDrivenAllowed = value; }
        }

        /// <summary>
        /// Measurement twinsteer allowed
        /// </summary>
        public bool MeasurementTwinsteerAllowed
        {
            get { return _measurementTwinsteerAllowed; }
            set { _measurementTwinsteerAllowed = value; }
        }

        /// <summary>
        /// Local runout on heads allowed
        /// </summary>
        public bool MeasurementLocalRunoutOnHeadsAllowed
        {
            get { return _measurementLocalRunoutOnHeadsAllowed; }
            set { _measurementLocalRunoutOnHeadsAllowed = value; }
        }

        /// <summary>
        /// non-steering single mounted axle on frame measurement is allowed
        /// </summary>
        public bool ApplicationNonSteeringSingleMountedAllowed
        {
            get { return _applicationNonSteeringSingleMountedAllowed; }
            set { _applicationNonSteeringSingleMountedAllowed = value; }
        }

        /// <summary>
        /// Set scale alignemnet allowed
        /// </summary>
        public bool MeasurementSetScaleAlignementAllowed
        {
            get { return _measurementSetScaleAlignementAllowed; }
            set { _measurementSetScaleAlignementAllowed = value; }
        }

        /// <summary>
        /// measurement image secondary steering axle driven allowed
        /// </summary>
        public bool MeasurementImageSecondarySteeringAxleDrivenAllowed
        {
            get { return _measurementImageSecondarySteeringAxleDrivenAllowed; }
            set { _measurementImageSecondarySteeringAxleDrivenAllowed = value; }
        }

        /// <summary>
        /// independent primary steering axle allowed
        /// </summary>
        public bool ApplicationIndependantPrimarySteeringAllowed
        {
            get { return _applicationIndependantPrimarySteeringAllowed; }
            set { _applicationIndependantPrimarySteeringAllowed = value; }
        }

        /// <summary>
        /// Independent primary steering driven axle on frame measurement is allowed
        /// </summary>
        public bool ApplicationIndependantPrimarySteeringDrivenAllowed
        {
            get { return _applicationIndependantPrimarySteeringDrivenAllowed; }
            set { _applicationIndependantPrimarySteeringDrivenAllowed = value; }
        }

        /// <summary>
        /// Application vehicle view allowed
        /// </summary>
        public bool ApplicationVehicleViewAllowed
        {
            get { return _applicationVehicleViewAllowed; }
            set { _applicationVehicleViewAllowed = value; }
        }

        /// <summary>
        /// Measurement non steering axle allowed 
        /// </summary>
        public bool MeasurementNonSteeringAxleAllowed
        {
            get { return _measurementNonSteeringAxleAllowed; }
            set { _measurementNonSteeringAxleAllowed = value; }
        }
        /// <summary>
        /// vehicle alignemnet allowed
        /// </summary>
        public bool MeasurementVehicleAlignementAllowed
        {
            get { return _measurementVehicleAlignementAllowed; }
            set { _measurementVehicleAlignementAllowed = value; }
        }
        /// <summary>
        /// Application workflow allowd
        /// </summary>
        public bool ApplicationWorkflowSettingsAllowed
        {
            get { return _applicationWorkflowSettingsAllowed; }
            set { _applicationWorkflowSettingsAllowed = value; }
        }

        /// <summary>
        /// four wheel alignement
        /// </summary>
        public bool MeasurementFourWheelAllowed
        {
            get { return _measurementFourWheelAllowed; }
            set { _measurementFourWheelAllowed = value; }
        }

        /// <summary>
        /// Manufacturer view allowed
        /// </summary>
        public bool ApplicationManufacturerViewAllowed
        {
            get { return _applicationManufacturerViewAllowed; }
            set { _applicationManufacturerViewAllowed = value; }
        }

        /// <summary>
        /// fully electronic compensation
        /// </summary>
        public bool MeasurementFullElectronicLevelCompensationAllowed
        {
            get { return _measurementFullElectronicLevelCompensationAllowed; }
            set { _measurementFullElectronicLevelCompensationAllowed = value; }
        }

        /// <summary>
        /// non-steering driven double mounted axle on frame measurement is allowed
        /// </summary>
        public bool ApplicationNonSteeringDrivenDoubleMountedAllowed
        {
            get { return _applicationNonSteeringDrivenDoubleMountedAllowed; }
            set { _applicationNonSteeringDrivenDoubleMountedAllowed = value; }
        }
        /// <summary>
        /// The Tireservice module access is allowed
        /// </summary>
        public bool ApplicationTireManagementModuleAllowed
        {
            get { return _applicationTireManagementModuleAllowed; }
            set { _applicationTireManagementModuleAllowed = value; }
        }
        /// <summary>
        /// Max turn using toe allowed
        /// </summary>
        public bool MeasurementMaxTurnUsingToeAllowed
        {
            get { return _measurementMaxTurnUsingToeAllowed; }
            set { _measurementMaxTurnUsingToeAllowed = value; }
        }

        /// <summary>
        /// Allwed full order handelingsmoduun
        /// </summary>
        public bool ApplicationOrderHandelingFullAllowed
        {
            get { return _applicationOrderHandelingFullAllowed; }
            set { _applicationOrderHandelingFullAllowed = value; }
        }

        /// <summary>
        /// measurement image tag axle allowed
        /// </summary>
        public bool MeasurementImageTagAxleAllowed
        {
            get { return _measurementImageTagAxleAllowed; }
            set { _measurementImageTagAxleAllowed = value; }
        }
        /// <summary>
        /// primary steering driven axle on frame measurement is allowed
        /// </summary>
        public bool ApplicationprimarySteeringDrivenAllowed
        {
            get { return _applicationprimarySteeringDrivenAllowed; }
            set { _applicationprimarySteeringDrivenAllowed = value; }
        }
        /// <summary>
        /// Application text report print allowed
        /// </summary>
        public bool ApplicationTextReportPrintAllowed
        {
            get { return _applicationTextReportPrintAllowed; }
            set { _applicationTextReportPrintAllowed = value; }
        }

        /// <summary>
        /// measurement image non steering axle double mounted allowed
        /// </summary>
        public bool MeasurementImageNonSteeringAxleDoubleMountedAllowed
        {
            get { return _measurementImageNonSteeringAxleDoubleMountedAllowed; }
            set { _measurementImageNonSteeringAxleDoubleMountedAllowed = value; }
        }
        /// <summary>
        /// print prewview allowed
        /// </summary>
        public bool ApplicationPrintPreviewAllowed
        {
            get { return _applicationPrintPreviewAllowed; }
            set { _applicationPrintPreviewAllowed = value; }
        }

        /// <summary>
        /// The Tasync module access is allowed
        /// </summary>
        public bool ApplicationTasyncModuleAllowed
        {
            get { return _applicationTasyncModuleAllowed; }
            set { _applicationTasyncModuleAllowed = value; }
        }

        /// <summary>
        /// The Truckaligner settings access is allowed
        /// </summary>
        public bool ApplicationTruckalignerSettingsAllowed
        {
            get { return _applicationTruckalignerSettingsAllowed; }
            set { _applicationTruckalignerSettingsAllowed = value; }
        }

        /// <summary>
        /// tag axle on frame measurement is allowed
        /// </summary>
        public bool ApplicationTagAxleAllowed
        {
            get { return _applicationTagAxleAllowed; }
            set { _applicationTagAxleAllowed = value; }
        }
        /// <summary>
        /// unit settings allowed
        /// </summary>
        public bool ApplicationUnitSettingsAllowed
        {
            get { return _applicationUnitSettingsAllowed; }
            set { _applicationUnitSettingsAllowed = value; }
        }

        /// <summary>
        /// secondary steering driven axle on frame measurement is allowed
        /// </summary>
        public bool ApplicationSecondarySteeringDrivenAllowed
        {
            get { return _applicationSecondarySteeringDrivenAllowed; }
            set { _applicationSecondarySteeringDrivenAllowed = value; }
        }

        /// <summary>
        /// Allow all vehicle types
        /// </summary>
        public bool ApplicationAllVehicleTypesAllowed
        {
            get { return _applicationAllVehicleTypesAllowed; }
            set { _applicationAllVehicleTypesAllowed = value; }
        }

        /// <summary>
        /// The Client server module access is allowed
        /// </summary>
        public bool ApplicationClientServerModuleAllowed
        {
            get { return _applicationClientServerModuleAllowed; }
            set { _applicationClientServerModuleAllowed = value; }
        }

        /// <summary>
        /// tag axle driven on frame measurement is allowed
        /// </summary>
        public bool ApplicationTagAxleDrivenAllowed
        {
            get { return _applicationTagAxleDrivenAllowed; }
            set { _applicationTagAxleDrivenAllowed = value; }
        }

        /// <summary>
        /// Small scales allowed
        /// </summary>
        public bool MeasurementSmallScalesAllowed
        {
            get { return _measurementSmallScalesAllowed; }
            set { _measurementSmallScalesAllowed = value; }
        }

        /// <summary>
        /// Report settinga allowed
        /// </summary>
        public bool ApplicationReportSettingsAllowed
        {
            get { return _applicationReportSettingsAllowed; }
            set { _applicationReportSettingsAllowed = value; }
        }

        /// <summary>
        /// Application graphic report print allowed
        /// </summary>
        public bool ApplicationGraphicReportPrintAllowed
        {
            get { return _applicationGraphicReportPrintAllowed; }
            set { _applicationGraphicReportPrintAllowed = value; }
        }
        /// <summary>
        /// primary steering axle on frame measurement is allowed
        /// </summary>
        public bool ApplicationPrimarySteeringAllowed
        {
            get { return _applicationPrimarySteeringAllowed; }
            set { _applicationPrimarySteeringAllowed = value; }
        }

        /// <summary>
        /// Measurement steering axle allowed 
        /// </summary>
        public bool MeasurementSteeringAxleAllowed
        {
            get { return _measurementSteeringAxleAllowed; }
            set { _measurementSteeringAxleAllowed = value; }
        }

        /// <summary>
        /// The Truckaligner module access is allowed
        /// </summary>
        public bool ApplicationTruckalignerModuleAllowed
        {
            get { return _applicationTruckalignerModuleAllowed; }
            set { _applicationTruckalignerModuleAllowed = value; }
        }
        
        /// <summary>
        /// non-steering double mounted axle on frame measurement is allowed
        /// </summary>
        public bool ApplicationNonSteeringDoubleMountedAllowed
        {
            get { return _applicationNonSteeringDoubleMountedAllowed; }
            set { _applicationNonSteeringDoubleMountedAllowed = value; }
        }

        /// <summary>
        /// Application company logo print allowed
        /// </summary>
        public bool ApplicationCompanyLogoPrintAllowed
        {
            get { return _applicationCompanyLogoPrintAllowed; }
            set { _applicationCompanyLogoPrintAllowed = value; }
        }

        /// <summary>
        /// Application frame configuration view allowed
        /// </summary>
        public bool ApplicationFrameConfigurationViewAllowed
        {
            get { return _applicationFrameConfigurationViewAllowed; }
            // This flag is not assigned by the Advanced case. Its value under Advanced depends on
            // the level or setter used before.
            set { _applicationFrameConfigurationViewAllowed = value; }
        }

        /// <summary>
        /// measurement image non steering axle double mounted driven allowed
        /// </summary>
        public bool MeasurementImageNonSteeringAxleDoubleMountedDrivenAllowed
        {
            get { return _measurementImageNonSteeringAxleDoubleMountedDrivenAllowed; }
            set { _measurementImageNonSteeringAxleDoubleMountedDrivenAllowed = value; }
        }

        /// <summary>
        /// measurement image secondary steering axle allowed
        /// </summary>
        public bool MeasurementImageSecondarySteeringAxleAllowed
        {
            get { return _measurementImageSecondarySteeringAxleAllowed; }
            set { _measurementImageSecondarySteeringAxleAllowed = value; }
        }

        /// <summary>
        /// measurement image independent primary steering axle allowed
        /// </summary>
        public bool MeasurementImageIndependentPrimarySteeringAxleAllowed
        {
            get { return _measurementImageIndependentPrimarySteeringAxleAllowed; }
            set { _measurementImageIndependentPrimarySteeringAxleAllowed = value; }
        }

        /// <summary>
        /// multiple frames allowed
        /// </summary>
        public bool MeasurementMultipleFramesAllowed
        {
            get { return _measurementMultipleFramesAllowed; }
            set { _measurementMultipleFramesAllowed = value; }
        }

        /// <summary>
        /// measurement image tag axle driven allowed
        /// </summary>
        public bool MeasurementImageTagAxleDrivenAllowed
        {
            get { return _measurementImageTagAxleDrivenAllowed; }
            set { _measurementImageTagAxleDrivenAllowed = value; }
        }
        /// <summary>
        /// Application vehicle configuration view allowed
        /// </summary>
        public bool ApplicationVehicleConfigurationViewAllowed
        {
            get { return _applicationVehicleConfigurationViewAllowed; }
            set { _applicationVehicleConfigurationViewAllowed = value; }
        }

        /// <summary>
        /// Application customer view allowed
        /// </summary>
        public bool ApplicationCustomerViewAllowed
        {
            get { return _applicationCustomerViewAllowed; }
            set { _applicationCustomerViewAllowed = value; }
        }

        /// <summary>
        /// Application alla languages allowed
        /// </summary>
        public bool ApplicationAllLanguageAllowed
        {
            get { return _applicationAllLanguageAllowed; }
            set { _applicationAllLanguageAllowed = value; }
        }

        /// <summary>
        /// Application export print allowed
        /// </summary>
        public bool ApplicationExportPrintAllowed
        {
            get { return _applicationExportPrintAllowed; }
            set { _applicationExportPrintAllowed = value; }
        }

        /// <summary>
        /// Application employee
        /// </summary>
        public bool ApplicationEmployeeViewAllowed
        {
            get { return _applicationEmployeeViewAllowed; }
            set { _applicationEmployeeViewAllowed = value; }
        }


        #endregion
    }
}
