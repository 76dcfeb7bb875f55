/*
 * Plays an animated bitmap centered in the control by pairing GDI+ ImageAnimator with the
 * control's paint cycle. Assigning Image records whether the bitmap has several frames, and Start
 * then registers OnFrameChange with the animator. Each frame change invalidates the control, and
 * OnPaint advances the frame with UpdateFrames before drawing it. Stop unregisters the handler,
 * and Dispose stops animation and then disposes the bitmap, so the control takes ownership of any
 * bitmap assigned to it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CALVENIA.TAsync
{
	/// <summary>
	/// Control that plays an animated image centered in its bounds.
	/// </summary>
	public class Animation : System.Windows.Forms.UserControl
	{
        #region Parameters
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private System.Drawing.Bitmap _image;
        private bool _isAnimating;
        /// <summary>
        /// Set by the Image setter from ImageAnimator.CanAnimate, so it reflects the most recently
        /// assigned bitmap.
        /// </summary>
        private bool _canAnimate;
        private int _currentXpos;
        private int _currentYpos;
        #endregion

        #region Constructor
        public Animation()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            
            // Set the system styles to give a better animation appearance
            this.SetStyle(ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer, true);
		}
        #endregion

        #region Methods
        #region Start
        public void Start()
        {
            // Calling Start again while animating, or with no image, does nothing, so the handler
            // is never registered twice for the same bitmap.
            if( !_isAnimating && _image != null)
            {
                if (_canAnimate)
                {
                    ImageAnimator.Animate(_image, new 
                        System.EventHandler(this.OnFrameChange));
                    _isAnimating = true;
                }
                else
                {
                    // Only a non-null bitmap that the animator cannot animate reaches this throw,
                    // for example a single-frame image.
                    throw new Exception("Image can not be animated");
                }
            }
        }
        #endregion

        #region Stop
        public void Stop()
        {
            if (_isAnimating)
            {
                // The new delegate matches the one registered in Start because delegate equality
                // compares the target and the method.
                ImageAnimator.StopAnimate(_image, new 
                    System.EventHandler(this.OnFrameChange));
                _isAnimating = false;
            }
        }
        #endregion

        #region OnFrameChange
        /// <summary>
        /// Invoking Invalidate queues a repaint, and OnPaint then draws the next frame.
        /// </summary>
        private void OnFrameChange(object sender, EventArgs e)
        {
            this.Invalidate();
        }
        #endregion

        #region Image
        public System.Drawing.Bitmap Image
        {
            get
            {
                return _image;
            }
            set
            {
                if (_image != null)
                {
                    _image = null;
                }
                _image = value;
                _canAnimate = ImageAnimator.CanAnimate(_image);
            }
        }
        #endregion

        #region OnPaint
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_image != null)
            {
                // Update frames for the new image being displayed
                ImageAnimator.UpdateFrames();
                // A 152-pixel-wide control with a 100-pixel image gives (152 - 100) / 2 = 26. An
                // image wider than the control gives a negative offset, so it overflows on both
                // sides.
                _currentXpos = (this.Bounds.Width - _image.Width) / 2;
                _currentYpos = (this.Bounds.Height - _image.Height) / 2;

                // Draw the next frame in the animation.
                e.Graphics.DrawImage(_image, new Point(_currentXpos, _currentYpos));
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The animator is stopped before the bitmap is disposed, so it stops raising frame
                // changes for that image.
                Stop();
                if (_image != null)
                {
                    _image.Dispose();
                    _image = null;
                }
                if (components != null) components.Dispose();
            }
            base.Dispose (disposing);
        }
        #endregion

        #endregion

        #region Properties
        public bool IsAnimating
        {
            get
            {
                return _isAnimating;
            }
        }
        #endregion

        #region Private Component Designer generated code
        /// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Animation
			// 
			this.Name = "Animation";
			this.Size = new System.Drawing.Size(152, 151);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
