//----------------------------------------------------------------------------------
// FormBase
//
//	Description:
//		This is the base class that all windows should inherit from.  It is used
//		to perform the centering of the windows and the application of things 
//		like background colors.
//----------------------------------------------------------------------------------

using System;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase
{
	/// <summary>
	/// Windows open from this form get painted with a vertical gradient, centered on their owner
	/// and translated when they load and whenever the resource service reports a language change.
	/// Auto screen switching on the assigned order subject stays turned off from load until
	/// dispose.
	/// </summary>
	public class FormBase : System.Windows.Forms.Form, IObserver
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Owned by this form and rebuilt by CreateGradientBrushes whenever the size or either
		/// color changes. It is disposed both before each rebuild and in Dispose.
		/// </summary>
		private System.Drawing.Drawing2D.LinearGradientBrush _brush;
        private System.Drawing.Color _colorHigh = System.Drawing.Color.FromArgb(239, 247, 255);
        private System.Drawing.Color _colorLow = System.Drawing.Color.FromArgb(165, 199, 255);

        /// <summary>
        /// Assigned only in OnLoad, so it stays null for a form that never loads; Dispose checks
        /// for that before unsubscribing.
        /// </summary>
        private IResourceService _resourceService;
        private bool _gradientColorEnabled;
        /// <summary>
        /// Must be assigned through OrderSubject before OnLoad runs, or screen switching is never
        /// turned off for this form.
        /// </summary>
        protected OrderSubject _orderSubject;

		public FormBase ()
		{
			// Windows Form Designer generated code
			InitializeComponent ();

            // Creating the brush here, once the designer size is applied, means a brush exists
            // before the first paint.
            this.CreateGradientBrushes();
		}

		public virtual event LanguageChangedEventHandler LanguageChanged;
		/// <summary>
		/// Always raises LanguageChanged with EventArgs.Empty, whatever e holds. It runs once in
		/// OnLoad and again on every language change from the resource service.
		/// </summary>
		protected virtual void OnTranslate (EventArgs e) {
			if (this.LanguageChanged != null) { this.LanguageChanged(this, EventArgs.Empty); }
		}

		// Clean up any resources being used.
		protected override void Dispose (bool disposing) {
			if (disposing) {
                {
                    if (_resourceService != null)
                    {
                        // The form unsubscribes so the service no longer keeps a reference to a
                        // disposed form or calls into it.
                        _resourceService.LanguageChanged -= new LanguageChangedEventHandler(_resourceService_LanguageChanged);
                    }
                }
                if (_orderSubject != null)
                {
                    // This turns auto screen switching back on after OnLoad turned it off.
                    _orderSubject.AutoScreenSwitchEnable = true;
                }
				if (_brush != null) {
					_brush.Dispose();
					_brush = null;
				}
				if (components != null) {
					components.Dispose ();
				}
			}
			base.Dispose (disposing);
		}

		protected override void OnPaint (System.Windows.Forms.PaintEventArgs e) {
			base.OnPaint (e);
            if (_gradientColorEnabled)
            {
                // Nothing is drawn until GradientColorEnabled is set, because it starts as false.
                // The fill covers DisplayRectangle, the same rectangle the brush was built from.
                e.Graphics.FillRectangle(_brush, this.DisplayRectangle);
            }
		}

		[System.ComponentModel.Description("High color of the gradient.")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "239, 247, 255")]
		[System.ComponentModel.Category("Appearance")]
		public System.Drawing.Color GradientHighColor {
			get { return _colorHigh; }
			set {
				// Color.Empty is swapped for a fixed fallback color and is never stored.
				if (value.Equals(System.Drawing.Color.Empty)) { value = System.Drawing.Color.FromArgb(255, 225, 155); }
				_colorHigh = value;
				// The brush has to be rebuilt because its colors are fixed when it is constructed.
				// Invalidate then repaints the form with the new colors.
				CreateGradientBrushes();
				this.Invalidate();
			}
		}

		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "165, 199, 255")]
		[System.ComponentModel.Description("Low color of the active gradient.")]
		public System.Drawing.Color GradientLowColor {
			get { return _colorLow; }
			set {
				if (value.Equals(System.Drawing.Color.Empty)) { value = System.Drawing.Color.FromArgb(255, 165, 78); }
				_colorLow = value;
				CreateGradientBrushes();
				this.Invalidate();
			}
		}

        public bool GradientColorEnabled
        {
            get { return _gradientColorEnabled; }
            // Changing this value neither rebuilds the brush nor repaints; the change shows on the
            // next paint.
            set { _gradientColorEnabled = value; }
        }
		
        private System.Drawing.Drawing2D.LinearGradientBrush BackBrush {
			get { return _brush; }
		}

		protected override void OnSizeChanged (EventArgs e) {
			base.OnSizeChanged (e);
			// The brush is rebuilt so the gradient spans the new display area.
			this.CreateGradientBrushes();
		}
		private void CreateGradientBrushes () {
			// With a zero width or height, the current brush, which may be null, is kept
			// unchanged.
			if (this.Width > 0 && this.Height > 0) {
				if (this.DisplayRectangle.Width > 0) {
					if (this.DisplayRectangle.Height > 0) {
						if (_brush != null) {
							_brush.Dispose();
							_brush = null;
						}
						_brush = new System.Drawing.Drawing2D.LinearGradientBrush(this.DisplayRectangle, _colorHigh, _colorLow, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
					}
				}
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// FormBase
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormBase";
			this.ShowInTaskbar = false;
		}
		protected void CenterWindow () {
			if(this.Owner != null) {
				// For an owner at (100, 50) sized 800x600 and a form sized 300x200, the result is
				// (100+250, 50+200) = (350, 250). A form larger than its owner gets negative
				// offsets. Without an owner, the location is left unchanged.
				this.Location = new System.Drawing.Point(this.Owner.Location.X + (this.Owner.Width - this.Width)/2, this.Owner.Location.Y + (this.Owner.Height - this.Height)/2);
			}
		}
		protected override void OnLoad(EventArgs e) {
			_resourceService = ServiceManager.Services.Service<IResourceService>();
			_resourceService.LanguageChanged += new LanguageChangedEventHandler(_resourceService_LanguageChanged);
            if (_orderSubject != null)
            {
                _orderSubject.AutoScreenSwitchEnable = false;
            }
			CenterWindow();
			// Translation runs before base.OnLoad, so LanguageChanged handlers finish before any
			// Load event handlers run.
			OnTranslate(EventArgs.Empty);
			base.OnLoad (e);
		}

        public virtual IOrderSubject OrderSubject
        {
            set
            {
                // A value of any other IOrderSubject type throws InvalidCastException, while null
                // is stored as null.
                _orderSubject = (OrderSubject)value;
            }
        }
		
		private void _resourceService_LanguageChanged(object sender, EventArgs e) {
			this.OnTranslate(e);
		}
	}
}
