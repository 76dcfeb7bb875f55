/*
 * Progress dialog for a synchronization run, showing a waiting message and an Abort button.
 * Pressing Abort and closing the window both set UserAborted on the assigned TAsync instance. The
 * button and label texts are reloaded from the Strings resources whenever the base form raises
 * LanguageChanged, which happens at load and on each language switch.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PureComponents.EntrySet.Extenders;
using PureComponents.EntrySet.Extenders.VisualExtender;

using CALVENIA.HomeBase.Interfaces;

using CALVENIA.TAsync.Resources;

namespace CALVENIA.TAsync
{
  public class FormSyncProgress : FormBase
  {
    private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
    private System.Windows.Forms.Panel panelButtons;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Label labelInformation;
    private System.ComponentModel.IContainer components;

    private TAsync _synchronizeControl;

    public FormSyncProgress()
    {
      // Set before InitializeComponent so the styles apply from the first paint. ResizeRedraw
      // repaints the whole form on every resize, and the double buffer keeps those repaints from
      // flickering.
      this.SetStyle( ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.UserPaint, true);

      InitializeComponent();
    }

    public TAsync SynchronizeControl
    {
      get
      {
        return _synchronizeControl;
      }
      set
      {
        _synchronizeControl = value;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
          components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds1 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
      PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
      PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
      PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
      PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
      PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
      PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
      PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
      this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
      this.panelButtons = new System.Windows.Forms.Panel();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.labelInformation = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
      this.panelButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // visualExtender1
      // 
      backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
      backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
      backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
      backgroundStyle1.ImageStyle = imageStyle1;
      watermarkStyle1.Font = new System.Drawing.Font("Wingdings", 8.25F);
      backgroundStyle1.WatermarkStyle = watermarkStyle1;
      backgrounds1.Style = backgroundStyle1;
      backgrounds1.Visible = true;
      this.visualExtender1.Backgrounds = backgrounds1;
      captionStyle1.DefaultStyle = captionControlStyle1;
      captionStyle1.DisabledStyle = captionControlStyle2;
      captionStyle1.FocusStyle = captionControlStyle3;
      captionStyle1.HoverStyle = captionControlStyle4;
      captions1.Style = captionStyle1;
      captions1.VisibleCaption = true;
      captions1.VisibleShape = true;
      this.visualExtender1.Captions = captions1;
      this.visualExtender1.HostingForm = this;
      hyperlinks1.Style = hyperlinkStyle1;
      hyperlinks1.Visible = true;
      this.visualExtender1.Hyperlinks = hyperlinks1;
      requiredSigns1.Style = requiredSignStyle1;
      requiredSigns1.Visible = true;
      this.visualExtender1.RequiredSigns = requiredSigns1;
      shadow1.Visible = true;
      this.visualExtender1.Shadows = shadow1;
      theme1.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
      theme1.Brightness = 0;
      theme1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
      theme1.SelectionColor = System.Drawing.Color.FromArgb(255, 192, 111);
      this.visualExtender1.Theme = theme1;
      titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
      titleStyle1.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
      titleStyle1.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
      titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
      titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
      titleStrip1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
      titleStrip1.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
      titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
      titleStrip1.Size = 5;
      titleStyle1.TitleStrip = titleStrip1;
      titleStyle1.TitleColor = System.Drawing.Color.White;
      titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
      titles1.Style = titleStyle1;
      titles1.Visible = true;
      this.visualExtender1.Titles = titles1;
      // 
      // panelButtons
      // 
      this.panelButtons.BackColor = System.Drawing.Color.Transparent;
      this.panelButtons.Controls.Add(this.buttonCancel);
      this.visualExtender1.SetStyleSource(this.panelButtons, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.HostingForm);
      this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelButtons.Location = new System.Drawing.Point(8, 78);
      this.panelButtons.Name = "panelButtons";
      this.panelButtons.Size = new System.Drawing.Size(365, 40);
      this.panelButtons.TabIndex = 5;
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonCancel.Location = new System.Drawing.Point(122, 8);
      this.buttonCancel.Name = "buttonCancel";
      shadow2.Color = System.Drawing.Color.FromArgb(0, 0, 0);
      shadow2.Visible = true;
      this.visualExtender1.SetShadow(this.buttonCancel, shadow2);
      this.visualExtender1.SetStyleSource(this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.HostingForm);
      this.buttonCancel.Size = new System.Drawing.Size(120, 24);
      this.buttonCancel.TabIndex = 2;
      this.buttonCancel.Text = "&Abort";
      this.buttonCancel.UseVisualStyleBackColor = false;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // labelInformation
      // 
      this.labelInformation.BackColor = System.Drawing.Color.Transparent;
      this.labelInformation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
      this.labelInformation.Location = new System.Drawing.Point(8, 8);
      this.labelInformation.Name = "labelInformation";
      this.visualExtender1.SetStyleSource(this.labelInformation, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.HostingForm);
      this.labelInformation.Size = new System.Drawing.Size(365, 70);
      this.labelInformation.TabIndex = 6;
      this.labelInformation.Text = "Please Wait";
      this.labelInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // FormSyncProgress
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      background1.Visible = true;
      this.visualExtender1.SetBackground(this, background1);
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(381, 126);
      this.Controls.Add(this.labelInformation);
      this.Controls.Add(this.panelButtons);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormSyncProgress";
      this.Padding = new System.Windows.Forms.Padding(8, 8, 8, 8);
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.HostingForm);
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.FormSyncProgress_Closing);
      this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.FormSyncProgress_LanguageChanged);
      ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
      this.panelButtons.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// This handler only raises the flag; nothing is stopped here. The button's DialogResult is
    /// Cancel, so when the form is shown as a dialog the click also closes it, and the Closing
    /// handler then sets the flag a second time. Either handler does nothing while
    /// SynchronizeControl is null.
    /// </summary>
    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
      if (_synchronizeControl != null)
      {
        _synchronizeControl.UserAborted = true;
      }
    }

    private void FormSyncProgress_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (_synchronizeControl != null)
      {
        _synchronizeControl.UserAborted = true;
      }
    }

    private void FormSyncProgress_LanguageChanged(object sender, System.EventArgs e)
    {
      buttonCancel.Text = Strings.TAsyncFormSyncProgressButtonCancel;
      labelInformation.Text = Strings.TAsyncFormSyncProgressLabelInformation;
    }

  }
}
