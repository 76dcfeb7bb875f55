using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORVEDEX.Logging.Core;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins.Enums;
using CALVENIA.Utilities;

namespace CALVENIA.CamAligner
{
    public class WinFormInterface : System.Windows.Forms.UserControl, IPluginClient
    {
        #region Members

        private IPluginView _currentView;
        private IPluginHost pluginHost;
        private PluginState _pluginState;

        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        public WinFormInterface()
        {
            // Licenses is get-only, so it can be assigned only here. It is built before
            // InitializeComponent and does not depend on the controls.
            Licenses = CreateLicenseCriteria();
            Global.Plugin = this;
            InitializeComponent();
            this.Disposed += this.OnDisposed;

            // This must follow InitializeComponent, which sets Name to "WinFormInterface". The
            // explicit interface Name below returns this value to the host.
            this.Name = "Cam-Aligner";
            PluginViews = new List<IPluginView>()
            {
                new MainControl(),
                new FrameMainControl()
            };
        }

        #endregion

        #region EventCallBacks

        /// <summary>
        /// When the plugin is disposed successfully we may need to clean up some references.
        ///</summary>
        private void OnDisposed(object sender, EventArgs e)
        {
            (Global.Logger as IDisposable)?.Dispose();
            // Unsubscribe so a second Dispose call does not run this handler again.
            this.Disposed -= this.OnDisposed;
        }

        #endregion

        #region Helper Methods

        private LicenseCriteria[] CreateLicenseCriteria()
        {
            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            var basicCriteria = new LicenseCriteria
            {
                ProductName = "HomeBase",
                ProductVersion = $"{version.Major}.{version.Minor}",
                ProductIdentifier = "cam-alignerBasic",
                MachineIdPrefix = "cva1-",
                TrialLength = 30,
                PrenumerationMaxLength = -1,

                IntroNewRegistration = "Please register the Camera Basic plugin",
                IntroLockUpCode = "Please unlock the Camera Basic plugin",

                RegistrationFile = String.Empty,
                RegURL = @"http://registration.vendor.example/vision/kc/register.jsp?producttype=GalbeTro&bitval=8388608&",
                Caption = "Camera Basic",
                UnlocksFunctionality = PluginFunctionality.CamerasBasic |
                                       PluginFunctionality.Print |
                                       PluginFunctionality.Export
            };

            // The editions share product name and version. They differ by ProductIdentifier and
            // MachineIdPrefix, which keep their registrations apart.
            var multirollCriteria = new LicenseCriteria
            {
                ProductName = basicCriteria.ProductName,
                ProductVersion = basicCriteria.ProductVersion,
                ProductIdentifier = "cam-alignerMultiRoll",
                MachineIdPrefix = "cva3-",
                TrialLength = 30,
                PrenumerationMaxLength = -1,

                IntroNewRegistration = "Please register the Camera MultiRoll plugin",
                IntroLockUpCode = "Please unlock the Camera MultiRoll plugin",

                RegistrationFile = String.Empty,
                RegURL = @"http://registration.vendor.example/vision/kc/register.jsp?producttype=GalbeTro&bitval=8388608&",
                Caption = "Camera MultiRoll",
                UnlocksFunctionality = PluginFunctionality.CamerasRollsAlignmentParameters
            };

            var lightCriteria = new LicenseCriteria
            {
                ProductName = basicCriteria.ProductName,
                ProductVersion = basicCriteria.ProductVersion,
                ProductIdentifier = "cam-alignerLite",
                MachineIdPrefix = "cva7-",
                TrialLength = 30,
                PrenumerationMaxLength = -1,

                IntroNewRegistration = "Please register the Camera Lite plugin",
                IntroLockUpCode = "Please unlock the Camera Lite plugin",

                RegistrationFile = String.Empty,
                RegURL = @"http://registration.vendor.example/vision/kc/register.jsp?producttype=GalbeTro&bitval=8388608&",
                Caption = "Camera Lite",
                UnlocksFunctionality = PluginFunctionality.CamerasLite
            };
            return new LicenseCriteria[] {basicCriteria, multirollCriteria, lightCriteria};
        }

        #endregion

        #region IPluginClient Members

