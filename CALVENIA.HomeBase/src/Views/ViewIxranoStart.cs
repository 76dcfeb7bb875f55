/*
 * A Windows Forms start view that gathers four order fields (number, chassis number, axle
 * position, setpoint max turn) and writes each change straight into the order subject's
 * IxranoOrderInfo. Text can be typed, or it can arrive over a serial port. The constructor opens
 * the port and starts a one-byte asynchronous read loop that collects characters until a line
 * feed, then puts the line into whichever text box has focus on the UI thread. Setting that text
 * raises TextChanged, which stores the value the same way typed input is stored. A timer cycles
 * background images from an embedded default plus a Desktop folder; Load starts it, EndCurrentEdit
 * stops it, and Dispose ends the read loop and releases the timer, images and port.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using CALVENIA.HomeBase;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Utils;
using CALVENIA.Utilities;
using CALVENIA.Plugins;
using CALVENIA.WPFUtilities;
using CALVENIA.SerialInterface;

namespace CALVENIA.HomeBase.Views
{
#pragma warning disable CS0618 // Type or member is obsolete
    /// <summary>
    /// The view is built in three steps: the constructor sets up images and the serial port, the
    /// Load event wires the Start command and resets fields, and Dispose tears both down in
    /// reverse.
    /// </summary>
    public class ViewIxranoStart : ViewBase
#pragma warning restore CS0618 // Type or member is obsolete
    {
        /// <summary>
        /// The designer container that owns visualExtender1; Dispose disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Lets ParseData run GetFocusedControl through Invoke, because the read callback is not on
        /// the UI thread.
        /// </summary>
        private delegate Control GetFocusedControlDelegate();

		// Track background image index
        private int _currentImageIndex;

        // Image extentions recognized
        static readonly string[] _imageExtentions = { "*.jpg", "*.bmp", "*.png", "*.gif" };
        private Panel panel1;
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private Timer _backgroundChangeTimer;
        /// <summary>
        /// Holds Image objects; entry 0 is the embedded default and folder images follow it.
        /// </summary>
        ArrayList _backgroundImages = new ArrayList();
        private VehicleTypeList _vehicleTypes;
        private string _backgroundImagesPath = String.Empty;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button buttonStart;
        private TextBox textBoxSetpointMaxTurn;
        private TextBox textBoxAxlePosition;
        private TextBox textBoxChasissisNumber;
        private TextBox textBoxNumber;
        /// <summary>
        /// Overwritten in the Load handler with the order subject's selected vehicle type.
        /// </summary>
        private int _currentVehicleIndex = Convert.ToInt32(cs.VehicleTypes.Connecting);

        //Serialinterface
        private IPortManagerService _portManager;
        private ISerialPort2 _serialPort;
        private string _comPort = String.Empty;
        private int _baudrate = 115200;
        private Interfaces.IConfigurationService _configurationService;
        /// <summary>
        /// Both callbacks are built once in the constructor and reused by every BeginRead, so no
        /// new delegate is made per byte.
        /// </summary>
        private AsyncCallback _asyncCallbackRead;
        private AsyncCallback _asyncCallbackWrite;
        private System.IO.Stream _stream;
        /// <summary>
        /// One byte long, so every completed read delivers exactly one character to OnReadComplete.
        /// </summary>
        private byte[] _reciveBuffer;
        private bool _isStarted;
        /// <summary>
        /// Collects characters of the current line; ParseData replaces it after each line feed.
        /// </summary>
        private StringBuilder _stringBuilder;

        #region Constructor

        public ViewIxranoStart() 
        {

            // UserPaint and double buffering let OnPaintBackground draw the full-size image
            // without flicker; SupportsTransparentBackColor must be set before the Transparent
            // BackColor below is allowed.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
            ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Runs before the serial setup, so the text boxes and their TextChanged wiring exist
            // before any scanned line can arrive.
            InitializeComponent();

			_asyncCallbackRead = new AsyncCallback(this.OnReadComplete);
			_asyncCallbackWrite = new AsyncCallback(this.OnWriteComplete);
			_reciveBuffer = new byte[1];
            _vehicleTypes = new VehicleTypeList();

            this.BackColor = Color.Transparent;

            // Builds the folder path as the directory of the executing module's file with
            // "\Desktop" appended.
            _backgroundImagesPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + @"\Desktop";

            if (_backgroundChangeTimer == null)
            {
                _backgroundChangeTimer = new Timer();
                // 10000 ms, so each background image stays for 10 seconds; the timer is only
                // enabled in the Load handler.
                _backgroundChangeTimer.Interval = 10000;
                _backgroundChangeTimer.Tick += new EventHandler(_backgroundChangeTimer_Tick);
            }

            // Order matters here: the default image goes first so it becomes index 0, and folder
            // images follow it.
            LoadDefaultBackgroundImages();
            LoadBackgroundImages();


			_portManager = (IPortManagerService)ServiceManager.Services.Service<IPortManagerService>();
			// May return null, which leaves the view without serial input (checked below).
			_serialPort = (ISerialPort2)_portManager.GetPort(this, "SerialPort1");

            if (_configurationService == null)
            {
                _configurationService = (Interfaces.IConfigurationService)ServiceManager.Services.Service<Interfaces.IConfigurationService>();
            }

            // Only the port name from the configuration is applied to the port; the baud rate is
            // set explicitly further down.
            _comPort = _configurationService.HomeBaseConfiguration.SerialPort1;
            _baudrate = _configurationService.HomeBaseConfiguration.SerialPort1Baud;

			if(null != _serialPort)
			{
				// The port is configured and opened only if no other owner has opened it already.
				// Otherwise _stream stays unset and no read loop starts.
				if(!_serialPort.IsOpen)
				{
					_serialPort.PortName = _comPort;
                    _serialPort.BaudRate = 9600;
					_serialPort.ReadBufferSize = 16384;
					_serialPort.WriteBufferSize = 16384;
					// Infinite read timeout, because the scanner may stay silent indefinitely
					// between scans.
					_serialPort.ReadTimeout = System.IO.Ports.SerialPort.InfiniteTimeout;
					// 20000 ms, meaning a blocked write gives up after 20 seconds.
					_serialPort.WriteTimeout = 20000;
					_serialPort.Handshake = System.IO.Ports.Handshake.None;
					_serialPort.Encoding = Encoding.ASCII;
					_serialPort.StopBits = System.IO.Ports.StopBits.One;
					_serialPort.Parity = System.IO.Ports.Parity.None;
					_serialPort.Open();

					// Reads go through the base stream asynchronously, so the UI thread never
					// waits on the port.
					_stream = _serialPort.BaseStream;
					_stringBuilder = new StringBuilder();
					// Set before the first BeginRead so the callback re-arms the loop.
					_isStarted = true;
					// Starts the loop; each completed byte is handled in OnReadComplete, which
					// issues the next read.
					_stream.BeginRead(_reciveBuffer, 0, _reciveBuffer.Length, _asyncCallbackRead, null);
				}
			}

		}

        #endregion

        protected override void OnTranslate()
        {
            base.OnTranslate();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // Managed cleanup runs only on an explicit Dispose, not from a finalizer.
            if( disposing )
            {
                // Cleared first so a pending read callback does not start another read on a port
                // about to close.
                _isStarted = false;

                _backgroundChangeTimer.Enabled = false;
                // Detaches the handler so a late tick cannot touch the list after it is cleared.
                _backgroundChangeTimer.Tick -= new EventHandler(this._backgroundChangeTimer_Tick);

                // The images own file handles and GDI memory, so each one is disposed before the
                // list is cleared.
                foreach (Image _backgroundImage in _backgroundImages)
                {
                    _backgroundImage.Dispose();
                }

                _backgroundImages.Clear();

                if (null != _serialPort)
                {
                    if (_serialPort.IsOpen)
                    {
                        // Closing ends the outstanding BeginRead; its EndRead then fails and the
                        // catch in OnReadComplete stops the loop.
                        _serialPort.Close();
                    }
                    _serialPort = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }

                _vehicleTypes.Dispose();
            }
            // The base class is disposed last, after this view's own resources.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption1 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink3 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink4 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink5 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds1 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle22 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle23 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle24 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonStart = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxSetpointMaxTurn = new System.Windows.Forms.TextBox();
            this.textBoxAxlePosition = new System.Windows.Forms.TextBox();
            this.textBoxChasissisNumber = new System.Windows.Forms.TextBox();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.buttonStart);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBoxSetpointMaxTurn);
            this.panel1.Controls.Add(this.textBoxAxlePosition);
            this.panel1.Controls.Add(this.textBoxChasissisNumber);
            this.panel1.Controls.Add(this.textBoxNumber);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Host);
            this.panel1.Location = new System.Drawing.Point(394, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(384, 502);
            this.panel1.TabIndex = 7;
            // 
            // buttonStart
            // 
            this.buttonStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStart.BackColor = System.Drawing.Color.Transparent;
            caption1.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            caption1.Description = "";
            captionControlStyle1.BackColor = System.Drawing.Color.Transparent;
            captionControlStyle1.BorderColor = System.Drawing.Color.Transparent;
            captionControlStyle1.FadeColor = System.Drawing.Color.Transparent;
            captionControlStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            captionControlStyle1.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            captionStyle1.DefaultStyle = captionControlStyle1;
            captionControlStyle2.BackColor = System.Drawing.Color.Transparent;
            captionControlStyle2.BorderColor = System.Drawing.Color.Transparent;
            captionControlStyle2.FadeColor = System.Drawing.Color.Transparent;
            captionControlStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle2.ForeColor = System.Drawing.SystemColors.GrayText;
            captionStyle1.DisabledStyle = captionControlStyle2;
            captionControlStyle3.BackColor = System.Drawing.Color.Transparent;
            captionControlStyle3.BorderColor = System.Drawing.Color.Black;
            captionControlStyle3.FadeColor = System.Drawing.Color.Red;
            captionControlStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle3.ForeColor = System.Drawing.Color.White;
            captionStyle1.FocusStyle = captionControlStyle3;
            captionControlStyle4.BackColor = System.Drawing.Color.Transparent;
            captionControlStyle4.BorderColor = System.Drawing.Color.Black;
            captionControlStyle4.FadeColor = System.Drawing.Color.Red;
            captionControlStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle4.ForeColor = System.Drawing.SystemColors.HighlightText;
            captionStyle1.HoverStyle = captionControlStyle4;
            caption1.Style = captionStyle1;
            caption1.Text = "Start";
            caption1.Underline = false;
            caption1.VisibleCaption = true;
            caption1.VisibleShape = true;
            this.visualExtender1.SetCaption(this.buttonStart, caption1);
            this.buttonStart.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.buttonStart.ForeColor = System.Drawing.SystemColors.ControlText;
            hyperlink1.Style = hyperlinkStyle1;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this.buttonStart, hyperlink1);
            this.buttonStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonStart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonStart.Location = new System.Drawing.Point(80, 256);
            this.buttonStart.Name = "buttonStart";
            requiredSign1.Style = requiredSignStyle1;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonStart, requiredSign1);
            shadow1.Visible = true;
            this.visualExtender1.SetShadow(this.buttonStart, shadow1);
            this.buttonStart.Size = new System.Drawing.Size(272, 52);
            this.visualExtender1.SetStyleSource(this.buttonStart, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Self);
            this.buttonStart.TabIndex = 20;
            this.buttonStart.UseVisualStyleBackColor = false;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            this.buttonStart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonStart_KeyUp);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.Control;
            this.label4.Location = new System.Drawing.Point(80, 184);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(200, 24);
            this.visualExtender1.SetStyleSource(this.label4, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Host);
            this.label4.TabIndex = 19;
            this.label4.Text = "Setpoint  max. turn:";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.Control;
            this.label3.Location = new System.Drawing.Point(80, 128);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(168, 24);
            this.visualExtender1.SetStyleSource(this.label3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Host);
            this.label3.TabIndex = 18;
            this.label3.Text = "Axel position:";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.Control;
            this.label2.Location = new System.Drawing.Point(80, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(168, 24);
            this.visualExtender1.SetStyleSource(this.label2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Host);
            this.label2.TabIndex = 17;
            this.label2.Text = "Chassis number:";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(80, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(168, 24);
            this.visualExtender1.SetStyleSource(this.label1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Host);
            this.label1.TabIndex = 16;
            this.label1.Text = "Number:";
            // 
            // textBoxSetpointMaxTurn
            // 
            this.textBoxSetpointMaxTurn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSetpointMaxTurn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            caption2.Description = "";
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionControlStyle7.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.FocusStyle = captionControlStyle7;
            captionStyle2.HoverStyle = captionControlStyle8;
            caption2.Style = captionStyle2;
            caption2.Text = "Caption";
            caption2.Underline = false;
            caption2.VisibleCaption = false;
            caption2.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxSetpointMaxTurn, caption2);
            this.textBoxSetpointMaxTurn.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            hyperlink2.Style = hyperlinkStyle2;
            hyperlink2.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxSetpointMaxTurn, hyperlink2);
            this.textBoxSetpointMaxTurn.Location = new System.Drawing.Point(80, 208);
            this.textBoxSetpointMaxTurn.Name = "textBoxSetpointMaxTurn";
            requiredSign2.Style = requiredSignStyle2;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxSetpointMaxTurn, requiredSign2);
            shadow2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.textBoxSetpointMaxTurn, shadow2);
            this.textBoxSetpointMaxTurn.Size = new System.Drawing.Size(272, 29);
            this.visualExtender1.SetStyleSource(this.textBoxSetpointMaxTurn, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Self);
            this.textBoxSetpointMaxTurn.TabIndex = 4;
            this.textBoxSetpointMaxTurn.TextChanged += new System.EventHandler(this.textBoxNumber_TextChanged);
            // 
            // textBoxAxlePosition
            // 
            this.textBoxAxlePosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAxlePosition.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            caption3.Description = "";
            captionStyle3.DefaultStyle = captionControlStyle9;
            captionStyle3.DisabledStyle = captionControlStyle10;
            captionControlStyle11.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle3.FocusStyle = captionControlStyle11;
            captionStyle3.HoverStyle = captionControlStyle12;
            caption3.Style = captionStyle3;
            caption3.Text = "Caption";
            caption3.Underline = false;
            caption3.VisibleCaption = false;
            caption3.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxAxlePosition, caption3);
            this.textBoxAxlePosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            hyperlink3.Style = hyperlinkStyle3;
            hyperlink3.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxAxlePosition, hyperlink3);
            this.textBoxAxlePosition.Location = new System.Drawing.Point(80, 152);
            this.textBoxAxlePosition.Name = "textBoxAxlePosition";
            requiredSign3.Style = requiredSignStyle3;
            requiredSign3.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxAxlePosition, requiredSign3);
            shadow3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.textBoxAxlePosition, shadow3);
            this.textBoxAxlePosition.Size = new System.Drawing.Size(272, 29);
            this.visualExtender1.SetStyleSource(this.textBoxAxlePosition, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Self);
            this.textBoxAxlePosition.TabIndex = 3;
            this.textBoxAxlePosition.TextChanged += new System.EventHandler(this.textBoxNumber_TextChanged);
            // 
            // textBoxChasissisNumber
            // 
            this.textBoxChasissisNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxChasissisNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            caption4.Description = "";
            captionStyle4.DefaultStyle = captionControlStyle13;
            captionStyle4.DisabledStyle = captionControlStyle14;
            captionControlStyle15.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.FocusStyle = captionControlStyle15;
            captionStyle4.HoverStyle = captionControlStyle16;
            caption4.Style = captionStyle4;
            caption4.Text = "Caption";
            caption4.Underline = false;
            caption4.VisibleCaption = false;
            caption4.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxChasissisNumber, caption4);
            this.textBoxChasissisNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            hyperlink4.Style = hyperlinkStyle4;
            hyperlink4.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxChasissisNumber, hyperlink4);
            this.textBoxChasissisNumber.Location = new System.Drawing.Point(80, 96);
            this.textBoxChasissisNumber.Name = "textBoxChasissisNumber";
            requiredSign4.Style = requiredSignStyle4;
            requiredSign4.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxChasissisNumber, requiredSign4);
            shadow4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow4.Visible = true;
            this.visualExtender1.SetShadow(this.textBoxChasissisNumber, shadow4);
            this.textBoxChasissisNumber.Size = new System.Drawing.Size(272, 29);
            this.visualExtender1.SetStyleSource(this.textBoxChasissisNumber, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Self);
            this.textBoxChasissisNumber.TabIndex = 2;
            this.textBoxChasissisNumber.TextChanged += new System.EventHandler(this.textBoxNumber_TextChanged);
            // 
            // textBoxNumber
            // 
            this.textBoxNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            caption5.Description = "";
            captionStyle5.DefaultStyle = captionControlStyle17;
            captionStyle5.DisabledStyle = captionControlStyle18;
            captionControlStyle19.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle5.FocusStyle = captionControlStyle19;
            captionStyle5.HoverStyle = captionControlStyle20;
            caption5.Style = captionStyle5;
            caption5.Text = "Caption";
            caption5.Underline = false;
            caption5.VisibleCaption = false;
            caption5.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxNumber, caption5);
            this.textBoxNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            hyperlink5.Style = hyperlinkStyle5;
            hyperlink5.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxNumber, hyperlink5);
            this.textBoxNumber.Location = new System.Drawing.Point(80, 40);
            this.textBoxNumber.Name = "textBoxNumber";
            requiredSign5.Style = requiredSignStyle5;
            requiredSign5.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxNumber, requiredSign5);
            shadow5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow5.Visible = true;
            this.visualExtender1.SetShadow(this.textBoxNumber, shadow5);
            this.textBoxNumber.Size = new System.Drawing.Size(272, 29);
            this.visualExtender1.SetStyleSource(this.textBoxNumber, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Self);
            this.textBoxNumber.TabIndex = 1;
            this.textBoxNumber.TextChanged += new System.EventHandler(this.textBoxNumber_TextChanged);
            // 
            // visualExtender1
            // 
            backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle1.ImageStyle = imageStyle1;
            watermarkStyle1.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle1.WatermarkStyle = watermarkStyle1;
            backgrounds1.Style = backgroundStyle1;
            backgrounds1.Visible = true;
            this.visualExtender1.Backgrounds = backgrounds1;
            captionStyle6.DefaultStyle = captionControlStyle21;
            captionStyle6.DisabledStyle = captionControlStyle22;
            captionStyle6.FocusStyle = captionControlStyle23;
            captionStyle6.HoverStyle = captionControlStyle24;
            captions1.Style = captionStyle6;
            captions1.VisibleCaption = true;
            captions1.VisibleShape = true;
            this.visualExtender1.Captions = captions1;
            this.visualExtender1.HostingForm = this;
            hyperlinks1.Style = hyperlinkStyle6;
            hyperlinks1.Visible = true;
            this.visualExtender1.Hyperlinks = hyperlinks1;
            requiredSigns1.Style = requiredSignStyle6;
            requiredSigns1.Visible = true;
            this.visualExtender1.RequiredSigns = requiredSigns1;
            shadow6.Visible = true;
            this.visualExtender1.Shadows = shadow6;
            theme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            theme1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
            this.visualExtender1.Theme = theme1;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Horizontal;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.Horizontal;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // ViewIxranoStart
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CaptionVisible = false;
            this.Controls.Add(this.panel1);
            this.DrawRectangle = false;
            this.Name = "ViewIxranoStart";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(779, 505);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Host);
            this.Load += new System.EventHandler(this.ViewStartButtons_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Background

        /// <summary>
        /// A missing or null folder path simply leaves the list with the embedded default alone.
        /// </summary>
        private void LoadBackgroundImages()
        {
            if (_backgroundImagesPath != null)
            {
                if (Directory.Exists(_backgroundImagesPath))
                {
                    // Folder errors, such as access denied, leave only the default image.
                    try
                    {
                        LoadImagesFromFolder();
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void ClearBackgroundImages()
        {
            // The index is reset together with the list so it never points past the end.
            _currentImageIndex = 0;
            _backgroundImages.Clear();
        }

        private void LoadDefaultBackgroundImages()
        {
            // Adds the embedded PNG from the assembly resources; being called first puts it at
            // index 0.
            _backgroundImages.Add(new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.Desktop.homebase_start_1.png")));
        }

        private void LoadImagesFromFolder()
        {
            DirectoryInfo di = new DirectoryInfo(_backgroundImagesPath);

            foreach (string extention in _imageExtentions)
            {
                // Files are grouped by extension in the order of _imageExtentions, and that order
                // decides the rotation order.
                foreach (FileInfo fi in di.GetFiles(extention))
                {
                    try
                    {
                        // Image.FromFile keeps the file locked until the image is disposed in
                        // Dispose.
                        Image image = Image.FromFile(fi.FullName);
                        // A file that cannot be decoded is skipped without stopping the scan of
                        // the rest.
                        _backgroundImages.Add(image);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Draws the current image stretched over the whole client area instead of filling it with
        /// the back colour.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // While the timer runs, the rotating index is used. When it is stopped, the first
            // image is shown instead, so a stale index is never read then.
            if (_backgroundChangeTimer.Enabled)
            {
                e.Graphics.DrawImage((Image)_backgroundImages[_currentImageIndex], this.ClientRectangle);
            }
            else if (_backgroundImages.Count > 0)
            {
                // The first entry is the bundled default when it loaded, since it is added before
                // any folder images.
                e.Graphics.DrawImage((Image)_backgroundImages[0], this.ClientRectangle);
            }
            else
            {
                base.OnPaintBackground(e);
            }
        }

        void _backgroundChangeTimer_Tick(object sender, EventArgs e)
        {
            // Wraps back to the first image after the last. For example, with 3 images the index
            // runs 0, 1, 2, 0.
            _currentImageIndex = (_currentImageIndex + 1) % _backgroundImages.Count;
            // Forces a repaint, so OnPaintBackground draws the new index.
            this.Invalidate();
        }
        #endregion
        #region Event Handler
        /// <summary>
        /// Runs each time the view loads, and gives every visit fresh, empty fields.
        /// </summary>
        private void ViewStartButtons_Load(object sender, EventArgs e)
        {
            // The Start button's action comes from this command binding, which is why
            // buttonStart_Click is empty.
            ButtonCommander.Connect(buttonStart, _orderSubject.CmdMgr.CommandIxranoStart);

            _backgroundChangeTimer.Enabled = true;
            // Taken from the order subject when the view loads, replacing the initial Connecting
            // value.
            _currentVehicleIndex = Convert.ToInt32(_orderSubject.SelectedVehicleType);

            // Clearing the boxes also raises TextChanged, and the order info is then reset
            // explicitly as well.
            ClearTextFields();
            // Focus starts on the first field so the first scan lands in Number.
            textBoxNumber.Focus();
		}

        /// <summary>
        /// Nothing to load or save: every text change is written to IxranoOrderInfo immediately.
        /// </summary>
        protected override void LoadData()
        {
        }

        public override void SaveData()
        {
        }

        public override void CancelCurrentEdit()
        {
        }

        /// <summary>
        /// Called when leaving the view.
        /// </summary>
        public override void EndCurrentEdit()
        {
            // Stops rotation when leaving the view, and the paint then falls back to the first
            // image.
            _backgroundChangeTimer.Enabled = false;
        }
        #endregion

        #region Eventhanterare

        private void buttonQuickStart_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Typed and scanned text both arrive here, since ParseData sets Text on the UI thread and
        /// that raises this event.
        /// </summary>
        private void textBoxNumber_TextChanged(object sender, EventArgs e)
        {
            // One handler serves all four boxes, and the sender decides which order field is
            // updated. Each keystroke or scan writes the whole text through.
            if (sender is TextBox)
            {
                TextBox textBox = sender as TextBox;

                if (textBox == textBoxNumber)
                {
                    _orderSubject.IxranoOrderInfo.Number = textBox.Text;
                }
                else if (textBox == textBoxChasissisNumber)
                {
                    _orderSubject.IxranoOrderInfo.ChassisNumber = textBox.Text;
                }
                else if (textBox == textBoxAxlePosition)
                {
                    _orderSubject.IxranoOrderInfo.AxlePosition = textBox.Text;
                }
                else if (textBox == textBoxSetpointMaxTurn)
                {
                    _orderSubject.IxranoOrderInfo.SetpointMaxTurn = textBox.Text;
                }
            }
        }

        private void ClearTextFields()
        {
            textBoxNumber.Text = String.Empty;
            textBoxChasissisNumber.Text = String.Empty;
            textBoxAxlePosition.Text = String.Empty;
            textBoxSetpointMaxTurn.Text = String.Empty;

            // Needed because assigning an empty string to a box that is already empty raises no
            // TextChanged, so the order field would keep a stale value.
            _orderSubject.IxranoOrderInfo.Number = String.Empty;
            _orderSubject.IxranoOrderInfo.ChassisNumber = String.Empty;
            _orderSubject.IxranoOrderInfo.AxlePosition = String.Empty;
            _orderSubject.IxranoOrderInfo.SetpointMaxTurn = String.Empty;
        }

        #endregion

        #region Properties

        public override bool Changed
        {
            get
            {
                // Always reports unchanged, so leaving this view never prompts to save.
                return false;
            }
        }

        #endregion

        private void buttonStart_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Left empty; the click is handled by the command bound in ViewStartButtons_Load.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on a thread-pool thread each time a one-byte read completes.
        /// </summary>
        private void OnReadComplete(IAsyncResult ar)
        {
			try
			{
				// Reads one byte per call because the receive buffer is one byte long. A zero
				// count appends nothing but still re-arms the read.
				if (_stream.EndRead(ar) > 0)
				{
					// Convert.ToChar maps the byte value directly to a char; for example, bytes
					// 'A', 'B', 10 build "AB\n".
					_stringBuilder.Append(Convert.ToChar(_reciveBuffer[0]));

					// A line feed ends one scanned entry, so the text collected so far is handed
					// to ParseData.
					if (_reciveBuffer[0] == 10) // Indikerar en "inläsning" är avslutat
					{
						ParseData();
					}
				}
			}
			catch
			{
				// Any failure in EndRead or parsing, including the stream closing during Dispose,
				// stops the read loop for good. Nothing restarts it.
				_isStarted = false;
			}
			// Re-arming here keeps exactly one read outstanding at a time. Clearing _isStarted in
			// Dispose lets the loop end after the current byte.
			if(_isStarted == true)
			{
				// Issued after the catch, so a zero-byte read still queues the next one.
				_stream.BeginRead(_reciveBuffer, 0, _reciveBuffer.Length, _asyncCallbackRead, null);
			}
		}

		/// <summary>
		/// Called only from OnReadComplete, on the reading thread.
		/// </summary>
		private void ParseData()
		{
			if(_stringBuilder != null)
			{
				if (_stringBuilder.Length > 0)
				{
					string input = _stringBuilder.ToString();
					// The line feed that ended the read stays in the builder, so it is stripped
					// here along with any carriage return before the text reaches the field.
					input = input.TrimEnd('\r', '\n');

                    // The read callback runs on a thread-pool thread, and the Win32 focus and the
                    // text box must be touched on the UI thread, so the lookup is marshalled with
                    // Invoke. This blocks the read loop until the UI thread answers.
                    Control c = (Control)this.Invoke(new GetFocusedControlDelegate(this.GetFocusedControl));
                    
                    // Only a focused TextBox receives the scan; a line that arrives while the
                    // Start button or nothing has focus is dropped. The buffer is still reset
                    // below.
                    if (c is TextBox)
                    {
                        // Example: "1234\r\n" becomes "1234" and replaces the whole text of the
                        // focused box, which TextChanged then stores in the matching order field.
                        this.Invoke((MethodInvoker)delegate { ((TextBox)c).Text = input; });
                    }
                    
                    _stringBuilder = null;
                    // A fresh builder starts the next line empty.
                    _stringBuilder = new StringBuilder();
				}
			}
		}

        /// <summary>
        /// Must run on the UI thread, because GetFocus only reports focus for windows of the
        /// calling thread's message queue.
        /// </summary>
        public Control GetFocusedControl()
        {
            Control focusedControl = null;
            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            // GetFocus returns zero when the focused window belongs to another thread or nothing
            // has focus.
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }

        /// <summary>
        /// Completes an asynchronous write whose callback is _asyncCallbackWrite.
        /// </summary>
        private void OnWriteComplete(IAsyncResult ar)
        {
            _stream.EndWrite(ar);
        }

        /// <summary>
        /// Win32 user32 import used by GetFocusedControl to read the native focus handle.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetFocus")]
        static extern IntPtr GetFocus();
    }
}
