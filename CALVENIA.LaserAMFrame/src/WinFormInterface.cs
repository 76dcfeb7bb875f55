using System;
using System.Collections.Generic;
using System.Windows.Forms.Integration;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;



namespace CALVENIA.LaserAMFrame
{
    /// <summary>
    /// This class represents the host WinForm application that will interface with the HomeBase
    /// 5.0 plugin interface. It must declare itself as being a plugin, and implement the pluging
    /// interfaces.
    /// </summary>
    public class WinFormInterface : UserControl, IPluginClient, IPluginGraphics, IPluginView
    {
        /// <summary>
        /// Logging is off until log is set, and it is never set here, so WriteLog calls normally do
        /// nothing.
        /// </summary>
        public WinFormInterface()
        {
            WriteLog(@"C:\Program Files (x86)\CALVENIA\Homebase\framelog.txt", "In constructor" + Environment.NewLine);

            // Initialize the WFP designer control into a method, so that an exception 
            // can be catched.
            try
            {
                WriteLog(@"C:\Program Files (x86)\CALVENIA\Homebase\framelog.txt", "Initialize" + Environment.NewLine);
                InitializeComponent();
                WriteLog(@"C:\Program Files (x86)\CALVENIA\Homebase\framelog.txt", "Done initializing" + Environment.NewLine);

                //Plugin functions will fail deploying the app if version number has more zeroes after the second number
                // Eg: 5.0.0.0 is ok and will work but 5.0.1.0 will fail.
                //Using reflection to fetch the assembly version of this project.
                Version verion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

                licensCriteria.ProductName = "HomeBase";
                licensCriteria.ProductVersion = verion.Major.ToString() + "." + verion.Minor.ToString();
                licensCriteria.ProductIdentifier = "LaserAM";
                licensCriteria.MachineIdPrefix = "ja-";
                // The trial length is given to the licensing system, and the unit is decided
                // there.
                licensCriteria.TrialLength = 30;
                licensCriteria.PrenumerationMaxLength = -1; // No preumeration lengt.
                licensCriteria.IntroNewRegistration = "Please register the CALVENIA LaserAM Frame plugin.";
                licensCriteria.IntroLockUpCode = "Please unlock the CALVENIA LaserAM Frame plugin.";
                licensCriteria.RegistrationFile = "";
                licensCriteria.RegURL = "http://registration.vendor.example/vision/kc/register.jsp?producttype=LaserAM&bitval=8192&";
                licensCriteria.Caption = "CALVENIA Laser AM Frame";
                licensCriteria.UnlocksFunctionality = MainFunctionality;

                //now add the license criterion to our license list
                //if we only have one licensed component, this step is not
                //neccesarry. I'm adding it to make the code clearer.
                licensList.Add(licensCriteria);

                //assembly = dll information
                assembly = System.Reflection.Assembly.GetExecutingAssembly();
                WriteLog(@"C:\Program Files (x86)\CALVENIA\Homebase\framelog.txt", "Done with constructor" + Environment.NewLine);
            }
            catch (Exception error)
            {
                WriteLog(@"C:\Program Files (x86)\CALVENIA\Homebase\framelog.txt", "An error occoured." + Environment.NewLine + error.Message);
            }
        }

        IPluginHost pluginHost;
        Assembly assembly;

        LaserAMFrame laserAMFrame1;
        ElementHost elementHost1;

        List<LicenseCriteria> licensList = new List<LicenseCriteria>();
        LicenseCriteria licensCriteria = new LicenseCriteria();
        bool active;
        bool log;
        Controller controller = new Controller();

        /// <summary>
        /// Method used when writing to a log file.
        /// </summary>
        /// <param name="hblogpath">The location of the log file.</param>
        /// <param name="errorMessage">The error message.</param>
        private void WriteLog(string hblogpath, string errorMessage)
        {
            if (log)
            {
                // FileMode.Append creates the file when it is missing, but it throws if the folder
                // is missing or access is denied.
                using (System.IO.FileStream fileStream = System.IO.File.Open(hblogpath, System.IO.FileMode.Append))
                {
                    byte[] info = System.Text.Encoding.UTF8.GetBytes(errorMessage);
                    fileStream.Write(info, 0, info.Length);
                }
            }
        }

        /// <summary>
        /// Method that passes the WinForm to the WPF class.
        /// </summary>
        private void PassHostToWPF()
        {
            // The WPF frame can be created here or in Active. Whichever runs first creates it, and
            // the other reuses it.
            if (this.laserAMFrame1 == null)
            {
                this.laserAMFrame1 = new LaserAMFrame();
            }
            // A null host is not passed on, so the frame keeps any host it already has.
            if (this.pluginHost != null)
            {
                this.laserAMFrame1.PluginHost = this.pluginHost;
            }
        }

