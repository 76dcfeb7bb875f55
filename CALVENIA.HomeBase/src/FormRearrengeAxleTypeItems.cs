/*
 * Lets the user reorder a list of axle types that is read from an XML file beside the executable,
 * then writes the new order back to that file. The constructor deserializes the list into the
 * shared axleList field and then builds one TireSizeItem row per entry inside the panel. Clicking
 * a row's up or down button moves the entry within axleList and rebuilds every row, while clicking
 * its label highlights that row. OK serializes axleList back to the same file, and Cancel closes
 * without writing, so a new order lives only in memory until OK is pressed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;
using CALVENIA.HomeBase.Controls;
using CALVENIA.HomeBase.Data;
using AxleList = CALVENIA.HomeBase.Data.AxleList;


namespace CALVENIA.HomeBase
{
    public partial class FormRearrengeAxleTypeItems : Form
    {
        /// <summary>
        /// Holds the entries in their current order; stays null if loading fails, and then no rows
        /// are built.
        /// </summary>
        AxleList axleList;

        public FormRearrengeAxleTypeItems()
        {
            InitializeComponent();
            // Must run before LoadControls, which reads axleList.
            LoadXMLAxleList();
            LoadControls();
        }

        private void LoadXMLAxleList()
        {
            string fileName = Application.StartupPath + @"\AxleTypeList.xml";
            try
            {
                using (StreamReader sr = new StreamReader(fileName))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(AxleList));
                    axleList =(AxleList) xs.Deserialize(sr);
                }
            }
            catch (Exception E)
            {
                // On a missing or unreadable file the exception text is shown and the form opens
                // with an empty panel.
                MessageBox.Show(E.ToString());
            }
        }

        private void LoadControls()
        {
             if (axleList != null && axleList.ListAxleType.Count>0)
            {
                int pos = 0;
                int i = 0;
                // Clearing first lets this method be called again after each move, rebuilding all
                // rows from scratch.
                panelAxleItemList.Controls.Clear();
                foreach (AxleType at in axleList.ListAxleType)
                {
                    TireSizeItem tsi = new TireSizeItem();
                    Point p = new Point(0, pos);
                    // Rows stack downward, each placed at the sum of the heights above it; rows of
                    // height 30 sit at 0, 30 and 60.
                    pos += tsi.Size.Height;
                    tsi.Location = p;
                    tsi.TireName = at.Name;
                    // Index matches the entry's position in ListAxleType and the row's position in
                    // the panel's Controls, and both click handlers index those collections with
                    // it.
                    tsi.Index = i;
                    // The first row cannot move up and the last cannot move down, which keeps
                    // Index - 1 and Index + 1 in range below; a single entry gets both disabled.
                    if (i == 0)
                    {
                        tsi.DisableUp();
                    }
                    if (i == axleList.ListAxleType.Count - 1)
                    {
                        tsi.DisableDown();
                    }
                    i++;
                    tsi.OnButtonClick += new TireSizeItem.OnButtonClickHandler(axleItem_OnButtonClick);
                    tsi.OnLabelClick += new TireSizeItem.OnLabelClickHandler(axleItem_OnLabelClick);
                    panelAxleItemList.Controls.Add(tsi);
                }
            }
        }

        void axleItem_OnLabelClick(object sender, TireSizeItem.ButtonClickEventArgs e)
        {
            // Clears every highlight, then selects the clicked row by its Index.
            foreach (TireSizeItem tsi in panelAxleItemList.Controls)
            {
                tsi.SetSelected(false);
            }
            ((TireSizeItem)panelAxleItemList.Controls[e.Index]).SetSelected(true);
        }

        void axleItem_OnButtonClick(object sender, TireSizeItem.ButtonClickEventArgs e)
        {
            if (e.Up)
            {
                // Moves the entry by removing it and reinserting it one place earlier; index 2 of
                // [A,B,C,D] gives [A,C,B,D].
                AxleType tmpAT = axleList.ListAxleType[e.Index];
                axleList.ListAxleType.Remove(axleList.ListAxleType[e.Index]);
                axleList.ListAxleType.Insert(e.Index-1, tmpAT);
            }
            else
            {
                AxleType tmpAT = axleList.ListAxleType[e.Index];
                axleList.ListAxleType.Remove(axleList.ListAxleType[e.Index]);
                axleList.ListAxleType.Insert(e.Index + 1, tmpAT);
            }
            // Rebuilding renumbers the rows and reapplies the disabled buttons for the new first
            // and last rows.
            LoadControls();

            foreach (TireSizeItem tsi in panelAxleItemList.Controls)
            {
                tsi.SetSelected(false);
            }

            TireSizeItem tsi1;
            // The moved entry now sits at Index - 1 or Index + 1, so that row is highlighted and
            // scrolled into view.
            if (e.Up)
            {
                tsi1 = (TireSizeItem)panelAxleItemList.Controls[e.Index - 1];
                panelAxleItemList.ScrollControlIntoView(panelAxleItemList.Controls[e.Index - 1]);
            }
            else
            {
                tsi1 = (TireSizeItem)panelAxleItemList.Controls[e.Index + 1];
                panelAxleItemList.ScrollControlIntoView(panelAxleItemList.Controls[e.Index + 1]);
            }
            
            tsi1.SetSelected(true);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            //Save AxleTypeList
            string fileName = Application.StartupPath + @"\AxleTypeList.xml";
            try
            {
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(AxleList));
                    xs.Serialize(sw, axleList);
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
            }

            // Reached whether or not the save threw, so the caller sees OK either way.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The reordered list is dropped and the file keeps its previous order.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
