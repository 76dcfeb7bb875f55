/*
 * Shows a modal dialog in which the user types a new password twice. OK runs IsFormValid, which
 * checks the trimmed length and that both entries match, and shows any error beside the first box.
 * If the input is accepted, the trimmed text is kept in _password, readable through Password, and
 * the dialog closes with DialogResult.OK. Cancel closes it with DialogResult.Cancel. A
 * LanguageChanged event from the base form swaps the English captions for localized ones.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CALVENIA.HomeBase
{
	/// <summary>
	/// Summary description for FormPasswordEdit.
	/// </summary>
	public class FormPasswordEdit : FormBase, CALVENIA.HomeBase.Interfaces.IObserver
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.TextBox textBoxNewPassword;
		private System.Windows.Forms.TextBox textBoxVerifyPassword;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		/// <summary>
		/// Holds the accepted password once OK succeeds; empty until then.
		/// </summary>
		private string _password = string.Empty;

		public FormPasswordEdit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Chains to the parameterless constructor so the controls exist before Owner is set.
		/// </summary>
		public FormPasswordEdit(Form owner) : this()
		{
			Owner = owner;
		}

		/// <summary>
		/// Callers read this after the dialog closes with OK; the setter only changes the field and
		/// never fills the text boxes.
		/// </summary>
		public string Password
		{
			get
			{
				return _password;
			}
			set
			{
				_password = value;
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
				{
					components.Dispose();
				}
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
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption1 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (FormPasswordEdit));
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
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
			PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.textBoxNewPassword = new System.Windows.Forms.TextBox();
			this.textBoxVerifyPassword = new System.Windows.Forms.TextBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.BackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(169, 106);
			this.buttonCancel.Name = "buttonCancel";
			shadow1.Visible = true;
			this.visualExtender1.SetShadow(this.buttonCancel, shadow1);
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.visualExtender1.SetStyleSource(this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Hosting);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.BackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(81, 106);
			this.buttonOK.Name = "buttonOK";
			shadow2.Visible = true;
			this.visualExtender1.SetShadow(this.buttonOK, shadow2);
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.visualExtender1.SetStyleSource(this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Hosting);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// textBoxNewPassword
			// 
			this.textBoxNewPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			caption1.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption1.Description = "";
			caption1.Text = "New Password:";
			caption1.Underline = false;
			caption1.VisibleCaption = true;
			caption1.VisibleShape = true;
			this.visualExtender1.SetCaption(this.textBoxNewPassword, caption1);
			this.textBoxNewPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.textBoxNewPassword.Location = new System.Drawing.Point(8, 32);
			this.textBoxNewPassword.Name = "textBoxNewPassword";
			this.textBoxNewPassword.PasswordChar = '*';
			this.textBoxNewPassword.Size = new System.Drawing.Size(240, 20);
			this.visualExtender1.SetStyleSource(this.textBoxNewPassword, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Hosting);
			this.textBoxNewPassword.TabIndex = 0;
			this.textBoxNewPassword.Text = "";
			// 
			// textBoxVerifyPassword
			// 
			this.textBoxVerifyPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			caption2.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption2.Description = "";
			caption2.Text = "Verify Password:";
			caption2.Underline = false;
			caption2.VisibleCaption = true;
			caption2.VisibleShape = true;
			this.visualExtender1.SetCaption(this.textBoxVerifyPassword, caption2);
			this.textBoxVerifyPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.textBoxVerifyPassword.Location = new System.Drawing.Point(8, 80);
			this.textBoxVerifyPassword.Name = "textBoxVerifyPassword";
			this.textBoxVerifyPassword.PasswordChar = '*';
			this.textBoxVerifyPassword.Size = new System.Drawing.Size(240, 20);
			this.visualExtender1.SetStyleSource(this.textBoxVerifyPassword, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Hosting);
			this.textBoxVerifyPassword.TabIndex = 1;
			this.textBoxVerifyPassword.Text = "";
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
			// 
			// visualExtender1
			// 
			backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(234)), ((System.Byte)(251)));
			backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(160)));
			backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(169)), ((System.Byte)(240)));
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
			shadow3.Visible = true;
			this.visualExtender1.Shadows = shadow3;
			theme1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(149)), ((System.Byte)(237)));
			theme1.Brightness = 0;
			theme1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			theme1.SelectionColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(111)));
			this.visualExtender1.Theme = theme1;
			titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(145)), ((System.Byte)(179)), ((System.Byte)(242)));
			titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(26)), ((System.Byte)(97)), ((System.Byte)(226)));
			titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
			titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStyle1.TitleColor = System.Drawing.Color.White;
			titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Top;
			titleStrip1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(192)));
			titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
			titleStrip1.Size = 5;
			titleStyle1.TitleStrip = titleStrip1;
			titles1.Style = titleStyle1;
			titles1.Visible = true;
			this.visualExtender1.Titles = titles1;
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(234)), ((System.Byte)(251)));
			backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(160)));
			backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(169)), ((System.Byte)(240)));
			backgroundStyle2.ImageStyle = imageStyle2;
			watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle2.WatermarkStyle = watermarkStyle2;
			background1.Style = backgroundStyle2;
			background1.Visible = true;
			this.visualExtender1.SetBackground(this, background1);
			this.CancelButton = this.buttonCancel;
			caption3.Description = "";
			captionStyle2.DefaultStyle = captionControlStyle5;
			captionStyle2.DisabledStyle = captionControlStyle6;
			captionStyle2.FocusStyle = captionControlStyle7;
			captionStyle2.HoverStyle = captionControlStyle8;
			caption3.Style = captionStyle2;
			caption3.Text = "Caption";
			caption3.Underline = false;
			caption3.VisibleCaption = false;
			caption3.VisibleShape = false;
			this.visualExtender1.SetCaption(this, caption3);
			this.ClientSize = new System.Drawing.Size(256, 138);
			this.Controls.Add(this.textBoxVerifyPassword);
			this.Controls.Add(this.textBoxNewPassword);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			hyperlink1.Style = hyperlinkStyle2;
			hyperlink1.Visible = false;
			this.visualExtender1.SetHyperlink(this, hyperlink1);
			this.Name = "FormPasswordEdit";
			requiredSign1.Style = requiredSignStyle2;
			requiredSign1.Visible = false;
			this.visualExtender1.SetRequiredSign(this, requiredSign1);
			shadow4.Visible = false;
			this.visualExtender1.SetShadow(this, shadow4);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Element);
			this.Text = "Change Password";
			titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(145)), ((System.Byte)(179)), ((System.Byte)(242)));
			titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(26)), ((System.Byte)(97)), ((System.Byte)(226)));
			titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
			titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStyle2.TitleColor = System.Drawing.Color.White;
			titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Top;
			titleStrip2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(192)));
			titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
			titleStrip2.Size = 5;
			titleStyle2.TitleStrip = titleStrip2;
			title1.Style = titleStyle2;
			title1.SubtitleText = "Subtitle text / description";
			title1.TitleText = "Title";
			title1.VisibleTitleStrip = false;
			this.visualExtender1.SetTitle(this, title1);
			this.TopMost = true;
			this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.FormPasswordEdit_LanguageChanged);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Returns whether the entries may be accepted, and sets or clears the error icon to match.
		/// For example, "secret " and "secret" pass because both trim to six characters, while a
		/// 21-character entry fails on length whatever the second box holds.
		/// </summary>
		private bool IsFormValid()
		{
			bool result = true;


			// Length is checked first, so an over-long entry reports only that error even when the
			// two entries also differ. Both checks use trimmed text, so surrounding spaces never
			// count, and two empty boxes pass.
			if(textBoxNewPassword.Text.Trim().Length > 20)
			{
				errorProvider1.SetError(textBoxNewPassword, "Password is to long");
				// Keeps a three-pixel gap between the icon and the text box.
				errorProvider1.SetIconPadding(textBoxNewPassword, 3);
				result = false;
			}
			else if(textBoxNewPassword.Text.Trim() != textBoxVerifyPassword.Text.Trim())
			{
				errorProvider1.SetError(textBoxNewPassword, "The password do not match");
				errorProvider1.SetIconPadding(textBoxNewPassword, 3);
				result = false;
			}
			else
			{
				// An empty string removes the error icon left by an earlier failed attempt.
				errorProvider1.SetError(textBoxNewPassword, "");
			}

			return result;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// buttonOK sets no DialogResult of its own, so invalid input keeps the dialog open
			// with the error shown.
			if(IsFormValid())
			{
				// The trimmed text is stored, the same text that was validated.
				_password = textBoxNewPassword.Text.Trim();
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		/// <summary>
		/// buttonCancel is also the form's CancelButton, so Escape and this click both end with
		/// Cancel.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// This method handles changing the language on this form
		/// </summary>
		private void FormPasswordEdit_LanguageChanged(object sender, System.EventArgs e)
		{
			// Replaces the designer's fixed English captions with strings for the selected
			// language.
			this.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_ChangePassword;
			// GetCaption returns the caption attached in InitializeComponent, so only its Text
			// changes here.
			visualExtender1.GetCaption(textBoxNewPassword).Text = CALVENIA.HomeBase.Resources.Strings.Dialog_ChangePasswordLabelNewPassword;
			visualExtender1.GetCaption(textBoxVerifyPassword).Text = CALVENIA.HomeBase.Resources.Strings.Dialog_ChangePasswordLabelVerifyPassword;
			buttonOK.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_ChangePasswordButtonOK;
			buttonCancel.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_ChangePasswordButtonCancel;
		}
	}
}
