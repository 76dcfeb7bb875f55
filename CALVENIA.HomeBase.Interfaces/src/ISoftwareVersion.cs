using System;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Delegate SoftwareVersionChangedHandler<br/>
    /// Declares a delegate type used for handling the event triggered 
    /// when the software version changes, passing the object where the change occurred.
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    public delegate void SoftwareVersionChangedHandler(object sender);

    /// <summary>
    /// Interface class ISoftwareVersion<br/>
    /// Defines the interface for managing software versions, including application-wide and measurement-specific properties, 
    /// and provides an event for notifying when the software version changes.
    /// </summary>
    public interface ISoftwareVersion
    {
        /// <summary>
        /// Event SoftwareVersionChanged<br/>
        /// Represents the event triggered when the software version changes.
        /// </summary>
        event SoftwareVersionChangedHandler SoftwareVersionChanged;

        /// <summary>
        /// Property ApplicationAllLanguageAllowed<br/>
        /// Gets or sets a value indicating whether all application languages are allowed.
        /// </summary>
        bool ApplicationAllLanguageAllowed { get; set; }

        /// <summary>
        /// Property ApplicationOrderHandelingFullAllowed<br/>
        /// Gets or sets a value indicating whether full order handling is allowed in the application.
        /// </summary>
        bool ApplicationOrderHandelingFullAllowed { get; set; }

        /// <summary>
        /// Property ApplicationEmployeeViewAllowed<br/>
        /// Gets or sets a value indicating whether employee view is allowed in the application.
        /// </summary>
        bool ApplicationEmployeeViewAllowed { get; set; }

        /// <summary>
        /// Property ApplicationCustomerViewAllowed<br/>
        /// Gets or sets a value indicating whether customer view is allowed in the application.
        /// </summary>
        bool ApplicationCustomerViewAllowed { get; set; }

        /// <summary>
        /// Property ApplicationVehicleViewAllowed<br/>
        /// Gets or sets a value indicating whether vehicle view is allowed in the application.
        /// </summary>
        bool ApplicationVehicleViewAllowed { get; set; }

        /// <summary>
        /// Property ApplicationVehicleConfigurationViewAllowed<br/>
        /// Gets or sets a value indicating whether vehicle configuration view is allowed in the application.
        /// </summary>
        bool ApplicationVehicleConfigurationViewAllowed { get; set; }

        /// <summary>
        /// Property ApplicationManufacturerViewAllowed<br/>
        /// Gets or sets a value indicating whether manufacturer view is allowed in the application.
        /// </summary>
        bool ApplicationManufacturerViewAllowed { get; set; }

        /// <summary>
        /// Property ApplicationAllVehicleTypesAllowed<br/>
        /// Gets or sets a value indicating whether all vehicle types are allowed in the application.
        /// </summary>
        bool ApplicationAllVehicleTypesAllowed { get; set; }

        /// <summary>
        /// Property ApplicationPrintPreviewAllowed<br/>
        /// Gets or sets a value indicating whether print preview is allowed in the application.
        /// </summary>
        bool ApplicationPrintPreviewAllowed { get; set; }

        /// <summary>
        /// Property ApplicationCompanyLogoPrintAllowed<br/>
        /// Gets or sets a value indicating whether printing the company logo is allowed in the application.
        /// </summary>
        bool ApplicationCompanyLogoPrintAllowed { get; set; }

        /// <summary>
        /// Property ApplicationCompanyAddressPrintAllowed<br/>
        /// Gets or sets a value indicating whether printing the company address is allowed in the application.
        /// </summary>
        bool ApplicationCompanyAddressPrintAllowed { get; set; }

        /// <summary>
        /// Property ApplicationExportPrintAllowed<br/>
        /// Gets or sets a value indicating whether exporting print is allowed in the application.
        /// </summary>
        bool ApplicationExportPrintAllowed { get; set; }

        /// <summary>
        /// Property ApplicationTextReportPrintAllowed<br/>
        /// Gets or sets a value indicating whether printing text reports is allowed in the application.
        /// </summary>
        bool ApplicationTextReportPrintAllowed { get; set; }

        /// <summary>
        /// Property ApplicationGraphicReportPrintAllowed<br/>
        /// Gets or sets a value indicating whether printing graphic reports is allowed in the application.
        /// </summary>
        bool ApplicationGraphicReportPrintAllowed { get; set; }

        /// <summary>
        /// Property ApplicationGraphicSplittReportPrintAllowed<br/>
        /// Gets or sets a value indicating whether printing graphic split reports is allowed in the application.
        /// </summary>
        bool ApplicationGraphicSplittReportPrintAllowed { get; set; }

        /// <summary>
        /// Property ApplicationReportSettingsAllowed<br/>
        /// Gets or sets a value indicating whether report settings are allowed in the application.
        /// </summary>
        bool ApplicationReportSettingsAllowed { get; set; }

        /// <summary>
        /// Property ApplicationTruckalignerSettingsAllowed<br/>
        /// Gets or sets a value indicating whether truck aligner settings are allowed in the application.
        /// </summary>
        bool ApplicationTruckalignerSettingsAllowed { get; set; }

        /// <summary>
        /// Property ApplicationUnitSettingsAllowed<br/>
        /// Gets or sets a value indicating whether unit settings are allowed in the application.
        /// </summary>
        bool ApplicationUnitSettingsAllowed { get; set; }

        /// <summary>
        /// Property ApplicationWorkflowSettingsAllowed<br/>
        /// Gets or sets a value indicating whether workflow settings are allowed in the application.
        /// </summary>
        bool ApplicationWorkflowSettingsAllowed { get; set; }

        /// <summary>
        /// Property ApplicationPrimarySteeringAllowed<br/>
        /// Gets or sets a value indicating whether primary steering is allowed in the application.
        /// </summary>
        bool ApplicationPrimarySteeringAllowed { get; set; }

        /// <summary>
        /// Property ApplicationprimarySteeringDrivenAllowed<br/>
        /// Gets or sets a value indicating whether primary steering driven is allowed in the application.
        /// </summary>
        bool ApplicationprimarySteeringDrivenAllowed { get; set; }

        /// <summary>
        /// Property ApplicationSecondarySteeringAllowed<br/>
        /// Gets or sets a value indicating whether secondary steering is allowed in the application.
        /// </summary>
        bool ApplicationSecondarySteeringAllowed { get; set; }

        /// <summary>
        /// Property ApplicationSecondarySteeringDrivenAllowed<br/>
        /// Gets or sets a value indicating whether secondary steering driven is allowed in the application.
        /// </summary>
        bool ApplicationSecondarySteeringDrivenAllowed { get; set; }

        /// <summary>
        /// Property ApplicationNonSteeringDoubleMountedAllowed<br/>
        /// Gets or sets a value indicating whether non-steering double mounted allowed in the application.
        /// </summary>
        bool ApplicationNonSteeringDoubleMountedAllowed { get; set; }

        /// <summary>
        /// Property ApplicationNonSteeringDrivenDoubleMountedAllowed<br/>
        /// Gets or sets a value indicating whether non-steering driven double mounted allowed in the application.
        /// </summary>
        bool ApplicationNonSteeringDrivenDoubleMountedAllowed { get; set; }

        /// <summary>
        /// Property ApplicationNonSteeringSingleMountedAllowed<br/>
        /// Gets or sets a value indicating whether non-steering single mounted allowed in the application.
        /// </summary>
        bool ApplicationNonSteeringSingleMountedAllowed { get; set; }

        /// <summary>
        /// Property ApplicationNonSteeringDrivenSingleMountedAllowed<br/>
        /// Gets or sets a value indicating whether non-steering driven single mounted allowed in the application.
        /// </summary>
        bool ApplicationNonSteeringDrivenSingleMountedAllowed { get; set; }

        /// <summary>
        /// Property ApplicationTagAxleAllowed<br/>
        /// Gets or sets a value indicating whether tag axle is allowed in the application.
        /// </summary>
        bool ApplicationTagAxleAllowed { get; set; }

        /// <summary>
        /// Property ApplicationTagAxleDrivenAllowed<br/>
        /// Gets or sets a value indicating whether tag axle driven is allowed in the application.
        /// </summary>
        bool ApplicationTagAxleDrivenAllowed { get; set; }

        /// <summary>
        /// Property ApplicationIndependantPrimarySteeringAllowed<br/>
        /// Gets or sets a value indicating whether independent primary steering is allowed in the application.
        /// </summary>
        bool ApplicationIndependantPrimarySteeringAllowed { get; set; }

        /// <summary>
        /// Property ApplicationIndependantPrimarySteeringDrivenAllowed<br/>
        /// Gets or sets a value indicating whether independent primary steering driven is allowed in the application.
        /// </summary>
        bool ApplicationIndependantPrimarySteeringDrivenAllowed { get; set; }

        /// <summary>
        /// Property ApplicationClientServerModuleAllowed<br/>
        /// Gets or sets a value indicating whether client-server module is allowed in the application.
        /// </summary>
        bool ApplicationClientServerModuleAllowed { get; set; }

        /// <summary>
        /// Property ApplicationTasyncModuleAllowed<br/>
        /// Gets or sets a value indicating whether TAC module is allowed in the application.
        /// </summary>
        bool ApplicationTasyncModuleAllowed { get; set; }

        /// <summary>
        /// Property ApplicationTruckalignerModuleAllowed<br/>
        /// Gets or sets a value indicating whether binary for truckaligner is allowed in the application.
        /// </summary>
        bool ApplicationTruckalignerModuleAllowed { get; set; }

        /// <summary>
        /// Property ApplicationTireManagementModuleAllowed<br/>
        /// Gets or sets a value indicating whether binary for tiremanagement is allowed in the application.
        /// </summary>
        bool ApplicationTireManagementModuleAllowed { get; set; }

        /// <summary>
        /// Property MeasurementSteeringAxleAllowed<br/>
        /// Gets or sets a value indicating whether steering axle measurement is allowed.
        /// </summary>
        bool MeasurementSteeringAxleAllowed { get; set; }

        /// <summary>
        /// Property MeasurementNonSteeringAxleAllowed<br/>
        /// Gets or sets a value indicating whether non-steering axle measurement is allowed.
        /// </summary>
        bool MeasurementNonSteeringAxleAllowed { get; set; }

        /// <summary>
        /// Property MeasurementMaxTurnUsingToeAllowed<br/>
        /// Gets or sets a value indicating whether max turn using toe measurement is allowed.
        /// </summary>
        bool MeasurementMaxTurnUsingToeAllowed { get; set; }

        /// <summary>
        /// Property MeasurementTwinsteerAllowed<br/>
        /// Gets or sets a value indicating whether twinsteer measurement is allowed.
        /// </summary>
        bool MeasurementTwinsteerAllowed { get; set; }

        /// <summary>
        /// Property MeasurementSetScaleAlignementAllowed<br/>
        /// Gets or sets a value indicating whether set scale alignment measurement is allowed.
        /// </summary>
        bool MeasurementSetScaleAlignementAllowed { get; set; }

        /// <summary>
        /// Property MeasurementVehicleAlignementAllowed<br/>
        /// Gets or sets a value indicating whether vehicle alignment measurement is allowed.
        /// </summary>
        bool MeasurementVehicleAlignementAllowed { get; set; }

        /// <summary>
        /// Property MeasurementMultipleFramesAllowed<br/>
        /// Gets or sets a value indicating whether multiple frames measurement is allowed.
        /// </summary>
        bool MeasurementMultipleFramesAllowed { get; set; }

        /// <summary>
        /// Property MeasurementSmallScalesAllowed<br/>
        /// Gets or sets a value indicating whether small scales measurement is allowed.
        /// </summary>
        bool MeasurementSmallScalesAllowed { get; set; }

        /// <summary>
        /// Property MeasurementLocalRunoutOnHeadsAllowed<br/>
        /// Gets or sets a value indicating whether local runout on heads measurement is allowed.
        /// </summary>
        bool MeasurementLocalRunoutOnHeadsAllowed { get; set; }

        /// <summary>
        /// Property MeasurementFullElectronicLevelCompensationAllowed<br/>
        /// Gets or sets a value indicating whether full electronic level compensation measurement is allowed.
        /// </summary>
        bool MeasurementFullElectronicLevelCompensationAllowed { get; set; }

        /// <summary>
        /// Property MeasurementFourWheelAllowed<br/>
        /// Gets or sets a value indicating whether four wheel measurement is allowed.
        /// </summary>
        bool MeasurementFourWheelAllowed { get; set; }

        /// <summary>
        /// Property MeasurementImagePrimarySteeringAxleAllowed<br/>
        /// Gets or sets a value indicating whether primary steering axle image is allowed.
        /// </summary>
        bool MeasurementImagePrimarySteeringAxleAllowed { get; set; }

        /// <summary>
        /// Property MeasurementImagePrimarySteeringAxleDrivenAllowed<br/>
        /// Gets or sets a value indicating whether primary steering axle driven image is allowed.
        /// </summary>
        bool MeasurementImagePrimarySteeringAxleDrivenAllowed { get; set; }

        /// <summary>
        /// Property MeasurementImageSecondarySteeringAxleAllowed<br/>
        /// Gets or sets a value indicating whether secondary steering axle image is allowed.
        /// </summary>
        bool MeasurementImageSecondarySteeringAxleAllowed { get; set; }

        /// <summary>
        /// Property MeasurementImageSecondarySteeringAxleDrivenAllowed<br/>
        /// Gets or sets a value indicating whether secondary steering axle driven image is allowed.
        /// </summary>
        bool MeasurementImageSecondarySteeringAxleDrivenAllowed { get; set; }

        /// <summary>
        /// Property MeasurementImageNonSteeringAxleDoubleMountedAllowed<br/>
        /// Gets or sets a value indicating whether non-steering axle double mounted image is allowed.
        /// </summary>
        bool MeasurementImageNonSteeringAxleDoubleMountedAllowed { get; set; }

        /// <summary>
        /// Property MeasurementImageNonSteeringAxleDoubleMountedDrivenAllowed<br/>
        /// Gets or sets a value indicating whether non-steering axle double mounted driven image is allowed. 
        /// </summary>
        bool MeasurementImageNonSteeringAxleDoubleMountedDrivenAllowed { get; set; }

        /// <summary>
        /// Property MeasurementImageTagAxleAllowed<br/>
        /// Gets or sets a value indicating whether tag axle image is allowed.
        /// </summary>
        bool MeasurementImageTagAxleAllowed { get; set; }

        /// <summary>
        /// Property MeasurementImageTagAxleDrivenAllowed<br/>
        /// Gets or sets a value indicating whether tag axle driven image is allowed.
        /// </summary>
        bool MeasurementImageTagAxleDrivenAllowed { get; set; }

        /// <summary>
        /// Property MeasurementImageIndependentPrimarySteeringAxleAllowed<br/>
        /// Gets or sets a value indicating whether independent primary steering axle image is allowed.
        /// </summary>
        bool MeasurementImageIndependentPrimarySteeringAxleAllowed { get; set; }

        /// <summary>
        /// Property MeasurementImageIndependentPrimarySteeringAxleDrivenAllowed<br/>
        /// Gets or sets a value indicating whether independent primary steering axle driven image is allowed.
        /// </summary>
        bool MeasurementImageIndependentPrimarySteeringAxleDrivenAllowed { get; set; }
    }
}
