/*
 * Exposes the application's configuration as typed properties, most of which read and write the
 * generated Properties.Settings.Default object directly, so every instance sees the same
 * settings-backed values. Most setters store the value and then raise ConfigurationChanged with
 * the property's name. Three setters also raise PropertyChanged, and a group of others raise no
 * event at all; no setter compares the new value with the old one. The constructor writes a fixed
 * connection string into the settings and creates a HomeBaseEquipment, whose EquipmentChanged
 * events are passed on through the same ConfigurationChanged event. A few members compute rather
 * than pass through: Brand is resolved from the registry and settings, ExecutablePath is built
 * once and cached, RoadLegalMinimumTireTreadDepth is created on first read, and the two toe/camber
 * flags guard each other.
 */
using CALVENIA.Utilities;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Services
{
    /// <summary>
    /// Keeps only a little state of its own: Brand, the folder name, the cached executable path and
    /// the equipment object. Everything else lives in the shared settings object, so a value
    /// written through one instance is immediately visible through any other.
    /// </summary>
    [Serializable]
    public class HomeBaseConfiguration : IHomeBaseConfiguration, INotifyPropertyChanged
    {
        #region Declaration
        /// <summary>
        /// Filled by GetBrand when each instance is created, before the constructor body runs, so
        /// the registry is read once per instance. Assigning Brand afterwards changes only this
        /// instance; nothing here writes it back to the settings.
        /// </summary>
        public string Brand { get; set; } = GetBrand();

        /// <summary>
        /// Gets an instance of the equipment interface.
        /// </summary>
        private HomeBaseEquipment equipment;

        /// <summary>
        /// The name of the application executable without the path.
        /// </summary>
        private string applicationExecutableName = string.Empty;

        /// <summary>
        /// The name of a directory.
        /// </summary>
        private string applicationFolderName = string.Empty;

        /// <summary>
        /// The path to the executable.
        /// </summary>
        private string applicationExecutablePath = string.Empty;

        private string _customizationLoggo = string.Empty;
        private string _customizationWorkShop = string.Empty;
        private string _customizationAddress1 = string.Empty;
        private string _customizationAddress2 = string.Empty;
        #endregion
        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public HomeBaseConfiguration() 
        {
            // Runs on every construction, so the shared settings object always holds this fixed
            // local SQL Server connection string once a configuration exists, and whatever value
            // it held before is replaced. Code that needs another connection must assign
            // ConnectionString after the configuration has been created.
            ConnectionString = "Server=(local)\\calvenia;Database=homebase;User ID=sa;Password=YOUR_PASSWORD;Trusted_Connection=False";
            // The configuration owns this equipment object for its whole lifetime and exposes it
            // read-only through Equipment, which therefore never returns null.
            equipment = new HomeBaseEquipment();
            // Subscribing here routes every equipment change into this instance's
            // ConfigurationChanged, so a listener needs to subscribe to only one event to hear
            // about both kinds of change.
            equipment.EquipmentChanged += Equipment_EquipmentChanged;
        }

        /// <summary>
        /// Relay between the equipment and the configuration's listeners.
        /// </summary>
        private void Equipment_EquipmentChanged(object sender, string e)
        {
            // The equipment's string is passed explicitly, so CallerMemberName does not apply and
            // listeners receive whatever name the equipment supplied, not the name of this
            // handler.
            OnConfigurationChanged(e);
        }
        #endregion
        #region Events
        /// <summary>
        /// A event indicating that the configuration has been changed.
        /// </summary>
        public event EventHandler<string> ConfigurationChanged;

        /// <summary>
        /// Notifies the user interface that the configuration has been changed.
        /// </summary>
        /// <param name="property">The name of the property that has change.</param>
        private void OnConfigurationChanged([CallerMemberName]string property = "")
        {
            // With no subscribers the event is null and the notification is simply dropped; the
            // setter that called this has already stored its value either way. When a setter calls
            // this without an argument, CallerMemberName supplies that property's name; for
            // example, the UnitTreadDepth setter produces "UnitTreadDepth".
            if (ConfigurationChanged != null)
            {
                // Raised synchronously on the caller's thread, so every handler runs before the
                // setter that triggered it returns.
                ConfigurationChanged(this, property);
            }
        }
        #endregion

        #region IHomeBaseConfiguration Members

        

        /// <summary>
        /// Gets the application identifier.
        /// </summary>
        public string ApplicationID
        {
            get { return Properties.Settings.Default.ApplicationID; }
        }

        /// <summary>
        /// Gets the executable name of the of the current application.
        /// </summary>
        public string ExecutableName
        {
            // ExecutableName is one of the inputs to ExecutablePath. Because that path is cached
            // after its first read, a later change to this setting is not reflected in it.
            get { return Properties.Settings.Default.ExecutableName; }
        }

        /// <summary>
        /// Gets or sets the directory name to use the for the application.
        /// </summary>
        public string FolderName
        {
            get
            {
                // FolderName is held per instance rather than in the settings and starts empty. It
                // is read by ExecutablePath, so it needs to be set before that property is first
                // used.
                return applicationFolderName;
            }
            set
            {
                // No event is raised, and the cached ExecutablePath is not recomputed when the
                // folder changes.
                applicationFolderName = value;
            }
        }

        /// <summary>
        /// Gets or sets the timestamp date to use when the application should be updated.
        /// </summary>
        public UpdateTimeEnum UpdateTime
        {
            get
            {
                return Properties.Settings.Default.UpdateTime;
            }
            set
            {
                // Like the window, pane width, timeout, sync interval, connection string, serial
                // port, sync and debug-logging setters, this one stores the value without raising
                // any event, so nothing is told about the change.
                Properties.Settings.Default.UpdateTime = value;
            }
        }

        /// <summary>
        /// Gets the path to the manifest on the uri server.
        /// </summary>
        public string ManifestUri
        {
            get
            {
                return Properties.Settings.Default.ManifestUri;
            }
        }
        /// <summary>
        /// Gets the full path to the executable.
        /// </summary>
        public string ExecutablePath
        {
            get
            {
                // The path is built only while the cached field is empty. After the first read,
                // the stored result is returned unchanged, even if FolderName, ExecutableName or
                // the current directory change later.
                if (applicationExecutablePath != null && applicationExecutablePath.Length == 0)
                {
                    //Sets the executable path.

                    //First, determine if the folder is an absolute path.
                    if (Path.IsPathRooted(FolderName))
                    {
                        //If the folder is a absolute path then place that name into the executable path property.
                        applicationExecutablePath = Path.Combine(FolderName, ExecutableName);
                    }
                    else
                    {
                        //Otherise, determine the current directory and get the full path from the root.
                        applicationExecutablePath = Path.Combine(Environment.CurrentDirectory, FolderName);
                        // GetFullPath normalises segments such as "..". For example, current
                        // directory "C:\app", FolderName "..\tools" and ExecutableName "hb.exe"
                        // combine to "C:\app\..\tools\hb.exe", which becomes "C:\tools\hb.exe".
                        applicationExecutablePath = Path.GetFullPath(Path.Combine(applicationExecutablePath, ExecutableName));
                    }
                }
                return applicationExecutablePath;
            }
        }

        /// <summary>
        /// Gets or sets the web service timeout.
        /// </summary>
        public int WebServiceTimeout
        {
            get
            {
                return Properties.Settings.Default.WebServiceTimeout;
            }
            set
            {
                Properties.Settings.Default.WebServiceTimeout = value;
            }
        }

        /// <summary>
        /// Gets the url to the service for data syncing.
        /// </summary>
        public string ServiceUri
        {
            get
            {
                return Properties.Settings.Default.ServiceUri;
            }
        }

        /// <summary>
        /// Gets or sets the connection string to the local database.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return Properties.Settings.Default.ConnectionString;
            }
            set
            {
                // This setter writes to the same settings entry that the constructor overwrites,
                // so a value set here lasts only until another configuration instance is
                // constructed.
                Properties.Settings.Default.ConnectionString = value;
            }
        }

        /// <summary>
        /// Gets or sets the data sync interval.
        /// </summary>
        public int DataSyncInterval
        {
            get
            {
                return Properties.Settings.Default.DataSyncInterval;
            }
            set
            {
                Properties.Settings.Default.DataSyncInterval = value;
            }
        }

        /// <summary>
        /// Gets or sets the window placement.
        /// </summary>
        public string WindowPlacement
        {
            get
            {
                return Properties.Settings.Default.WindowPlacement;
            }
            set
            {
                Properties.Settings.Default.WindowPlacement = value;
            }
        }

        /// <summary>
        /// Gets or sets the window state.
        /// </summary>
        public string WindowState
        {
            get
            {
                return Properties.Settings.Default.WindowState;
            }
            set
            {
                Properties.Settings.Default.WindowState = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the navigator pane.
        /// </summary>
        public int WidthNavigatorPane
        {
            get
            {
                return Properties.Settings.Default.WidthNavigatorPane;
            }
            set
            {
                // The pane widths are stored exactly as given, with no range check; zero or
                // negative values are written to the settings just like any other int.
                Properties.Settings.Default.WidthNavigatorPane = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the Axles pane.
        /// </summary>
        public int WidthAxlesPane
        {
            get
            {
                return Properties.Settings.Default.WidthAxlesPane;
            }
            set
            {
                Properties.Settings.Default.WidthAxlesPane = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the details pane.
        /// </summary>
        public int WidthDetailsPane
        {
            get
            {
                return Properties.Settings.Default.WidthDetailsPane;
            }
            set
            {
                Properties.Settings.Default.WidthDetailsPane = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the culture.
        /// </summary>
        public string CultureName
        {
            get
            {
                return Properties.Settings.Default.CultureName;
            }
            set
            {
                Properties.Settings.Default.CultureName = value;
                // The name passed is a string literal, so renaming the property would not change
                // what listeners receive.
                OnConfigurationChanged("CultureName");
            }
        }

        /// <summary>
        /// Gets or sets the unit to use for toe.
        /// </summary>
        public Math.AngleUnit UnitTOE
        {
            get
            {
                return Properties.Settings.Default.UnitTOE;
            }
            set
            {
                // The angle-unit properties (toe, camber, KPI, caster, max wheel turn, toe-out on
                // turn) all follow this pattern: they store the value, then raise
                // ConfigurationChanged only. UnitSteeringWheel is the exception and also raises
                // PropertyChanged.
                Properties.Settings.Default.UnitTOE = value;
                OnConfigurationChanged("UnitTOE");
            }
        }

        /// <summary>
        /// Gets or sets the unit to use for camber.
        /// </summary>
        public Math.AngleUnit UnitCamber
        {
            get
            {
                return Properties.Settings.Default.UnitCamber;
            }
            set
            {
                Properties.Settings.Default.UnitCamber = value;
                OnConfigurationChanged("UnitCamber");
            }
        }

        /// <summary>
        /// Gets or sets the unit to use for KPI.
        /// </summary>
        public Math.AngleUnit UnitKPI
        {
            get
            {
                return Properties.Settings.Default.UnitKPI;
            }
            set
            {
                Properties.Settings.Default.UnitKPI = value;
                OnConfigurationChanged("UnitKPI");
            }
        }

        /// <summary>
        /// Gets or sets the unit to use for caster.
        /// </summary>
        public Math.AngleUnit UnitCaster
        {
            get
            {
                return Properties.Settings.Default.UnitCaster;
            }
            set
            {
                Properties.Settings.Default.UnitCaster = value;
                OnConfigurationChanged("UnitCaster");
            }
        }
        public Math.AngleUnit UnitMaxWheelTurn
        {
            get
            {
                return Properties.Settings.Default.UnitMaxWheelTurn;
            }
            set
            {
                Properties.Settings.Default.UnitMaxWheelTurn = value;
                OnConfigurationChanged("UnitMaxWheelTurn");
            }
        }
        public Math.AngleUnit UnitTOEOutOnTurn
        {
            get
            {
                return Properties.Settings.Default.UnitTOEOutOnTurn;
            }
            set
            {
                Properties.Settings.Default.UnitTOEOutOnTurn = value;
                OnConfigurationChanged("UnitTOEOutOnTurn");
            }
        }
        /// <summary>
        /// Each length quantity has its own unit setting. UnitLenght, UnitScaleDistance and
        /// UnitTreadDepth are stored separately, so changing one leaves the other two as they were.
        /// </summary>
        public Math.LenghtUnit UnitLenght
        {
            get
            {
                return Properties.Settings.Default.UnitLenght;
            }
            set
            {
                Properties.Settings.Default.UnitLenght = value;
                OnConfigurationChanged("UnitLenght");
            }
        }
        public Math.LenghtUnit UnitScaleDistance
        {
            get
            {
                return Properties.Settings.Default.UnitScaleDistance;
            }
            set
            {
                Properties.Settings.Default.UnitScaleDistance = value;
                OnConfigurationChanged("UnitScaleDistance");
            }
        }
        public Math.PressureUnit UnitPressure
        {
            get
            {
                return Properties.Settings.Default.UnitPressure;
            }
            set
            {
                Properties.Settings.Default.UnitPressure = value;
                OnConfigurationChanged("UnitPressure");
            }
        }
        public Math.LenghtUnit UnitTreadDepth
        {
            get
            {
                return Properties.Settings.Default.UnitTreadDepth;
            }
            set
            {
                Properties.Settings.Default.UnitTreadDepth = value;
                // This is one of only three setters, together with UnitSteeringWheel and
                // CustomizationLoggo, that raise PropertyChanged. PropertyChanged subscribers
                // therefore hear about these three properties and no others.
                FirePropertyChanged();
                // No argument is passed, so CallerMemberName supplies "UnitTreadDepth", and both
                // events carry the same name.
                OnConfigurationChanged();
            }
        }
        public Math.AngleUnit UnitSteeringWheel
        {
            get
            {
                return Properties.Settings.Default.UnitSteeringWheel;
            }
            set
            {
                Properties.Settings.Default.UnitSteeringWheel = value;
                // Both calls receive "UnitSteeringWheel" through CallerMemberName.
                FirePropertyChanged();
                OnConfigurationChanged();
            }
        }
        public WorkFlowType WorkFlow
        {
            get
            {
                return Properties.Settings.Default.WorkFlow;
            }
            set
            {
                Properties.Settings.Default.WorkFlow = value;
                // Like the other setters, this raises the event even when the assigned value
                // equals the stored one.
                OnConfigurationChanged("WorkFlow");
            }
        }

        /// <summary>
        /// Gets or sets if it is possible to measure the max turn.
        /// </summary>
        public bool MeasureMaxTurn
        {
            get
            {
                return Properties.Settings.Default.MeasureMaxTurn;
            }
            set
            {
                // The Measure*, Adjust* and ReportShow* flags are stored independently; none of
                // their setters looks at any other flag. Only ToeCamberAfterRunOut and
                // ToeCamberRoll have a cross-check.
                Properties.Settings.Default.MeasureMaxTurn = value;
                OnConfigurationChanged("MeasureMaxTurn");
            }
        }

        /// <summary>
        /// Gets or sets if it is possible to measure the caster
        /// </summary>
        public bool MeasureCaster
        {
            get
            {
                return Properties.Settings.Default.MeasureCaster;
            }
            set
            {
                Properties.Settings.Default.MeasureCaster = value;
                OnConfigurationChanged("MeasureCaster");
            }
        }

        /// <summary>
        /// Gets or sets if it is possible to measure the KPI
        /// </summary>
        public bool MeasureKPI
        {
            get
            {
                return Properties.Settings.Default.MeasureKPI;
            }
            set
            {
                Properties.Settings.Default.MeasureKPI = value;
                OnConfigurationChanged("MeasureKPI");
            }
        }

        /// <summary>
        /// Gets or sets if it is possible to measure the camber.
        /// </summary>
        public bool MeasureCamber
        {
            get
            {
                return Properties.Settings.Default.MeasureCamber;
            }
            set
            {
                Properties.Settings.Default.MeasureCamber = value;
                OnConfigurationChanged("MeasureCamber");
            }
        }

        /// <summary>
        /// Gets or sets the logo for the user to use.
        /// </summary>
        public string CustomizationLoggo
        {
            get
            {
                return Properties.Settings.Default.CustomizationLoggo;
            }
            set
            {
                Properties.Settings.Default.CustomizationLoggo = value;
                // The logo is stored as the given string, without checking that it refers to an
                // existing file. Both events receive "CustomizationLoggo" through
                // CallerMemberName.
                FirePropertyChanged();
                OnConfigurationChanged();
            }
        }

        /// <summary>
        /// Gets or sets the name of the work shop.
        /// </summary>
        public string CustomizationWorkShop
        {
            get
            {
                return Properties.Settings.Default.CustomizationWorkShop;
            }
            set
            {
                Properties.Settings.Default.CustomizationWorkShop = value;
                OnConfigurationChanged("CustomizationWorkShop");
            }
        }

        /// <summary>
        /// Gets or sets the address for the user.
        /// </summary>
        public string CustomizationAddress1
        {
            get
            {
                return Properties.Settings.Default.CustomizationAddress1;
            }
            set
            {
                Properties.Settings.Default.CustomizationAddress1 = value;
                OnConfigurationChanged("CustomizationAddress1");
            }
        }

        /// <summary>
        /// Gets or sets the second address for the user.
        /// </summary>
        public string CustomizationAddress2
        {
            get
            {
                return Properties.Settings.Default.CustomizationAddress2;
            }
            set
            {
                Properties.Settings.Default.CustomizationAddress2 = value;
                OnConfigurationChanged("CustomizationAddress2");
            }
        }
        public bool MeasureTwinsteer { get { return Properties.Settings.Default.MeasureTwinsteer; }
            set
            {
                Properties.Settings.Default.MeasureTwinsteer = value;
                OnConfigurationChanged("MeasureTwinsteer");
            }
        }

        public bool MeasureToot
        {
            get
            {
                return Properties.Settings.Default.MeasureToot;
            }
            set
            {
                Properties.Settings.Default.MeasureToot = value;
                OnConfigurationChanged("MeasureToot");
            }
        }

        public bool MeasureElevated
        {
            get
            {
                return Properties.Settings.Default.MeasureElevated;
            }
            set
            {
                Properties.Settings.Default.MeasureElevated = value;
                OnConfigurationChanged("MeasureElevated");
            }
        }

        public bool ShowOffset { get {
                return Properties.Settings.Default.ShowOffset;
            }
            set
            {
                Properties.Settings.Default.ShowOffset = value;
                OnConfigurationChanged("ShowOffset");
            }
        }

        public bool UseInclinometer { get
            {
                return Properties.Settings.Default.UseInclinometer;
            }
            set
            {
                Properties.Settings.Default.UseInclinometer = value;
                OnConfigurationChanged("UseInclinometer");
            }
        }

        public bool EnabledLogin { get { return Properties.Settings.Default.EnabledLogin; }
            set
            {
                Properties.Settings.Default.EnabledLogin = value;
                OnConfigurationChanged("EnabledLogin");
            }
        }
        public bool UserQuestionUseCriteriasDefaultValues { get { return Properties.Settings.Default.UserQuestionUseCriteriasDefaultValues; }
            set
            {
                Properties.Settings.Default.UserQuestionUseCriteriasDefaultValues = value;
                OnConfigurationChanged("UserQuestionUseCriteriasDefaultValues");
            }
        }
        /// <summary>
        /// The address is stored as given, without any format check.
        /// </summary>
        public string ServiceMail { get { return Properties.Settings.Default.ServiceMail; }
            set
            {
                Properties.Settings.Default.ServiceMail = value;
                OnConfigurationChanged("ServiceMail");
            }
        }
        public bool ReportShowToe { get { return Properties.Settings.Default.ReportShowToe; }
            set
            {
                Properties.Settings.Default.ReportShowToe = value;
                OnConfigurationChanged("ReportShowToe");
            }
        }
        public bool ReportShowCamber { get { return Properties.Settings.Default.ReportShowCamber; }
            set
            {
                Properties.Settings.Default.ReportShowCamber = value;
                OnConfigurationChanged("ReportShowCamber");
            }
        }
        public bool ReportShowSteeringBox { get { return Properties.Settings.Default.ReportShowSteeringBox; }
            set
            {
                Properties.Settings.Default.ReportShowSteeringBox = value;
                OnConfigurationChanged("ReportShowSteeringBox");
            }
        }
        public bool ReportShowCaster { get { return Properties.Settings.Default.ReportShowCaster; }
            set
            {
                Properties.Settings.Default.ReportShowCaster = value;
                OnConfigurationChanged("ReportShowCaster");
            }
        }
        public bool ReportShowKPI { get { return Properties.Settings.Default.ReportShowKPI; }
            set
            {
                Properties.Settings.Default.ReportShowKPI = value;
                OnConfigurationChanged("ReportShowKPI");
            }
        }
        public bool ReportShowToeMaxTurn { get { return Properties.Settings.Default.ReportShowToeMaxTurn; }
            set
            {
                Properties.Settings.Default.ReportShowToeMaxTurn = value;
                OnConfigurationChanged("ReportShowToeMaxTurn");
            }
        }
        public bool ReportShowToot20 { get { return Properties.Settings.Default.ReportShowToot20; }
            set
            {
                Properties.Settings.Default.ReportShowToot20 = value;
                OnConfigurationChanged("ReportShowToot20");
            }
        }
        public ScaleType TypeOfScales
        {
            get
            {
                return Properties.Settings.Default.TypeOfScales;
            }
            set
            {
                Properties.Settings.Default.TypeOfScales = value;
                OnConfigurationChanged("TypeOfScales");
            }
        }

        public RounoutControlType RounoutControl
        {
            get
            {
                return Properties.Settings.Default.RounoutControl;
            }
            set
            {
                Properties.Settings.Default.RounoutControl = value;
                OnConfigurationChanged("RounoutControl");
            }
        }

        public MaxturnMeasureWithType MaxturnMeasureWith
        {
            get
            {
                return Properties.Settings.Default.MaxturnMeasureWith;
            }
            set
            {
                Properties.Settings.Default.MaxturnMeasureWith = value;
                OnConfigurationChanged("MaxturnMeasureWith");
            }
        }

        public bool MeasureTwinsteerPlay
        {
            get
            {
                return Properties.Settings.Default.MeasureTwinsteerPlay;
            }
            set
            {
                Properties.Settings.Default.MeasureTwinsteerPlay = value;
                OnConfigurationChanged("MeasureTwinsteerPlay");
            }
        }

        public bool Method180
        {
            get
            {
                // The property is named Method180, but it is backed by the settings entry
                // Method180_Automatic.
                return Properties.Settings.Default.Method180_Automatic;
            }
            set
            {
                Properties.Settings.Default.Method180_Automatic = value;
                // Listeners receive the property name "Method180", not the name of the settings
                // entry behind it.
                OnConfigurationChanged("Method180");
            }
        }

        public bool SteeringIsOnRightSide
        {
            get
            {
                return Properties.Settings.Default.SteeringIsOnRightSide;
            }
            set
            {
                Properties.Settings.Default.SteeringIsOnRightSide = value;
                OnConfigurationChanged("SteeringIsOnRightSide");
            }
        }

        public bool MeasureSteeringBox
        {
            get
            {
                return Properties.Settings.Default.MeasureSteeringBox;
            }
            set
            {
                Properties.Settings.Default.MeasureSteeringBox = value;
                OnConfigurationChanged("MeasureSteeringBox");
            }
        }
        public bool AdjustSteeringBox
        {
            get
            {
                return Properties.Settings.Default.AdjustSteeringBox;
            }
            set
            {
                Properties.Settings.Default.AdjustSteeringBox = value;
                OnConfigurationChanged("AdjustSteeringBox");
            }
        }

        public bool AdjustMaxTurn
        {
            get
            {
                return Properties.Settings.Default.AdjustMaxTurn;
            }
            set
            {
                Properties.Settings.Default.AdjustMaxTurn = value;
                OnConfigurationChanged("AdjustMaxTurn");
            }
        }

        public bool AdjustCamberDriven
        {
            get
            {
                return Properties.Settings.Default.AdjustCamberDriven;
            }
            set
            {
                Properties.Settings.Default.AdjustCamberDriven = value;
                OnConfigurationChanged("AdjustCamberDriven");
            }
        }

        public string ReportFooter
        {
            get
            {
                return Properties.Settings.Default.ReportFooter;
            }
            set
            {
                Properties.Settings.Default.ReportFooter = value;
                OnConfigurationChanged("ReportFooter");
            }
        }

        public bool AdjustTwinsteer
        {
            get
            {
                return Properties.Settings.Default.AdjustTwinsteer;
            }
            set
            {
                Properties.Settings.Default.AdjustTwinsteer = value;
                OnConfigurationChanged("AdjustTwinsteer");
            }
        }

        public bool AdjustCamber
        {
            get
            {
                return Properties.Settings.Default.AdjustCamber;
            }
            set
            {
                Properties.Settings.Default.AdjustCamber = value;
                OnConfigurationChanged("AdjustCamber");
            }
        }

        public bool ShowTipOfTheDay
        {
            get
            {
                return Properties.Settings.Default.ShowTipOfTheDay;
            }
            set
            {
                Properties.Settings.Default.ShowTipOfTheDay = value;
                OnConfigurationChanged("ShowTipOfTheDay");
            }
        }

        public string PrinterDefault {
            get
            {
                return Properties.Settings.Default.PrinterDefault;
            }
            set
            {
                Properties.Settings.Default.PrinterDefault = value;
                OnConfigurationChanged("PrinterDefault");
            }
        }

        public string Regions {
            get
            {
                return Properties.Settings.Default.Regions;
            }
            set
            {
                Properties.Settings.Default.Regions = value;
                OnConfigurationChanged("Regions");
            }
        }

        public string ResourceDirectory
        {
            get
            {
                return Properties.Settings.Default.ResourceDirectory;
            }
            set
            {
                // No event is raised for this setter.
                Properties.Settings.Default.ResourceDirectory = value;
            }
        }

        #region IHomeBaseConfiguration members
        /// <summary>
        /// Gets or sets if it is the first time the program is started.
        /// </summary>
        public bool FirstStart {
            // FirstStart has no event, so it is only seen by code that reads it.
            get { return Properties.Settings.Default.FirstStart; }
            set { Properties.Settings.Default.FirstStart = value; }
        }

        public string SerialPort1
        {
            get
            {
                return Properties.Settings.Default.SerialPort1;
            }
            set
            {
                // The port name is stored only; nothing here opens the port or checks that it
                // exists.
                Properties.Settings.Default.SerialPort1 = value;
            }
        }

        public int SerialPort1Baud
        {
            get
            {
                return Properties.Settings.Default.SerialPort1Baud;
            }
            set
            {
                // Any int is accepted as a baud rate, and no event is raised.
                Properties.Settings.Default.SerialPort1Baud = value;
            }
        }
        /// <summary>
        /// Gets or sets if it is selected to removed record from the HomeBase after automatically syncing tire tred readings.
        /// </summary>
        public bool SyncRemoveRecordsFromUnit {
            // The sync options and AutoCompletion below all store their value without raising an
            // event.
            get { return Properties.Settings.Default.SyncRemoveRecordsFromUnit; }
            set { Properties.Settings.Default.SyncRemoveRecordsFromUnit = value; }
        }
        public SyncAutoTransferStatusType SyncAutoTransferStatus {
            get { return Properties.Settings.Default.SyncAutoTransferStatus; }
            set { Properties.Settings.Default.SyncAutoTransferStatus = value; }
        }
        public bool SyncAutoGenerateOrderInfo {
            get { return Properties.Settings.Default.SyncAutoGenerateOrderInfo; }
            set { Properties.Settings.Default.SyncAutoGenerateOrderInfo = value; }
        }
        public bool AutoCompletion {
            get { return Properties.Settings.Default.AutoCompletion; }
            set { Properties.Settings.Default.AutoCompletion = value; }
        }

        public bool HideVehicleConfiguration {
            get { return Properties.Settings.Default.HideVehicleConfiguration; }
            set
            {
                Properties.Settings.Default.HideVehicleConfiguration = value;
                OnConfigurationChanged("HideVehicleConfiguration");
            }
        }

        public HomeBaseStyleType HomeBaseStyle {
            get { return Properties.Settings.Default.HomeBaseStyle; }
            set {
                Properties.Settings.Default.HomeBaseStyle = value;
                OnConfigurationChanged("HomeBaseStyle");
            }
        }

        public double FactoryMaxTurnSetPointMax
        {
            get
            {
                return Properties.Settings.Default.FactoryMaxTurnSetPointMax;
            }
            set
            {
                // Each factory max-turn limit is stored on its own; neither setter compares its
                // value with the other limit.
                Properties.Settings.Default.FactoryMaxTurnSetPointMax = value;
                OnConfigurationChanged("FactoryMaxTurnSetPointMax");
            }
        }

        public double FactoryMaxTurnSetPointMin
        {
            get
            {
                return Properties.Settings.Default.FactoryMaxTurnSetPointMin;
            }
            set
            {
                Properties.Settings.Default.FactoryMaxTurnSetPointMin = value;
                OnConfigurationChanged("FactoryMaxTurnSetPointMin");
            }
        }

        public bool CalibrationRadar
        {
            get
            {
                return Properties.Settings.Default.CalibrationRadar;
            }
            set
            {
                Properties.Settings.Default.CalibrationRadar = value;
                OnConfigurationChanged("CalibrationRadar");
            }
        }

        public bool CalibrationCamera
        {
            get
            {
                return Properties.Settings.Default.CalibrationCamera;
            }
            set
            {
                Properties.Settings.Default.CalibrationCamera = value;
                OnConfigurationChanged("CalibrationCamera");
            }
        }


        public LegalTreadDepth RoadLegalMinimumTireTreadDepth
        {
            get
            {
                // This getter never returns null. A missing stored value is replaced with a
                // default LegalTreadDepth, which is written to the settings before it is returned.
                if (Properties.Settings.Default.RoadLegalMinimumTireTreadDepth != null)
                {
                    return Properties.Settings.Default.RoadLegalMinimumTireTreadDepth;
                }
                else
                {
                    // Creating the default raises no event, even though the settings have changed.
                    Properties.Settings.Default.RoadLegalMinimumTireTreadDepth = new LegalTreadDepth();
                    return Properties.Settings.Default.RoadLegalMinimumTireTreadDepth;
                }
            }
            set
            {
                // Null is accepted here. The next read then finds it missing and stores a fresh
                // default in its place.
                Properties.Settings.Default.RoadLegalMinimumTireTreadDepth = value;
                OnConfigurationChanged("RoadLegalMinimumTireTreadDepth");
            }
        }

        public int DistanceBetweenFrontscales
        {
            get
            {
                // Stored as a plain int with no range check.
                return Properties.Settings.Default.DistanceBetweenFrontscales;
            }
            set
            {
                Properties.Settings.Default.DistanceBetweenFrontscales = value;
                OnConfigurationChanged("DistanceBetweenFrontscales");
            }
        }

        public bool MeasureAllAxlesTA180
        {
            get
            {
                return Properties.Settings.Default.MeasureAllAxlesTA180;
            }
            set
            {
                Properties.Settings.Default.MeasureAllAxlesTA180 = value;
                OnConfigurationChanged("MeasureAllAxlesTA180");
            }
        }

        public bool ShowChecklist
        {
            get
            {
                return Properties.Settings.Default.ShowChecklist;
            }
            set
            {
                Properties.Settings.Default.ShowChecklist = value;
                OnConfigurationChanged("ShowChecklist");
            }
        }

        public bool ShowWizard
        {
            get
            {
                return Properties.Settings.Default.ShowWizard;
            }
            set
            {
                Properties.Settings.Default.ShowWizard = value;
                OnConfigurationChanged("ShowWizard");
            }
        }

        public IEquipment Equipment
        {
            get
            {
                // This returns the HomeBaseEquipment created in the constructor, typed as
                // IEquipment, and the same object for as long as the instance exists.
                return equipment;
            }
        }

        public bool SinglesidedSteerbox { get {return Properties.Settings.Default.SinglesidedSteerbox; }
            set
            {
                Properties.Settings.Default.SinglesidedSteerbox = value;
                OnConfigurationChanged("SinglesidedSteerbox");
            }
        }

        public cs.SteerboxMeasureType SteerboxMeasureType { get {return Properties.Settings.Default.SteerboxMeasureType; }
            set
            {
                Properties.Settings.Default.SteerboxMeasureType = value;
                OnConfigurationChanged("SteerboxMeasureType");
            }
        }

        public bool RunoutNormal
        {
            get
            {
                // RunoutNormal and RunoutClassic are stored independently, so both, one or neither
                // can be true.
                return Properties.Settings.Default.RunoutNormal;
            }
            set
            {
                Properties.Settings.Default.RunoutNormal = value;
                OnConfigurationChanged("RunoutNormal");
            }
        }

        public bool RunoutClassic { get { return Properties.Settings.Default.RunoutClassic; }
            set
            {
                Properties.Settings.Default.RunoutClassic = value;
                OnConfigurationChanged("RunoutClassic");
            }
        }

        public bool LogDebugMessages { get { return Properties.Settings.Default.LogDebugMessages; }
            set {
                // Debug logging can be switched without any listener being notified.
                Properties.Settings.Default.LogDebugMessages = value;
            }
        }

        public bool HideDemoPlugins {
            get { return Properties.Settings.Default.HideDemoPlugins; }
            set
            {
                Properties.Settings.Default.HideDemoPlugins = value;
                OnConfigurationChanged("HideDemoPlugins");
            }
        }

        /// <summary>
        /// Resolves the brand in this order: the registry value, then the saved Brand setting, then
        /// the literal "CALVENIA". At each step an empty or whitespace-only value counts as
        /// missing.
        /// </summary>
        private static string GetBrand()
        {
            // The key is opened read-only on the LocalMachine hive, through the 32-bit WOW6432Node
            // view. When the key is absent, OpenSubKey returns null and the lookup falls through
            // to the saved setting.
            var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\NORVEDEX\\HomeBase");
            if (key != null)
            {
                // The null-conditional turns a missing "Brand" value into null, which the
                // whitespace check below treats as missing.
                var brandValue = key.GetValue("Brand")?.ToString();
                // The key is closed before the value is tested, so it is released whether or not
                // the registry value is used.
                key.Close();
                if (!string.IsNullOrWhiteSpace(brandValue))
                {
                    return brandValue;
                }
            }
            // For example, with no registry key and a saved Brand of "   ", the result is
            // "CALVENIA".
            return string.IsNullOrWhiteSpace(Properties.Settings.Default.Brand)
                ? "CALVENIA"
                : Properties.Settings.Default.Brand;
        }
        #endregion
        #endregion

        /// <summary>
        /// This event is raised only by FirePropertyChanged, which only the UnitTreadDepth,
        /// UnitSteeringWheel and CustomizationLoggo setters call.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This method is private by default. When called without an argument, CallerMemberName
        /// supplies the calling property's name.
        /// </summary>
        void FirePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            // With no subscribers the event is null, and nothing is raised.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public int VehicleSetting
        {
            get
            {
                return Properties.Settings.Default.VehicleSetting;
            }
            set
            {
                Properties.Settings.Default.VehicleSetting = value;
                // The vehicle setting is stored as a plain int; nothing here checks it against a
                // range or a list of allowed values.
                OnConfigurationChanged("VehicleSetting");
            }
        }

        public int VehicleSettingiTrack
        {
            get
            {
                return Properties.Settings.Default.VehicleSettingiTrack;
            }
            set
            {
                Properties.Settings.Default.VehicleSettingiTrack = value;
                OnConfigurationChanged("VehicleSettingiTrack");
            }
        }

        public bool Rollback
        {
            get
            {
                return Properties.Settings.Default.Rollback;
            }
            set
            {
                Properties.Settings.Default.Rollback = value;
                OnConfigurationChanged("Rollback");
            }
        }

        public bool UseAxleRefAsDefault
        {
            get { return Properties.Settings.Default.UseAxleRefAsDefault; }
            set
            {
                Properties.Settings.Default.UseAxleRefAsDefault = value;
                OnConfigurationChanged("UseAxleRefAsDefault");
            }
        }

        public bool CrossCC { get { return Properties.Settings.Default.CrossCC; }
            set
            {
                Properties.Settings.Default.CrossCC = value;
                OnConfigurationChanged("CrossCC");
            }
        }

        public bool UseNA { get { return Properties.Settings.Default.UseNA; }
            set
            {
                Properties.Settings.Default.UseNA = value;
                OnConfigurationChanged("UseNA");
            }
        }
        /// <summary>
        /// ToeCamberAfterRunOut and ToeCamberRoll guard each other, so that at least one of them
        /// stays true once either is true.
        /// </summary>
        public bool ToeCamberAfterRunOut { get { return Properties.Settings.Default.ToeCamberAfterRunOut; }
            set
            {
                // True is always stored, but false is stored only while ToeCamberRoll is true. For
                // example, if ToeCamberRoll is false and this flag is true, assigning false leaves
                // this flag true.
                if (value == true || value != Properties.Settings.Default.ToeCamberRoll)
                {
                    Properties.Settings.Default.ToeCamberAfterRunOut = value;
                }
                // The event is raised even when the assignment was refused, so a listener that
                // reads the property back may find the old value.
                OnConfigurationChanged("ToeCamberAfterRunOut");
            }
        }
        public bool ToeCamberRoll { get { return Properties.Settings.Default.ToeCamberRoll; }
            set
            {
                // This mirrors ToeCamberAfterRunOut: false is stored only while
                // ToeCamberAfterRunOut is true. For example, if both are true, setting this to
                // false succeeds, and ToeCamberAfterRunOut then can no longer be set to false.
                if (value == true || value != Properties.Settings.Default.ToeCamberAfterRunOut)
                {
                    Properties.Settings.Default.ToeCamberRoll = value;
                }
                // The event is raised whether or not the value was stored.
                OnConfigurationChanged("ToeCamberRoll");
            }
        }

        public string TreadReaderUnit { get { return Properties.Settings.Default.TreadReaderUnit; }
            set {
                // The unit is stored as free text with no check against a set of known names.
                Properties.Settings.Default.TreadReaderUnit = value;
                OnConfigurationChanged("TreadReaderUnit");
            }
        }

        public TireType DefaultTireType { get { return Properties.Settings.Default.DefaultTireType; }
            set {
                Properties.Settings.Default.DefaultTireType = value;
                OnConfigurationChanged("DefaultTireType");
            }
        }

        public bool InsideOut { get { return Properties.Settings.Default.InsideOut; }
            set {
                Properties.Settings.Default.InsideOut = value;
                OnConfigurationChanged("InsideOut");
            }
        }

        public double WheelAlignmentWarningTreadDepth { get { return Properties.Settings.Default.WheelAlignmentWarningTreadDepth; }
            set {
                // The warning tread depths are stored as independent doubles; neither setter
                // compares its value with the other or with the legal minimum.
                Properties.Settings.Default.WheelAlignmentWarningTreadDepth = value;
                OnConfigurationChanged("WheelAlignmentWarningTreadDepth");
            }
        }
        public double InflationWarningTreadDepth { get { return Properties.Settings.Default.InflationWarningTreadDepth; }
            set {
                Properties.Settings.Default.InflationWarningTreadDepth = value;
                OnConfigurationChanged("InflationWarningTreadDepth");
            }
        }
        public double SteeringWheelLowerLimit { get { return Properties.Settings.Default.SteeringWheelLowerLimit; }
            set {
                // The steering-wheel lower and upper limits are stored separately, and neither
                // setter checks that the lower limit stays below the upper one.
                Properties.Settings.Default.SteeringWheelLowerLimit = value;
                OnConfigurationChanged("SteeringWheelLowerLimit");
            }
        }

        public double SteeringWheelUpperLimit { get { return Properties.Settings.Default.SteeringWheelUpperLimit; }
            set {
                Properties.Settings.Default.SteeringWheelUpperLimit = value;
                OnConfigurationChanged("SteeringWheelUpperLimit");
            }
        }

        public bool EnableSteeringWheelSensor { get { return Properties.Settings.Default.EnableSteeringWheelSensor; }
            set
            {
                // Toggling the sensor raises ConfigurationChanged only; nothing here starts or
                // stops any device.
                Properties.Settings.Default.EnableSteeringWheelSensor = value;
                OnConfigurationChanged("EnableSteeringWheelSensor");
            }
        }

        public bool ParallellismRelativeReference { get { return Properties.Settings.Default.ParallellismRelativeReference; }
            set
            {
                // This setter stores the value and raises ConfigurationChanged with
                // "ParallellismRelativeReference", the same pattern as most of the setters in this
                // class.
                Properties.Settings.Default.ParallellismRelativeReference = value;
                OnConfigurationChanged("ParallellismRelativeReference");
            }
        }
    }
}
