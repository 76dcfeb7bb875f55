/*
 * A ComboBox that paints its own rows, drawing each ComboBoxExItem as an optional image from the
 * assigned ImageList followed by its text. The constructor switches the control to fixed-height
 * owner drawing, so OnDrawItem paints every row. When a row cannot be drawn that way, for example
 * an entry that is not a ComboBoxExItem, the catch block falls back to plain text. The assigned
 * ImageList is disposed together with the control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Controls
{
    public class ComboBoxEx : System.Windows.Forms.ComboBox
    {
        /// <summary>
        /// The control disposes this list in Dispose, so an ImageList shared with other controls is
        /// disposed as well.
        /// </summary>
        private ImageList _imageList = null;

        private System.ComponentModel.Container components = null;

        public ComboBoxEx()
        {
            InitializeComponent();

            // OwnerDrawFixed routes every row through OnDrawItem at one common height; without it
            // the images are never drawn.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_imageList != null)
                {
                    _imageList.Dispose();
                    // Cleared after disposing so a second Dispose call does not dispose the list
                    // again.
                    _imageList = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }
        #endregion

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        //
        // Property: ImageList
        //
        public System.Windows.Forms.ImageList ImageList
        {
            get
            {
                return _imageList;
            }
            set
            {
                // Assigning does not repaint; the new images appear the next time rows are drawn.
                _imageList = value;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs ea)
        {
            // Background and focus rectangle are drawn first so the image and text land on top of
            // them.
            ea.DrawBackground();
            ea.DrawFocusRectangle();

            ComboBoxExItem item;

            Rectangle rect = ea.Bounds;

            try
            {
                // Index -1 is the draw call with no list item, so the control's own Text is drawn
                // instead.
                if (ea.Index != -1)
                {
                    // Get the item
                    item = (ComboBoxExItem)this.Items[ea.Index];

                    if (_imageList != null)
                    {
                        // ImageIndex -1 means no image, so the text starts at the left edge.
                        if (item.ImageIndex != -1)
                        {
                            // Draw the image
                            _imageList.Draw(ea.Graphics, rect.Left, rect.Top, item.ImageIndex);
                            // The text is shifted right by the image width: with 16-pixel images
                            // and bounds starting at x 0, the text starts at x 16.
                            ea.Graphics.DrawString(item.Text, ea.Font, new SolidBrush(ea.ForeColor), rect.Left + _imageList.ImageSize.Width, rect.Top);
                        }
                        else
                        {
                            ea.Graphics.DrawString(item.Text, ea.Font, new SolidBrush(ea.ForeColor), rect.Left, rect.Top);
                        }
                    }
                    else
                    {
                        ea.Graphics.DrawString(item.Text, ea.Font, new SolidBrush(ea.ForeColor), rect.Left, rect.Top);
                    }
                }
                else
                {
                    ea.Graphics.DrawString(this.Text, ea.Font, new SolidBrush(ea.ForeColor), rect.Left, rect.Top);
                }
            }
            catch
            {
                // Any exception above, such as the cast failing on a plain string entry, lands
                // here and the row is drawn using the entry's ToString().
                if (ea.Index != -1)
                {
                    ea.Graphics.DrawString(Items[ea.Index].ToString(), ea.Font, new SolidBrush(ea.ForeColor), rect.Left, rect.Top);
                }
                else
                {
                    ea.Graphics.DrawString(this.Text, ea.Font, new SolidBrush(ea.ForeColor), rect.Left, rect.Top);
                }
            }

            // The base call raises the DrawItem event, so subscribers still run after the built-in
            // drawing.
            base.OnDrawItem(ea);
        }
    }
}
