using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using CALVENIA.Communication;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins.Enums;
using CALVENIA.Utilities;
using CALVENIA.itrack2.Properties;
using NORVEDEX.Logging.Core;
using System.Windows.Forms.Integration;
using CALVENIA.itrack2.Interfaces;

namespace CALVENIA.itrack2
{
    public partial class WinFormInterface : UserControl, IPluginClient, IPluginHomeBase, IPluginGraphics, ILicensedPlugin
    {
        private readonly itrack2 _itrack2;
        private IPluginHost _pluginHost;
        private IPluginView _currentView;
        private ElementHost elementHost1;
        private readonly List<LicenseCriteria> _licenseList = new List<LicenseCriteria>();
        private readonly LicenseCriteria _licenseCriteria = new LicenseCriteria();
        private PluginState _pluginState = default(PluginState);
        private System.ComponentModel.IContainer components = null;

        public WinFormInterface()
        {
            InitializeComponent();
            Disposed += WinFormInterface_Disposed;

            Version myVersion = Assembly.GetExecutingAssembly().GetName().Version;
            _licenseCriteria.ProductName = "HomeBase";
            _licenseCriteria.ProductVersion = myVersion.Major + "." + myVersion.Minor;
            _licenseCriteria.ProductIdentifier = "itrack2";
            _licenseCriteria.MachineIdPrefix = "jc-";
            _licenseCriteria.TrialLength = 30; // Trial i antal dagar
            _licenseCriteria.PrenumerationMaxLength = -1;
            _licenseCriteria.IntroNewRegistration = "Please register the Laser plugin.";
            _licenseCriteria.IntroLockUpCode = "Please unlock the Laser plugin.";
            _licenseCriteria.RegistrationFile = ""; // Licensfilnamn
            _licenseCriteria.RegURL = "http://registration.vendor.example/vision/kc/register.jsp?producttype=CALVENIA&bitval=8192&";
            _licenseCriteria.Caption = "Laser";
            _licenseCriteria.UnlocksFunctionality = PluginFunctionality.MachineConnection
                                                     | PluginFunctionality.Measurement
                                                     | PluginFunctionality.Reports;
            _licenseList.Add(_licenseCriteria);

            RequiredCriteriaNames = new List<string>()
            {
                _licenseCriteria.ProductIdentifier
            };

            Name = "i-track2";
            _itrack2 = new itrack2();
            PluginViews = new List<IPluginView>
            {
                _itrack2
            };
        }
        private void WinFormInterface_Disposed(object sender, EventArgs e)
        {
            Disposed -= WinFormInterface_Disposed;
        }

        private void PassHostToWPF()
        {
            if (_pluginHost == null || elementHost1 == null)
            {
                return;
            }

            _itrack2.PluginHost = _pluginHost;
        }

        #region IPluginClient
        public IList<IPluginView> PluginViews { get; }
        #endregion IPluginClient

        #region IPluginGraphics
        public IPluginGraphics Graphic => this;
        public Bitmap Image => Resources.JT691B_perspektiv_32x32;
        public Bitmap Image64 => Resources.JT731_perspektiv_256x256;
        public Color TileColor => Windows8Color.GetColor(Windows8Color.Windows8Colors.Green);
        #endregion IPluginGraphics

        #region IPluginHomeBase
        public void SetLogger(ILogger logger)
        {
            ((IDisposable)Global.Logger)?.Dispose();
            Global.Logger = logger;
        }

        public void SetView(IPluginView view)
        {
            _currentView = view;
            elementHost1.Child = view.ViewControl as UIElement;
        }

        public PluginState State
        {
            get => _pluginState;
            set
            {
                if (_pluginState == value) return;

                switch (value)
                {
                    case PluginState.Started:
                        _currentView.StartView();
                        break;
                    case PluginState.Stopped:
                        _currentView.StopView();
                        break;
                    case PluginState.Visible:
                        _currentView?.UpdateView();
                        Global.BatteryCommandAllowed = true;
                        break;
                    case PluginState.Hidden:
                        Global.BatteryCommandAllowed = false;
                        break;


                }
                _pluginState = value;
            }
        }

        public LicenseCriteria[] Licenses => _licenseList.ToArray();

        public PluginFunctionality MainFunctionality => PluginFunctionality.Measurement;

        public IList<string> RequiredCriteriaNames { get; }

        public string Caption
        {
            get
            {
                return "I-track II";
            }
        }

        public string Description
        {
            get
            {
                return "I-track II";
            }
        }

        public string Author
        {
            get
            {
                return "Brivirel AB";
            }
        }

        public string Version
        {
            get
            {
                Version myVersion = Assembly.GetExecutingAssembly().GetName().Version;
                return $"{myVersion}";
            }
        }
        public IPluginHost Host
        {
            get { return _pluginHost; }
            set
            {
                _pluginHost = value;
                PassHostToWPF();

                Global.Init();
            }
        }



        public bool Initialize()
        {
            return true;
        }
        #endregion IPluginHomeBase

        #region IPluginClient implementation
        public Control PluginControl => this;
        public int ClientHeight => 800;
        public int ClientWidth => 600;
        public MainMenu PluginMenu => null;
        #endregion IPluginClient implementation

        private void OnDisposed(object sender, EventArgs e)
        {
            ((IDisposable)Global.Logger)?.Dispose();
            Disposed -= OnDisposed;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code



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

        string IPluginHomeBase.Name => Name;
    }
}