        #region IHomeBase Members

        public IPluginGraphics Graphic
        {
            get { return this; }
        }

        public bool Active
        {
            get
            {
                return active;
            }
            set
            {
                active = value;
                if (active)
                {
                    // The element host is built once and reused. Every time the plugin is
                    // activated again, the criteria are reloaded and the measurement is
                    // re-initialized.
                    if (this.laserAMFrame1 == null)
                    {
                        this.laserAMFrame1 = new LaserAMFrame();
                    }
                 
                    if(this.elementHost1 == null)
                    {
                        this.elementHost1 = new ElementHost() {Child = this.laserAMFrame1, Dock = System.Windows.Forms.DockStyle.Fill };
                        this.Controls.Add(elementHost1);
                    }

                    this.laserAMFrame1.Controller = this.controller;
                    // The controller is attached before its criteria are initialized, and
                    // InitializeFrameMeasurement runs after both.
                    this.controller.InitializeCriteriaObjects();
                    this.laserAMFrame1.InitializeFrameMeasurement();
                }
                // Turning the plugin off before it was ever on does nothing, because no frame
                // exists yet.
                if (!active && this.laserAMFrame1 != null)
                {
                    this.laserAMFrame1.Disable();
                }
            }
        }
        public Bitmap Image
        {
            get { return Properties.Resources.frame_measuring; }
        }

        #endregion

        #region ILicensed Members

        public LicenseCriteria GetLicenseCriteria()
        {
            return licensCriteria;
        }

        public LicenseCriteria[] Licenses
        {
            get { return licensList.ToArray(); }
        }

        public string Caption
        {
            get { return "LaserAM Frame"; }
        }

        public string Description
        {
            get { return "LaserAM Frame"; }
        }

        public string Author
        {
            get { return "Calvenia AB"; }
        }

        public string Version
        {
            get {
                // Returns the full four-part version, unlike the two-part ProductVersion used for
                // licensing.
                Version verion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format("{0}",verion);
            }
        }
        #endregion

        #region IPlugin Members

        /// <summary>
        /// Eventhandler that is fired if the host insert the infomation.
        /// </summary>
        public IPluginHost Host
        {
            get
            {
                return this.pluginHost;
            }
            set
            {
                // Setting the host passes it straight on to the WPF frame, creating the frame if
                // it does not exist.
                this.pluginHost = value;
                this.PassHostToWPF();
            }
        }

        /// <summary>
        /// Method that is run when the plugin is initialized.
        /// </summary>
        /// <returns></returns>
        public bool Initialize()
        {
            return true;
        }

        #endregion

        // The current host contract, joined to what the plug-in has: it is its own single view, and
        // the host's Running and Paused states (panel built, panel disposed) switch Active.
        public CALVENIA.Plugins.Enums.PluginFunctionality MainFunctionality => CALVENIA.Plugins.Enums.PluginFunctionality.FrameMeasurement;
        public IList<IPluginView> PluginViews => new IPluginView[] { this };
        public Bitmap Image64 => Image;
        public Color TileColor => Color.OldLace;
        public void SetLogger(NORVEDEX.Logging.Core.ILogger logger) { }
        public void SetView(IPluginView view) { }
        private PluginState state;
        public PluginState State
        {
            get { return state; }
            set
            {
                state = value;
                if (value == PluginState.Running && !Active) Active = true;
                else if (value == PluginState.Paused && Active) Active = false;
            }
        }
        string IPluginView.SystemType => Name;
        object IPluginView.ViewControl { get { return this; } set { } }
        bool IPluginView.IsStarted => Active;
        void IPluginView.StartView() => State = PluginState.Running;
        void IPluginView.StopView() => State = PluginState.Paused;
        void IPluginView.UpdateView() { }
        List<CalibrationModel> IPluginView.GetCalibrations(params string[] ids) => new List<CalibrationModel>();
        CALVENIA.Plugins.Enums.PluginFunctionality IPluginView.Functionality => MainFunctionality;

        string IPluginHomeBase.Name
        {
            get { return this.Name; }
        }

        public System.Windows.Forms.Control PluginControl
        {
            get { return this; }
        }

        /// <summary>
        /// A fixed size is reported to the host, and it differs from the designer size of 1023 by
        /// 660.
        /// </summary>
        public int ClientHeight
        {
            get { return 800; }
        }

        public int ClientWidth
        {
            get { return 600; }
        }

        public MainMenu PluginMenu
        {
            get { return null; }
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WinFormInterface
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WinFormInterface";
            this.Size = new System.Drawing.Size(1023, 660);
            this.Tag = "true";
            this.ResumeLayout(false);

        }
        private IContainer components;
        #endregion
    }
}
