/*
 * Shows one axle type as a row with a picture and a name, and reports clicks on its add button to
 * subscribers. The owner first calls SetAxleType with the axle type and a position number, which
 * stores both and refreshes the picture and label. The add button's Click handler then raises
 * AxleItemAdded with that stored number, so a subscriber learns which row was clicked without
 * inspecting the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.Properties;

namespace CALVENIA.HomeBase.Controls
{
    public partial class AxleTypeItem : UserControl
    {
        private AxleType axleType;
        /// <summary>
        /// Position supplied by the owner and passed back unchanged in AxleItemAddedEventArgs; it
        /// stays 0 if SetAxleType is never called.
        /// </summary>
        private int index;

        public delegate void AxleItemClickedEventArgsHandler(object sender, AxleItemAddedEventArgs e);
        public event AxleItemClickedEventArgsHandler AxleItemAdded;

        public AxleTypeItem()
        {
            InitializeComponent();
        }

        public void SetAxleType(AxleType axleType, int index)
        {
            this.axleType = axleType;
            this.index = index;
            SetStyle();
        }

        private void SetStyle()
        {
            // A null axle type keeps the designer defaults: the left first-steering image and the
            // placeholder label text.
            if (axleType != null)
            {
                SetAxlePicture();
                lblName.Text = axleType.Name;
            }
        }

        private void SetAxlePicture()
        {
            // Type is cast to cs.AxleTypes, and a value that matches no case leaves the previous
            // image unchanged.
            switch ((cs.AxleTypes) axleType.Type)
            {
                case cs.AxleTypes.First:
                    if (axleType.RightSteered)
                        pbAxlePicture.Image = Resources.FirstSteeringNdRight;
                    else
                        pbAxlePicture.Image = Resources.FirstSteeringNdLeft;
                    break;
                case cs.AxleTypes.Middle:
                    pbAxlePicture.Image = Resources.OtherSteeringNd;
                    break;
                case cs.AxleTypes.Second:
                // Second and Tag share one image pair, chosen only by Driven.
                case cs.AxleTypes.Tag:
                    if (axleType.Driven)
                        pbAxlePicture.Image = Resources.NonSteeringDrDM;
                    else
                        pbAxlePicture.Image = Resources.NonSteeringNdDM;
                    break;
                case cs.AxleTypes.Third:
                    if (axleType.Driven)
                        pbAxlePicture.Image = Resources.TagDr;
                    else
                        pbAxlePicture.Image = Resources.TagNd;
                    break;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // With no subscribers the click does nothing.
            if (AxleItemAdded != null)
            {
                AxleItemAddedEventArgs arg = new AxleItemAddedEventArgs(index);
                AxleItemAdded(this, arg);
            }
        }
    }

    public class AxleItemAddedEventArgs : EventArgs
    {
        private int index;

        public AxleItemAddedEventArgs(int index)
        {
            this.index = index;
        }

        public int AxleItemClickedIndex
        {
            get { return index; }
        }
    }
}
