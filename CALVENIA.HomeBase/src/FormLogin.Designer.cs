namespace CALVENIA.HomeBase {
	partial class FormLogin {
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption1 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption7 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds1 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle23 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption9 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle25 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle27 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle29 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle31 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink3 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLogin));
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.timerFade = new System.Timers.Timer();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.timerFade)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            caption1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption1.AutoSize = false;
            caption1.Description = "";
            caption1.Size = 90;
            caption1.Text = "User:";
            caption1.Underline = false;
            caption1.VisibleCaption = true;
            caption1.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxUserName, caption1);
            this.textBoxUserName.Location = new System.Drawing.Point(16, 72);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(308, 20);
            this.visualExtender1.SetStyleSource(this.textBoxUserName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.textBoxUserName.TabIndex = 0;
            this.textBoxUserName.Text = "textBoxUserName";
            this.textBoxUserName.TextChanged += new System.EventHandler(this.textBoxUserName_TextChanged);
            this.textBoxUserName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxUserName_KeyPress);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            caption3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption3.AutoSize = false;
            caption3.Description = "";
            caption3.Size = 90;
            caption3.Text = "Password";
            caption3.Underline = false;
            caption3.VisibleCaption = true;
            caption3.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxPassword, caption3);
            this.textBoxPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxPassword.Location = new System.Drawing.Point(16, 120);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(308, 20);
            this.visualExtender1.SetStyleSource(this.textBoxPassword, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.textBoxPassword.TabIndex = 1;
            this.textBoxPassword.Text = "textBoxPassword";
            this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            this.textBoxPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPassword_KeyPress);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            caption5.Description = "";
            captionStyle1.DefaultStyle = captionControlStyle1;
            captionStyle1.DisabledStyle = captionControlStyle3;
            captionStyle1.FocusStyle = captionControlStyle5;
            captionStyle1.HoverStyle = captionControlStyle7;
            caption5.Style = captionStyle1;
            caption5.Text = "Caption";
            caption5.Underline = false;
            caption5.VisibleCaption = false;
            caption5.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonCancel, caption5);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink1.Style = hyperlinkStyle1;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this.buttonCancel, hyperlink1);
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(244, 154);
            this.buttonCancel.Name = "buttonCancel";
            requiredSign1.Style = requiredSignStyle1;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonCancel, requiredSign1);
            shadow1.Visible = true;
            this.visualExtender1.SetShadow(this.buttonCancel, shadow1);
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            caption7.Description = "";
            captionStyle2.DefaultStyle = captionControlStyle9;
            captionStyle2.DisabledStyle = captionControlStyle11;
            captionStyle2.FocusStyle = captionControlStyle13;
            captionStyle2.HoverStyle = captionControlStyle15;
            caption7.Style = captionStyle2;
            caption7.Text = "Caption";
            caption7.Underline = false;
            caption7.VisibleCaption = false;
            caption7.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonOK, caption7);
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink2.Style = hyperlinkStyle2;
            hyperlink2.Visible = false;
            this.visualExtender1.SetHyperlink(this.buttonOK, hyperlink2);
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(156, 154);
            this.buttonOK.Name = "buttonOK";
            requiredSign2.Style = requiredSignStyle2;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonOK, requiredSign2);
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOK, shadow2);
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // timerFade
            // 
            this.timerFade.Enabled = true;
            this.timerFade.Interval = 50;
            this.timerFade.SynchronizingObject = this;
            this.timerFade.Elapsed += new System.Timers.ElapsedEventHandler(this.timerFade_Elapsed);
            // 
            // visualExtender1
            // 
            backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(((byte)(225)), ((byte)(234)), ((byte)(251)));
            backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(160)));
            backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(((byte)(130)), ((byte)(169)), ((byte)(240)));
            backgroundStyle1.ImageStyle = imageStyle1;
            watermarkStyle1.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle1.WatermarkStyle = watermarkStyle1;
            backgrounds1.Style = backgroundStyle1;
            backgrounds1.Visible = true;
            this.visualExtender1.Backgrounds = backgrounds1;
            captionStyle3.DefaultStyle = captionControlStyle17;
            captionStyle3.DisabledStyle = captionControlStyle19;
            captionStyle3.FocusStyle = captionControlStyle21;
            captionStyle3.HoverStyle = captionControlStyle23;
            captions1.Style = captionStyle3;
            captions1.VisibleCaption = true;
            captions1.VisibleShape = true;
            this.visualExtender1.Captions = captions1;
            this.visualExtender1.HostingForm = this;
            hyperlinks1.Style = hyperlinkStyle3;
            hyperlinks1.Visible = true;
            this.visualExtender1.Hyperlinks = hyperlinks1;
            requiredSigns1.Style = requiredSignStyle3;
            requiredSigns1.Visible = true;
            this.visualExtender1.RequiredSigns = requiredSigns1;
            shadow3.Visible = true;
            this.visualExtender1.Shadows = shadow3;
            theme1.BackColor = System.Drawing.Color.FromArgb(((byte)(100)), ((byte)(149)), ((byte)(237)));
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
            theme1.SelectionColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(111)));
            this.visualExtender1.Theme = theme1;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Top;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(255)));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(192)), ((byte)(192)));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStrip1.Size = 5;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(((byte)(145)), ((byte)(179)), ((byte)(242)));
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((byte)(26)), ((byte)(97)), ((byte)(226)));
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((byte)(128)), ((byte)(255)), ((byte)(255)));
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(160)));
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((byte)(174)), ((byte)(202)), ((byte)(254)));
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this, background1);
            this.CancelButton = this.buttonCancel;
            caption9.Description = "";
            captionControlStyle25.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionControlStyle25.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            captionControlStyle25.UnderlineColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(0)), ((byte)(0)));
            captionStyle4.DefaultStyle = captionControlStyle25;
            captionControlStyle27.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            captionControlStyle27.UnderlineColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(0)), ((byte)(0)));
            captionStyle4.DisabledStyle = captionControlStyle27;
            captionControlStyle29.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            captionControlStyle29.UnderlineColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(0)), ((byte)(0)));
            captionStyle4.FocusStyle = captionControlStyle29;
            captionControlStyle31.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            captionControlStyle31.UnderlineColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(0)), ((byte)(0)));
            captionStyle4.HoverStyle = captionControlStyle31;
            caption9.Style = captionStyle4;
            caption9.Text = "Caption";
            caption9.Underline = false;
            caption9.VisibleCaption = false;
            caption9.VisibleShape = false;
            this.visualExtender1.SetCaption(this, caption9);
            this.ClientSize = new System.Drawing.Size(342, 186);
            this.ControlBox = false;
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.textBoxUserName);
            hyperlinkStyle4.Color = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            hyperlinkStyle4.HoverColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(255)));
            hyperlink3.Style = hyperlinkStyle4;
            hyperlink3.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink3);
            this.Name = "FormLogin";
            requiredSignStyle4.Color = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(0)), ((byte)(0)));
            requiredSign3.Style = requiredSignStyle4;
            requiredSign3.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign3);
            shadow4.Color = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            shadow4.Visible = false;
            this.visualExtender1.SetShadow(this, shadow4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.Text = "CALVENIA homebase Login";
            title1.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((byte)(145)), ((byte)(179)), ((byte)(242)));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((byte)(26)), ((byte)(97)), ((byte)(226)));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.SolidHorizontalLine;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((byte)(128)), ((byte)(255)), ((byte)(255)));
            titleStyle2.TitleColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(0)), ((byte)(0)));
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            titleStrip2.Size = 2;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "User Authentification";
            title1.TitleText = "CALVENIA homebase Login";
            title1.VisibleSubtitle = true;
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title1);
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormLogin_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormLogin_Closing);
            this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.FormLogin_LanguageChanged);
            ((System.ComponentModel.ISupportInitialize)(this.timerFade)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Timers.Timer timerFade;
		private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
	}
}
