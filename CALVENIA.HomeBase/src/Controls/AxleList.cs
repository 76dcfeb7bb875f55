/*
 * A ListBox whose rows are AxleItem controls. Owner-draw-variable mode is locked on, and the list
 * does not paint rows itself: each draw call moves the AxleItem control over its row bounds and
 * parents it to the list, and each measure call takes the row height from the control's own size.
 * Selection is exposed both by index and by frame and axle number, and MoveUp, MoveDown and
 * DeleteItem rebuild the whole item list to reorder or remove rows. OnResize widens every item,
 * has it recompute its height, and re-adds the items so the rows are measured again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace CALVENIA.HomeBase.Controls 
{
	/// <summary>
	/// A list of fully drawn owners that intract with each other allow for numeric representation
    /// of systems and sub systems like Vehicles and Vehicle Parts or Trailers and Axle lists
	/// </summary>
	public class AxleList : System.Windows.Forms.ListBox 
	{
        #region Types and Delegates
        public delegate void SelectedAxleChangedEventHandler(object sender, System.EventArgs e);
        public delegate void SelectedFrameChangedEventHandler(object sender, System.EventArgs e);
        #endregion

        private System.ComponentModel.IContainer components;

        #region Construction and Initialization
        public AxleList()
		{
            // With variable row heights, AxleItem rows take their height from OnMeasureItem; this
            // value remains only as the starting height for other rows.
            this.ItemHeight = 10;
            this.SetStyle(ControlStyles.ContainerControl | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.DoubleBuffer, true);
            this.InitializeComponent();
            
            // InitializeComponent's assignment to DrawMode goes through the no-op property below,
            // so the mode is set on the base here, after it runs.
            base.DrawMode = DrawMode.OwnerDrawVariable;
		}
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region DrawMode
        /// <summary>
        /// Hidden from the designer and read-only in effect, so the list always stays in
        /// OwnerDrawVariable mode.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DrawMode DrawMode
        {
            get
            {
                return base.DrawMode;
            }
            set
            {
                // do nothing
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BackColor = System.Drawing.SystemColors.Window;
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.IntegralHeight = false;
            this.Size = new System.Drawing.Size(240, 424);
        }
        #endregion

        #region Axle Number
        /// <summary>
        /// Reads the axle number of the selected row, or of the first row when nothing is selected;
        /// an empty list gives 0. Setting it selects the first row with that axle number in the
        /// current frame, and leaves the selection as it is when none matches. For example, with
        /// rows 1:1, 1:2 and 2:1 and 1:1 selected, setting 2 selects the 1:2 row.
        /// </summary>
        public int SelectedAxleNumber
        {
            get
            {
                if (this.Items.Count == 0)
                {
                    return 0;
                }
                else
                {
                    AxleItem ai = null;
                    if (this.SelectedIndex != -1)
                    {
                        ai = (AxleItem)this.Items[this.SelectedIndex];
                    }
                    else
                    {
                        ai = (AxleItem)this.Items[0];
                    }

                    return ai.AxleNumber;
                }
            }
            set
            {
                if (this.Items.Count != 0)
                {
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        AxleItem ai = (AxleItem)this.Items[i];
                        // The frame is read through SelectedFrameNumber, which itself falls back
                        // to the first row when nothing is selected.
                        if (ai.AxleNumber == value && ai.FrameNumber == this.SelectedFrameNumber)
                        {
                            this.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region Frame Number
        /// <summary>
        /// Works like SelectedAxleNumber with the roles swapped: it keeps the current axle number
        /// and looks for the row with the requested frame. For example, with rows 1:1, 1:2 and 2:1
        /// and 1:2 selected, setting frame 2 finds no 2:2 row, so the selection stays.
        /// </summary>
        public int SelectedFrameNumber
        {
            get
            {
                if (this.Items.Count == 0)
                {
                    return 0;
                }
                else
                {
                    AxleItem ai = null;
                    if (this.SelectedIndex != -1)
                    {
                        ai = (AxleItem)this.Items[this.SelectedIndex];
                    }
                    else
                    {
                        ai = (AxleItem)this.Items[0];
                    }

                    return ai.FrameNumber;
                }
            }
            set
            {
                if (this.Items.Count != 0)
                {
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        AxleItem ai = (AxleItem)this.Items[i];
                        if (ai.AxleNumber == this.SelectedAxleNumber && ai.FrameNumber == value)
                        {
                            this.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region Item Methods
        /// <summary>
        /// Swaps the selected row with the one above it by rebuilding the item list, then selects
        /// the moved row. For example, with A, B, C and C selected, the result is A, C, B with
        /// index 1 selected. Nothing happens at the top row or with no selection.
        /// </summary>
        public void MoveUp()
        {
            if (this.SelectedIndex > 0)
            {
                object[] oldArray = new object[this.Items.Count];
                object[] newArray = new object[this.Items.Count];
                this.Items.CopyTo(oldArray, 0);
                int i = 0;
                int selectedIndex = this.SelectedIndex;
                foreach (object o in oldArray)
                {
                    // SelectedIndex does not change inside the loop, because the items are only
                    // copied here and replaced after the loop.
                    if (this.SelectedIndex == i)
                    {
                        newArray[i - 1] = o;
                    }
                    else if (this.SelectedIndex == i + 1)
                    {
                        newArray[i + 1] = o;
                    }
                    else
                    {
                        newArray[i] = o;
                    }
                    i++;
                }

                // Calls this class's Clear, which detaches each AxleItem from the list before the
                // items are removed; OnDrawItem parents them again.
                this.Clear();
                this.Items.AddRange(newArray);
                this.SelectedIndex = selectedIndex - 1;
            }
        }

        /// <summary>
        /// Mirror of MoveUp. For example, with A, B, C and A selected, the result is B, A, C with
        /// index 1 selected. Nothing happens on the last row or with no selection.
        /// </summary>
        public void MoveDown()
        {
            if (this.SelectedIndex < this.Items.Count - 1 && this.SelectedIndex > -1)
            {
                object[] oldArray = new object[this.Items.Count];
                object[] newArray = new object[this.Items.Count];
                this.Items.CopyTo(oldArray, 0);
                int i = 0;
                int selectedIndex = this.SelectedIndex;
                foreach (object o in oldArray)
                {
                    if (this.SelectedIndex == i)
                    {
                        newArray[i + 1] = o;
                    }
                    else if (this.SelectedIndex == i - 1)
                    {
                        newArray[i - 1] = o;
                    }
                    else
                    {
                        newArray[i] = o;
                    }
                    i++;
                }

                this.Clear();
                this.Items.AddRange(newArray);
                this.SelectedIndex = selectedIndex + 1;
            }
        }

        /// <summary>
        /// Copies every row except the selected one and reloads the list. It then selects the row
        /// above the removed one, or the new first row if the first row was removed. For example,
        /// deleting B from A, B, C leaves A, C with A selected; deleting A leaves B, C with B
        /// selected.
        /// </summary>
        public void DeleteItem()
        {
            if (this.SelectedIndex > -1)
            {
                object[] oldArray = new object[this.Items.Count];
                // One slot smaller, since exactly one row is skipped.
                object[] newArray = new object[this.Items.Count - 1];
                this.Items.CopyTo(oldArray, 0);
                int i = 0;
                int j = 0;
                int selectedIndex = this.SelectedIndex;
                foreach (object o in oldArray)
                {
                    if (j != this.SelectedIndex)
                    {
                        newArray[i] = o;
                        i++;
                    }
                    j++;
                }

                this.Clear();
                this.Items.AddRange(newArray);

                if (selectedIndex > 0)
                {
                    this.SelectedIndex = selectedIndex - 1;
                }
                else
                {
                    if (this.Items.Count > 0)
                    {
                        this.SelectedIndex = 0;
                    }
                }
            }
        }
        #endregion

        #region Inherits
        /// <summary>
        /// Rows are not painted here: the AxleItem control is placed over the row bounds, inset by
        /// 1 pixel on each side so the background and focus rectangle stay visible around it. It is
        /// then parented to the list and paints itself. Non-AxleItem items get only the background
        /// and the focus rectangle.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index >= 0)
            {
                if(Items.Count > 0 && e.Index < this.Items.Count)
                {
                    Graphics g = e.Graphics;
                    e.DrawBackground();

                    if (this.Items[e.Index] is AxleItem)
                    {
                        AxleItem aI = (AxleItem)this.Items[e.Index];
                        aI.Bounds = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width - 2, e.Bounds.Height - 2);
                        // Making the list the item's parent also lets AxleItem.UpdateWith use the
                        // list width and lets the item's click handler find this ListBox.
                        aI.Parent = this;
                    }

                    e.DrawFocusRectangle();
                }
            }
            base.OnDrawItem(e);
        }

        /// <summary>
        /// Each row takes the width and height of its AxleItem, so rows follow the heights computed
        /// by UpdateWith.
        /// </summary>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            if (e.Index >= 0)
            {
                if (Items.Count > 0 && e.Index < this.Items.Count)
                {
                    Graphics graphics = e.Graphics;
                    object item = this.Items[e.Index];
                    if (item is AxleItem)
                    {
                        AxleItem I = (AxleItem)item;
                        e.ItemWidth = I.Width;
                        e.ItemHeight = I.Height;
                    }
                }
            }

            base.OnMeasureItem(e);
        }

        /// <summary>
        /// Every item must be an AxleItem, or the cast in the loop throws. Detaching each control
        /// first removes it from the list's child controls so it is not left showing after its row
        /// is gone.
        /// </summary>
        public void Clear()
        {
            foreach (AxleItem axle in Items)
            {
                axle.Parent = null;
            }

            this.Items.Clear();
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }

        #region Events
        public virtual event SelectedAxleChangedEventHandler SelectedAxleChanged = null;
        #endregion

        /// <summary>
        /// The event fires only when a row is selected, not when the selection clears, and before
        /// the base ListBox raises SelectedIndexChanged.
        /// </summary>
        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            if (this.SelectedIndex != -1)
            {
                if (this.SelectedAxleChanged != null)
                {
                    SelectedAxleChanged(this, EventArgs.Empty);
                }
            }
            base.OnSelectedIndexChanged(e);
        }

        /// <summary>
        /// Each item is given the client width and recomputes its height from the new parent width.
        /// The items are then re-added so that owner-draw-variable mode measures every row again,
        /// and the saved selection is restored. BeginUpdate and EndUpdate keep the list from
        /// repainting during the rebuild.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            this.BeginUpdate();
            object[] aOArray = new object[this.Items.Count];
            this.Items.CopyTo(aOArray, 0);
            int selectedIndex = this.SelectedIndex;

            // Items.Clear is used rather than this class's Clear, so the AxleItems keep the list
            // as their parent and UpdateWith can read its width.
            this.Items.Clear();
            foreach (AxleItem item in aOArray)
            {
                item.Width = this.ClientRectangle.Width;
                item.UpdateWith();
                item.Invalidate();
            }

            this.Items.AddRange(aOArray);
            // The saved index stays valid because the same items are re-added in the same order.
            this.SelectedIndex = selectedIndex;
            aOArray = null;

            this.EndUpdate();
            base.OnResize(e);
        }
        #endregion
	}
}