        #region IPluginClient-Properties

        /// <summary>
        /// Gets a set of license criteria applicale for this plugin.
        /// </summary>
        /// <remarks>
        /// Each criteria object in the set represents a specific license type. A license typically
        /// has a specific identifier that tells what kind of registration that is contained. You can
        /// have many registrations in the license file. For example you can have one registration that is
        /// used for a trial license that supports the execution of the plugin for the duration that enables
        /// a specific functionality, but you can also have a license that supports a specific functionality
        /// of the plugin without limtation in time.
        /// </remarks>
        public LicenseCriteria[] Licenses { get; }

        public string Caption { get { return "Cam-aligner"; } }

        public string Description { get { return "Cam-aligner"; } }

        public string Author { get { return "Example Vendor AB"; } }

        public string Version { get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); } }

        public PluginFunctionality MainFunctionality { get { return PluginFunctionality.CamerasLite; } }

        public IPluginHost Host
        {
            get { return pluginHost; }
            set
            {
                // Global.PluginHost must be assigned before Global.Init runs. Init runs again on
                // every assignment, not only the first.
                pluginHost = value;
                Global.PluginHost = pluginHost;
                Global.Init();
            }
        }

        public IList<IPluginView> PluginViews { get; }

        public IPluginGraphics Graphic { get { return this; } }

        #endregion

        public System.Drawing.Bitmap Image { get { return Properties.Resources.camera_128x128; } }
        public System.Drawing.Bitmap Image64 { get { return Properties.Resources.camera_256x256; } }

        public Color TileColor { get { return Windows8Color.GetColor(Windows8Color.Windows8Colors.Purple); } }

        /// <summary>
        /// Any previous logger that is disposable is disposed before it is replaced. OnDisposed
        /// does the same for the last logger.
        /// </summary>
        public void SetLogger(ILogger logger)
        {
            (Global.Logger as IDisposable)?.Dispose();
            Global.Logger = logger;
        }

        public void SetView(IPluginView view)
        {
            _currentView = view;
            // A ViewControl that is not a WPF UIElement leaves the host empty. State is not
            // touched here, so a view set while STARTED is not started by this call.
            this.elementHost1.Child = view.ViewControl as System.Windows.UIElement;
        }

        public PluginState State
        {
            get => _pluginState;
            set
            {
                // Assigning the current state is ignored, so Start and Stop are never repeated. A
                // second UPDATE_VIEW in a row still refreshes the view.
                if (_pluginState == value && value != PluginState.UPDATE_VIEW) { return; }
                switch (value)
                {
                    case PluginState.STARTED:
                        // STARTED and STOPPED need a view from SetView first, or this throws.
                        // UPDATE_VIEW tolerates a missing view.
                        _currentView.StartView();
                        break;
                    case PluginState.STOPPED:
                        _currentView.StopView();
                        break;
                    case PluginState.UPDATE_VIEW:
                        _currentView?.UpdateView();
                        break;
                }
                // The state is stored only after the view call returns. If StartView or StopView
                // throws, the old state remains.
                _pluginState = value;
            }
        }

        public Control PluginControl { get { return this; }}

        #endregion

        #region IWorkPlugin Members

        /// <summary>
        /// Gets the client height.
        /// </summary>
        /// <value>The height of the client.</value>
        public int ClientHeight
        {
            // This is a fixed value, independent of the control's actual size.
            get { return 1024; }
        }

        /// <summary>
        /// Gets the width of the client.
        /// </summary>
        /// <value>The width of the client.</value>
        public int ClientWidth
        {
            get { return 768; }
        }

        public MainMenu PluginMenu => null;

        /// <summary>
        /// Each plugin should manage their license.
        /// </summary>
        [Obsolete]
        public bool Initialize()
        {
            // This always reports success. Licensing is expressed through Licenses.
            return true;
        }

        #endregion

        #region Other Public - Members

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

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(1023, 660);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            // 
            // WinFormInterface
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.elementHost1);
            this.Name = "WinFormInterface";
            this.Size = new System.Drawing.Size(1023, 660);
            this.Tag = "true";
            this.ResumeLayout(false);

        }
        #endregion

        string IPluginHomeBase.Name => this.Name;
    }
}
