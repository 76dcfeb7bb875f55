using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.TruckAligner;
using TaMixedModePlugin;

namespace CALVENIA.TruckAligner
{
	/// <summary>
	/// Wheel alignment plugin control.
	/// </summary>
	public class itrack : System.Windows.Forms.UserControl, CALVENIA.HomeBase.Interfaces.IPluginClient, CALVENIA.HomeBase.Interfaces.ILicensedPlugin, CALVENIA.HomeBase.Interfaces.IPluginHomeBase, CALVENIA.Interfaces.IPlugin, CALVENIA.HomeBase.Interfaces.IPluginGraphics, CALVENIA.HomeBase.Interfaces.IPluginView
	{
		private System.ComponentModel.Container components = null;
		private CALVENIA.HomeBase.Interfaces.IPluginHost _Host = null;
		private CALVENIA.HomeBase.Interfaces.IDataLayer _dataLayer = null;
		private CALVENIA.HomeBase.Interfaces.IResourceService _resourceService = null;
		private System.Windows.Forms.Panel panel1;
		private CitrackI _truckAligner = null;
		private bool _active = false;
		/// <summary>
		/// Collection of all licenses
		/// </summary>
		private System.Collections.ArrayList _licensList = new ArrayList();
		/// <summary>
		/// This is the plugin license.
		/// If you use more than one license you must create more than one LicenseCriteria
		/// </summary>
		private CALVENIA.HomeBase.Interfaces.LicenseCriteria _licensCriteria = new LicenseCriteria();
		


		public itrack()
		{
            // Double buffering with all painting done in WM_PAINT keeps the hosted view from
            // flickering on resize.
            this.SetStyle(ControlStyles.UserPaint | 
                ControlStyles.ResizeRedraw | 
                ControlStyles.AllPaintingInWmPaint | 
                ControlStyles.DoubleBuffer, 
                true);

			//I­nitieri­ng Lic­ens­e.
			InitializeComponent();
			Version vinf=System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			_licensCriteria.ProductName="HomeBase";
			// Only major.minor goes into the license, so builds that differ only in build or
			// revision number share one license.
			_licensCriteria.ProductVersion=vinf.Major.ToString()+"."+vinf.Minor.ToString();
			_licensCriteria.ProductIdentifier="itrack";
			_licensCriteria.MachineIdPrefix="j9-1";
			// The trial length is in days.
			_licensCriteria.TrialLength=30; //30 days trial length
			_licensCriteria.PrenumerationMaxLength=-1; //Ingen prenumerations tid!					
			_licensCriteria.IntroNewRegistration="CALVENIA i-track plugin.";
			_licensCriteria.IntroLockUpCode="Please unlock the CALVENIA i-track plugin.";
			_licensCriteria.RegistrationFile="";
			_licensCriteria.RegURL="http://registration.example/vision/kc/register.jsp?producttype=CALVENIA i-track&bitval=8192&";
			_licensCriteria.Caption="CALVENIA i-track";
			// Licenses returns a copy of this list as an array, so every LicenseCriteria must be
			// added here, in the constructor.
			_licensList.Add(_licensCriteria);
			RightToLeft = RightToLeft.No;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region -IPlugin interface-
			/// <summary>
			/// Name of the plugin
			/// </summary>
			public string Caption
			{
				get{return "i-track";}
			}

			/// <summary>
			/// General description of the plugin
			/// </summary>
			public string Description
			{
				get{ return "Wheel alignment";}
			}

			/// <summary> 
			/// Company name.
			/// </summary>
			public string Author
			{
				get{ return "CALVENIA AB";}
			}
	
			/// <summary>
			/// Version of the plugin
			/// </summary>
			public string Version
			{
				get{ 
					Version vi = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
					return string.Format("{0}",vi);
				}
			}
			public Bitmap Image
			{
				get{ return CALVENIA.itrack.Properties.Resources.itrack; }
			}

			/// <summary>
			/// PluginHost serves as a reference to the application hosting the plugin.
			/// </summary>
			public IPluginHost Host
			{
				get {return _Host;}
				set 
				{
					// The host must be set before Initialize, because Initialize uses
					// _Host.DataLayer. Setting it again subscribes the handlers a second time, so
					// each event is then handled twice.
					_Host = value;
					_dataLayer = _Host.DataLayer;
					_resourceService = _Host.ServiceManager.Service<IResourceService>();
					_dataLayer.OnOrderDetailsPositionChanged += new EventHandler(_dataLayer_OrderDetailsPositionChanged);
					_dataLayer.OnFrameOrAxleChanged += new EventHandler(_dataLayer_OnFrameOrAxleChanged);
					_resourceService.LanguageChanged += new LanguageChangedEventHandler(_resourceService_LanguageChanged);
				}
			}
			#region -Initialize-

			public bool Initialize()
			{
				// Only the first call creates and connects the aligner; later calls do nothing and
				// still return true.
				if (_truckAligner==null)
				{
					this._truckAligner = TaMixedModeWrapper.Itrackinitialize();
					// The aligner draws into panel1 by its window handle, so the panel's handle is
					// created here.
					this._truckAligner.Connect((int)this.panel1.Handle,_Host.DataLayer, this._Host);

					// The language follows the current thread culture, given as a Windows LCID.
					_truckAligner.SetLanguage(Thread.CurrentThread.CurrentCulture.LCID);
				}
				return true;
			}

			#endregion -Initialize-

			/// <summary>
			///  cannot be null
			/// </summary>
			public IPluginGraphics Graphic
			{
				get{ return this;}
			}

			/// <summary>
			/// Cannot be null
			/// </summary>
			public Control PluginControl
			{
				get{ return this;}
			}

			public MainMenu PluginMenu
			{
				get {return null;}
			}

		#endregion-IPlugin interface-

			/// <summary>
			/// These match panel1's 800 x 600 size; change them together.
			/// </summary>
			public int ClientHeight
			{
				get {return 600;}
			}

			public int ClientWidth
			{
				get {return 800;}
			}

		// The current plugin contract: the control itself is the one view, and the host's states turn Active on and off.
		public CALVENIA.Plugins.Enums.PluginFunctionality MainFunctionality { get { return CALVENIA.Plugins.Enums.PluginFunctionality.None; } }
		public CALVENIA.Plugins.Enums.PluginFunctionality Functionality { get { return MainFunctionality; } }
		public System.Collections.Generic.IList<IPluginView> PluginViews { get { return new IPluginView[] { this }; } }
		public System.Drawing.Bitmap Image64 { get { return Image; } }
		public Color TileColor { get { return BackColor; } }
		public string SystemType { get { return Name; } }
		public object ViewControl { get { return this; } set { } }
		public bool IsStarted { get { return Active; } }
		public void StartView() { Active = true; }
		public void StopView() { Active = false; }
		public void UpdateView() { }
		public System.Collections.Generic.List<CalibrationModel> GetCalibrations(params string[] ids) { return new System.Collections.Generic.List<CalibrationModel>(); }
		public void SetLogger(NORVEDEX.Logging.Core.ILogger logger) { }
		public void SetView(IPluginView view) { }
		private PluginState _state;
		public PluginState State
		{
			get { return _state; }
			set { _state = value; Active = value == PluginState.Running || value == PluginState.Debugging || value == PluginState.Started || value == PluginState.Shown; }
		}

		#region -Component Designer generated code-
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.panel1.Location = new System.Drawing.Point(2, 1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(800, 600);
			this.panel1.TabIndex = 0;
			this.panel1.VisibleChanged += new System.EventHandler(this.panel1_VisibleChanged);
			// 
			// itrack
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(206)), ((System.Byte)(247)));
            this.Controls.Add(this.panel1);
            this.Name = "TruckAligner";
            this.Size = new System.Drawing.Size(804, 602);
            this.ResumeLayout(false);

		}
		#endregion -Component Designer generated code-

