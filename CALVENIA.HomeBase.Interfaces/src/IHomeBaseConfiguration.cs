using System;
using System.ComponentModel;
using CALVENIA.Math;
using CALVENIA.HomeBase.cs;
namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Global host settings. Changes are reported both through PropertyChanged and through
    /// ConfigurationChanged.
    /// </summary>
    public interface IHomeBaseConfiguration : INotifyPropertyChanged
    {
        /// <summary>
        /// Configuration settings has changed
        /// </summary>
        event EventHandler<String> ConfigurationChanged;

        /// <summary>
        /// Gets the Applications ID (GUID).
        /// </summary>
        string ApplicationID { get; }

        /// <summary>
        /// Gets the executable name of HomeBase.
        /// </summary>
        string ExecutableName { get; }

        /// <summary>
        /// Gets or sets the name of the current database user.
        /// </summary>
        string FolderName { get; set; }

        /// <summary>
        /// Gets or sets how often the system should look for updates.
        /// </summary>
        UpdateTimeEnum UpdateTime { get; set; }

        /// <summary>
        /// Gets the full qualified path to the manifest feed.
        /// </summary>
        string ManifestUri { get; }

        /// <summary>
        /// Gets the path of the locally installed executable.
        /// </summary>
        string ExecutablePath { get; }

        /// <summary>
        /// Gets or sets the number of milliseconds the master server should wait
        /// for a response when updating slave systems.
        /// </summary>
        int WebServiceTimeout { get; set; }

        /// <summary>
        /// Gets the complete uri of the web services.
        /// </summary>
        string ServiceUri { get; }

        /// <summary>
        /// Gets or sets the current connection string used by the Database classes.
        /// </summary>
        string ConnectionString { get; set; }

        /// <summary>
        /// Gets or sets whether or not the backup timer should be stopped
        /// or started.
        /// </summary>
        int DataSyncInterval { get; set; }

        /// <summary>
        /// Gets or sets the main windows placement.
        /// </summary>
        string WindowPlacement { get; set; }

        /// <summary>
        /// Gets or sets the main window state.
        /// </summary>
        string WindowState { get; set; }

        /// <summary>
        /// Gets or sets the width of the navigator pane.
        /// </summary>
        int WidthNavigatorPane { get; set; }

        /// <summary>
        /// Gets or sets the width of the axle pane.
        /// </summary>
        int WidthAxlesPane { get; set; }

        /// <summary>
        /// gets or sets the width of the details pane.
        /// </summary>
        int WidthDetailsPane { get; set; }

        /// <summary>
        /// Gets or sets the Language of the system.
        /// <remarks>
        /// Does not have an affect until after a
        /// restart.
        /// </remarks>
        /// </summary>
        string CultureName { get; set; }

        /// <summary>
        /// The measurement unit to be used, for angles, when displying TOE.
        /// </summary>
        AngleUnit UnitTOE { get; set; }

        /// <summary>
        /// The measurement unit to be used, for anges, when displying Camber.
        /// </summary>
        AngleUnit UnitCamber { get; set; }

        /// <summary>
        /// The measurement unit to be used, for anges, when displying KPI.
        /// </summary>
        AngleUnit UnitKPI { get; set; }

        /// <summary>
        /// The measurement unit to be used, for anges, when displying Caster.
        /// </summary>
        AngleUnit UnitCaster { get; set; }

        /// <summary>
        /// The measurement unit to be used, for anges, when displying Max Wheel Turn.
        /// </summary>
        AngleUnit UnitMaxWheelTurn { get; set; }

        /// <summary>
        ///  The measurement unit to be used, for anges, when displying Toe Out On Turn.
        /// </summary>
        AngleUnit UnitTOEOutOnTurn { get; set; }

        /// <summary>
        /// The measurement unit to be used, for lenght, when displying Tire Diameter ad Tread Wear.
        /// </summary>
        LenghtUnit UnitLenght { get; set; }

        /// <summary>
        /// The measurement unit to be used, for distance, when displying distance from centerpoint
        /// of vehicle to positioning and distance between slider scales.
        /// </summary>
        LenghtUnit UnitScaleDistance { get; set; }

        /// <summary>
        /// The measurement unit to be used,for pressure.
        /// </summary>
        PressureUnit UnitPressure { get; set; }

        /// <summary>
        /// The measurement unit to be used,for depth measurement.
        /// </summary>
        LenghtUnit UnitTreadDepth { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not steering wheel will be displayed in degrees or scale divisions.
        /// </summary>
        AngleUnit UnitSteeringWheel { get; set; }

        /// <summary>
        /// Gets or sets the current workflow.
        /// </summary>
        WorkFlowType WorkFlow { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not maximum wheel
        /// turn angles should be measured.
        /// </summary>
        bool MeasureMaxTurn { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not steering axis inclination and caster
        /// angles should be measured.
        /// </summary>
        bool MeasureCaster { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the king pin inclination
        /// angles should be measured.
        /// </summary>
        bool MeasureKPI { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not wheel camber angles
        /// should be measured.
        /// </summary>
        bool MeasureCamber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the twinsteer
        /// angle should be measured to determine a correct toe value.
        /// </summary>
        bool MeasureTwinsteer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the slide check
        /// (toe) should be measured.
        /// </summary>
        bool MeasureToot { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not a elevated measurement should 
        /// be performed.
        /// </summary>
        bool MeasureElevated { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not a twinsteerplay
        /// measurement should be performed.
        /// </summary>
        bool MeasureTwinsteerPlay { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not 180 control
        /// should be measured.
        /// </summary>
        bool Method180 { get; set; }

        /// <summary>
        /// Gets or sets the file path to the customization loggo.
        /// </summary>
        string CustomizationLoggo { get; set; }

        /// <summary>
        /// Gets or sets the name of the workshop reports should 
        /// be customized with.
        /// </summary>
        string CustomizationWorkShop { get; set; }

        /// <summary>
        /// Gets or sets the first line of the address
        /// the workshop should be customized with.
        /// </summary>
        string CustomizationAddress1 { get; set; }

        /// <summary>
        /// Gets or sets the second line of the address
        /// the workshop should be customized with.
        /// </summary>
        string CustomizationAddress2 { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not users must login to the system.
        /// </summary>
        bool EnabledLogin { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the system should ask to use criterias default values on each new measurement.
        /// </summary>
        bool UserQuestionUseCriteriasDefaultValues { get; set; }

        /// <summary>
        /// Gets or sets the e-mail address service should be sent to.
        /// </summary>
        string ServiceMail { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not toe should be
        /// displayed in the report.
        /// </summary>
        bool ReportShowToe { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not camber should be
        /// displayed in the report.
        /// </summary>
        bool ReportShowCamber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not steering box should
        /// be displayed in the report.
        /// </summary>
        bool ReportShowSteeringBox { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not caster should
        /// be displayed in the report.,
        /// </summary>
        bool ReportShowCaster { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not 
        /// KPI should be displayed in the report.
        /// </summary>
        bool ReportShowKPI { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not toe max turn should be
        /// displayed in the report.
        /// </summary>
        bool ReportShowToeMaxTurn { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Toe 20 should be displayed in report.
        /// </summary>
        bool ReportShowToot20 { get; set; }

        /// <summary>
        /// Gets or sets a value indicating how to measure maxturn in front axle steering.
        /// Stops on Radius steering or gear box linkage 
        /// </summary>
        MaxturnMeasureWithType MaxturnMeasureWith { get; set; }

        /// <summary>
        /// Chooses how runout is checked during measurement.
        /// </summary>
        RounoutControlType RounoutControl { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what type of scalets are used with mode 2/3
        /// </summary>
        ScaleType TypeOfScales { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if steering is on the right or left hand side
        /// </summary>
        bool SteeringIsOnRightSide { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether max turn adjustment should take place or not.
        /// </summary>
        bool AdjustMaxTurn { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether steering box adjustment should take place or not,
        /// </summary>
        bool AdjustSteeringBox { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether steering box should be measured or not.
        /// </summary>
        bool MeasureSteeringBox { get; set; }
        /// <summary>
        /// Gets or sets a value defining the footer of reports.
        /// </summary>
        string ReportFooter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not camber should be adjusted.
        /// </summary>
        bool AdjustCamber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether twinsteer should take place or not.
        /// </summary>
        bool AdjustTwinsteer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not camber should be adjusted.
        /// </summary>
        bool AdjustCamberDriven { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not a tip of the day should be
        /// shown.
        /// </summary>
        bool ShowTipOfTheDay { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the offset between the vehicle centerline and geometric
        /// should be taken into account when calculating and displaying toe.
        /// </summary>
        bool ShowOffset { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the camber sensor should be used
        /// when measuring.
        /// </summary>
        bool UseInclinometer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what printer is going to be used.
        /// </summary>
        string PrinterDefault { get; set; }

        /// <summary>
        /// Gets or sets the regions of the system located in [ApplicationFolder]/Regions
        /// </summary>
        string Regions { get; set; }

        /// <summary>
        /// Gets or sets default resource directory to be used when trying to find
        /// external resources such as icons and images.
        /// </summary>
        string ResourceDirectory { get; set; }


        /// <summary>
        /// Gets or sets a value indicating whether or not the HomeBase
        /// has been executed since a fresh-install.
        /// </summary>
        bool FirstStart { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the the HomeBase
        /// system should use auto completion.
        /// </summary>
        bool AutoCompletion { get; set; }

        /// <summary>
        /// Gets or sets the port connection used,
        /// if recorded units are to be used.
        /// </summary>
        string SerialPort1 { get; set; }

        /// <summary>
        /// Gets or sets the baud rate to use when communication
        /// with the recorded units.
        /// </summary>
        int SerialPort1Baud { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not records from undefined
        /// recorded units, should be removed or not.
        /// </summary>
        bool SyncRemoveRecordsFromUnit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// measurement values should be automatically transfered to a connected recorded unit
        /// (if found).
        /// </summary>
        SyncAutoTransferStatusType SyncAutoTransferStatus { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not
        /// order values such as vehicle, axle and tire size and similar values should be filed in automatically
        /// </summary>
        bool SyncAutoGenerateOrderInfo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not Vehicle configuration is disabled.
        /// </summary>
        bool HideVehicleConfiguration { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what style HomeBase is running.
        /// </summary>
        HomeBaseStyleType HomeBaseStyle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the value used when setting a vehicle into
        /// factory angle mode.
        /// </summary>
        double FactoryMaxTurnSetPointMax { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the minimum value used when settings
        /// a vehicle into factory angle mode.
        /// </summary>
        double FactoryMaxTurnSetPointMin { get; set; }

        /// <summary>
        /// gets or sets when or not Radar should be calibrated after the adjustment is done.
        /// </summary>
        bool CalibrationRadar { get; set; }

        /// <summary>
        /// gets or sets when or not Camera should be calibrated after the adjustment is done.
        /// </summary>
        bool CalibrationCamera { get; set; }
        /// <summary>
        /// Gets or sets the distance to use when calculating the
        /// distance between front scales.
        /// </summary>
        int DistanceBetweenFrontscales { get; set; }

        /// <summary>
        /// Gets the legal minimum thresholds for the
        /// depth of tyre treads. This is used for the display
        /// of the wear Windows Wdgets.
        /// </summary>
        /// <remarks>
        /// This setting is currently read-only.
        /// </remarks>
        LegalTreadDepth RoadLegalMinimumTireTreadDepth { get; set; }

        /// <summary>
        /// Gets or sets advice to measure all axles when 180 control is on.
        /// </summary>
        bool MeasureAllAxlesTA180 { get; set; }

        /// <summary>
        /// Should the checklists be used.
        /// </summary>
        bool ShowChecklist { get; set; }

        /// <summary>
        /// Should wizard type dialogs be shown.
        /// </summary>
        bool ShowWizard { get; set; }

        /// <summary>
        /// Gets the configured equipment.
        /// </summary>
        IEquipment Equipment { get; }

        /// <summary>
        /// Brand of workshop.
        /// </summary>
        string Brand { get; set; }

        /// <summary>
        /// Indicates wheter maximum steerbox turn should be measured to left or right.
        /// </summary>
        SteerboxMeasureType SteerboxMeasureType { get; set; }

        /// <summary>
        /// If the steerbox is measured on one side only.
        /// </summary>
        bool SinglesidedSteerbox { get; set; }

        /// <summary>
        /// If we should use the runout dialog similiar to classic TC
        /// of the newer TM4.
        /// </summary>
        bool RunoutClassic { get; set; }

        /// <summary>
        /// If we should use the runout dialog simliar to classic
        /// TC or the newer TM4.
        /// </summary>
        bool RunoutNormal { get; set; }

        /// <summary>
        /// If we should log debug messages.
        /// </summary>
        bool LogDebugMessages { get; set; }

        /// <summary>
        /// Hide demo plugins.
        /// </summary>
        bool HideDemoPlugins { get; set; }

        /// <summary>
        /// Vehicle settings.
        /// </summary>
        int VehicleSetting { get; set; }

        /// <summary>
        /// Gets or sets the latest vehicle settings used before iTrack.
        /// </summary>
        int VehicleSettingiTrack { get; set; }

        /// <summary>
        /// Utilize support for certain vehicles to roll back runout values
        /// after alignment.
        /// </summary>
        bool Rollback { get; set; }

        /// <summary>
        /// Gets or sets a value whether or not to use Front Axle as reference or 
        /// rear axle.
        /// </summary>
        bool UseAxleRefAsDefault { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether or not we use cross caster&amp;camber on all axles.
        /// </summary>
        bool CrossCC { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether N/A is avalible.
        /// </summary>
        bool UseNA { get; set; }

        /// <summary>
        /// Gets or sets a value whether or not to use toe camber after the toe adjust.
        /// </summary>
        bool ToeCamberAfterRunOut { get; set; }

        /// <summary>
        /// Gets or sets a value whether or not to use toe camber roll.
        /// </summary>
        bool ToeCamberRoll { get; set; }
        /// <summary>
        /// Gets or sets a value indicating device is used to measure tire tread.
        /// </summary>
        string TreadReaderUnit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what model of tirereader is used.
        /// </summary>
        TireType DefaultTireType { get; set; }


        /// <summary>
        /// Gets or sets a value indicating if measurements should be done from a inside outwards orientation on vehicles.
        /// </summary>
        bool InsideOut { get; set; }


        /// <summary>
        /// Gets or sets a value indicating the warning value for inflating warning method.
        /// </summary>
        double InflationWarningTreadDepth { get; set; }

        /// <summary>
        /// Gets or sets a value indicating value for warning inflating.
        /// </summary>
        double WheelAlignmentWarningTreadDepth { get; set; }

        /// <summary>
        /// Gets or sets a value indicating value for steering wheel lower limit.
        /// </summary>
        double SteeringWheelLowerLimit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating value for steering wheel upper limit.
        /// </summary>
        double SteeringWheelUpperLimit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not to use Steering Wheel Sensor.
        /// </summary>
        bool EnableSteeringWheelSensor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not to use Parallellism Relative Reference
        /// </summary>
        bool ParallellismRelativeReference { get; set; }
    }
}
