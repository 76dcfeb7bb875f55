using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.Controls;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace CALVENIA.HomeBase
{
    public partial class FormRearrangeTireSize : Form
    {
        private Tiredata Data;
        //wheel diameter
        private int _wheelDiameter = 1000;
        //current tire name
        private string _tireName = "";
        #region Constructors
        /// <summary>
        /// Construct a new FormRearrangeTireSize.
        /// </summary>
        public FormRearrangeTireSize()
        {
            InitializeComponent();
            SetLanguage();
            // The file is read from the program's startup folder and written back to the same path
            // on OK.
            string userpath = Convert.ToString(Application.StartupPath + "\\TireSize.xml");
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Tiredata));
                StreamReader reader = new StreamReader(userpath);
                // Any read or parse failure is shown in a message box and the constructor
                // continues.
                Data = (Tiredata)serializer.Deserialize(reader);
                reader.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                Data = new Tiredata();
            }
            ReInitTireList();
        }
        #endregion
        #region Functions
        /// <summary>
        /// Set the language of this form.
        /// </summary>
        private void SetLanguage()
        {
            visualExtender1.GetTitle(this).TitleText = Resources.Strings.TitleWheelSize;
            visualExtender1.GetTitle(this).SubtitleText = Resources.Strings.Rearrange + " " + Resources.Strings.TitleWheelSize.ToLower();
            buttonCancel.Text = Resources.Strings.DialogFormDBConnectButtonCancel;
            // buttonAdd serves as the OK button and is wired to buttonOK_Click.
            buttonAdd.Text = Resources.Strings.DialogFormDBConnectButtonOK;
        }
        /// <summary>
        /// Reinitialize the tires in the panelTireList.
        /// </summary>
        private void ReInitTireList()
        {
            int pos = 0;
            int index = 0;
            // The list is rebuilt from Data on every change so positions, indexes and enabled
            // arrows always match the current order.
            this.panelTireList.Controls.Clear();
            foreach (Tire tire in Data.Items)
            {
                TireSizeItem item = new TireSizeItem();
                Point p = new Point(0, pos);
                // Items are stacked top to bottom by their own height, e.g. with height 40 they
                // sit at y = 0, 40, 80.
                pos += item.Size.Height;
                item.Location = p;
                item.TireName = tire.tiresize;
                // Index is the value the item reports back in its events, and the handlers use it
                // directly as a position in Data.Items.
                item.Index = index;
                // With a single entry both checks hold, so both the up and down buttons are
                // disabled.
                if (index == 0)
                {
                    item.DisableUp();
                }
                if (index == Data.Items.Count - 1)
                {
                    item.DisableDown();
                }
                index++;
                item.OnButtonClick += new TireSizeItem.OnButtonClickHandler(tire_OnButtonClick);
                item.OnLabelClick += new TireSizeItem.OnLabelClickHandler(tire_OnLabelClick);
                panelTireList.Controls.Add(item);
            }
        }
        /// <summary>
        /// Method to perform when a button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tire_OnButtonClick(object sender, TireSizeItem.ButtonClickEventArgs e)
        {
            TireSizeItem item;
            if (e.Up)
            {
                Tire tire = Data.Items[e.Index];
                // Removing and reinserting one step earlier swaps the entry with its upper
                // neighbour, e.g. index 3 becomes index 2. Index 0 never gets here because the
                // first item's up button is disabled.
                this.Data.Items.Remove(Data.Items[e.Index]);
                this.Data.Items.Insert(e.Index - 1, tire);
            }
            else
            {
                Tire tire = Data.Items[e.Index];
                this.Data.Items.Remove(Data.Items[e.Index]);
                // The insert index is counted after the removal, so this places the entry just
                // below its former lower neighbour: A,B,C moving A gives B,A,C. The last item's
                // down button is disabled, so the index stays in range.
                this.Data.Items.Insert(e.Index + 1, tire);
            }
            ReInitTireList();
            // The rebuilt items are new controls, so selection is reset and then given only to the
            // moved entry so it stays highlighted.
            foreach (TireSizeItem listItem in this.panelTireList.Controls)
            {
                listItem.SetSelected(false);
            }
            if (e.Up)
            {
                // ReInitTireList adds one control per entry in list order, so the control index
                // equals the new list index of the moved entry.
                item = (TireSizeItem)panelTireList.Controls[e.Index - 1];
                panelTireList.ScrollControlIntoView(panelTireList.Controls[e.Index - 1]);
            }
            else
            {
                item = (TireSizeItem)panelTireList.Controls[e.Index + 1];
                panelTireList.ScrollControlIntoView(panelTireList.Controls[e.Index + 1]);
            }
            item.SetSelected(true);
        }
        /// <summary>
        /// Method to perform when a label is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tire_OnLabelClick(object sender, TireSizeItem.ButtonClickEventArgs e)
        {
            foreach (TireSizeItem listItem in this.panelTireList.Controls)
            {
                listItem.SetSelected(false);
            }
            TireSizeItem item = (TireSizeItem)panelTireList.Controls[e.Index];
            item.SetSelected(true);
        }
        #endregion
        #region Properties
        /// <summary>
        /// The diameter of the wheel.
        /// </summary>
        public int WheelDiameter
        {
            get
            {
                return _wheelDiameter;
            }

            set
            {
                _wheelDiameter = value;
            }
        }
        /// <summary>
        /// The current value of the Tire selection.
        /// </summary>
        public string TireName
        {
            get
            {
                return _tireName;
            }

            set
            {
                _tireName = value;
            }
        }

        #endregion
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // XmlWriter.Create replaces the whole file, so the saved file holds exactly the
            // current order of Data.Items.
            using (XmlWriter writer = XmlWriter.Create(Convert.ToString(Application.StartupPath + "\\TireSize.xml")))
            {
                XmlSerializer xSer = new XmlSerializer(typeof(Tiredata));
                xSer.Serialize(writer, Data); // note, any errors are not handled here. 
                writer.Close();
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves the file untouched; reordering exists only in memory until OK is
            // pressed.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Handles the xml file for tiredata
        /// </summary>
        [XmlRoot("tiredata")]
        public class Tiredata
        {
            /// <summary>
            /// Creates a new Tiredata, instance
            /// </summary>
            public Tiredata()
            {
                // Starts with an empty list so Items is not null when the file has no tire
                // elements.
                Items = new List<Tire>();
            }
            /// <summary>
            /// A list of all the tires in the selection
            /// </summary>
            [XmlElement("tire")]
            public List<Tire> Items { get; set; }
        }
        /// <summary>
        /// Handles the xml file for each tire
        /// </summary>
        public class Tire
        {
            /// <summary>
            /// The name of the tire 
            /// </summary>
            [XmlElement("tiresize")]
            public string tiresize { get; set; }
            /// <summary>
            /// The overall diameter of the tire
            /// </summary>
            [XmlElement("overalldiameter")]
            public int overalldiameter { get; set; }
            /// <summary>
            /// The loaded radius of the tire.
            /// </summary>
            [XmlElement("loadedradius")]
            public int loadedradius { get; set; }
        }
    }
}
