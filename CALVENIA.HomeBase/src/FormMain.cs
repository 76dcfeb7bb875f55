/*
 * Starts the desktop application and hosts its main window. Main installs exception handlers,
 * checks the per-user config file, shows the splash screen, enforces a single running instance and
 * starts the shared services before running FormMain. FormMain_Load then connects to SQL Server or
 * SQLite, checks and upgrades the schema version, fills the OrderSubject dataset and logs a user
 * in. It also binds toolbar commands to actions that swap views inside the main panel through
 * PanelAppManager. As IPluginHost it gives plug-ins the data layer and services and shows each
 * plug-in in a "plugin" panel. Window mode and bounds are saved to and restored from the
 * configuration service, and a few static fields (splash, language, kiosk flag) are shared between
 * Main and the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Utils;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Services.Plugins;
using CALVENIA.HomeBase.Views;
using CALVENIA.HomeBase.Windows;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.ds;
using CALVENIA.Plugins;
using CALVENIA.Plugins.Enums;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Permissions;
using System.ServiceProcess;
using System.Threading;
using System.Data.OleDb;
using CALVENIA.HomeBase.Data;
using System.Drawing;

namespace CALVENIA.HomeBase {
    public partial class FormMain : System.Windows.Forms.Form, IPluginHost {
        #region ScreenMode

        /// <summary>
        /// The window's display mode; SaveSettings, SetScreenMode and Action_ToggleFullScreen read
        /// or set it through _screenMode.
        /// </summary>
        enum ScreenMode { FullScreen, Normal };

        #endregion

        /// <summary>
        /// Set in Main when the command line has "-kioskmode". The form then starts full screen,
        /// and SetScreenMode ignores requests to return to Normal.
        /// </summary>
        private static bool _kioskMode = false;
        /// <summary>
        /// Together with CurrentUpdateMinor this is the schema version the program expects: 7.0 +
        /// 6.0 / 10.0 = 7.6 in CheckClientDatabaseCompability, and UpgradeDatabaseIncrementally
        /// checks for exactly 7 and 6 when it finishes.
        /// </summary>
        private const double CurrentUpdateMajor = 7.0;
        private const double CurrentUpdateMinor = 6.0;

        /// <summary>
        /// Created in CheckSingleInstance and held in a static field for the life of the process.
        /// </summary>
        private static SingleProgramInstance _spi = null;
        
        /// <summary>
        /// Translation object from the language service, assigned in Main before the form is built.
        /// It is dynamic, so names like _language.Quit are resolved at run time.
        /// </summary>
        static dynamic _language;

        /// <summary>
        /// Created in Main and set to null in FormMain_Shown. Every use after that point goes
        /// through ?. so it is skipped once the splash is gone.
        /// </summary>
        private static WPFSplashScreen _splashScreen = null;

        /// <summary>
        /// Central data and command object. It is built once by InitializeOrderSubject during Load,
        /// and almost every action and plug-in property reads it.
        /// </summary>
        OrderSubject _orderSubject = null;
        /// <summary>
        /// Current mode. Action_ToggleFullScreen switches on it, and SaveSettings decides from it
        /// whether to store window bounds.
        /// </summary>
        ScreenMode _screenMode = ScreenMode.Normal;

        /// <summary>
        /// Read from the service manager in FormMain_Load after the plug-in service is registered.
        /// CheckNonVisiblePlugins and InitializePlugins need it set first.
        /// </summary>
        private IPluginService _pluginService;

        public FormMain() {
            // Double buffering, with all painting done in WM_PAINT, reduces flicker when panels
            // are swapped.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            InitializeComponent();
            // The renderer is assigned after InitializeComponent because that is where the tool
            // strip is created. Without it the professional renderer's border would be drawn.
            _toolBarButtonBar.Renderer = new ToolStripOverride();
        }

        /// <summary>
        /// Specifies FullScreenMode.
        /// If set FullScreenMode is enabled otherwise it is disabled
        /// </summary>
        bool FullScreenMode {
            set {
                // Going full screen removes the border, maximizes, then sets the bounds to the
                // whole screen that holds the window's handle, taskbar area included.
                if (value) {
                    this.FormBorderStyle = FormBorderStyle.None;
                    this.WindowState = FormWindowState.Maximized;
                    System.Windows.Forms.Screen myScreen = System.Windows.Forms.Screen.FromHandle(this.Handle);
                    this.Location = new System.Drawing.Point(myScreen.Bounds.Left, myScreen.Bounds.Top);
                    this.Size = new System.Drawing.Size(myScreen.Bounds.Width, myScreen.Bounds.Height);
                    this.Padding = new System.Windows.Forms.Padding(0);
                }
                else {
                    // Turning full screen off only restores the sizable border. Window state and
                    // bounds are left to the caller, such as RestoreSettings.
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                }
            }
        }

        /// <summary>
        /// Specifies the screen mode.
        /// </summary>
        /// <param name="mode"></param>
        void SetScreenMode(ScreenMode mode) {
            switch (mode) {
                case ScreenMode.FullScreen:
                    // Settings are saved before the switch while _screenMode still holds the old
                    // mode. That way the windowed state and bounds are recorded, and
                    // RestoreSettings can bring them back on leaving full screen.
                    SaveSettings();
                    FullScreenMode = true;
                    this.TopMost = true;
                    break;
                case ScreenMode.Normal:
                    // In kiosk mode the window stays full screen and top-most whatever the
                    // request.
                    if (_kioskMode)
                        break;

                    FullScreenMode = false;
                    this.TopMost = false;
                    // RestoreSettings reapplies the stored WindowState and bounds, so leaving full
                    // screen returns to the last saved windowed layout.
                    RestoreSettings();
                    break;
            }
            // Assigned after the switch, so the mode saved in SaveSettings during a switch is
            // always the previous one.
            _screenMode = mode;
        }

        /// <summary>
        /// Initializes OrderSubject to be used everywhere.
        /// </summary>
        private void InitializeOrderSubject() {
            // Repeat calls are ignored, so only one OrderSubject ever exists for this form.
            if (this._orderSubject != null) return;

            this._orderSubject = new OrderSubject();
            this._orderSubject.Parent = this;
            // The order subject logs to its own rotating "DatabaseLog". Debug messages are written
            // only when the LogDebugMessages setting is on.
            CALVENIA.HomeBase.Logging.RotatingLog docLog = new Logging.RotatingLog("DatabaseLog", CALVENIA.HomeBase.Properties.Settings.Default.LogDebugMessages);
            this._orderSubject.SetLogger(docLog);

            // The command service gets the order subject before Initialize runs, so anything
            // Initialize triggers through that service already sees it.
            ServiceManager.Service<ICommandService>().OrderSubject = _orderSubject;
            this._orderSubject.Initialize();
        }
        
        /// <summary>
        /// Builds the application state step by step while the form is hidden. The order matters:
        /// the connection string comes before DatabaseSettings picks the engine, the order subject
        /// before the plug-in service, panels and commands before Action_Start, and the database
        /// connection before the version check and data loading. The splash ticks once per finished
        /// step.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e) {
            IHomeBaseConfiguration hbConf = HomeBase.Services.ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;

            // The form stays hidden until every step has finished and the screen mode is applied
            // at the end of this method.
            Visible = false;

            // DatabaseSettings.Initialize runs after this assignment, and its MSSQL flag chooses
            // between ConnectMssql and ConnectSQLite below.
            ConnectionManager.ConnectionString = hbConf.ConnectionString;
            DatabaseSettings.Initialize();

            Global.MainLog.Information("Using " + (DatabaseSettings.MSSQL ? "MS SQL Server" : "SQLite DB"));

            InitializeOrderSubject();
            _splashScreen?.Tick();
            Global.MainLog.Information("Initialized Order Subject");

            // The plug-in service receives this form as its host and is registered before
            // InitializeService runs.
            PluginService ps = new PluginService(this);
            HomeBase.Services.ServiceManager.Services.AddService(ps, typeof(IPluginService));
            ps.InitializeService();
            _splashScreen?.Tick();
            Global.MainLog.Information("Plugin service initialized");

            SetProgramIcon();
            // Fetched back from the service manager rather than kept from ps, so later code uses
            // whatever is registered under IPluginService.
            this._pluginService = HomeBase.Services.ServiceManager.Services.Service<IPluginService>();
            _splashScreen?.Tick();
            Global.MainLog.Information("Restored settings");

            // Panels and commands must exist before ToolBarManager.Initialize and Action_Start use
            // them further down.
            InitializeApps();
            InitializeActions();
            _splashScreen?.Tick();
            Global.MainLog.Information("Initialized actions");

            CheckNonVisiblePlugins();
            _splashScreen?.Tick();
            Global.MainLog.Information("Checked non visible plugins");

            InitializePlugins();
            _splashScreen?.Tick();
            Global.MainLog.Information("Initialized Plugins");

            CefSharp_Initialize();
            _splashScreen?.Tick();
            Global.MainLog.Information("Initialized CefSharp");

            // After this step the connection may come from the saved string, a fallback string or
            // the connection dialog. If no connection is made, ExitApplication ends the process.
            if (DatabaseSettings.MSSQL) {
                ConnectMssql();
            }
            else {
                ConnectSQLite();
            }
            _splashScreen?.Tick();
            Global.MainLog.Information("Database connected");

            // Reads the schema version and may upgrade it or end the process. It has to run before
            // any table is read.
            CheckClientDatabaseCompability();
            _splashScreen?.Tick();
            Global.MainLog.Information("Checked ClientDatabaseCompability");

            // Constraints are off while tables are filled, so orders can be loaded before the
            // employees, customers and vehicles they refer to.
            this._orderSubject.dsOrders.EnforceConstraints = false;

            this._orderSubject.GetOrders(true);
            this._orderSubject.GetAllOrderDetails(true);
            this._orderSubject.GetLookUpTables(true);
            this._orderSubject.GetCriterias(true);

            try {
                // Turning constraints back on validates every loaded row. A ConstraintException
                // means some order points at a missing row.
                this._orderSubject.dsOrders.EnforceConstraints = true;
            }
            catch (ConstraintException) {
                Global.MainLog.Information("ConstraintException caught when filling dataset tables");
                // RepairDb points orphaned order references at id 1. Constraints are then enabled
                // again and the changes saved, so the repair is written back to the database.
                RepairDb();
                this._orderSubject.dsOrders.EnforceConstraints = true;
                this._orderSubject.SaveChanges();
            }
            _splashScreen?.Tick();
            Global.MainLog.Information("Filled dataset tables");

            // Runs after the data is loaded, because it looks up employees by id.
            CheckLoginUser();

            // Raised once all tables are filled, so views listening on the order subject refresh
            // from complete data.
            this._orderSubject.FireAllDataChangedEvents();
            _splashScreen?.Tick();
            Global.MainLog.Information("Fired AllDataChangedEvents");

            // Binds toolbar buttons to the command manager filled by InitializeActions.
            ToolBarManager.Initialize(_toolBarButtonBar, this._orderSubject.CmdMgr);
            CALVENIA.Homebase.Reports.Utilities.PrintHelper.Initialize();
            _splashScreen?.Tick();
            Global.MainLog.Information("Initialize PrintHelper");

            // The wizard dialog runs only when ShowWizard is false. The splash is hidden first so
            // it does not cover the dialog.
            if (!hbConf.ShowWizard) {
                Windows.WPFWizard wizard = new Windows.WPFWizard();
                _splashScreen?.Hide();
                wizard.ShowDialog();
            }

            // Toolbar labels are translated again whenever the language changes. The line below
            // translates them once now.
            HomeBase.Services.ServiceManager.Services.Service<ILanguageService>().LanguageChanged += FormMain_LanguageChanged;
            // The plug-in and comments buttons stay hidden until Action_Play a plug-in view;
            // Action_Plugin shows them and SetPluginState hides them again on Closed.
            ToolBarManager.HideButton(ToolBarManager.ToolButtonType.Plugin);
            ToolBarManager.HideButton(ToolBarManager.ToolButtonType.Comments);
            ToolBarManager.Translate(_language);

            // The start panel is shown first, then the screen mode is applied. In kiosk mode this
            // is full screen; otherwise SetScreenMode(Normal) restores the saved layout.
            Action_Start(this);
            SetScreenMode(_kioskMode ? ScreenMode.FullScreen : ScreenMode.Normal);
            Visible = true;
        }

        private void FormMain_Shown(object sender, EventArgs e) {
            // The splash is kept until the form is first shown, then dropped. Later ?. calls
            // become no-ops.
            if (_splashScreen != null) _splashScreen.Hide();
            _splashScreen = null;
        }

        private void FormMain_Closing(object sender, CancelEventArgs e) {
            // Settings are saved only when the user confirms quitting. Answering no sets Cancel,
            // which keeps the form open.
            if (_MessageBox.Show(_language.Quit, _language.Exit, System.Windows.MessageBoxButton.YesNo)) {
                SaveSettings();
            }
            else {
                e.Cancel = true;
            }
        }

        private void FormMain_LanguageChanged(object sender, EventArgs e) {
            ToolBarManager.Translate(_language);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData) {
            switch (keyData) {
                case Keys.F1:
                    Action_ToggleHelp(this);
                    return true;
                case Keys.F2:
                    Action_Start(this);
                    return true;
                case Keys.F3:
                    Action_ToggleReport(this);
                    return true;
                case Keys.F4:
                    Action_Navigator(this);
                    return true;
                case Keys.F5:
                    Action_ToggleSettings(this);
                    return true;
                case Keys.F6:
                    Action_Definitions(this);
                    return true;
                case Keys.F7:
                    Action_Plugin(this);
                    return true;
                case Keys.F10:
                    // F10 reloads every dataset table through the order subject, passing true for
                    // both of its flags.
                    this._orderSubject.UpdateAllTablesInDataSet(true, true);
                    return true;
                case Keys.F11:
                    Action_ToggleFullScreen(this);
                    return true;
                case Keys.Escape:
                    // Escape always asks for Normal mode. In kiosk mode SetScreenMode ignores that
                    // request.
                    SetScreenMode(ScreenMode.Normal);
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SaveSettings() {
            var hbConf = HomeBase.Services.ServiceManager.Services.Service<IConfigurationService>();
            // In full screen only the mode is stored. The previous WindowPlacement is kept, so
            // leaving full screen later restores the old windowed bounds.
            if (this._screenMode == ScreenMode.FullScreen) {
                hbConf.HomeBaseConfiguration.WindowState = "FullScreen";
            }
            else {
                switch (WindowState) {
                    case FormWindowState.Normal:
                        // Stored as "x,y,width,height", for example "100,50,1280,768". Bounds are
                        // stored only in the Normal state, so a maximized or minimized window
                        // keeps its last normal placement.
                        hbConf.HomeBaseConfiguration.WindowPlacement = string.Format("{0},{1},{2},{3}", this.Bounds.X, this.Bounds.Y, this.Bounds.Width, this.Bounds.Height);
                        hbConf.HomeBaseConfiguration.WindowState = "Normal";
                        break;
                    case FormWindowState.Minimized:
                        hbConf.HomeBaseConfiguration.WindowState = "Minimized";
                        break;
                    case FormWindowState.Maximized:
                        hbConf.HomeBaseConfiguration.WindowState = "Maximized";
                        break;
                }
            }

            // Write persists the configuration immediately, whichever branch ran.
            hbConf.Write();
        }

        private void RestoreBounds() {
            var hbConf = HomeBase.Services.ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;

            try {
                // The string is parsed back from the format SaveSettings writes. Anything that
                // does not split into four parts is ignored, and the current bounds stay.
                string[] st = hbConf.WindowPlacement.Split(new char[] { ',' });

                if (st.Length != 4)
                    return;

                Rectangle rcBounds = new Rectangle(Convert.ToInt32(st[0]), Convert.ToInt32(st[1]), Convert.ToInt32(st[2]), Convert.ToInt32(st[3]));

                // The saved rectangle is clipped to the working area of the first screen it
                // overlaps. Example: saved 1800,0,400,300 on a 1920-wide screen gives
                // 1800,0,120,300. If no screen overlaps, for instance because a monitor was
                // removed, the bounds are left unchanged.
                foreach (var screen in Screen.AllScreens) {
                    Rectangle interSect = Rectangle.Intersect(screen.WorkingArea, rcBounds);
                    if (interSect.Width > 0 && interSect.Height > 0) {
                        this.StartPosition = FormStartPosition.Manual;
                        this.SetBounds(interSect.Left, interSect.Top, interSect.Width, interSect.Height);
                        break;
                    }
                }
            }
            catch {
                // A non-numeric part makes Convert throw. The window then falls back to the
                // Windows default location instead of stopping startup.
                this.StartPosition = FormStartPosition.WindowsDefaultLocation;
            }
        }

        private void RestoreSettings() {
            var hbConf = HomeBase.Services.ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;
            // "FullScreen" and "Maximized" are the only special values. "Normal", "Minimized" and
            // anything unknown fall to default, which restores a normal window.
            switch (hbConf.WindowState) {
                case "FullScreen":
                    // The window is set to Normal before FullScreenMode maximizes it again, so it
                    // starts from a known state.
                    this.WindowState = FormWindowState.Normal;
                    this.FullScreenMode = true;
                    this.TopMost = true;
                    break;
                case "Maximized":
                    this.FullScreenMode = false;
                    // Bounds are restored before maximizing, so un-maximizing later returns to the
                    // saved rectangle.
                    RestoreBounds();
                    this.WindowState = FormWindowState.Maximized;
                    break;
                default:
                    this.FullScreenMode = false;
                    this.WindowState = FormWindowState.Normal;
                    RestoreBounds();
                    break;
            }
            // The steering-side setting is reapplied with the window layout each time settings are
            // restored.
            this._orderSubject.SelectedRightHandSteering = hbConf.SteeringIsOnRightSide;
        }

        /// <summary>
        /// Returns false when the per-user config could not be opened. Main then stops, because
        /// this method has already started a new process. On success the config file is copied to
        /// "user.conf.backup" next to it, so each good start refreshes the backup.
        /// </summary>
        private static bool CheckUserConfiguration() {
            bool configCheck = true;
            string msg = "";

            string backUp = "user.conf.backup";
            try {
                var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                var backupPath = Path.Combine(Path.GetDirectoryName(configuration.FilePath), backUp);
                if (File.Exists(configuration.FilePath)) {
                    File.Copy(configuration.FilePath, backupPath, true);
                }
            }
            catch (ConfigurationException e) {
                // A ConfigurationException names the unreadable file. That file is deleted before
                // the backup is looked for.
                configCheck = false;
                string corruptFile = e.Filename;
                File.Delete(corruptFile);

                try {
                    var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                    var backupPath = Path.Combine(Path.GetDirectoryName(configuration.FilePath), backUp);
                    if (File.Exists(backupPath)) {
                        msg += "User.config corrupt, Restoring from backup " + backupPath + "\n";
                        // Copy without overwrite works here because the corrupt file was deleted
                        // above. If no backup exists, the restart goes ahead with no user config,
                        // and defaults apply.
                        File.Copy(backupPath, corruptFile);
                    }
                    msg += "Restarting Homebase\n";
                    // A fresh process starts with the repaired or missing config, and this process
                    // is asked to exit.
                    System.Diagnostics.Process.Start(Application.ExecutablePath);
                    Application.Exit();
                }
                catch (Exception) {
                    msg += "Error restarting Homebase\n";
                }
            }

            if (!string.IsNullOrEmpty(msg)) {
                Global.MainLog.Error(msg);
            }

            return configCheck;
        }

        /// <summary>
        /// Opens and closes a test connection through the SQLOLEDB provider. Only when that
        /// succeeds is the string saved as both the configured and the active connection string and
        /// written to disk. A failure is logged and returns false, and nothing is saved.
        /// </summary>
        bool TryConnectMSSQL(string connectionString) {
            var hbConf = HomeBase.Services.ServiceManager.Services.Service<IConfigurationService>();
            using (OleDbConnection conn = new OleDbConnection($"Provider=SQLOLEDB;{connectionString}")) {
                try {
                    conn.Open();
                    conn.Close();
                    hbConf.HomeBaseConfiguration.ConnectionString = connectionString;
                    ConnectionManager.ConnectionString = hbConf.HomeBaseConfiguration.ConnectionString;
                    hbConf.Write();
                }
                catch (Exception ex) {
                    Global.MainLog.Error(GetType(), "Failed to connect using the configured connection string", ex);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Looks for an installed Windows service whose name contains the given instance name. Any
        /// error while listing services is treated as not found.
        /// </summary>
        bool CheckMSSQLServiceRunning() {
            try {
                ServiceController[] services = ServiceController.GetServices();
                if (Array.Find(services, s => s.ServiceName.Contains(@"MSSQL$CALVENIA")) != null) { return true; }
            }
            catch {
            }
            return false;
        }

        private void ConnectMssql() {
            var hbConf = HomeBase.Services.ServiceManager.Services.Service<IConfigurationService>();
            // Without the SQL Server instance service, the user is told how to start it and the
            // process ends inside ExitApplication, so no connection attempt follows.
            if (!CheckMSSQLServiceRunning()) {
                string e = "Service: SQL Server(CALVENIA) not running \n Please start Service SQL Server(CALVENIA) in Control Panel-System and Security-Administrative Tools-Services to continue. ";
                Global.MainLog.Error(e);
                _splashScreen?.Hide();
                HomeBase.Windows._MessageBox.Show(e, _language.Error, System.Windows.MessageBoxButton.OK, true);
                ExitApplication();
            } 

            // Connection strings are tried in order: the configured one, then the simple one, then
            // the complex one. The first that opens is saved by TryConnectMSSQL.
            if (TryConnectMSSQL(ConnectionManager.ConnectionString)) { 
                return; 
            }

            if (TryConnectMSSQL(ConnectionManager.SimpleConnectionString)) { 
                return; 
            }

            if (TryConnectMSSQL(ConnectionManager.ComplexConnectionString)) { 
                return; 
            }

            _splashScreen?.Hide();
            // If all three fail, the user enters connection details in a dialog. Cancelling it
            // ends the program.
            Windows.WPFDBConnect dlg = new Windows.WPFDBConnect();
            if (!dlg.ShowDialog().GetValueOrDefault()) {
                ExitApplication();
            }
            else {
                // The dialog's result is taken from the configuration, so the active connection
                // string follows what the dialog saved there.
                ConnectionManager.ConnectionString = hbConf?.HomeBaseConfiguration.ConnectionString;
                _splashScreen?.Show();
            }
        }

        private void ConnectSQLite() {
            // When Create reports that it made the database file, an upgrade runs right away. Its
            // result is not checked here; the version check that follows in FormMain_Load catches
            // a schema that is still behind.
            bool dbCreated = CreateSQLiteDB.SQLiteDB.Create();
            if (dbCreated)
                UpgradeDatabaseIncrementally();
        }

        private void RepairDb() {
            //check all records if relations make sense
            foreach (System.Data.DataTable table in this._orderSubject.dsOrders.Tables) {
                if (table.HasErrors) {
                    System.Data.DataRow[] errorRows = table.GetErrors();
                    foreach (System.Data.DataRow row in errorRows) {
                        if (table.TableName == "Orders") {
                            if (row.RowError.Contains("ForeignKeyConstraint FK_Orders_Employees")) {
                                var oldId = row["EmployeeId"];
                                row["EmployeeId"] = 1;
                                Global.MainLog.Information(string.Format("Employee with id {0} does not exist, replace with id 1", oldId));
                            }
                            else if (row.RowError.Contains("ForeignKeyConstraint FK_Orders_Customers")) {
                                var oldId = row["CustomerId"];
                                row["CustomerId"] = 1;
                                Global.MainLog.Information(string.Format("Customer with id {0} does not exist, replace with id 1", oldId));
                            }
                            else if (row.RowError.Contains("ForeignKeyConstraint FK_Orders_Vehicles")) {
                                var oldId = row["VehicleId"];
                                row["VehicleId"] = 1;
                                Global.MainLog.Information(string.Format("Vehicle with id {0} does not exist, replace with id 1", oldId));
                            }
                        }
                    }
                }
            }
        }

        private void CheckClientDatabaseCompability() {
            bool exit = false;
            // The stored version is turned into one number as major + minor / 10. For example,
            // major 7, minor 4 gives 7.4, which is below the target 7.6 and so leads to the update
            // question.
            CALVENIA.HomeBase.cs.Update dbUpdate = this._orderSubject.Updates.GetCurrentVersion("HOMEBASEDB");
            double targetVersion = CurrentUpdateMajor + CurrentUpdateMinor/10.0;
            double dbVersion = dbUpdate == null ? 0.0 : Convert.ToDouble(dbUpdate.Major) + Convert.ToDouble(dbUpdate.Minor) / 10.0;

            // No version row means no usable program database. The user is told and the process
            // ends.
            if (dbUpdate == null) {
                _splashScreen?.Hide();
                _MessageBox.Show(_language.Dialog_DataBaseNotFound, _language.Error, System.Windows.MessageBoxButton.OK, true);
                exit = true;
            }
            else if (dbVersion < targetVersion) { 
                _splashScreen?.Hide();
                // The user chooses whether to upgrade. Declining, or an upgrade that does not
                // reach 7.6, ends the process, because the program cannot run on an older schema.
                if (_MessageBox.Show(_language.Dialog_DataBaseUpdate_Question, _language.Dialog_DataBaseUpdate_Header, System.Windows.MessageBoxButton.YesNo)) {
                    bool saveOK = UpgradeDatabaseIncrementally();
                    string msg = 
                        saveOK 
                            ? (string)_language.Dialog_DataBaseUpdate_Success 
                            : (string)_language.Dialog_DataBaseUpdate_Error;
                    _MessageBox.Show(msg, false);

                    if(!saveOK) {
                        _splashScreen?.Hide();
                        Global.MainLog.Error("Database update is required - terminating the application.");
                        exit = true;
                    }
                }
                else {
                    _splashScreen?.Hide();
                    Global.MainLog.Error("Database update is required - terminating the application.");
                    exit = true;
                }
            }
            else if (dbUpdate.Major > CurrentUpdateMajor) { 
                _splashScreen?.Hide();
                Global.MainLog.Error("Unknown version, we can not accept this so we terminate the application.");
                _MessageBox.Show(_language.Dialog_DataBaseNotFound, _language.Error, System.Windows.MessageBoxButton.OK, true);
                exit = true;
            }

            if (exit) {
                ExitApplication();
            }
        }

        /// <summary>
        /// Steps the database up one level per pass and reads the version again after each pass. It
        /// stops when a step reports failure or the version reaches 7.6. It returns true only if
        /// the final version read is exactly major 7, minor 6.
        /// </summary>
        private bool UpgradeDatabaseIncrementally() {
            bool canRetry = true;
            CALVENIA.HomeBase.cs.Update dbUpdate = this._orderSubject.Updates.GetCurrentVersion("HOMEBASEDB");

            while (canRetry) {
                if (dbUpdate != null) {
                    // Each major version maps to one UpdateDataBase step number. For example, a
                    // database at 4.1 gets step 5.0, and one at 6.x gets step 7.0. The loop then
                    // reads the new version and picks the next step.
                    switch (dbUpdate.Major) {
                        case 1:
                            if (!this._orderSubject.UpdateDataBase(1.0)) canRetry = false;
                            break;
                        case 2:
                            if (!this._orderSubject.UpdateDataBase(2.0)) canRetry = false;
                            break;
                        case 3:
                            if (!this._orderSubject.UpdateDataBase(3.0)) canRetry = false;
                            break;
                        case 4:
                            if (dbUpdate.Minor == 0) {
                               if(!this._orderSubject.UpdateDataBase(4.0)) { canRetry = false; }
                            } else if (dbUpdate.Minor == 1) {
                                if(!this._orderSubject.UpdateDataBase(5.0)) { canRetry = false; }
                            }
                            break;
                        case 5:
                            if(!this._orderSubject.UpdateDataBase(6.0)) { canRetry = false; }
                            break;
                        case 6:
                            if(!this._orderSubject.UpdateDataBase(7.0)) { canRetry = false; }
                            break;
                        case 7:
                            // All checks use the version read before this pass, so within major 7
                            // every missing step runs in one pass. From 7.3, steps 7.4, 7.5 and
                            // 7.6 run in order.
                            if(dbUpdate.Minor < 2) {
                                if(!this._orderSubject.UpdateDataBase(7.2)) { canRetry = false; }
                            }
                            if(dbUpdate.Minor < 3) {
                                if(!this._orderSubject.UpdateDataBase(7.3)) { canRetry = false; }
                            }
                            if (dbUpdate.Minor < 4) {
                                if (!this._orderSubject.UpdateDataBase(7.4)) { canRetry = false; }
                            }
                            if(dbUpdate.Minor < 5) {
                                if(!this._orderSubject.UpdateDataBase(7.5)) { canRetry = false; }
                            } 
                            if(dbUpdate.Minor < 6) {
                                if(!this._orderSubject.UpdateDataBase(7.6)) { canRetry = false; }
                            } else if(dbUpdate.Minor == 6) {
                                // Version 7.6 is the target, so the loop ends. The version is read
                                // once more before the result is computed.
                                canRetry = false;
                            }
                            break;
                        default:
                            //If we have reached this place there is something wrong with our 
                            //database version number or the update function..
                            if (_MessageBox.Show(_language.NotCompatibleDb, _language.Stop, System.Windows.MessageBoxButton.YesNo)) {
                            }
                            // An unknown major version, such as 0 or anything above 7, shows a
                            // message and returns false whatever the user answers.
                            return false;
                    }
                }
                // Read again after every pass, so the next case is chosen from what the database
                // now reports.
                dbUpdate = this._orderSubject.Updates.GetCurrentVersion("HOMEBASEDB");
            }   

            bool finishedUpdate =  dbUpdate.Major == CurrentUpdateMajor && dbUpdate.Minor == CurrentUpdateMinor;
            return finishedUpdate;
        }

        private void ExitApplication() {
            // Application.Exit closes the message loop and forms, then Environment.Exit ends the
            // process at once. Code after a call to this method, for example in the middle of
            // FormMain_Load, does not run.
            Application.Exit();
            Environment.Exit(0);
        }

        private void CheckLoginUser() {
            var hbConf = HomeBase.Services.ServiceManager.Services.Service<IConfigurationService>();
        
            // With login enabled, up to three login dialogs are shown and the first one that
            // closes with true ends the loop. With login disabled, employee 2 is used.
            if (hbConf.HomeBaseConfiguration.EnabledLogin == true) {
                _splashScreen?.Hide();
                int i = 0;
                for (; i < 3; i++) {
                    Windows.Login.WPFLogin w = new Windows.Login.WPFLogin();
                    w.ShowDialog();

                    if (w.DialogResult.HasValue && w.DialogResult.Value) {
                        break;
                    }
                }
                
                // i reaches 3 only when all three dialogs failed. Example: two cancels and then a
                // success break out with i = 2, and the program goes on.
                if (i > 2) {
                    Global.MainLog.Error("Too many login attempts");
                    ExitApplication();
                    return;
                }
                Application.DoEvents();
            } else {
                this._orderSubject.CurrentLoggedInEmployee = _orderSubject.Employees.Find(2);
            }

            // If no employee was set, either by the dialog or because id 2 was not found, employee
            // 1 is used.
            if (this._orderSubject.CurrentLoggedInEmployee == null) {
                this._orderSubject.CurrentLoggedInEmployee = _orderSubject.Employees.Find(1);
            }
        }

        private void SetProgramIcon() {
            var hbConf = HomeBase.Services.ServiceManager.Services.Service<IConfigurationService>();
            // The brand setting is trimmed and lower-cased before matching, so case and
            // surrounding spaces do not matter. An unknown brand gets the default icon.
            string trim = hbConf.HomeBaseConfiguration.Brand.Trim().ToLower();
            switch (trim) {
                case "calvenia":
                    this.Icon = CALVENIA.HomeBase.Properties.Resources.Calvenia;
                    break;
                case "galbetro":
                    this.Icon = CALVENIA.HomeBase.Properties.Resources.galbetro;
                    break;
                case "alrovan":
                    this.Icon = CALVENIA.HomeBase.Properties.Resources.AlroVan;
                    break;
                default:
                    this.Icon = CALVENIA.HomeBase.Properties.Resources.noname;
                    break;
            }
        }

        private void CefSharp_Initialize() {
            // The embedded browser is set up after plug-ins are loaded and before the database
            // connects.
            WPFUtilities.HtmlContainer.CefBrowserFactory.Initialize();
        }

        /// <summary>
        /// Creates a SingleProgramInstance.
        /// 
        /// </summary>
        static void CheckSingleInstance() {
            // The same fixed identifier is used by every instance of the program, which is how a
            // second copy finds the first.
            _spi = new SingleProgramInstance(".exe48622887-0ad2-441b-89e0-b28b20d90496");

            // This runs before the services start, so a temporary language service is created just
            // to translate the message. The splash is hidden so it does not cover the notice.
            if (!_spi.IsSingleInstance) {
                _splashScreen.Hide();
                Services.Language.LanguageService tmpLangService = new HomeBase.Services.Language.LanguageService();
                tmpLangService.InitializeService();

                Windows.WPFNagScreen nsw = new Windows.WPFNagScreen() {
                    Message = tmpLangService.Translate.Dialog_AnotherInstanceRunning
                };
                nsw.ShowDialog();

                // The instance that is already running is raised, then this process exits without
                // starting services.
                _spi.RaiseOtherProcess();
                Environment.Exit(0);
            }
        }

        private static void CheckPrerequisits() {
        }

        #region Initialization  

        private void InitializeActions() {
            // Every command is created with its action and key, stored in its named slot on the
            // command manager and added to its list. ToolBarManager and other views find these
            // commands through that command manager.
            ICommandManager mme = this._orderSubject.CmdMgr;
            mme.CommandExit = new Utils.Command(new System.Action<object>(Action_Exit), this.Name = "File.Exit");
            mme.CmdAdd(mme.CommandExit);
            mme.CommandFullScreen = new Utils.Command(new System.Action<object>(Action_ToggleFullScreen), "View.Fullscreen");
            mme.CmdAdd(mme.CommandFullScreen);
            mme.CommandNavigator = new Utils.Command(new System.Action<object>(Action_Navigator), "View.Navigator");
            mme.CmdAdd(mme.CommandNavigator);
            mme.CommandReport = new Utils.Command(new System.Action<object>(Action_ToggleReport), "View.Report");
            mme.CmdAdd(mme.CommandReport);
            mme.CommandReportNavigation = new Utils.Command(new System.Action<object>(Action_ToggleReportWithNavigation), "View.ReportNavigation");
            mme.CmdAdd(mme.CommandReportNavigation);
            mme.CommandOrderNew = new Utils.Command(new System.Action<object>(Action_OrderNew), "File.NewOrder");
            mme.CmdAdd(mme.CommandOrderNew);
            mme.CommandVehiclesCriteriaCopy = new Utils.Command(new System.Action<object>(Action_CopyVehicleConfiguration), "Copy.VehicleConfiguration");
            mme.CmdAdd(mme.CommandVehiclesCriteriaCopy);
            mme.CommandPlugin = new Utils.Command(new System.Action<object>(Action_Plugin), "View.Plugin");
            mme.CmdAdd(mme.CommandPlugin);
            mme.CommandTogglePlugin = new Utils.Command(new System.Action<object>(Action_TogglePlugin), "Toggle.Plugin");
            mme.CmdAdd(mme.CommandTogglePlugin);
            mme.CommandShowStartMenu = new Utils.Command(new System.Action<object>(Action_Start), "View.QuickStart");
            mme.CmdAdd(mme.CommandShowStartMenu);
            mme.CommandViewSettings = new Utils.Command(new System.Action<object>(Action_ToggleSettings), "View.Settings");
            mme.CmdAdd(mme.CommandViewSettings);
            mme.CommandViewComments = new Utils.Command(new System.Action<object>(Action_ToggleComments), "View.Comments");
            mme.CmdAdd(mme.CommandViewComments);
            mme.CommandViewHelp = new Utils.Command(new System.Action<object>(Action_ToggleHelp), "View.Help");
            mme.CmdAdd(mme.CommandViewHelp);
            mme.CommandViewDefinitions = new Utils.Command(new System.Action<object>(Action_Definitions), "View.Definitions");
            mme.CmdAdd(mme.CommandViewDefinitions);
            mme.CommandContinue = new Utils.Command(new System.Action<object>(Action_Continue), "View.Continue");
            mme.CmdAdd(mme.CommandContinue);
        }

        private void InitializeApps() {
            // Each key is registered with a factory that builds its view panel and a dispose
            // callback. OnShow and OnHide attach extra work when a panel appears or leaves. Four
            // entries pass true as an extra argument. The "plugin" entry is not made here;
            // Action_Plugin creates it.
            PanelAppManager.Initialize(this._panelMain);

            PanelAppManager.Add("start", () => ViewManager.CreateViewPanel("StartFlat", ViewMode.None), ViewManager.DisposeViewPanel);

            PanelAppManager.Add("help", () => ViewManager.CreateViewPanel("Help", ViewMode.None), ViewManager.DisposeViewPanel);
            PanelAppManager.OnShow("help", OnShowHelpPanel);

            PanelAppManager.Add("settings", () => ViewManager.CreateViewPanel("Settings", ViewMode.None), ViewManager.DisposeViewPanel);

            PanelAppManager.Add("comments", () => ViewManager.CreateViewPanel("Comments", ViewMode.None), ViewManager.DisposeViewPanel);
            PanelAppManager.OnShow("comments", OnShowComments);

            PanelAppManager.Add("report", () => ViewManager.CreateViewPanel("Reports", ViewMode.None), ViewManager.DisposeViewPanel);
            PanelAppManager.OnShow("report", OnShowReportPanel);
            PanelAppManager.OnHide("report", OnHideReportPanel);

            PanelAppManager.Add("continue", () => ViewManager.CreateViewPanel("Continue", ViewMode.None), ViewManager.DisposeViewPanel, true);

            PanelAppManager.Add("neworder", () => ViewManager.CreateViewPanel("NewOrder", ViewMode.NewView), ViewManager.DisposeViewPanel, true);

            PanelAppManager.Add("navigator", () => ViewManager.CreateViewPanel("Navigator", ViewMode.None), ViewManager.DisposeViewPanel, true);

            PanelAppManager.Add("definitions", () => ViewManager.CreateViewPanel("Definitions", ViewMode.None), ViewManager.DisposeViewPanel, true);
        }

        #endregion Initialization

        #region Actions

        private void Action_Start(object sender) {
            // The help bookmark is set to the start screen before the panel shows. The active
            // plug-in is then marked not visible because the start panel replaces it.
            HomeBase.Services.ServiceManager.Services.Service<IHelpSystem>().SetBookmark(HomebaseBookMark.StartScreen);
            PanelAppManager.Show("start");

            this._orderSubject.ActivePlugin.IsVisible = false;
        }

        #region Help

        private void OnShowHelpPanel(Panel p) {
            // A panel whose Tag holds a ViewBase refreshes that view each time it is shown. Other
            // panels are left alone.
            ViewBase view = p.Tag as ViewBase;
            if (view != null)
                view.UpdateView();
        }

        private void Action_ToggleHelp(object sender) {
            PanelAppManager.Show("help");
            this._orderSubject.ActivePlugin.IsVisible = false;
        }

        #endregion Help

        #region Settings

        private void Action_ToggleSettings(object sender) {
            // The settings bookmark is restored rather than reset. The hide handler is registered
            // again before each showing.
            HomeBase.Services.ServiceManager.Services.Service<IHelpSystem>().RestoreBookmark<SettingsBookMark>();

            PanelAppManager.OnHide("settings", OnHide);
            PanelAppManager.Show("settings");
            this._orderSubject.ActivePlugin.IsVisible = false;
        }

        #endregion Settings

        #region Comments

        private void Action_ToggleComments(object sender) {
            HomeBase.Services.ServiceManager.Services.Service<IHelpSystem>().SetBookmark(HomebaseBookMark.Comments);

            PanelAppManager.OnHide("comments", OnHide);
            PanelAppManager.Show("comments");
            this._orderSubject.ActivePlugin.IsVisible = false;

        }

        private void OnShowComments(Panel p) {
            ViewBase view = p.Tag as ViewBase;
            // The view refreshes, and the help bookmark is set to comments on every showing.
            view?.UpdateView();

            HomeBase.Services.ServiceManager.Services.Service<IHelpSystem>().SetBookmark(HomebaseBookMark.Comments);
        }

        private void OnHide(Panel p) {
            // Deactivates the panel's view when it is hidden. Settings and comments attach it
            // through their toggle actions.
            ViewBase view = p.Tag as ViewBase;
            view?.Deactivate();
        }

        #endregion Comments

        #region Report

        void OnShowReportPanel(Panel p) {
            ViewBase view = p.Tag as ViewBase;
            if (view != null)
                view.UpdateView();

            // Each showing of the report panel sets the help bookmark to print.
            HomeBase.Services.ServiceManager.Services.Service<IHelpSystem>().SetBookmark(HomebaseBookMark.Print);
        }

        void Action_ToggleReport(object sender) {
            // The loading screen covers the time Show takes to build and fill the report view.
            Windows.LoadingScreen.Activate();
            PanelAppManager.Show("report");
            Windows.LoadingScreen.DeActivate();
        }

        private void OnHideReportPanel(object sender) {
            // Resets the scroll target to None, so a section chosen by
            // Action_ToggleReportWithNavigation applies only to that one showing. The loading
            // screen is also closed here in case it is still up.
            this._orderSubject.ActivePlugin.ReportScrollSection = PluginSection.None;
            Windows.LoadingScreen.DeActivate();
        }

        void Action_ToggleReportWithNavigation(object sender) {
            // A sender of type PluginSection sets the report's scroll target. Any other sender
            // just opens the report.
            if (sender is PluginSection) {
                this._orderSubject.ActivePlugin.ReportScrollSection = (PluginSection)sender;
            }
            PanelAppManager.Show("report");
        }

        #endregion Report

        #region Continue

        private void Action_Continue(object sender) {
            PanelAppManager.Show("continue");
        }

        #endregion Continue

        #region OrderNew

        private void Action_OrderNew(object sender) {
            PanelAppManager.Show("neworder");
        }

        #endregion OrderNew

        #region CopyVehicleConfiguration

        private void Action_CopyVehicleConfiguration(object sender) {
            this._orderSubject.CopyVehicleConfiguration();
        }

        #endregion CopyVehicleConfiguration

        #region Exit

        private void Action_Exit(object Sender) {
            this.Close();
        }

        #endregion Exit

        private void Action_ToggleFullScreen(object Sender) {
            // Switches between the two modes. SetScreenMode saves or restores the window layout as
            // part of the switch.
            switch (_screenMode) {
                case ScreenMode.FullScreen:
                    SetScreenMode(ScreenMode.Normal);
                    break;
                case ScreenMode.Normal:
                    SetScreenMode(ScreenMode.FullScreen);
                    break;
                default:
                    break;
            }
        }

        private void Action_Navigator(object Sender) {
            // On SQLite the tables are reloaded before the navigator opens, so it shows current
            // data. On SQL Server no reload is done here.
            if (!DatabaseSettings.MSSQL) {
                this._orderSubject.UpdateAllTablesInDataSet(true, false);
            }

            HomeBase.Services.ServiceManager.Services.Service<IHelpSystem>().SetBookmark(HomebaseBookMark.Navigator);
            PanelAppManager.Show("navigator");
        }

        private void Action_Definitions(object Sender) {
            PanelAppManager.Show("definitions");
        }

        #endregion Actions

        #region ToolStrip Renderer

        public class ToolStripOverride : ToolStripProfessionalRenderer {
            /// <summary>
            /// Left empty, so the tool strip draws no border.
            /// </summary>
            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e) {
            }
        }

        #endregion ToolStrip Renderer

        /// <summary>
        /// Registers plug-ins or shows a notice when no plug-in keys exist, and writes client
        /// information when "ci.xml" is missing from the working directory. Then it checks each
        /// client plug-in's licenses. A plug-in whose main functionality is enabled gets Tag = true
        /// on its control.
        /// </summary>
        public void InitializePlugins() {
            bool showVehicleConfiguration = true;

            PluginCollection plugins = this._pluginService.GetPluginsOfType(typeof(IPluginClient), false);
            var hbConf = HomeBase.Services.ServiceManager.Services.Service<IConfigurationService>();

            if (!Utils.LicenseManager.HasPluginRegKeys()) {
                Utils.LicenseManager.DoSilentModuleRegistration();
                _splashScreen?.Hide();
                Windows.WPFNagScreen nsw = new Windows.WPFNagScreen() {
                    Message = _language.Dialog_NagScreen_RegisterPlugin
                };
                nsw.ShowDialog();
            }
            else if (!File.Exists("ci.xml")) {
                Utils.LicenseManager.RegisterUnknown();
            }

            foreach (IPluginClient pc in plugins) {
                foreach (LicenseCriteria lc in ((ILicensedPlugin)pc).Licenses) {
                    Utils.LicenseManager.CheckLicense(lc, true);
                }

                bool valid = Utils.LicenseManager.IsFunctionalityEnabled((ILicensedPlugin)pc, ((ILicensedPlugin)pc).MainFunctionality, false);
                if (valid) {
                    showVehicleConfiguration = false;
                    pc.Graphic.PluginControl.Tag = true;
                }
            }

            // The flag stays true only when no plug-in had its main functionality enabled, so
            // HideVehicleConfiguration is true exactly in that case.
            hbConf.HomeBaseConfiguration.HideVehicleConfiguration = showVehicleConfiguration;
        }
        private void CheckNonVisiblePlugins() {
            // Only the plug-in with that exact name is checked. The loop stops at the first one
            // whose main functionality is enabled.
            var pluginsOfType = this._pluginService.GetPluginsOfType(typeof(ILicensedPlugin), false);
            foreach (ILicensedPlugin plugin in pluginsOfType) {
                if (plugin.Name != "Homebase-Client-Server")
                    continue;

                if (Utils.LicenseManager.IsFunctionalityEnabled(plugin, plugin.MainFunctionality, false)) {
                    break;
                }
            }
        }

        private Panel CreatePluginPanel(PluginViewChangeModel viewChangeModel) {
            IPluginClient client = viewChangeModel.Client;
            // The panel's Tag keeps the client, so DisposePluginPanel, OnShowPlugin and
            // OnHidePlugin can find it again. The plug-in control fills the panel, gets the
            // requested view and is marked Running.
            Panel p = new Panel() { Dock = DockStyle.Fill, Tag = client };
            client.Graphic.PluginControl.Parent = p;
            client.Graphic.PluginControl.Dock = DockStyle.Fill;
            client.SetView(viewChangeModel.View);
            client.State = PluginState.Running;
            return p;
        }

        private void DisposePluginPanel(Panel p) {
            // A disposed panel pauses its plug-in. Other Tag values are ignored.
            IPluginClient client = p.Tag as IPluginClient;
            if (client != null)
                client.State = PluginState.Paused;
        }

        public void Action_TogglePlugin(object sender) {
            // Shows the panel that Action_Plugin registered. The "plugin" entry exists only after
            // Action_Plugin has run at least once.
            PanelAppManager.Show("plugin");
        }

        private void OnShowPlugin(Panel p) {
            IPluginClient pc = p.Tag as IPluginClient;
            if (pc != null) {
                // A shown plug-in panel is marked Debugging and the active plug-in visible. A
                // hidden one goes back to Loaded.
                pc.State = PluginState.Debugging;
                this._orderSubject.ActivePlugin.IsVisible = true;
            }
        }

        private void OnHidePlugin(Panel p) {
            IPluginClient pc = p.Tag as IPluginClient;
            if (pc != null) {
                pc.State = PluginState.Loaded;
            }
        }

        public void Action_Plugin(object sender) {
            // Only a PluginViewChangeModel sender opens a plug-in view. Other senders, such as
            // this form passed from the F7 key, do nothing.
            PluginViewChangeModel viewChangeModel = sender as PluginViewChangeModel;
            if (viewChangeModel == null)
                return;

            // Replace swaps the "plugin" entry's factory on every call. The factory captures this
            // call's model, so the panel shows the view just asked for.
            PanelAppManager.Replace("plugin", () => CreatePluginPanel(viewChangeModel), DisposePluginPanel);

            // The show and hide hooks are registered again with each Replace before the panel is
            // shown.
            PanelAppManager.OnShow("plugin", OnShowPlugin);
            PanelAppManager.OnHide("plugin", OnHidePlugin);
            PanelAppManager.Show("plugin");

            // The plug-in and comments buttons appear with the view's 64-pixel image and a tooltip
            // naming its functionality.
            ToolBarManager.SetIcon(ToolBarManager.ToolButtonType.Plugin, viewChangeModel.View.Image64);
            ToolBarManager.SetPluginTooltip(viewChangeModel.View.Functionality);
            ToolBarManager.ShowButton(ToolBarManager.ToolButtonType.Plugin);
            ToolBarManager.ShowButton(ToolBarManager.ToolButtonType.Comments);

            // The active plug-in record is updated last, after the panel and toolbar reflect the
            // new view.
            this._orderSubject.ActivePlugin.ActiveFunctionality = viewChangeModel.View.Functionality;
            this._orderSubject.ActivePlugin.IsVisible = true;
        }

        #region ProgramProperties

        /// <summary>
        /// Read straight from the order subject each time.
        /// </summary>
        public int CurrentOrderId => this._orderSubject.CurrentOrderId;
        
        public int CurrentOrderDetailId {
            get {
                // Returns -1 when no order detail is selected. Otherwise the selected row's
                // "OrderDetailId" is converted to int.
                if (this._orderSubject.CurrentOrderDetailItem != null)
                    return Convert.ToInt32(this._orderSubject.CurrentOrderDetailItem["OrderDetailId"]);
                return -1;
            }
        }

        #endregion

        #region IPluginHost Members

        /// <summary>
        /// Plug-ins get the UI culture of the calling thread.
        /// </summary>
        CultureInfo IPluginHost.CurrentCulture => System.Threading.Thread.CurrentThread.CurrentUICulture;

        /// <summary>
        /// Plug-ins use the order subject as their data layer, so they share its dataset with the
        /// host.
        /// </summary>
        public IDataLayer DataLayer => this._orderSubject;

        /// <summary>
        /// Exposes the process-wide service manager, the same one Main started.
        /// </summary>
        public IServiceManager ServiceManager => HomeBase.Services.ServiceManager.Services;

        Form IPluginHost.MainWindow => this;

        /// <summary>
        /// A plug-in that exits reports Closed, which takes its buttons off the tool bar, and then
        /// Visible, which shows the start panel again.
        /// </summary>
        public void SetPluginState(IPluginClient plugin, PluginStateType state) {
            // States other than Closed and Visible are ignored.
            switch (state) {
                case PluginStateType.Closed:
                    ToolBarManager.HideButton(ToolBarManager.ToolButtonType.Plugin);
                    ToolBarManager.HideButton(ToolBarManager.ToolButtonType.Comments);
                    break;
                case PluginStateType.Visible:
                    Action_Start(this);
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Read from the order subject. The value is set in CheckLoginUser.
        /// </summary>
        public Employee CurrentLoggedInEmployee => this._orderSubject.CurrentLoggedInEmployee;

        #region Core functions

        /// <summary>
        /// The entry point of the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            // Handlers are attached first so that failures in every later step, the config check
            // included, reach HandleException.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            Application.ThreadException += Application_ThreadException;

            PreventPimcManagerDeadlock();

            // Kiosk mode is read before the form is built, so FormMain_Load can start full screen.
            _kioskMode = args.Contains("-kioskmode");

            // A false result means the config was corrupt and a new process has already started,
            // so this one returns.
            if (!CheckUserConfiguration())
                return;

            Global.MainLog.Information("----------- Homebase4 Main ----------");

            CheckPrerequisits();

            // The splash exists before CheckSingleInstance, which hides it when another copy is
            // running.
            _splashScreen = new Windows.WPFSplashScreen();
            _splashScreen.Show();
            CheckSingleInstance();

            // The documents folder used by the program is created if it is missing.
            string btePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\CALVENIA homebase\";
            if (!Directory.Exists(btePath)) {
                Directory.CreateDirectory(btePath);
            }

            ServiceManager services = HomeBase.Services.ServiceManager.Services;
            // Services start before the language object is read and before FormMain exists,
            // because the form's Load looks them up.
            services.InitializeServices();
            _splashScreen?.Tick();
            Global.MainLog.Information("Services initialized");

            _language = services.Service<ILanguageService>().Translate;

            Application.DoEvents();
            _splashScreen?.Tick();
            Global.MainLog.Information("Application DoEvents");

            Application.EnableVisualStyles();
            // Blocks until the main form closes. Services are unloaded and the log disposed
            // afterwards.
            Application.Run(new FormMain());
            HomeBase.Services.ServiceManager.Services.UnloadAllServices();
            Global.MainLog?.Dispose();
            // A five-second pause comes before the forced exit; Environment.Exit then ends any
            // threads still running.
            Thread.Sleep(TimeSpan.FromSeconds(5));
            Environment.Exit(0);
        }

        // works around a deadlock situation in PimcManager that occurs on some systems
        private static void PreventPimcManagerDeadlock() {
            try {
                var wpfAsm = typeof(System.Windows.Media.Animation.Timeline).Assembly;
                // The lookup ignores case and does not throw. If the WPF internals are not found,
                // the method returns and does nothing.
                var pimcType = wpfAsm.GetType("MS.Win32.Penimc.UnsafeNativeMethods", false, true);
                if (pimcType == null) return;
                var mgrField = pimcType.GetField("_pimcManager", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
                if (mgrField == null) return;
                // accessing the field initializes the static ctor which does all the work
                var dummy = mgrField.GetValue(null);
            }
            catch {
                // do nothing
            }
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            // ThreadAbortException is ignored. Any other exception object is passed on, even if
            // the cast to Exception gives null.
            if (!(e.ExceptionObject is System.Threading.ThreadAbortException)) {
                Exception ex = e.ExceptionObject as Exception;
                HandleException(ex);
            }
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) {
            HandleException(e.Exception);
        }

        static void HandleException(Exception ex) {
            // The splash is hidden first so it does not cover the error dialog.
            _splashScreen?.Hide();
            Global.MainLog.Error(typeof(FormMain), "Unhandled exception", ex);
            try {
                // The WPF error dialog needs an STA thread. On any other thread a temporary STA
                // thread shows it and the caller waits for it to close.
                if (System.Threading.Thread.CurrentThread.GetApartmentState() == System.Threading.ApartmentState.STA) {
                    SHowExceptionDlg(ex);
                }
                else {
                    Thread thread = new System.Threading.Thread(() => { SHowExceptionDlg(ex); });
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    thread.Join();
                }
            }
            catch {
                // If the WPF dialog itself fails, a plain message box still shows the message and
                // stack trace.
                MessageBox.Show((ex.Message + " \n " + ex.StackTrace));
            }
        }

        private static void SHowExceptionDlg(Exception ex) {
            Windows.WPFError err = new Windows.WPFError();
            // GetBaseException returns the innermost exception, or ex itself when there is none.
            // Its message is put before the outer message in the dialog.
            Exception innerEx = ex.GetBaseException();
            string message = string.Empty;
            if (innerEx != null) {
                message = innerEx.Message.ToString(CultureInfo.InvariantCulture);
                Global.MainLog.Critical(innerEx.Message, innerEx);
            }
            else {
                Global.MainLog.Critical(ex.Message, ex);
            }
            err.Message = message + " " + ex.Message.ToString(CultureInfo.InvariantCulture);
            // Stack trace and source come from the outer exception, not the innermost one.
            err.Stack = ex.StackTrace.ToString(CultureInfo.InvariantCulture);
            err.Source = ex.Source.ToString(CultureInfo.InvariantCulture);
            err.ShowDialog();
        }

        #endregion Core functions

    }
}
