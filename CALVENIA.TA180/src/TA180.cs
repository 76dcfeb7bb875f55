/*
 * Hosts a native truck-aligner component, reached through the TaMixedModePlugin wrapper, inside a
 * Windows Forms control, and gives the plugin host its description, licence criteria and view
 * contract. Setting Host subscribes to data-layer and language events. Initialize then creates the
 * wrapper once and connects it to panel1's window handle. Active, State and StartView/StopView
 * turn the aligner on and off. The event handlers pass order, frame/axle and language changes on
 * to the aligner.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using CALVENIA.Interfaces;
using CALVENIA.HomeBase.Interfaces;
using System.Threading;
using System.Drawing.Drawing2D;

namespace CALVENIA.TruckAligner
{
	public class TA180 : System.Windows.Forms.UserControl, IPluginClient, ILicensedPlugin, IPluginHomeBase, IPlugin, IPluginGraphics, IPluginView
	{
		private System.ComponentModel.Container components = null;

		#region Private Members
		private IPluginHost _Host;
		private IDataLayer			_dataLayer = null;
		private IResourceService	_resourceService = null;
		private ArrayList _licensList = new ArrayList();
		private LicenseCriteria _licensCriteria = new LicenseCriteria();
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Stays null until Initialize runs, so every call into the aligner checks it first.
		/// </summary>
		private TaMixedModePlugin.CTA180I 	_truckAligner = null;
		/// <summary>
		/// Gates order-detail forwarding and is set by Active, State, StartView and StopView.
		/// </summary>
		private bool _active = false;
		#endregion

		public TA180()
		{
			// Double buffering with all painting in WM_PAINT, plus redraw on resize, keeps the
			// control from flickering.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,true);
			// This call is required by the Designer.
			InitializeComponent();

			System.Version V = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			_licensCriteria.ProductName = "HomeBase";
			_licensCriteria.ProductVersion = V.Major.ToString()+"."+V.Minor.ToString();
			_licensCriteria.ProductIdentifier = "TA180";
			_licensCriteria.MachineIdPrefix = "j8-1";
			_licensCriteria.TrialLength = 30;
			_licensCriteria.PrenumerationMaxLength = -1;	// No prenumeration code
			_licensCriteria.IntroNewRegistration =  "CALVENIA TA180 plugin.";
			_licensCriteria.IntroLockUpCode =    "Please unlock the TA180 plugin.";
			_licensCriteria.RegistrationFile = "";
			_licensCriteria.RegURL = "http://registration.example/vision/kc/register.jsp?producttype=TruckAligner2Roll&bitval=8192&";
			_licensCriteria.Caption = "CALVENIA TA180";
			// The list holds just this one criteria object, so Licenses returns a one-element
			// array.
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

		#region IPluginClient Members

		public string Caption { get { return "Truckaligner 180"; } }
		public string Description { get { return "Wheel alignment";} }
		public string Author { get { return "CALVENIA AB";} }
		public string Version 
		{
			get {
				System.Version V = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
				return String.Format("{0}", V); 
			}
		}

		public System.Drawing.Bitmap Image 
		{
			get 
			{ 
				return  CALVENIA.TA180.Properties.Resources.TruckAligner;
			}
		}
		/// <summary>
		/// Gets or sets a reference to the host Application Plugin Manager...
		/// </summary>
		public IPluginHost Host
		{
			get{ return _Host;}
			set
			{
				_Host = value;
				// The setter dereferences value and its DataLayer and ServiceManager, so a null
				// host throws. Setting Host again adds the three handlers a second time.
				_dataLayer = _Host.DataLayer;
				_resourceService = _Host.ServiceManager.Service<IResourceService>();
				_dataLayer.OnOrderDetailsPositionChanged +=new EventHandler(_dataLayer_OrderDetailsPositionChanged);
				_dataLayer.OnFrameOrAxleChanged +=new	EventHandler(_dataLayer_OnFrameOrAxleChanged);
				_resourceService.LanguageChanged += new LanguageChangedEventHandler(_resourceService_LanguageChanged);
			}
		}

		/// <summary>
		/// Initialize
		/// </summary>
		public bool Initialize()
		{
			// Repeated calls do nothing once the aligner exists. Host must be set first, because
			// Connect is handed _Host.DataLayer and _Host.
			if (_truckAligner == null)
			{
				// create c++ class
				_truckAligner = TaMixedModePlugin.TaMixedModeWrapper.TA180initialize();
				_truckAligner.Connect((int)this.panel1.Handle, _Host.DataLayer, this._Host);
				// The aligner's starting language comes from the current thread culture's LCID, as
				// in the language-change handler.
				_truckAligner.SetLanguage(Thread.CurrentThread.CurrentCulture.LCID);
			}
			return true;
		}
		public IPluginGraphics Graphic
		{ 
			get{ return this;}
		}
		public Control PluginControl
		{ 
			get{ return this;}
		}

		public MainMenu PluginMenu{ get{ return null;}}
		public int ClientHeight { get{ return 600; }}
		public int ClientWidth { get{ return 800; }}

		// The current plugin contract: the control itself is the one view, and the host's states turn Active on and off.
		public CALVENIA.Plugins.Enums.PluginFunctionality MainFunctionality { get { return CALVENIA.Plugins.Enums.PluginFunctionality.None; } }
		public CALVENIA.Plugins.Enums.PluginFunctionality Functionality { get { return MainFunctionality; } }
		/// <summary>
		/// Builds a new array on each call, with this control as its only view.
		/// </summary>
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
			// Only Running, Debugging, Started and Shown activate the plugin, and every other
			// state deactivates it. Active runs on each assignment, so setting a running state
			// twice calls Activate twice.
			set { _state = value; Active = value == PluginState.Running || value == PluginState.Debugging || value == PluginState.Started || value == PluginState.Shown; }
		}
		#endregion

		#region Designer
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
			// TA180
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(206)))), ((int)(((byte)(247)))));
			this.Controls.Add(this.panel1);
			this.Name = "TruckAligner";
			this.Size = new System.Drawing.Size(804, 602);
			this.ResumeLayout(false);

		}
		#endregion

		#region Events
		/// <summary>
		/// This event occur when current order has been changed
		/// </summary>
		private void _dataLayer_OrderDetailsPositionChanged(object sender, System.EventArgs e)
		{
			// Order changes reach the aligner only while it is active, and Active resends the
			// current order when it is switched on.
			if (_active && _truckAligner!= null)
			{
				_truckAligner.SetOrderDetail(this._Host.CurrentOrderDetailId);
			}
		}

		private void panel1_VisibleChanged(object sender, EventArgs e)
		{
		}
		public bool Active 
		{
			set
			{
				_active = value;
				if (_active )
				{
					// If the aligner does not exist yet, only the flag is stored.
					if (_truckAligner != null  && _active ) 
					{
						_truckAligner.Activate();
						// Sending the current order right after Activate means changes made while
						// the plugin was inactive are picked up.
						_truckAligner.SetOrderDetail(this._Host.CurrentOrderDetailId);
					}
				} 
				else 
				{
					// Deactivating before Initialize has created the aligner does nothing.
					if (_truckAligner != null)
					{
						_truckAligner.Deactivate();
					}
				}
			}
			get{ return _active;}
		}
		private void _dataLayer_OnFrameOrAxleChanged(object sender,System.EventArgs e)
		{
			int frame = this._dataLayer.CurrentFrameNumber;
			// -1 is treated as frame 1, so a frame value of -1 with axle 2 shows axle 2 of frame
			// 1. The axle number is passed through unchanged.
			if (frame == -1 ) 
			{
				frame = 1;
			}
			// Unlike the order handler, this has no active check; a frame or axle change before
			// Initialize is ignored.
			if (_truckAligner != null)
			{
				_truckAligner.ShowAxle(frame,this._dataLayer.CurrentAxleNumber);
			}

		}
		#endregion


		#region ILicensedPlugin Members

		/// <summary>
		/// Returns the main LicenseCriteria for this plugin.
		/// </summary>
		public LicenseCriteria GetLicenseCriteria()
		{
			// Returns the same instance stored in _licensList, so changes to it also appear
			// through Licenses.
			return _licensCriteria;
		}

		public LicenseCriteria[] Licenses
		{
			get
			{
				// Passing the element type makes ToArray return a LicenseCriteria[] that can be
				// cast directly. Each call builds a new array around the same criteria object.
				return (LicenseCriteria[])_licensList.ToArray(typeof(LicenseCriteria));
			}
		}

		#endregion

		private void _resourceService_LanguageChanged(object sender, System.EventArgs e)
		{
			if (_truckAligner != null)
			{
				_truckAligner.SetLanguage(Thread.CurrentThread.CurrentCulture.LCID);
			}
		
		}

		#region IPluginHomeBase.cs Members

		string CALVENIA.HomeBase.Interfaces.IPluginHomeBase.Name
		{
			get
			{
				// Returns the control's Name, which InitializeComponent sets and which SystemType
				// also returns.
				return this.Name;
			}
		}



		#endregion
	}
}
