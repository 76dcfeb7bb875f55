/*
 * A NumericUpDown whose arrow buttons work the other way round: the down arrow raises Value and
 * the up arrow lowers it, each clamped to the range. Every press then raises its own event. Slider
 * subscribes to both events and to ValueChanged, so a press that changes the value notifies it
 * twice, and a press at a limit still notifies it once.
 */
using System;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs;
using CALVENIA.Math;

namespace CALVENIA.LaserAM
{
    public class InvertedNumericUpDown : NumericUpDown
    {
        private System.ComponentModel.IContainer components;

        public InvertedNumericUpDown()
            : base()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            
            base.OnPaint(pe);
        }

        public event EventHandler UpButtonClicked;

        /// <summary>
        /// The e argument is not forwarded; handlers always receive a fresh EventArgs.
        /// </summary>
        public void OnButtonUpClicked(EventArgs e)
        {
            if (UpButtonClicked != null)
            {
                UpButtonClicked(this, new EventArgs());
            }
        }

        public event EventHandler DownButtonClicked;

        public void OnButtonDownClicked(EventArgs e)
        {
            if (DownButtonClicked != null)
            {
                DownButtonClicked(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises Value by one Increment, clamped to Maximum, then always raises
        /// DownButtonClicked, even when the value did not move.
        /// </summary>
        public override void DownButton()
        {
            // The value is clamped before adding because setting Value above Maximum throws. With
            // Maximum 5 and Increment 0.1, Value 4.95 meets 4.95 >= 4.9 and is set to 5.
            if (Value >= Maximum - Increment)
            {
                Value = Maximum;
            }
            else
            {
                Value += Increment;
            }
            OnButtonDownClicked(new EventArgs());
        }

        /// <summary>
        /// Lowers Value by one Increment, clamped to Minimum, then always raises
        /// UpButtonClicked, even at the floor.
        /// </summary>
        public override void UpButton()
        {
            if (Value <= Minimum + Increment)
            {
                Value = Minimum;
            }
            else
            {
                Value -= Increment;
            }
            OnButtonUpClicked(new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
