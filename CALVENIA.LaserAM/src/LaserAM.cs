/*
 * Hosts a vehicle axle laser-measurement workflow as a plug-in user control with a top bar, a
 * bottom button bar and a central panel that shows one step control at a time. Setting Active true
 * builds a Controller from the host, subscribes to its events and opens the view-data step. Each
 * button loads a step control into panelContainer and sets Mode, whose setter resets the bars and
 * then shows the buttons that mode and the controller's measured data allow. Step controls that
 * support paging are pushed onto the controller's navigation stack and driven by the Next and
 * Previous buttons. Before leaving a step, AbortMeasurement saves finished work or asks whether to
 * drop unfinished measurement, and serial text from the controller can move and click a
 * highlighted button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using CALVENIA.HomeBase.Interfaces;
using System.Drawing;

namespace CALVENIA.LaserAM
{
	/// <summary>
	/// Implements several host interfaces at once, and most of them return this same instance, so
	/// the control is its own graphic, view and plug-in control.
	/// </summary>
	public class LaserAM : System.Windows.Forms.UserControl, IPluginClient, ILicensedPlugin, IPluginHomeBase, CALVENIA.Interfaces.IPlugin, IPluginGraphics, IPluginView
	{
		/// <summary>
		/// Kept by the Host setter and handed to each new Controller on activation; the Host getter
		/// reads it back through the controller instead.
		/// </summary>
		private IPluginHost			_pluginHost;
		private bool				_isActivated;
		private Assembly			_Assembly;
		private System.Windows.Forms.Button btnAdjust;
		private System.Windows.Forms.Panel panelBottom;
		/// <summary>
		/// Replaced by a new instance on each activation, and nearly every handler dereferences it,
		/// so those handlers need Active to have been set true first.
		/// </summary>
		private Controller controller;
		private System.Windows.Forms.Button btnMeasure;
		private System.Windows.Forms.Panel panelContainer;
		private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnMoreAngles;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Button btnRunOutInstru;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Button btnViewData;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.Button buttonAdjustTwinsteer;
		private System.Windows.Forms.Button buttonTwinsteer;
		/// <summary>
		/// Holds the Mode that was current when the axle-distance step opened, so its closing
		/// handler can return to Adjust or Twinsteer and pick the next step.
		/// </summary>
		private LaserAMMode previousMode;
		/// <summary>
		/// References to the step controls currently or recently shown; AbortMeasurement and
		/// btnViewData_Click use them to save, and ClearFormVariables drops them all.
		/// </summary>
		private LaserAMMoreAngles moreAngles;
		private LaserAMTwinsteer amTwinsteer;
		private LaserAMTwinsteerAdjust amTwinsteerAdjust;
		private LaserAMSteeringBox amSteeringBox;
		private LaserAMTwinsteerWithoutPlay amTwinsteerWithoutPlay;
		private LaserAMTwinsteerAdjustWithoutPlay amTwinsteerAdjustWithoutPlay;
		private System.Windows.Forms.RadioButton radioButtonAfterAdjustment;
		private System.Windows.Forms.RadioButton radioButtonMeasure;
		private System.Windows.Forms.Button buttonSteeringBox;
		private System.Windows.Forms.Button buttonPrevious;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Button buttonChangeDistance;
		private System.Windows.Forms.Button buttonBluetooth;
		/// <summary>
		/// Holds exactly the one criteria object built in the constructor; Licenses copies it into
		/// an array.
		/// </summary>
		private ArrayList _licensList = new ArrayList();
		private LicenseCriteria _licensCriteria = new LicenseCriteria();
		private ArrayList _tireList = new ArrayList();
		/// <summary>
		/// One ToolTip per button; SetToolTips and SwitchAdjustImg overwrite their texts as the
		/// mode changes.
		/// </summary>
		private ToolTip toolTipButtonMeasure = new ToolTip();
		private ToolTip toolTipButtonViewData = new ToolTip();
		private ToolTip toolTipButtonAdjust = new ToolTip();
		private ToolTip toolTipButtonMoreAngles = new ToolTip();
		private ToolTip toolTipButtonExitAM = new ToolTip();
		private ToolTip toolTipButtonRunout = new ToolTip();
		private ToolTip toolTipButtonTwinsteer = new ToolTip();
		private ToolTip toolTipButtonTwinsteerAdjust = new ToolTip();
		private ToolTip toolTipButtonSteeringBox = new ToolTip();
		private ToolTip toolTipButtonChangeDistance = new ToolTip();

		public LaserAM()
		{
			InitializeComponent();
			// The name is set again after InitializeComponent, and both IPluginHomeBase.Name and
			// IPluginView.SystemType return this value.
			this.Name = "LaserAM";
			Version number = Assembly.GetExecutingAssembly().GetName().Version;
			_licensCriteria.ProductName = "HomeBase";
			_licensCriteria.ProductVersion = number.Major.ToString() + "." + number.Minor.ToString();
			_licensCriteria.ProductIdentifier = "LaserAM";
			_licensCriteria.MachineIdPrefix = "ja-";
			_licensCriteria.TrialLength = 30;
			_licensCriteria.PrenumerationMaxLength = -1;
			_licensCriteria.IntroNewRegistration = "Please register the CALVENIA LaserAM plugin.";
			_licensCriteria.IntroLockUpCode = "Please unlock the CALVENIA LaserAM plugin.";
			_licensCriteria.RegistrationFile = "";
			_licensCriteria.RegURL = "http://registration.example/vision/kc/register.jsp?producttype=LaserAM&bitval=8192&";
			_licensCriteria.Caption = "CALVENIA Laser AM";
			// MainFunctionality is an expression-bodied property with no instance state, so it can
			// be read here before activation.
			_licensCriteria.UnlocksFunctionality = MainFunctionality;
			// The list and GetLicenseCriteria share this same object, so changes to it through
			// either are seen by both.
			_licensList.Add(_licensCriteria);

			_Assembly = Assembly.GetExecutingAssembly();
		}

		/// <summary>
		/// Scans controller.SerialData for the tokens DO, RIGHT and LEFT, in that order, and
		/// handles each one found. Actions go through Invoke so they run on the control's UI
		/// thread. Each handled token is cut out of both the local copy and controller.SerialData
		/// so it is not handled again on the next event. For "xDOy" a match is found at index 1 and
		/// the data becomes "xy".
		/// </summary>
		private void controller_DataReceived(object sender, EventArgs e)
		{
			string data = controller.SerialData;
			// Every token is at least two characters long, so empty or one-character data is left
			// untouched.
			if (data.Length > 1)
			{
				if (data.Contains("DO"))
				{
                    // data.Length is read again on every pass, so the bound shrinks after each
                    // Remove, while i keeps counting from where it was.
                    for (int i = 0; i < data.Length - 1; i++)
                    {
                        if (data.Substring(i).StartsWith("DO"))
                        {
                            // With nothing highlighted yet, the token is still removed but no
                            // button is clicked.
                            if (buttonFocused != null)
                            {
                            // PerformClick raises the button's Click handler, so a remote DO
                            // follows the same path as a user's click.
                            Invoke(new MethodInvoker(() => buttonFocused.PerformClick()));
                            }
                            controller.SerialData = data = data.Remove(i, 2);
                        }
                    }
				}
				if (data.Contains("RIGHT"))
				{
					for (int i = 0; i < data.Length - 1; i++)
					{
						if (data.Substring(i).StartsWith("RIGHT"))
						{
							Invoke(new MethodInvoker(() => NextFocus()));
							controller.SerialData = data = data.Remove(i, 5);
						}
					}
				}

				if (data.Contains("LEFT"))
				{
					for (int i = 0; i < data.Length - 1; i++)
					{
						if (data.Substring(i).StartsWith("LEFT"))
						{
							Invoke(new MethodInvoker(() => PrevFocus()));
							controller.SerialData = data = data.Remove(i, 4);
						}
					}
				}
			}
		}
		/// <summary>
		/// Moves the serial highlight forward through Measure, Adjust, run-out and more angles, and
		/// acts only in ViewData mode. The highlighted button is marked with Aqua and the one left
		/// behind gets OldLace back, which is the designer's default back colour. At the last
		/// button no branch matches, so the highlight stays there.
		/// </summary>
		private void NextFocus()
		{
			if (Mode == LaserAMMode.ViewData)
			{
				if (buttonFocused == null)
				{
					buttonFocused = btnMeasure;
					btnMeasure.BackColor = Color.Aqua;
					btnMeasure.Focus();
				}
				else if (buttonFocused == btnMeasure)
				{
					buttonFocused.BackColor = Color.OldLace;
					buttonFocused = btnAdjust;
					buttonFocused.BackColor = Color.Aqua;
					btnAdjust.Focus();
				}
				else if (buttonFocused == btnAdjust)
				{
					buttonFocused.BackColor = Color.OldLace;
					buttonFocused = btnRunOutInstru;
					buttonFocused.BackColor = Color.Aqua;
					btnRunOutInstru.Focus();
				}
				else if (buttonFocused == btnRunOutInstru)
				{
					buttonFocused.BackColor = Color.OldLace;
					buttonFocused = btnMoreAngles;
					buttonFocused.BackColor = Color.Aqua;
					btnMoreAngles.Focus();
				}
			}
		}
		/// <summary>
		/// Mirror of NextFocus: steps back from more angles to Measure and stays on Measure. With
		/// nothing highlighted, either direction starts at Measure.
		/// </summary>
		private void PrevFocus()
		{
			if (Mode == LaserAMMode.ViewData)
			{
				if (buttonFocused == null)
				{
					buttonFocused = btnMeasure;
					buttonFocused.BackColor = Color.Aqua;
					btnMeasure.Focus();
				}
				else if (buttonFocused == btnMoreAngles)
				{
					buttonFocused.BackColor = Color.OldLace;
					buttonFocused = btnRunOutInstru;
					buttonFocused.BackColor = Color.Aqua;
					btnRunOutInstru.Focus();
				}
				else if (buttonFocused == btnRunOutInstru)
				{
					buttonFocused.BackColor = Color.OldLace;
					buttonFocused = btnAdjust;
					buttonFocused.BackColor = Color.Aqua;
					btnAdjust.Focus();
				}
				else if (buttonFocused == btnAdjust)
				{
					buttonFocused.BackColor = Color.OldLace;
					buttonFocused = btnMeasure;
					buttonFocused.BackColor = Color.Aqua;
					btnMeasure.Focus();
				}
			}
		}
		#region Component Designer generated code
		/// <summary>
		/// Designer-built layout: the top bar, a 800x500 content panel and the bottom bar, on an
		/// 800x625 control. btnViewData and btnMeasure share one position, as do radioButtonMeasure
		/// and buttonChangeDistance, and the Mode setter decides which of each pair is visible. The
		/// measure radio is wired to its Click event, while the after-adjustment radio is wired to
		/// CheckedChanged. The Bluetooth button starts hidden.
		/// </summary>
		private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LaserAM));
			this.panelBottom = new System.Windows.Forms.Panel();
			this.buttonPrevious = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonSteeringBox = new System.Windows.Forms.Button();
			this.btnRunOutInstru = new System.Windows.Forms.Button();
			this.buttonTwinsteer = new System.Windows.Forms.Button();
			this.buttonAdjustTwinsteer = new System.Windows.Forms.Button();
			this.btnViewData = new System.Windows.Forms.Button();
			this.btnMoreAngles = new System.Windows.Forms.Button();
			this.btnMeasure = new System.Windows.Forms.Button();
			this.btnAdjust = new System.Windows.Forms.Button();
			this.panelContainer = new System.Windows.Forms.Panel();
			this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
			this.panelTop = new System.Windows.Forms.Panel();
			this.buttonBluetooth = new System.Windows.Forms.Button();
			this.buttonChangeDistance = new System.Windows.Forms.Button();
			this.radioButtonMeasure = new System.Windows.Forms.RadioButton();
			this.radioButtonAfterAdjustment = new System.Windows.Forms.RadioButton();
			this.buttonExit = new System.Windows.Forms.Button();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.panelBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBottom
			// 
			this.panelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
			this.panelBottom.Controls.Add(this.buttonPrevious);
			this.panelBottom.Controls.Add(this.buttonNext);
			this.panelBottom.Controls.Add(this.buttonSteeringBox);
			this.panelBottom.Controls.Add(this.btnRunOutInstru);
			this.panelBottom.Controls.Add(this.buttonTwinsteer);
			this.panelBottom.Controls.Add(this.buttonAdjustTwinsteer);
			this.panelBottom.Controls.Add(this.btnViewData);
			this.panelBottom.Controls.Add(this.btnMoreAngles);
			this.panelBottom.Controls.Add(this.btnMeasure);
			this.panelBottom.Controls.Add(this.btnAdjust);
			this.panelBottom.Location = new System.Drawing.Point(0, 570);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(800, 55);
			this.visualExtender1.SetStyleSource(this.panelBottom, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.panelBottom.TabIndex = 95;
			// 
			// buttonPrevious
			// 
			this.buttonPrevious.BackColor = System.Drawing.Color.OldLace;
			this.buttonPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonPrevious.ForeColor = System.Drawing.Color.Red;
			this.buttonPrevious.Image = global::CALVENIA.LaserAM.Properties.Resources.nav_left_green;
			this.buttonPrevious.Location = new System.Drawing.Point(633, 4);
			this.buttonPrevious.Name = "buttonPrevious";
			this.visualExtender1.GetShadow(this.buttonPrevious).Visible = true;
			this.buttonPrevious.Size = new System.Drawing.Size(78, 45);
			this.visualExtender1.SetStyleSource(this.buttonPrevious, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.buttonPrevious.TabIndex = 87;
			this.buttonPrevious.UseVisualStyleBackColor = false;
			this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.BackColor = System.Drawing.Color.OldLace;
			this.buttonNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonNext.ForeColor = System.Drawing.Color.Red;
			this.buttonNext.Image = global::CALVENIA.LaserAM.Properties.Resources.nav_right_green;
			this.buttonNext.Location = new System.Drawing.Point(717, 4);
			this.buttonNext.Name = "buttonNext";
			this.visualExtender1.GetShadow(this.buttonNext).Visible = true;
			this.buttonNext.Size = new System.Drawing.Size(78, 45);
			this.visualExtender1.SetStyleSource(this.buttonNext, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.buttonNext.TabIndex = 86;
			this.buttonNext.UseVisualStyleBackColor = false;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonSteeringBox
			// 
			this.buttonSteeringBox.BackColor = System.Drawing.Color.OldLace;
			this.buttonSteeringBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSteeringBox.ForeColor = System.Drawing.Color.Red;
			this.buttonSteeringBox.Image = ((System.Drawing.Image)(resources.GetObject("buttonSteeringBox.Image")));
			this.buttonSteeringBox.Location = new System.Drawing.Point(518, 4);
			this.buttonSteeringBox.Name = "buttonSteeringBox";
			this.visualExtender1.GetShadow(this.buttonSteeringBox).Visible = true;
			this.buttonSteeringBox.Size = new System.Drawing.Size(78, 45);
			this.visualExtender1.SetStyleSource(this.buttonSteeringBox, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.buttonSteeringBox.TabIndex = 85;
			this.buttonSteeringBox.UseVisualStyleBackColor = false;
			this.buttonSteeringBox.Click += new System.EventHandler(this.buttonSteeringBox_Click);
			// 
			// btnRunOutInstru
			// 
			this.btnRunOutInstru.BackColor = System.Drawing.Color.OldLace;
			this.btnRunOutInstru.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRunOutInstru.ForeColor = System.Drawing.Color.Red;
			this.btnRunOutInstru.Image = ((System.Drawing.Image)(resources.GetObject("btnRunOutInstru.Image")));
			this.btnRunOutInstru.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnRunOutInstru.Location = new System.Drawing.Point(602, 4);
			this.btnRunOutInstru.Name = "btnRunOutInstru";
			this.visualExtender1.GetShadow(this.btnRunOutInstru).Visible = true;
			this.btnRunOutInstru.Size = new System.Drawing.Size(62, 45);
			this.visualExtender1.SetStyleSource(this.btnRunOutInstru, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.btnRunOutInstru.TabIndex = 0;
			this.btnRunOutInstru.UseVisualStyleBackColor = false;
			this.btnRunOutInstru.Click += new System.EventHandler(this.btnInstru_Click);
			// 
			// buttonTwinsteer
			// 
			this.buttonTwinsteer.BackColor = System.Drawing.Color.OldLace;
			this.buttonTwinsteer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonTwinsteer.ForeColor = System.Drawing.Color.Red;
			this.buttonTwinsteer.Image = global::CALVENIA.LaserAM.Properties.Resources.steering_twinsteer;
			this.buttonTwinsteer.Location = new System.Drawing.Point(282, 4);
			this.buttonTwinsteer.Name = "buttonTwinsteer";
			this.visualExtender1.GetShadow(this.buttonTwinsteer).Visible = true;
			this.buttonTwinsteer.Size = new System.Drawing.Size(90, 45);
			this.visualExtender1.SetStyleSource(this.buttonTwinsteer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.buttonTwinsteer.TabIndex = 84;
			this.buttonTwinsteer.UseVisualStyleBackColor = false;
			this.buttonTwinsteer.Click += new System.EventHandler(this.buttonTwinsteer_Click);
			// 
			// buttonAdjustTwinsteer
			// 
			this.buttonAdjustTwinsteer.BackColor = System.Drawing.Color.OldLace;
			this.buttonAdjustTwinsteer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAdjustTwinsteer.ForeColor = System.Drawing.Color.Red;
			this.buttonAdjustTwinsteer.Image = global::CALVENIA.LaserAM.Properties.Resources.steering_twinsteer_adjust;
			this.buttonAdjustTwinsteer.Location = new System.Drawing.Point(406, 4);
			this.buttonAdjustTwinsteer.Name = "buttonAdjustTwinsteer";
			this.visualExtender1.GetShadow(this.buttonAdjustTwinsteer).Visible = true;
			this.buttonAdjustTwinsteer.Size = new System.Drawing.Size(136, 45);
			this.visualExtender1.SetStyleSource(this.buttonAdjustTwinsteer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.buttonAdjustTwinsteer.TabIndex = 83;
			this.buttonAdjustTwinsteer.UseVisualStyleBackColor = false;
			this.buttonAdjustTwinsteer.Click += new System.EventHandler(this.buttonAdjustTwinsteer_Click);
			// 
			// btnViewData
			// 
			this.btnViewData.BackColor = System.Drawing.Color.OldLace;
			this.btnViewData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnViewData.Font = new System.Drawing.Font("Microsoft Sans Serif", 17.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnViewData.ForeColor = System.Drawing.Color.Red;
			this.btnViewData.Image = global::CALVENIA.LaserAM.Properties.Resources.SaveAndExit;
			this.btnViewData.Location = new System.Drawing.Point(7, 4);
			this.btnViewData.Name = "btnViewData";
			this.visualExtender1.GetShadow(this.btnViewData).Visible = true;
			this.btnViewData.Size = new System.Drawing.Size(105, 45);
			this.visualExtender1.SetStyleSource(this.btnViewData, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.btnViewData.TabIndex = 81;
			this.btnViewData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnViewData.UseVisualStyleBackColor = false;
			this.btnViewData.Click += new System.EventHandler(this.btnViewData_Click);
			// 
			// btnMoreAngles
			// 
			this.btnMoreAngles.BackColor = System.Drawing.Color.OldLace;
			this.btnMoreAngles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMoreAngles.Font = new System.Drawing.Font("Microsoft Sans Serif", 17.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMoreAngles.ForeColor = System.Drawing.Color.Red;
			this.btnMoreAngles.Image = global::CALVENIA.LaserAM.Properties.Resources.moreangles;
			this.btnMoreAngles.Location = new System.Drawing.Point(670, 4);
			this.btnMoreAngles.Name = "btnMoreAngles";
			this.visualExtender1.GetShadow(this.btnMoreAngles).Visible = true;
			this.btnMoreAngles.Size = new System.Drawing.Size(125, 45);
			this.visualExtender1.SetStyleSource(this.btnMoreAngles, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.btnMoreAngles.TabIndex = 80;
			this.btnMoreAngles.UseVisualStyleBackColor = false;
			this.btnMoreAngles.Click += new System.EventHandler(this.btnMoreAngles_Click);
			// 
			// btnMeasure
			// 
			this.btnMeasure.BackColor = System.Drawing.Color.OldLace;
			this.btnMeasure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 17.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMeasure.ForeColor = System.Drawing.Color.Red;
			this.btnMeasure.Image = global::CALVENIA.LaserAM.Properties.Resources.tape_measure;
			this.btnMeasure.Location = new System.Drawing.Point(7, 4);
			this.btnMeasure.Name = "btnMeasure";
			this.visualExtender1.GetShadow(this.btnMeasure).Visible = true;
			this.btnMeasure.Size = new System.Drawing.Size(105, 45);
			this.visualExtender1.SetStyleSource(this.btnMeasure, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.btnMeasure.TabIndex = 77;
			this.btnMeasure.UseVisualStyleBackColor = false;
			this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
			// 
			// btnAdjust
			// 
			this.btnAdjust.BackColor = System.Drawing.Color.OldLace;
			this.btnAdjust.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 17.75F, System.Drawing.FontStyle.Bold);
			this.btnAdjust.ForeColor = System.Drawing.Color.Red;
			this.btnAdjust.Image = ((System.Drawing.Image)(resources.GetObject("btnAdjust.Image")));
			this.btnAdjust.Location = new System.Drawing.Point(143, 4);
			this.btnAdjust.Name = "btnAdjust";
			this.visualExtender1.GetShadow(this.btnAdjust).Visible = true;
			this.btnAdjust.Size = new System.Drawing.Size(106, 45);
			this.visualExtender1.SetStyleSource(this.btnAdjust, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.btnAdjust.TabIndex = 76;
			this.btnAdjust.UseVisualStyleBackColor = false;
			this.btnAdjust.Click += new System.EventHandler(this.btnAdjust_Click);
			// 
			// panelContainer
			// 
			this.panelContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
			this.panelContainer.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panelContainer.Location = new System.Drawing.Point(0, 71);
			this.panelContainer.Name = "panelContainer";
			this.panelContainer.Size = new System.Drawing.Size(800, 500);
			this.visualExtender1.SetStyleSource(this.panelContainer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.panelContainer.TabIndex = 96;
			this.visualExtender1.Backgrounds.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
			this.visualExtender1.Backgrounds.Style.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
			this.visualExtender1.Backgrounds.Style.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
			this.visualExtender1.Backgrounds.Style.WatermarkStyle.Font = new System.Drawing.Font("Wingdings", 8.25F);
			this.visualExtender1.Backgrounds.Visible = true;
			this.visualExtender1.Captions.Style.DefaultStyle.Font = null;
			this.visualExtender1.Captions.Style.DefaultStyle.ForeColor = System.Drawing.Color.Empty;
			this.visualExtender1.Captions.Style.DisabledStyle.Font = null;
			this.visualExtender1.Captions.Style.DisabledStyle.ForeColor = System.Drawing.Color.Empty;
			this.visualExtender1.Captions.Style.FocusStyle.Font = null;
			this.visualExtender1.Captions.Style.FocusStyle.ForeColor = System.Drawing.Color.Empty;
			this.visualExtender1.Captions.Style.HoverStyle.Font = null;
			this.visualExtender1.Captions.Style.HoverStyle.ForeColor = System.Drawing.Color.Empty;
			this.visualExtender1.Captions.VisibleCaption = true;
			this.visualExtender1.Captions.VisibleShape = true;
			this.visualExtender1.HostingForm = this;
			this.visualExtender1.Hyperlinks.Style.LinkBackColor = System.Drawing.Color.Empty;
			this.visualExtender1.Hyperlinks.Style.LinkColor = System.Drawing.Color.Empty;
			this.visualExtender1.Hyperlinks.Style.VisitedLinkBackColor = System.Drawing.Color.Empty;
			this.visualExtender1.Hyperlinks.Style.VisitedLinkColor = System.Drawing.Color.Empty;
			this.visualExtender1.Hyperlinks.Visible = true;
			this.visualExtender1.RequiredSigns.Style.BackColor = System.Drawing.Color.Empty;
			this.visualExtender1.RequiredSigns.Style.ForeColor = System.Drawing.Color.Empty;
			this.visualExtender1.RequiredSigns.Visible = true;
			this.visualExtender1.Shadows.Visible = true;
			this.visualExtender1.Theme.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
			this.visualExtender1.Theme.Brightness = 0;
			this.visualExtender1.Theme.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.visualExtender1.Theme.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
			this.visualExtender1.Titles.Style.Alignment = System.Drawing.ContentAlignment.TopLeft;
			this.visualExtender1.Titles.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
			this.visualExtender1.Titles.Style.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
			this.visualExtender1.Titles.Style.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			this.visualExtender1.Titles.Style.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.visualExtender1.Titles.Style.TitleColor = System.Drawing.Color.White;
			this.visualExtender1.Titles.Style.TitleStrip.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
			this.visualExtender1.Titles.Style.TitleStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.visualExtender1.Titles.Style.TitleStrip.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.visualExtender1.Titles.Style.TitleStrip.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			this.visualExtender1.Titles.Style.TitleStrip.Size = 5;
			this.visualExtender1.Titles.Visible = true;
			// 
			// panelTop
			// 
			this.panelTop.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
			this.panelTop.Controls.Add(this.buttonBluetooth);
			this.panelTop.Controls.Add(this.buttonChangeDistance);
			this.panelTop.Controls.Add(this.radioButtonMeasure);
			this.panelTop.Controls.Add(this.radioButtonAfterAdjustment);
			this.panelTop.Controls.Add(this.buttonExit);
			this.panelTop.Location = new System.Drawing.Point(0, 17);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(800, 54);
			this.visualExtender1.SetStyleSource(this.panelTop, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.panelTop.TabIndex = 97;
			// 
			// buttonBluetooth
			// 
			this.buttonBluetooth.BackColor = System.Drawing.Color.OldLace;
			this.buttonBluetooth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonBluetooth.ForeColor = System.Drawing.Color.Red;
			this.buttonBluetooth.Image = global::CALVENIA.LaserAM.Properties.Resources.Bluetooth_48;
			this.buttonBluetooth.Location = new System.Drawing.Point(675, 3);
			this.buttonBluetooth.Name = "buttonBluetooth";
			this.visualExtender1.GetShadow(this.buttonBluetooth).Visible = true;
			this.buttonBluetooth.Size = new System.Drawing.Size(57, 45);
			this.visualExtender1.SetStyleSource(this.buttonBluetooth, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.buttonBluetooth.TabIndex = 6;
			this.buttonBluetooth.UseVisualStyleBackColor = false;
			this.buttonBluetooth.Visible = false;
			this.buttonBluetooth.Click += new System.EventHandler(this.buttonBluetooth_Click);
			// 
			// buttonChangeDistance
			// 
			this.buttonChangeDistance.BackColor = System.Drawing.Color.OldLace;
			this.buttonChangeDistance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonChangeDistance.ForeColor = System.Drawing.Color.Red;
			this.buttonChangeDistance.Image = global::CALVENIA.LaserAM.Properties.Resources.sort_up_down;
			this.buttonChangeDistance.Location = new System.Drawing.Point(7, 3);
			this.buttonChangeDistance.Name = "buttonChangeDistance";
			this.visualExtender1.GetShadow(this.buttonChangeDistance).Visible = true;
			this.buttonChangeDistance.Size = new System.Drawing.Size(57, 45);
			this.visualExtender1.SetStyleSource(this.buttonChangeDistance, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.buttonChangeDistance.TabIndex = 5;
			this.buttonChangeDistance.UseVisualStyleBackColor = false;
			this.buttonChangeDistance.Click += new System.EventHandler(this.buttonChangeDistance_Click);
			// 
			// radioButtonMeasure
			// 
			this.radioButtonMeasure.BackColor = System.Drawing.Color.OldLace;
			this.radioButtonMeasure.Checked = true;
			this.radioButtonMeasure.ForeColor = System.Drawing.Color.Red;
			this.radioButtonMeasure.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonMeasure.Image")));
			this.radioButtonMeasure.Location = new System.Drawing.Point(7, 3);
			this.radioButtonMeasure.Name = "radioButtonMeasure";
			this.radioButtonMeasure.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.visualExtender1.GetShadow(this.radioButtonMeasure).Visible = true;
			this.radioButtonMeasure.Size = new System.Drawing.Size(90, 45);
			this.visualExtender1.SetStyleSource(this.radioButtonMeasure, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.radioButtonMeasure.TabIndex = 4;
			this.radioButtonMeasure.TabStop = true;
			this.radioButtonMeasure.UseVisualStyleBackColor = false;
			this.radioButtonMeasure.Click += new System.EventHandler(this.radioButtonMeasure_CheckedChanged);
			this.radioButtonMeasure.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButtonMeasure_Paint);
			// 
			// radioButtonAfterAdjustment
			// 
			this.radioButtonAfterAdjustment.BackColor = System.Drawing.Color.OldLace;
			this.radioButtonAfterAdjustment.ForeColor = System.Drawing.Color.Red;
			this.radioButtonAfterAdjustment.Image = global::CALVENIA.LaserAM.Properties.Resources.ram_snedahjul_green;
			this.radioButtonAfterAdjustment.Location = new System.Drawing.Point(116, 3);
			this.radioButtonAfterAdjustment.Name = "radioButtonAfterAdjustment";
			this.radioButtonAfterAdjustment.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.visualExtender1.GetShadow(this.radioButtonAfterAdjustment).Visible = true;
			this.radioButtonAfterAdjustment.Size = new System.Drawing.Size(90, 45);
			this.visualExtender1.SetStyleSource(this.radioButtonAfterAdjustment, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.radioButtonAfterAdjustment.TabIndex = 3;
			this.radioButtonAfterAdjustment.UseVisualStyleBackColor = false;
			this.radioButtonAfterAdjustment.CheckedChanged += new System.EventHandler(this.radioButtonAfterAdjustment_CheckedChanged);
			this.radioButtonAfterAdjustment.Paint += new System.Windows.Forms.PaintEventHandler(this.radioButtonAfterAdjustment_Paint);
			// 
			// buttonExit
			// 
			this.buttonExit.BackColor = System.Drawing.Color.OldLace;
			this.buttonExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonExit.ForeColor = System.Drawing.Color.Red;
			this.buttonExit.Image = global::CALVENIA.LaserAM.Properties.Resources.delete;
			this.buttonExit.Location = new System.Drawing.Point(738, 3);
			this.buttonExit.Name = "buttonExit";
			this.visualExtender1.GetShadow(this.buttonExit).Visible = true;
			this.buttonExit.Size = new System.Drawing.Size(57, 45);
			this.visualExtender1.SetStyleSource(this.buttonExit, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.buttonExit.TabIndex = 1;
			this.buttonExit.UseVisualStyleBackColor = false;
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// LaserAM
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.panelContainer);
			this.Controls.Add(this.panelBottom);
			this.Margin = new System.Windows.Forms.Padding(3, 35, 3, 3);
			this.Name = "LaserAM";
			this.Size = new System.Drawing.Size(800, 625);
			this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.Load += new System.EventHandler(this.LaserAM_Load);
			this.panelBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The icon comes from resources; Image64 returns this same bitmap.
		/// </summary>
		public System.Drawing.Bitmap Image
		{
			get
			{
				return Properties.Resources.laserpointer;
			}
		}
		public IPluginGraphics Graphic
        {
			get 
			{
				return this;
			}
        }
		/// <summary>
		/// Activation order matters: the controller is populated (criteria, frame and axle, fields)
		/// before LoadPanel, because the Mode setter reached through LoadViewData reads the
		/// controller's current axle and measured data. Each true assignment creates a fresh
		/// Controller and subscribes to it. A false assignment detaches the frame and
		/// order-position handlers and has the controller unbind its own events.
		/// </summary>
		public bool Active
		{
			get { return _isActivated; }
			set
			{
				_isActivated = value;
				if (_isActivated)
				{
					controller = new Controller();
					controller.Host = _pluginHost;
					controller.PopulateCriteriaObjects();
					controller.SetFrameAndAxle();
					controller.FillFields();
					controller.frameOrAxleChanged += new FrameOrAxleChangedEventHandler(controller_frameOrAxleChanged);
					controller.orderDetailsPositionChanged += new OrderDetailsPositionChangedEventHandler(controller_orderDetailsPositionChanged);
					controller.DataReceived += new EventHandler(controller_DataReceived);
					LoadPanel();
					iResourceService = controller.Host.ServiceManager.Service<IResourceService>();
					iResourceService.LanguageChanged += new LanguageChangedEventHandler(iResourceService_LanguageChanged);
				}
				if (_isActivated == false)
				{
					controller.frameOrAxleChanged -= new FrameOrAxleChangedEventHandler(controller_frameOrAxleChanged);
					controller.orderDetailsPositionChanged -= new OrderDetailsPositionChangedEventHandler(controller_orderDetailsPositionChanged);
					controller.UnbindEvents();
				}
			}
		}

		/// <summary>
		/// Has no body, so language changes cause no update in this control.
		/// </summary>
		private void iResourceService_LanguageChanged(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// A change of order-details position throws away the current step and returns to view
		/// data.
		/// </summary>
		private void controller_orderDetailsPositionChanged(object sender, System.EventArgs e)
		{
			LoadPanel();
		}

        /// <summary>
        /// Clearing here and again inside LoadViewData leaves only the new view-data panel.
        /// </summary>
        private void LoadPanel()
        {
            panelContainer.Controls.Clear();
            LoadViewData();
        }

		/// <summary>
		/// A frame or axle change also discards the current step and reloads view data.
		/// </summary>
		void controller_frameOrAxleChanged(object sender, System.EventArgs e)
		{
			LoadPanel();
		}
		
		public LicenseCriteria GetLicenseCriteria()
		{
			return _licensCriteria;
		}

		/// <summary>
		/// Builds a new one-element array on each read, from the list filled in the constructor.
		/// </summary>
		public LicenseCriteria[] Licenses
		{
			get 
			{
				return (LicenseCriteria[])_licensList.ToArray(typeof(LicenseCriteria));
			}
		}

		// The current host contract, joined to what the plug-in has: it is its own single view, and
		// the host's Running and Paused states (panel built, panel disposed) switch Active.
		public CALVENIA.Plugins.Enums.PluginFunctionality MainFunctionality => CALVENIA.Plugins.Enums.PluginFunctionality.LaserAM;
		/// <summary>
		/// Each read returns a new one-element array containing this control.
		/// </summary>
		public IList<IPluginView> PluginViews => new IPluginView[] { this };
		public Bitmap Image64 => Image;
		public Color TileColor => Color.OldLace;
		/// <summary>
		/// The logger is ignored.
		/// </summary>
		public void SetLogger(NORVEDEX.Logging.Core.ILogger logger) { }
		/// <summary>
		/// The passed view is ignored, because this control is its own view.
		/// </summary>
		public void SetView(IPluginView view) { }
		private PluginState state;
		/// <summary>
		/// The guards stop a repeated Running from building a second controller and stop Paused
		/// from deactivating a control that never started. States other than Running and Paused are
		/// only stored.
		/// </summary>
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
		/// <summary>
		/// The setter discards its value; the view control is always this instance.
		/// </summary>
		object IPluginView.ViewControl { get { return this; } set { } }
		bool IPluginView.IsStarted => Active;
		/// <summary>
		/// StartView and StopView route through State, so the same activation guards apply.
		/// </summary>
		void IPluginView.StartView() => State = PluginState.Running;
		void IPluginView.StopView() => State = PluginState.Paused;
		void IPluginView.UpdateView() { }
		/// <summary>
		/// Returns an empty list whatever ids are passed.
		/// </summary>
		List<CalibrationModel> IPluginView.GetCalibrations(params string[] ids) => new List<CalibrationModel>();
		CALVENIA.Plugins.Enums.PluginFunctionality IPluginView.Functionality => MainFunctionality;

		/// <summary>
		/// Calls the control's Dispose(bool) with true, the path that releases managed resources.
		/// </summary>
		void IPluginHomeBase.Dispose()
		{
			this.Dispose(true);
		}

        string IPluginHomeBase.Name
        {
            get
            {
                return this.Name;
            }
        }

		public string Description
		{
			get { return "LaserAM"; }
		}

		/// <summary>
		/// The getter reads through controller, so it works only after activation. The setter only
		/// stores the host, which takes effect at the next activation.
		/// </summary>
		public IPluginHost Host
		{
			get
			{
				return controller.Host;
			}
			set { _pluginHost = value; }
		}

		public string Author
		{
			get { return "CALVENIA AB"; }
		}

		public string Caption
		{
			get { return "LaserAM"; }
		}

		private void _iDatalayer_OnFrameOrAxleChanged(object sender, System.EventArgs e)
		{

		}

		private void _iDatalayer_OrderDetailsPositionChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Always returns true and does no work; setup happens when Active is set true.
		/// </summary>
		public bool Initialize()
		{
			return true;
		}

		public string Version
		{
			get
			{
				Version number = Assembly.GetExecutingAssembly().GetName().Version;
				return String.Format("{0}", number);
			}
		}

		public System.Windows.Forms.MainMenu PluginMenu
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Fixed client size of 800 by 600 reported to the host, separate from the control's 800 by
		/// 625 designer size.
		/// </summary>
		public int ClientHeight
		{
			get { return 600; }
		}

		public int ClientWidth
		{
			get { return 800; }
		}

		public Control PluginControl
		{
			get { return this; }
		}

		/// <summary>
		/// The button highlighted by serial navigation; only NextFocus and PrevFocus assign it, and
		/// it is null until the first RIGHT or LEFT.
		/// </summary>
		private Button buttonFocused;

		/// <summary>
		/// Obtained from the host's service manager during activation, to subscribe to language
		/// changes.
		/// </summary>
		CALVENIA.HomeBase.Interfaces.IResourceService iResourceService;

		private LaserAMMode mode;
		/// <summary>
		/// Every assignment first resets the bars to a baseline: view-data shown, the adjust,
		/// more-angles, run-out, twinsteer, steering-box and radio buttons hidden, and next,
		/// previous and change-distance hidden. The switch then shows what the new mode needs.
		/// btnMeasure is not part of the baseline: only ViewData shows it and ToeRunOutInstruction
		/// hides it. Because the baseline is reapplied on every assignment, callers that set Mode
		/// twice in one flow end with the second mode's layout.
		/// </summary>
		private LaserAMMode Mode
		{
			get { return mode; }
			set
			{
				mode = value;
				btnViewData.Enabled = true;
				btnViewData.Visible = true;
				btnMoreAngles.Enabled = false;
				btnMoreAngles.Visible = false;
				btnRunOutInstru.Enabled = false;
				btnRunOutInstru.Visible = false;
				btnAdjust.Visible = false;
				btnAdjust.Enabled = false;
				btnRunOutInstru.Visible = false;
				btnRunOutInstru.Enabled = false;
				buttonTwinsteer.Visible = false;
				buttonTwinsteer.Enabled = false;
				buttonAdjustTwinsteer.Visible = false;
				buttonAdjustTwinsteer.Enabled = false;
				radioButtonMeasure.Visible = false;
				radioButtonMeasure.Visible = false;
				radioButtonMeasure.Checked = true;
				radioButtonMeasure.PerformClick();
				radioButtonAfterAdjustment.Visible = false;
				radioButtonAfterAdjustment.Enabled = false;
				buttonSteeringBox.Visible = false;
				buttonSteeringBox.Enabled = false;
				buttonChangeDistance.Hide();
				buttonNext.Hide();
				buttonPrevious.Hide();

				switch (mode)
				{
					case LaserAMMode.ViewData:
						buttonChangeDistance.Show();
						// Entering view data starts a fresh navigation history, so Previous cannot
						// walk back into steps from an earlier sequence.
						controller.ClearNavigationStack();
						if (!btnMeasure.Visible)
						{
							btnMeasure.Visible = true;
							btnMeasure.Enabled = true;
						}
						// The steering-box button is offered only when the current axle's type is
						// 0.
						if (controller.CurrentAxle.AxleType == 0)
						{
							buttonSteeringBox.Visible = true;
							buttonSteeringBox.Enabled = true;
						}

						CheckShowAdjustment();
						CheckShowTwinsteerMeasure();
						CheckShowTwinsteerAdjustment();

						// btnViewData sits where btnMeasure is shown, so it is hidden in this
						// mode.
						btnViewData.Visible = false;
						btnViewData.Enabled = false;
						if (!btnMoreAngles.Visible)
						{
							btnMoreAngles.Visible = true;
							btnMoreAngles.Enabled = true;
						}

						if (!btnRunOutInstru.Visible)
						{
							btnRunOutInstru.Visible = true;
							btnRunOutInstru.Enabled = true;
						}

						// Plain images come first and then SetToolTips, whose texts replace those
						// SwitchAdjustImg set for adjust and more angles.
						SwitchAdjustImg(false);
						SetToolTips();
						btnMeasure.Focus();

						break;
					case LaserAMMode.Measure:

						radioButtonMeasure.Visible = true;
						radioButtonMeasure.Visible = true;
						radioButtonMeasure.Checked = true;
						radioButtonMeasure.PerformClick();
						CheckShowAdjustment();
                        
                        // Once total toe has been measured, the after-adjustment radio is shown
                        // and selected, so this step then compares against the adjusted state.
                        if (controller.MeasuredAxle.TotalToe != controller.NoValue)
						{
							radioButtonAfterAdjustment.Visible = true;
							radioButtonAfterAdjustment.Enabled = true;
							radioButtonAfterAdjustment.Checked = true;
							radioButtonAfterAdjustment.PerformClick();
						}

						SwitchAdjustImg(true);
						break;

					case LaserAMMode.Adjust:
						SwitchAdjustImg(true);
						ShowNextButton();
						break;

					// btnMeasure is hidden, leaving btnViewData in that spot as the way back.
					case LaserAMMode.ToeRunOutInstruction:
						btnMeasure.Visible = false;
						btnMeasure.Enabled = false;
						SwitchAdjustImg(false);
						break;

					case LaserAMMode.MoreAngles:
						
						radioButtonMeasure.Visible = true;
						radioButtonMeasure.Enabled = true;
						radioButtonMeasure.Checked = true;
						// The choice of radio depends on which more-angle values already exist,
						// see MoreAnglesCheckIfAdjustCanBeSaved.
						MoreAnglesCheckIfAdjustCanBeSaved();
						SwitchAdjustImg(true);
						break;

					case LaserAMMode.Twinsteer:
						radioButtonMeasure.Visible = true;
						radioButtonMeasure.Enabled = true;
						radioButtonMeasure.Checked = true;
						radioButtonMeasure.PerformClick();

						ShowNextButton();

						// After-adjustment is offered only when both twinsteer and total toe have
						// measured values.
						if (controller.MeasuredAxle.TwinSteer != controller.NoValue && controller.MeasuredAxle.TotalToe != controller.NoValue)
						{
							radioButtonAfterAdjustment.Visible = true;
							radioButtonAfterAdjustment.Enabled = true;
							radioButtonAfterAdjustment.Checked = true;
							radioButtonAfterAdjustment.PerformClick();
						}
						SwitchAdjustImg(true);
						break;

					case LaserAMMode.TwinsteerAdjust:
						SwitchAdjustImg(false);
						ShowNextButton();
						break;

					case LaserAMMode.SteeringBox:

						radioButtonMeasure.Visible = true;
						radioButtonMeasure.Visible = true;
						radioButtonMeasure.Checked = true;
						radioButtonMeasure.PerformClick();

						// The wheel checked for a centre-point toe is the right one for right-hand
						// drive and the left one otherwise.
						if (controller.VehicleCriteria.RightHandDrive)
						{
							if (controller.MeasuredRightWheel.ToeCentrePoint != controller.NoValue)
							{
								radioButtonAfterAdjustment.Visible = true;
								radioButtonAfterAdjustment.Enabled = true;
								radioButtonAfterAdjustment.Checked = true;
								radioButtonAfterAdjustment.PerformClick();
							}
						}
						else
						{
							if (controller.MeasuredLeftWheel.ToeCentrePoint != controller.NoValue)
							{
								radioButtonAfterAdjustment.Visible = true;
								radioButtonAfterAdjustment.Enabled = true;
								radioButtonAfterAdjustment.Checked = true;
								radioButtonAfterAdjustment.PerformClick();
							}
						}
						SwitchAdjustImg(true);
						break;

					case LaserAMMode.TotalToeAxleDistance:
						ShowNextButton();
						break;

					case LaserAMMode.AdjustRearAxle:
						break;

					case LaserAMMode.ToeZero:
						break;

				}
			}
		}

		/// <summary>
		/// Picks the radio for the more-angles step. For axle types 0, 1 and 3 the measure radio
		/// stays selected only when all ten values (camber, caster, KPI and max-turn toe on both
		/// wheels, plus the two Toot20 values) are missing. Other types look only at camber on both
		/// wheels. For a type 2 axle with left camber measured, after-adjustment is shown and
		/// selected.
		/// </summary>
		private void MoreAnglesCheckIfAdjustCanBeSaved()
		{
			if (controller.AxleCriteria.AxleType == 0 || controller.AxleCriteria.AxleType == 1 || controller.AxleCriteria.AxleType == 3)
			{
				if (controller.MeasuredLeftWheel.Camber == controller.NoValue && controller.MeasuredLeftWheel.Caster == controller.NoValue && controller.MeasuredLeftWheel.KPI == controller.NoValue && controller.MeasuredLeftWheel.ToeMaxTurn == controller.NoValue &&
					controller.MeasuredRightWheel.Camber == controller.NoValue && controller.MeasuredRightWheel.Caster == controller.NoValue && controller.MeasuredRightWheel.KPI == controller.NoValue && controller.MeasuredRightWheel.ToeMaxTurn == controller.NoValue &&
					controller.MeasuredAxle.Toot20Left == controller.NoValue && controller.MeasuredAxle.Toot20Right == controller.NoValue)
				{
					radioButtonMeasure.PerformClick();
				}
				else
				{
					radioButtonAfterAdjustment.Visible = true;
					radioButtonAfterAdjustment.Enabled = true;
					radioButtonAfterAdjustment.Checked = true;
					radioButtonAfterAdjustment.PerformClick();
				}
			}
			else // all other axle types (not 0, 1 or 3)
			{
				if (controller.MeasuredLeftWheel.Camber == controller.NoValue && controller.MeasuredRightWheel.Camber == controller.NoValue)
				{
					radioButtonMeasure.PerformClick();
				}
				else
				{
					radioButtonAfterAdjustment.Visible = true;
					radioButtonAfterAdjustment.Enabled = true;
					radioButtonAfterAdjustment.Checked = true;
					radioButtonAfterAdjustment.PerformClick();
				}
			}
		}

		/// <summary>
		/// Fills every tooltip from the localized Strings resources; it is called when view data
		/// opens.
		/// </summary>
		private void SetToolTips()
		{
			toolTipButtonViewData.SetToolTip(btnViewData, Resources.Strings.SaveAndViewResult);
			toolTipButtonAdjust.SetToolTip(btnAdjust, Resources.Strings.Adjust);
			toolTipButtonRunout.SetToolTip(btnRunOutInstru, Resources.Strings.Runout);
			toolTipButtonMoreAngles.SetToolTip(btnMoreAngles, Resources.Strings.OtherAngles);
			toolTipButtonExitAM.SetToolTip(buttonExit, Resources.Strings.ReturnToQuickstart);
			toolTipButtonTwinsteer.SetToolTip(buttonTwinsteer, Resources.Strings.MeasureTwinsteer);
			toolTipButtonTwinsteerAdjust.SetToolTip(buttonAdjustTwinsteer, Resources.Strings.AdjustTwinsteer);
			toolTipButtonSteeringBox.SetToolTip(buttonSteeringBox, Resources.Strings.ToeCenterPoint);
			toolTipButtonMeasure.SetToolTip(btnMeasure, Resources.Strings.MeasureToe);

			// For trailers the change-distance text names the current frame, passed as the only
			// argument of String.Format.
			if (controller.VehicleCriteria.VehicleType == (int)CALVENIA.HomeBase.cs.VehicleTypes.Trailer)
			{
				// There are two distances to be measured
				String toolTipMessage = String.Format(Resources.Strings.ChangeTotalDistanceForFrame, controller.CurrentFrameNumber.ToString());
				toolTipButtonChangeDistance.SetToolTip(buttonChangeDistance, toolTipMessage);
			}
			else
			{
				toolTipButtonChangeDistance.SetToolTip(buttonChangeDistance, Resources.Strings.ChangeTotalDistance);
			}
		}

		/// <summary>
		/// Exactly one of the two blocks runs. With true the adjust and more-angles buttons get
		/// save-and images and texts and view-data gets the save-and-exit image, but its tooltip is
		/// left as it was. With false all three get plain images and the view-data tooltip says
		/// exit.
		/// </summary>
		private void SwitchAdjustImg(bool showSaveImg)
		{
			if (showSaveImg)
			{
				btnAdjust.Image = global::CALVENIA.LaserAM.Properties.Resources.SaveAndAdjust;
				toolTipButtonAdjust.SetToolTip(btnAdjust, Resources.Strings.SaveAndAdjust);
				btnMoreAngles.Image = global::CALVENIA.LaserAM.Properties.Resources.SaveAndMoreAngles;
				toolTipButtonMoreAngles.SetToolTip(btnMoreAngles, Resources.Strings.SaveAndSetOtherAngle);
				btnViewData.Image = global::CALVENIA.LaserAM.Properties.Resources.SaveAndExit;
			}
			if (!showSaveImg)
			{
				btnAdjust.Image = global::CALVENIA.LaserAM.Properties.Resources.wrench;
				toolTipButtonAdjust.SetToolTip(btnAdjust, Resources.Strings.Adjust);
				btnMoreAngles.Image = global::CALVENIA.LaserAM.Properties.Resources.moreangles;
				toolTipButtonMoreAngles.SetToolTip(btnMoreAngles, Resources.Strings.OtherAngles);
				btnViewData.Image = global::CALVENIA.LaserAM.Properties.Resources.exit;
				toolTipButtonViewData.SetToolTip(btnViewData, Resources.Strings.Exit);
			}

		}
		/// <summary>
		/// Shows the twinsteer measure button only for a measured axle of type 1 or 3, with more
		/// than one steering axle, the first axle measured and total toe present. The early return
		/// keeps the button shown; every other path falls through and hides it.
		/// </summary>
		private void CheckShowTwinsteerMeasure()
		{
			if ((controller.MeasuredAxle.AxleType != 0) && (controller.NumberOfSteeringAxles > 1))
			{
				if (controller.MeasuredAxle.AxleType == 1 || controller.MeasuredAxle.AxleType == 3)
				{
					if (controller.FirstAxleMeasured && controller.MeasuredAxle.TotalToe != controller.NoValue)
					{
						buttonTwinsteer.Visible = true;
						buttonTwinsteer.Enabled = true;
						return;
					}
				}
			}
			buttonTwinsteer.Visible = false;
			buttonTwinsteer.Enabled = false;
		}

		/// <summary>
		/// Shows the twinsteer adjust button for a current axle of type 1 or 3 with more than one
		/// steering axle. Adjusted values are preferred, and measured values are used only when
		/// adjusted twinsteer or total toe is missing. With the twinsteer-play setting on, the same
		/// set's left-wheel LTZ and RTZ toe are also required. Example: no adjusted values,
		/// measured twinsteer and total toe present, play off, so the button is shown.
		/// </summary>
		private void CheckShowTwinsteerAdjustment()
		{
			bool showTwinsteerAdjust = false;
			if ((controller.CurrentAxle.AxleType != 0) && (controller.NumberOfSteeringAxles > 1))
			{
				if (controller.CurrentAxle.AxleType == 1 || controller.CurrentAxle.AxleType == 3)
				{
					if (controller.AdjustedAxle.TwinSteer != controller.NoValue && controller.AdjustedAxle.TotalToe != controller.NoValue)
					{
						if (controller.ConfigurationService.HomeBaseConfiguration.MeasureTwinsteerPlay)
						{
							if (controller.AdjustedLeftWheel.Toe_LTZ != controller.NoValue && controller.AdjustedLeftWheel.Toe_RTZ != controller.NoValue)
								showTwinsteerAdjust = true;
						}
						else
						{
							showTwinsteerAdjust = true;
						}
					}
					else if (controller.MeasuredAxle.TwinSteer != controller.NoValue && controller.MeasuredAxle.TotalToe != controller.NoValue)
					{
						if (controller.ConfigurationService.HomeBaseConfiguration.MeasureTwinsteerPlay)
						{
							if (controller.MeasuredLeftWheel.Toe_LTZ != controller.NoValue && controller.MeasuredLeftWheel.Toe_RTZ != controller.NoValue)
								showTwinsteerAdjust = true;
						}
						else
						{
							showTwinsteerAdjust = true;
						}
					}
				}
			}

			if (showTwinsteerAdjust)
			{
				buttonAdjustTwinsteer.Visible = true;
				buttonAdjustTwinsteer.Enabled = true;
			}
			else
			{
				buttonAdjustTwinsteer.Visible = false;
				buttonAdjustTwinsteer.Enabled = false;
			}
		}

		/// <summary>
		/// Hides the adjust button when no toe has been measured on either wheel or the axle.
		/// Otherwise it stays shown unless the adjusted left wheel has a toe but lacks its scale
		/// reading: the front scale for axle types 0 and 1, the rear scale for all others. Example:
		/// type 1, adjusted left toe present, front scale missing, so the button is hidden.
		/// </summary>
		private void CheckShowAdjustment()
		{
			bool btnAdjustIsVisible = true;

			// Visibility for button adjust is depending on if toe is mesured or adjusted.
			if (controller.MeasuredLeftWheel.Toe == controller.NoValue && controller.MeasuredRightWheel.Toe == controller.NoValue && controller.MeasuredAxle.TotalToe == controller.NoValue)
			{
				// Every branch inside this block gives false, so the outcome depends only on the
				// outer condition.
				if (controller.MeasuredLeftWheel.Toe == controller.NoValue && controller.MeasuredAxle.TotalToe == controller.NoValue)
				{
					btnAdjustIsVisible = false;
				}
				else if (controller.MeasuredRightWheel.Toe == controller.NoValue && controller.MeasuredAxle.TotalToe == controller.NoValue)
				{
					btnAdjustIsVisible = false;
				}
				else
				{
					btnAdjustIsVisible = false;
				}
			}
			else
			{
				if (controller.CurrentAxle.AxleType == 0 || controller.CurrentAxle.AxleType == 1)
				{
					if (controller.AdjustedLeftWheel.FrontScale == controller.NoValue && controller.AdjustedLeftWheel.Toe != controller.NoValue)
						btnAdjustIsVisible = false;
				}
				if (!(controller.CurrentAxle.AxleType == 0 || controller.CurrentAxle.AxleType == 1))
				{
					if (controller.AdjustedLeftWheel.RearScale == controller.NoValue && controller.AdjustedLeftWheel.Toe != controller.NoValue)
						btnAdjustIsVisible = false;
				}
			}

			if (btnAdjustIsVisible)
			{
				btnAdjust.Visible = true;
				btnAdjust.Enabled = true;
			}
			else
			{
				btnAdjust.Visible = false;
				btnAdjust.Enabled = false;
			}
		}

		/// <summary>
		/// Reads through controller, so it is available only after activation.
		/// </summary>
		public IDataLayer DataLayer
		{
			get { return controller.IDataLayer; }
		}

		private void LaserAM_Load(object sender, System.EventArgs e)
		{
		}

		#region button events

		private void btnMeasure_Click(object sender, System.EventArgs e)
		{
			DoesTotalDistanceExistForFrame();
		}

		/// <summary>
		/// A front-to-rear scale distance counts as missing when it is NoValue or 0. A trailer with
		/// a positive length may skip the dialog when TrailerOneFrameDistance returns true; in that
		/// case its frame is saved first. Otherwise the distance dialog opens, and measuring starts
		/// only if a non-zero total distance was entered. Closing the dialog with 0 leaves the
		/// current panel in place.
		/// </summary>
		private void DoesTotalDistanceExistForFrame()
		{
			if (controller.FrontToRearScaleDistance == controller.NoValue || controller.FrontToRearScaleDistance == 0)
			{
				
				if (controller.VehicleCriteria.VehicleType == (int)CALVENIA.HomeBase.cs.VehicleTypes.Trailer && controller.VehicleCriteria.Length > 0)
				{
					
					if(controller.TrailerOneFrameDistance())
                    {
						controller.SaveFrameWithMissingDistance();
						LoadMeasure();
					}
					else
					{
						using (FormLaserAMTotalDistance totalDistancePanel = new FormLaserAMTotalDistance(controller))
						{
							totalDistancePanel.ShowDialog(this);
							if (totalDistancePanel.TotalDistance != 0)
							{
								LoadMeasure();
							}
						}
					}
				}
				else
				{
					using (FormLaserAMTotalDistance totalDistancePanel = new FormLaserAMTotalDistance(controller))
					{
						totalDistancePanel.ShowDialog(this);
						if (totalDistancePanel.TotalDistance != 0)
						{
							LoadMeasure();
						}
					}
				}
			}
			else
			{
				LoadMeasure();
			}
		}

		LaserAMTotalToeAxleDistance laserAMTotalToeForm;

		/// <summary>
		/// Mode is restored before the next step is chosen, because that choice reads Mode. The
		/// panel's values are copied into the controller before it is disposed, since they are read
		/// from its properties.
		/// </summary>
		private void LaserAMTotalToeForm_closingAMToeDistancePanel(object sender, System.EventArgs e)
		{
			Mode = previousMode;
			SaveAMToeDistanceValues();
			laserAMTotalToeForm.Dispose();
			laserAMTotalToeForm = null;
			LoadToeZeroCalculationOrRearAdjustmentOrTwinsteer();
		}

		/// <summary>
		/// Copies the target total toe, the axle-to-scale distances and the target out-of-square
		/// from the closing distance panel into the controller.
		/// </summary>
		private void SaveAMToeDistanceValues()
		{
			controller.TargetTotalToe = laserAMTotalToeForm.TargetTotalToeValue;
			controller.DistanceAxleToFrontScale = laserAMTotalToeForm.DistanceAxleToScale;
			controller.TargetOutOfSquare = laserAMTotalToeForm.TargetOutOfSquare;
			controller.FirstAxleToScaleDistance = laserAMTotalToeForm.FirstAxleToScaleDistance;
			controller.SecondAxleToScaleDistance = laserAMTotalToeForm.SecondAxleToScaleDistance;
		}

		/// <summary>
		/// Chooses the step after the distance panel. For axle types 0, 1 and 4, Adjust leads to
		/// the toe-zero calculation, Twinsteer to a twinsteer panel and anything else to rear-axle
		/// adjustment. For other types only Twinsteer differs, so Adjust on a type 3 axle opens
		/// rear-axle adjustment. The twinsteer variant follows the twinsteer-play setting.
		/// </summary>
		private void LoadToeZeroCalculationOrRearAdjustmentOrTwinsteer()
		{
			panelContainer.Controls.Clear();
			if (controller.AxleCriteria.AxleType == 0 || controller.AxleCriteria.AxleType == 1 || controller.AxleCriteria.AxleType == 4)
			{
				if (Mode == LaserAMMode.Adjust)
				{
					LoadToeZeroCalculation();
				}
				else if (Mode == LaserAMMode.Twinsteer)
				{
					if (controller.ConfigurationService.HomeBaseConfiguration.MeasureTwinsteerPlay)
						LoadTwinsteer();
					else
						LoadTwinsteerWithoutPlay();
				}
				else
				{
					LoadAdjustRearAxle();
				}
			}
			else if (Mode == LaserAMMode.Twinsteer)
			{
				if (controller.ConfigurationService.HomeBaseConfiguration.MeasureTwinsteerPlay)
					LoadTwinsteer();
				else
					LoadTwinsteerWithoutPlay();
			}
			else
			{
				LoadAdjustRearAxle();
			}
		}

		/// <summary>
		/// Unlike LoadTwinsteerAdjust, no ErrorAdjust handler is attached to this variant.
		/// </summary>
		private void LoadTwinsteerAdjustWithoutPlay()
		{
			panelContainer.Controls.Clear();
			Mode = LaserAMMode.TwinsteerAdjust;
			amTwinsteerAdjustWithoutPlay = new LaserAMTwinsteerAdjustWithoutPlay(controller);
			amTwinsteerAdjustWithoutPlay.Dock = DockStyle.Fill;
			CurrentActiveNaviagtionModule = amTwinsteerAdjustWithoutPlay;
			panelContainer.Controls.Add(amTwinsteerAdjustWithoutPlay);
		}

		private void LoadTwinsteerAdjust()
		{
			panelContainer.Controls.Clear();
			Mode = LaserAMMode.TwinsteerAdjust;
			amTwinsteerAdjust = new LaserAMTwinsteerAdjust(controller);
			amTwinsteerAdjust.Dock = DockStyle.Fill;
			// ErrorAdjust sends the user back to whichever measurement is still missing, see
			// amTwinsteerAdjust_ErrorAdjust.
			amTwinsteerAdjust.ErrorAdjust += new System.EventHandler(this.amTwinsteerAdjust_ErrorAdjust);
			CurrentActiveNaviagtionModule = amTwinsteerAdjust;
			panelContainer.Controls.Add(amTwinsteerAdjust);
		}


		 AdjustRearAxle laserAMAdjusteRearAxle;
        /// <summary>
        /// Does not clear the container itself; the shown caller clears it first.
        /// </summary>
        private void LoadAdjustRearAxle()
		{
			Mode = LaserAMMode.AdjustRearAxle;
			laserAMAdjusteRearAxle = new AdjustRearAxle(controller);
			laserAMAdjusteRearAxle.Location = new System.Drawing.Point(0, 0);
			laserAMAdjusteRearAxle.Dock = DockStyle.Fill;
			CurrentActiveNaviagtionModule = laserAMAdjusteRearAxle;
			panelContainer.Controls.Add(laserAMAdjusteRearAxle);
		}
		LaserAMToeZero laserAMToeZero;
		/// <summary>
		/// Leaves Mode unchanged, so after the distance panel it stays at the restored Adjust. The
		/// module is registered before the container is cleared.
		/// </summary>
		private void LoadToeZeroCalculation()
		{
			laserAMToeZero = new LaserAMToeZero(controller);
			laserAMToeZero.LaserAMToeZeroClosing += new System.EventHandler(this.laserAMToeZero_LaserAMToeZeroClosing);
			CurrentActiveNaviagtionModule = laserAMToeZero;
			laserAMToeZero.Location = new System.Drawing.Point(0, 0);
			laserAMToeZero.Dock = DockStyle.Fill;
			panelContainer.Controls.Clear();
			panelContainer.Controls.Add(laserAMToeZero);
		}

		/// <summary>
		/// The zero value must be saved before the adjust panel opens, because
		/// SaveLaserAMToeZeroValue also empties the container the adjust panel is added to.
		/// </summary>
		private void laserAMToeZero_LaserAMToeZeroClosing(object sender, System.EventArgs e)
		{
			SaveLaserAMToeZeroValue();
			LoadLaserAMAdjust();
		}

		private void SaveLaserAMToeZeroValue()
		{
			controller.ChangedZeroScaleValue = laserAMToeZero.ChangedZeroScaleValue;
			panelContainer.Controls.Clear();
		}

		LaserAMAdjust laserAMAdjust;
		/// <summary>
		/// Mode is not changed here, so it stays Adjust, and btnViewData_Click then saves this
		/// panel when leaving.
		/// </summary>
		private void LoadLaserAMAdjust()
		{
			laserAMAdjust = new LaserAMAdjust(controller);
			laserAMAdjust.Location = new System.Drawing.Point(0, 0);

			laserAMAdjust.Dock = DockStyle.Fill;
			CurrentActiveNaviagtionModule = laserAMAdjust;
			panelContainer.Controls.Add(laserAMAdjust);
		}

		/// <summary>
		/// Enters ViewData mode, which clears the navigation stack. The panel is reset to the
		/// designer's 800x500 size, and ClearFormVariables then drops every step reference and
		/// disconnects any measure panel's Bluetooth.
		/// </summary>
		private void LoadViewData()
		{
			Mode = LaserAMMode.ViewData;
			panelContainer.Controls.Clear();
			panelContainer.Size = new Size(800, 500);
			LaserAMViewData laserAMViewData = new LaserAMViewData(controller);
			laserAMViewData.Location = new System.Drawing.Point(0, 0);
			laserAMViewData.Dock = DockStyle.Fill;
			panelContainer.Controls.Add(laserAMViewData);
			ClearFormVariables();
		}
		LaserAMMeasure amMeasure;
		/// <summary>
		/// Mode is set before the panel is created. A successful measurement reveals the adjust
		/// button, and the panel's exit path goes through the view-data button. The measure panel
		/// is not registered for Next and Previous.
		/// </summary>
		private void LoadMeasure()
		{
			Mode = LaserAMMode.Measure;
			panelContainer.Controls.Clear();
			amMeasure = new LaserAMMeasure(controller);
			amMeasure.measureSucess += new System.EventHandler(amMeasure_measureSucess);
			amMeasure.OnExit += new EventHandler(amMeasure_OnExit);
			panelContainer.Controls.Add(amMeasure);
		}

		private void amMeasure_OnExit(object sender, EventArgs e)
		{
			// Invoke runs the click on the UI thread, and clicking btnViewData sends the exit
			// through the same abort and save checks as a user click.
			this.Invoke(new MethodInvoker(() => btnViewData.PerformClick()));
		}

		private void LoadRunOutInstruction()
		{
			// The run-out instruction is built from the axle type, the driven flag and whether the
			// vehicle is right-hand drive; closing it returns to view data.
			runout = new ToeRunOutInstruction(controller.AxleCriteria.AxleType, controller.AxleCriteria.Driven, controller.Vehicle.RightHandDrive);
			runout.closeToeInstruction += new System.EventHandler(runout_closeToeInstruction);
			Mode = LaserAMMode.ToeRunOutInstruction;
			panelContainer.Controls.Clear();
			panelContainer.Controls.Add(runout);
		}

		/// <summary>
		/// The caller's mode (Adjust or Twinsteer) is captured in previousMode and passed to the
		/// panel before Mode switches to TotalToeAxleDistance. Doing it in the other order would
		/// store the wrong mode and send the closing handler to the wrong step.
		/// </summary>
		private void LoadAxleToScaleDistanceAndTargetValues()
		{
			previousMode = Mode;
			panelContainer.Controls.Clear();
			laserAMTotalToeForm = new LaserAMTotalToeAxleDistance(controller, Mode);
            
			laserAMTotalToeForm.Location = new System.Drawing.Point(0, 0);
			laserAMTotalToeForm.Dock = DockStyle.Fill;
			laserAMTotalToeForm.closingAMToeDistancePanel += new System.EventHandler(this.LaserAMTotalToeForm_closingAMToeDistancePanel);
			CurrentActiveNaviagtionModule = laserAMTotalToeForm;
			panelContainer.Controls.Add(laserAMTotalToeForm);
			Mode = LaserAMMode.TotalToeAxleDistance;
		}

		private void LoadMoreAngles()
		{
			Mode = LaserAMMode.MoreAngles;
			panelContainer.Controls.Clear();
			moreAngles = new LaserAMMoreAngles(controller);
			moreAngles.Dock = DockStyle.Fill;
			moreAngles.laserAMMoreAnglesClosing += new System.EventHandler(moreAngles_laserAMMoreAnglesClosing);
			panelContainer.Controls.Add(moreAngles);
		}

		/// <summary>
		/// Mode is not set here; buttonTwinsteer_Click has already set it, or the closing handler
		/// has restored it.
		/// </summary>
		private void LoadTwinsteer()
		{
			panelContainer.Controls.Clear();
			amTwinsteer = new LaserAMTwinsteer(controller);
			amTwinsteer.Dock = DockStyle.Fill;
			CurrentActiveNaviagtionModule = amTwinsteer;
			panelContainer.Controls.Add(amTwinsteer);
		}

		private void LoadSteeringSteeringBox()
		{
			Mode = LaserAMMode.SteeringBox;
			panelContainer.Controls.Clear();
			amSteeringBox = new LaserAMSteeringBox(controller);
			amSteeringBox.Dock = DockStyle.Fill;
			panelContainer.Controls.Add(amSteeringBox);
		}

		private void LoadTwinsteerWithoutPlay()
		{
			panelContainer.Controls.Clear();
			amTwinsteerWithoutPlay = new LaserAMTwinsteerWithoutPlay(controller);
			amTwinsteerWithoutPlay.Dock = DockStyle.Fill;
			CurrentActiveNaviagtionModule = amTwinsteerWithoutPlay;
			panelContainer.Controls.Add(amTwinsteerWithoutPlay);
		}

		/// <summary>
		/// After the more-angles panel closes, the container is left empty until another step is
		/// loaded.
		/// </summary>
		private void moreAngles_laserAMMoreAnglesClosing(object sender, System.EventArgs e)
		{
			panelContainer.Controls.Clear();
			moreAngles.UnbindEvents();
			moreAngles.Dispose();
			moreAngles = null;
		}
		#endregion

		/// <summary>
		/// Bluetooth is disconnected before amMeasure is dropped; the null-conditional skips this
		/// when no measure panel was created.
		/// </summary>
		private void ClearFormVariables()
		{
			laserAMTotalToeForm = null;
			laserAMToeZero = null;
			laserAMAdjusteRearAxle = null;
			runout = null;
			amMeasure?.DisconnectBluetooth();
			amMeasure = null;
			laserAMAdjust = null;
			moreAngles = null;
			amTwinsteer = null;
			amTwinsteerAdjust = null;
			amSteeringBox = null;
			amTwinsteerWithoutPlay = null;
			amTwinsteerAdjustWithoutPlay = null;
		}

		/// <summary>
		/// The handler detaches itself so a repeated raise from the same panel is ignored. With
		/// adjusted total toe missing it returns to measuring; with total toe present but twinsteer
		/// missing it reopens twinsteer measurement. When both exist nothing new is loaded.
		/// </summary>
		private void amTwinsteerAdjust_ErrorAdjust(object sender, System.EventArgs e)
		{
			amTwinsteerAdjust.ErrorAdjust -= new System.EventHandler(this.amTwinsteerAdjust_ErrorAdjust);
			amTwinsteer = null;
			if (controller.AdjustedAxle.TotalToe == controller.NoValue)
			{
				Mode = LaserAMMode.Measure;
				LoadMeasure();
			}
			else if (controller.AdjustedAxle.TwinSteer == controller.NoValue)
			{
				Mode = LaserAMMode.Twinsteer;
				LoadTwinsteer();
			}
		}

		private void btnInstru_Click(object sender, System.EventArgs e)
		{
			LoadRunOutInstruction();
		}

		ToeRunOutInstruction runout;
		private void runout_closeToeInstruction(object sender, System.EventArgs e)
		{
			panelContainer.Controls.Clear();
			LoadViewData();
		}

		/// <summary>
		/// When button adjust is pressed, check if measure is in progress and show message question if measure should be aborted
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAdjust_Click(object sender, System.EventArgs e)
		{
			// The mode changes to Adjust and the step panels are loaded only on Yes or None.
			DialogResult result = AbortMeasurement();

			if (result == DialogResult.Yes || result == DialogResult.None)
			{
				Mode = LaserAMMode.Adjust;
				// The list takes the values the three fields hold at this moment, and panels
				// created later are not added to it. Mode is set to Adjust before the distance
				// panel opens, so previousMode records Adjust.
				navigationModuleList = new List<INavigation> { laserAMTotalToeForm, laserAMToeZero, laserAMAdjust };
				LoadAxleToScaleDistanceAndTargetValues();
			}
		}

		private void btnMoreAngles_Click(object sender, System.EventArgs e)
		{
			DialogResult result = AbortMeasurement();

			if (result == DialogResult.Yes || result == DialogResult.None)
			{
				LoadMoreAngles();
			}
		}

		/// <summary>
		/// Makes the adjust button visible once a measurement has succeeded
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void amMeasure_measureSucess(object sender, System.EventArgs e)
		{
			btnAdjust.Visible = true;
			btnAdjust.Enabled = true;
			// The shadow is turned on together with the button so the two stay in step.
			visualExtender1.GetShadow(btnAdjust).Visible = true;
		}

		/// <summary>
		/// AbortMeasurement runs first, saving finished work or asking about unfinished work. Then
		/// the adjust panel for the current mode is saved. A more-angles save that returns false
		/// keeps the user on that step. Only when the user did not answer No does measuring end and
		/// view data reload.
		/// </summary>
		private void btnViewData_Click(object sender, System.EventArgs e)
		{
			DialogResult result = AbortMeasurement();

			if (Mode == LaserAMMode.Adjust)
			{
				if (laserAMAdjust != null)
				{
					laserAMAdjust.Save();
				}
			}

			if (Mode == LaserAMMode.AdjustRearAxle)
			{
				if (laserAMAdjusteRearAxle != null)
					laserAMAdjusteRearAxle.Save();
			}

			if (Mode == LaserAMMode.TwinsteerAdjust)
			{
				if (amTwinsteerAdjust != null)
				{
					amTwinsteerAdjust.Save();
				}
			}

			if (Mode == LaserAMMode.MoreAngles)
			{
				if (moreAngles != null)
				{
					if (!moreAngles.Save())
						return;
				}
			}

			if (result != DialogResult.No)
			{
				controller.MeasuringInProgress = false;
				LoadViewData();
			}
		}

		/// <summary>
		/// Opens the total-distance dialog and disposes it after it closes; the entered value is
		/// not read here.
		/// </summary>
		private void buttonChangeDistance_Click(object sender, System.EventArgs e)
		{
			using (FormLaserAMTotalDistance totalDistancePanel = new FormLaserAMTotalDistance(controller))
			{
				totalDistancePanel.ShowDialog(this);
			}
		}

		/// <summary>
		/// Holds the confirmation dialog only while it is open; each use disposes it and sets it to
		/// null in a finally block.
		/// </summary>
		FormCancel formCancel;
		/// <summary>
		/// When user change button while measure is in progress, show message question if measure should be aborted
		/// </summary>
		/// <returns>DialogResult.Yes where answer by user was yes, measure should be aborted, toe calc mode will be changeed. DialogResult.No then measure was not completed and user answered no in showmessage question</returns>
		private DialogResult AbortMeasurement()
		{
			DialogResult result = DialogResult.None;

			if (Mode == LaserAMMode.Measure)
			{
				if (amMeasure.StartedMeasure && !amMeasure.CompletedMeasure)
				{
					formCancel = new FormCancel(controller.Host);
					formCancel.Message = Resources.Strings.NotCompleteMeasure;

					try
					{
						if (formCancel.ShowDialog(this) == DialogResult.Yes)
						{
							result = DialogResult.Yes;
						}
						else
						{
							result = DialogResult.No;
						}
					}
					finally
					{
						formCancel.Dispose();
						formCancel = null;
					}
				}
				if (amMeasure.StartedMeasure && amMeasure.CompletedMeasure)
					amMeasure.SaveMeasure();
			}

			#region twinsteer
			// Both twinsteer variants are checked. A Yes answer disposes and drops the unfinished
			// panel.
			if (Mode == LaserAMMode.Twinsteer)
			{
				if (amTwinsteer != null)
				{
					if (amTwinsteer.FinishedMeasure)
						amTwinsteer.Save();
					else
					{
						formCancel = new FormCancel(controller.Host);
						formCancel.Message = Resources.Strings.NotCompleteMeasure;

						try
						{
							if (formCancel.ShowDialog(this) == DialogResult.Yes)
							{
								result = DialogResult.Yes;
								amTwinsteer.Dispose();
								amTwinsteer = null;
							}
							else
							{
								result = DialogResult.No;
							}
						}
						finally
						{
							formCancel.Dispose();
							formCancel = null;
						}
					}
				}
				if (amTwinsteerWithoutPlay != null)
				{
					if (amTwinsteerWithoutPlay.FinishedMeasure)
						amTwinsteerWithoutPlay.Save();
					else
					{
						formCancel = new FormCancel(controller.Host);
						formCancel.Message = Resources.Strings.NotCompleteMeasure;

						try
						{
							if (formCancel.ShowDialog(this) == DialogResult.Yes)
							{
								result = DialogResult.Yes;
								amTwinsteerWithoutPlay.Dispose();
								amTwinsteerWithoutPlay = null;
							}
							else
							{
								result = DialogResult.No;
							}
						}
						finally
						{
							formCancel.Dispose();
							formCancel = null;
						}
					}
				}
			}
			#endregion

			if (Mode == LaserAMMode.TotalToeAxleDistance)
			{
				if (laserAMTotalToeForm != null)
				{
					if (!laserAMTotalToeForm.FinishedMeasure)
					{
						formCancel = new FormCancel(controller.Host);
						formCancel.Message = Resources.Strings.NotCompleteMeasure;

						try
						{
							if (formCancel.ShowDialog(this) == DialogResult.Yes)
							{
								result = DialogResult.Yes;
							}
							else
							{
								result = DialogResult.No;
							}
						}
						finally
						{
							formCancel.Dispose();
							formCancel = null;
						}
					}
				}
			}

			// The steering box asks only after its measurement has started; an unstarted run
			// leaves the result at None.
			if (Mode == LaserAMMode.SteeringBox)
			{
				if (amSteeringBox != null)
				{
					if (amSteeringBox.StartedMeasure)
					{
						if (amSteeringBox.FinisehdMeasure)
							amSteeringBox.Save();
						else
						{
							formCancel = new FormCancel(controller.Host);
							formCancel.Message = Resources.Strings.NotCompleteMeasure;

							try
							{
								if (formCancel.ShowDialog(this) == DialogResult.Yes)
								{
									result = DialogResult.Yes;
								}
								else
								{
									result = DialogResult.No;
								}
							}
							finally
							{
								formCancel.Dispose();
								formCancel = null;
							}
						}
					}
				}
			}

			if (Mode == LaserAMMode.Adjust)
			{
				if (laserAMTotalToeForm != null)
				{
					laserAMTotalToeForm.SaveAndClose();
				}
			}
			return result;
		}

		private void buttonExit_Click(object sender, System.EventArgs e)
		{
			// exit application
			DialogResult result = AbortMeasurement();
			// Only after Yes or None is the host asked to set the plug-in state to Closed and then
			// to Visible; after No the user stays on the current step.
			if (result == DialogResult.Yes || result == DialogResult.None)
			{
				controller.Host.SetPluginState(null, PluginStateType.Closed);
				controller.Host.SetPluginState(null, PluginStateType.Visible);
			}
		}

		#region twinsteer
		/// <summary>
		/// Mode is set before the distance panel opens, so its closing handler continues to a
		/// twinsteer panel. This click does not call AbortMeasurement.
		/// </summary>
		private void buttonTwinsteer_Click(object sender, System.EventArgs e)
		{
			Mode = LaserAMMode.Twinsteer;
			navigationModuleList = new List<INavigation> { laserAMTotalToeForm, amTwinsteer};
			LoadAxleToScaleDistanceAndTargetValues();
		}

		private void buttonAdjustTwinsteer_Click(object sender, System.EventArgs e)
		{
			DialogResult result = DialogResult.None;
			// In Twinsteer mode only amTwinsteer is consulted, so when it is null the click does
			// nothing. A finished measurement is saved and the adjust panel opens; an unfinished
			// one asks first and opens it only on Yes.
			if (Mode == LaserAMMode.Twinsteer)
			{
				if (amTwinsteer != null)
				{
					if (amTwinsteer.FinishedMeasure)
					{
						amTwinsteer.Save();
						LoadTwinsteerAdjust();
					}
					if (!amTwinsteer.FinishedMeasure)
					{
						formCancel = new FormCancel(controller.Host);
						formCancel.Message = Resources.Strings.NotCompleteMeasure;

						try
						{
							if (formCancel.ShowDialog(this) == DialogResult.Yes)
							{
								result = DialogResult.Yes;
							}
							else
							{
								result = DialogResult.No;
							}
						}
						finally
						{
							formCancel.Dispose();
							formCancel = null;
						}

					}
					if (result == DialogResult.Yes || result == DialogResult.None)
						LoadTwinsteerAdjust();
				}
			}
			else
			{
				// Outside Twinsteer mode the adjust variant follows the twinsteer-play setting.
				if (controller.ConfigurationService.HomeBaseConfiguration.MeasureTwinsteerPlay)
					LoadTwinsteerAdjust();
				else
					LoadTwinsteerAdjustWithoutPlay();
			}
		}

		#endregion

		private void radioButtonAfterAdjustment_Paint(object sender, PaintEventArgs e)
		{
			// draw border
			e.Graphics.DrawRectangle(Pens.Red, 0, 0, radioButtonAfterAdjustment.Width - 1, radioButtonAfterAdjustment.Height - 1);
		}

		private void radioButtonMeasure_Paint(object sender, PaintEventArgs e)
		{
			// draw border
			e.Graphics.DrawRectangle(Pens.Red, 0, 0, radioButtonMeasure.Width - 1, radioButtonMeasure.Height - 1);
		}

		/// <summary>
		/// The designer wires this to the radio's Click event, so it runs on clicks and
		/// PerformClick. It makes saves go against the measured values and has the controller raise
		/// its toggle event.
		/// </summary>
		private void radioButtonMeasure_CheckedChanged(object sender, EventArgs e)
		{
			controller.SaveAgainstMeasure = true;
			controller.FireRadioButtonMeasureToggleEvent();
		}

		/// <summary>
		/// Wired to CheckedChanged, so it runs both when this radio becomes checked and when it
		/// becomes unchecked.
		/// </summary>
		private void radioButtonAfterAdjustment_CheckedChanged(object sender, EventArgs e)
		{
			controller.SaveAgainstMeasure = false;
			controller.FireRadioButtonMeasureToggleEvent();
		}

		/// <summary>
		/// Filled by the adjust and twinsteer buttons, and read by LoadNavigationModule at
		/// navigationIndex.
		/// </summary>
		List<INavigation> navigationModuleList;
		INavigation currentActiveNavigationModule;

		private void buttonSteeringBox_Click(object sender, EventArgs e)
		{
			LoadSteeringSteeringBox();
		}

		/// <summary>
		/// Lets the active module page forward, then updates the Next and Previous buttons from the
		/// module and the stack.
		/// </summary>
		private void buttonNext_Click(object sender, EventArgs e)
		{
			CurrentActiveNaviagtionModule.Next();
			CheckNextPreviousVisibility();
		}

		/// <summary>
		/// When the module cannot page back any further and more than one module is stacked, the
		/// current module is popped and the one now on top is reloaded. Example: with the distance
		/// panel first and toe zero on top, going back from toe zero's first page pops it and
		/// reopens the distance panel.
		/// </summary>
		private void buttonPrevious_Click(object sender, EventArgs e)
		{
			CurrentActiveNaviagtionModule.Previous();

			if (!currentActiveNavigationModule.CanGoPrevious && controller.NavigationStack.Count > 1)
			{
				controller.NavigationStack.Pop();
				LoadPreviousNavigationModule();
			}
			CheckNextPreviousVisibility();
		}

		int navigationIndex;

		/// <summary>
		/// Only TotalToeAxleDistance and ToeZero entries load a step; any other mode does nothing.
		/// </summary>
		private void LoadNavigationModule()
		{
			switch (navigationModuleList[navigationIndex].MyMode)
			{
				case LaserAMMode.TotalToeAxleDistance:
					LoadAxleToScaleDistanceAndTargetValues();
					break;

				case LaserAMMode.ToeZero:
					LoadToeZeroCalculation();
					break;
			}
		}

		/// <summary>
		/// Modes other than TotalToeAxleDistance and ToeZero on top of the stack load nothing.
		/// </summary>
		private void LoadPreviousNavigationModule()
		{
			// the reason for using controller.NavigationStack.Peek.MyMode istead of the module is that module can not find it self in navigationModuleList


			switch (controller.NavigationStack.Peek().MyMode)
			{
				case LaserAMMode.TotalToeAxleDistance:
					LoadAxleToScaleDistanceAndTargetValues();
					break;

				case LaserAMMode.ToeZero:
					LoadToeZeroCalculation();
					break;
			}

		}

		/// <summary>
		/// Previous is shown when more than one module is stacked or the active module can page
		/// back; Next follows only CanGoNext. Example: one stacked module that cannot page back
		/// hides Previous.
		/// </summary>
		private void CheckNextPreviousVisibility()
		{

			if (controller.NavigationStack.Count > 1)
			{
				ShowPreviousButton();
			}
			else
			{
				if (CurrentActiveNaviagtionModule.CanGoPrevious)
				{
					ShowPreviousButton();
				}
				else
				{
					HidePreviousButton();
				}
			}


			if (CurrentActiveNaviagtionModule.CanGoNext)
			{
				ShowNextButton();
			}
			else
			{
				HideNextButton();
			}
		}

		/// <summary>
		/// Each show and hide helper sets the visual extender's shadow together with the button so
		/// both stay in step.
		/// </summary>
		private void ShowNextButton()
		{
			buttonNext.Show();
			visualExtender1.GetShadow(buttonNext).Visible = true;
		}

		private void HideNextButton()
		{
			buttonNext.Hide();
			visualExtender1.GetShadow(buttonNext).Visible = false;
		}

		private void ShowPreviousButton()
		{
			buttonPrevious.Show();
			visualExtender1.GetShadow(buttonPrevious).Visible = true;
		}

		private void HidePreviousButton()
		{
			buttonPrevious.Hide();
			visualExtender1.GetShadow(buttonPrevious).Visible = false;
		}

		/// <summary>
		/// The setter stores the module and pushes it onto controller.NavigationStack unless an
		/// entry with the same MyMode is already there. Reloading a step, for example through
		/// Previous, therefore adds no duplicate, and the stack keeps the earlier instance.
		/// Example: the stack already holds a TotalToeAxleDistance entry and a new distance panel
		/// arrives, so nothing is pushed.
		/// </summary>
		private INavigation CurrentActiveNaviagtionModule
		{
			get
			{
				return currentActiveNavigationModule;
			}
			set
			{
				currentActiveNavigationModule = value;

				LaserAMMode localMode = currentActiveNavigationModule.MyMode;
				bool found = false;

				foreach (INavigation item in controller.NavigationStack)
				{
					if (item.MyMode == currentActiveNavigationModule.MyMode)
					{
						found = true;
					}
				}

				if (!found)
				{
					controller.NavigationStack.Push(currentActiveNavigationModule);
				}
				
			}
		}

		/// <summary>
		/// Toggles the controller's port between open and closed. Exceptions from either call are
		/// caught and ignored, so a failed toggle leaves the port as it was and shows no message.
		/// </summary>
		private void buttonBluetooth_Click(object sender, EventArgs e)
		{
			if (!controller.IsPortOpen)
			{
				try
				{
					controller.OpenPort();
				}
				catch
				{

				}
			}
			else
			{
				try
				{
					controller.ClosePort();
				}
				catch { }
			}
		}
	}
}