		private void _dataLayer_OrderDetailsPositionChanged(object sender, EventArgs e)
		{
			// Changes are ignored while the plugin is inactive; Active = true sends the current
			// order detail itself, so nothing is lost.
			if (_active)
				if (_truckAligner!=null)
				{
					_truckAligner.SetOrderDetail(_Host.CurrentOrderDetailId);
				}
		}

	
		private void panel1_VisibleChanged(object sender, EventArgs e)
		{
		}

		
		public bool Active
		{
			get {return _active;}
			set
			{
				// Setting Active to false before Initialize has created the aligner does nothing.
				_active = value;
				if (!_active)
				{
					// Make sure there are no problems going from one plugin to another while connected to the TruckAlinger

					if (_truckAligner != null)
					{
						_truckAligner.Deactivate();
					}
				}
				else if (_truckAligner != null && _active)
				{
					_truckAligner.Activate();
					_truckAligner.SetOrderDetail(_Host.CurrentOrderDetailId);
				}
			}
		}
		

		private void _dataLayer_OnFrameOrAxleChanged(object sender, EventArgs e)
		{
			int frame = _dataLayer.CurrentFrameNumber;
			// -1 means no frame is selected; frame 1 is shown instead so the view still has an
			// axle to display.
			if (frame==-1)
			{
				frame = 1;//vi ställer in på lok även om det bara finns släp
			}
			// Runs whether or not the plugin is active; a change before Initialize is ignored.
			if (_truckAligner != null)
			{
				_truckAligner.ShowAxle(frame,_dataLayer.CurrentAxleNumber);
			}
		}

		public LicenseCriteria GetLicenseCriteria()
		{
			return _licensCriteria;
		}

		public LicenseCriteria[] Licenses
		{
			//The HomeBase will ask for this property to get a collection of licenses used for this plugin.
			get {return (LicenseCriteria[])_licensList.ToArray(typeof(LicenseCriteria));}
		}

		/// <summary>
		/// Changes the language
		/// </summary>
		private void _resourceService_LanguageChanged(object sender, EventArgs e)
		{
			// Uses the thread culture, not the event arguments, so the culture must already be
			// switched when this event fires.
			if (_truckAligner != null)
			{
				_truckAligner.SetLanguage(Thread.CurrentThread.CurrentCulture.LCID);
			}
		}
		#region Implementing IPluginHomeBase

		string CALVENIA.HomeBase.Interfaces.IPluginHomeBase.Name
		{
			get
			{
				return this.Name;
			}
		}

		#endregion
		/// <summary>
		/// Needs Initialize to have run first.
		/// </summary>
		public void DisconnectBluetooth()
		{
			_truckAligner.DisconnectBluetooth();
		}
	}
}
