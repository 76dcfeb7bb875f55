/*
 * A Windows Forms plug-in shell for the host. It offers three license tiers, publishes itself and
 * the host through Global, and embeds one of its two WPF views in an ElementHost. The host picks a
 * view with SetView and then drives it through State, whose changes call StartView, StopView or
 * UpdateView on that view. Assigning Host also runs Global.Init. The shared logger is replaced
 * through SetLogger and disposed together with this control.
 */
using CALVENIA.CamAligner.Sound;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Interfaces;
using CALVENIA.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace CALVENIA.CamAligner
{
    public class WinFormInterface : UserControl, IPluginClient, ILicensedPlugin, IPluginGraphics
    {
        /// <summary>
        /// Holds the view chosen by the last SetView, and the State setter forwards starts and
        /// stops to it.
        /// </summary>
        private IPluginView _currentView;
        // ReSharper disable once InconsistentNaming
        private IPluginHost pluginHost;

        private PluginState _pluginState;
        private IContainer components;
        private ElementHost elementHost1;

        public WinFormInterface()
        {
            Licenses = CreateLicenseCriteria();

            Global.Plugin = this;
            InitializeComponent();

            Disposed += OnDisposed;
            // This is set after InitializeComponent, which assigns the designer's own name, so
            // this value wins. The explicit IPluginHomeBase.Name returns it.
            Name = "Cam-Aligner";

            // Both views are created once here and reused for every SetView and State change.
            PluginViews = new List<IPluginView> { new MainControl(), new FrameMainControl() };
        }

        /// <summary>
        /// Disposes the shared logger when this control is disposed. The cast requires the logger
        /// to implement IDisposable, and a null logger is skipped. The handler then unsubscribes
        /// itself.
        /// </summary>
        private void OnDisposed(object sender, EventArgs e)
        {
            ((IDisposable)Global.Logger)?.Dispose();
            Disposed -= OnDisposed;
         }

        private LicenseCriteria[] CreateLicenseCriteria()
        {
            // Licenses carry only the Major.Minor part of the assembly version and drop the build
            // and revision numbers.
            Version verinfo = Assembly.GetExecutingAssembly().GetName().Version;

            // The basic tier unlocks five functionality flags combined with bitwise OR. The other
            // tiers reuse its product name and version and differ only in identifier, machine id
            // prefix, texts and unlocked flags.
            LicenseCriteria camBasic = new LicenseCriteria
            {
                ProductName = "HomeBase",
                ProductVersion = $"{verinfo.Major}.{verinfo.Minor}",
                ProductIdentifier = "cam-alignerBasic",
                MachineIdPrefix = "cva1-",
                TrialLength = 30,  // Dagar
                PrenumerationMaxLength = -1,  // Maximal längd på anmälningsnumret.
                IntroNewRegistration = "Please register the Camera Basic plugin",
                IntroLockUpCode = "Please unlock the Camera Basic plugin",
                RegistrationFile = string.Empty,
                RegURL = "http://registration.example/vision/kc/register.jsp?producttype=GalbeTro&bitval=8388608&",
                Caption = "Camera Basic",
                UnlocksFunctionality =
                    Plugins.Enums.PluginFunctionality.CamAligner
                    | Plugins.Enums.PluginFunctionality.RunOutNormal
                    | Plugins.Enums.PluginFunctionality.RunOutCalibration
                    | Plugins.Enums.PluginFunctionality.ToeCamber
                    | Plugins.Enums.PluginFunctionality.TurnCasterKPI,
            };

            // Unlocks only the MultiRoll flag, which the basic tier does not include.
            LicenseCriteria camMultiRoll = new LicenseCriteria
            {
                ProductName = camBasic.ProductName,
                ProductVersion = camBasic.ProductVersion,
                ProductIdentifier = "cam-alignerMultiRoll",
                MachineIdPrefix = "cva3-",
                TrialLength = 30,  // Dagar
                PrenumerationMaxLength = -1,  // Maximal längd på anmälningsnumret.
                IntroNewRegistration = "Please register the Camera MultiRoll plugin",
                IntroLockUpCode = "Please unlock the Camera MultiRoll plugin",
                RegistrationFile = string.Empty,
                RegURL = "http://registration.example/vision/kc/register.jsp?producttype=GalbeTro&bitval=8388608&",
                Caption = "Camera MultiRoll",
                UnlocksFunctionality = Plugins.Enums.PluginFunctionality.MultiRoll,
            };
            
            // Unlocks only the CamAligner flag, which the basic tier also includes.
            LicenseCriteria camLite = new LicenseCriteria
            {
                ProductName = camBasic.ProductName,
                ProductVersion = camBasic.ProductVersion,
                ProductIdentifier = "cam-alignerLite",
                MachineIdPrefix = "cva7-",
                TrialLength = 30,  // Dagar
                PrenumerationMaxLength = -1,  // Maximal längd på anmälningsnumret.
                IntroNewRegistration = "Please register the Camera Lite plugin",
                IntroLockUpCode = "Please unlock the Camera Lite plugin",
                RegistrationFile = string.Empty,
                RegURL = "http://registration.example/vision/kc/register.jsp?producttype=GalbeTro&bitval=8388608&",
                Caption = "Camera Lite",
                UnlocksFunctionality = Plugins.Enums.PluginFunctionality.CamAligner,
            };

            return new [] { camBasic, camMultiRoll, camLite};
        }

        public LicenseCriteria[] Licenses { get; }
        public string Caption => "Cam-aligner";
        public string Description => "Cam-aligner";
        public string Author => "Example Vendor";
        public string Version => Assembly.GetExecutingAssembly().GetName().Version.ToString();
        public Plugins.Enums.PluginFunctionality MainFunctionality => Plugins.Enums.PluginFunctionality.CamAligner;

        public IPluginHost Host
        {
            get => pluginHost;
            set
            {
                // Global.PluginHost is set before Global.Init runs. Every assignment runs Init
                // again, not just the first one.
                pluginHost = value;
                Global.PluginHost = pluginHost;

                Global.Init();
            }
        }

        public IList<IPluginView> PluginViews { get; }

        public IPluginGraphics Graphic => this;
        public System.Drawing.Bitmap Image => Properties.Resources.camera_128x128;

        public System.Drawing.Bitmap Image64 => Properties.Resources.camera_256x256;

        public Color TileColor => Windows8Color.GetColor(Windows8Color.Windows8Colors.Purple);

        /// <summary>
        /// Disposes the previous logger before replacing it, with the same IDisposable cast rule as
        /// OnDisposed.
        /// </summary>
        public void SetLogger(NORVEDEX.Logging.Core.ILogger logger)
        {
            ((IDisposable)Global.Logger)?.Dispose();
            Global.Logger = logger;
        }

        public void SetView(IPluginView view)
        {
            _currentView = view;
            // The view's ViewControl becomes the ElementHost's child. A value that is not a WPF
            // UIElement leaves the host empty.
            elementHost1.Child = view.ViewControl as UIElement;
        }

        public PluginState State
        {
            get { return _pluginState; }
            set
            {
                // Assigning the same state again does nothing, so one state does not start a view
                // twice. Moving from Started to Running still calls StartView again, because the
                // two values differ.
                if (_pluginState == value)
                    return;

                switch (value)
                {
                    // HomeBase sets Running when it builds the plug-in's panel and Paused when it
                    // disposes it. Both need SetView to have been called first. Only Debugging,
                    // which HomeBase sets when the panel is shown, tolerates a missing view.
                    case PluginState.Started:
                    case PluginState.Running:
                        _currentView.StartView();
                        break;
                    case PluginState.Stopped:
                    case PluginState.Paused:
                        _currentView.StopView();
                        break;
                    case PluginState.Debugging:
                        _currentView?.UpdateView();
                        break;
                }

                // The state is stored only after the view call returns, so if StartView or
                // StopView throws, the old state is kept.
                _pluginState = value;
            }
        }

        public Control PluginControl => this;


        public int ClientHeight => 1024;

        public int ClientWidth => 768;

        public MainMenu PluginMenu => null;

        /// <summary>
        /// Always reports success without doing any setup.
        /// </summary>
        public bool Initialize()
        {
            return true;
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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

        string IPluginHomeBase.Name => Name;

        #endregion
    }
}
