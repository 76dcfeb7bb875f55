/*
 * Lets the user pick a vehicle in three linked steps and shows the total-toe range of the chosen
 * axle. The constructor lists manufacturers taken from the file names in the VehicleData\Vehicles
 * folder. Choosing a manufacturer fills the model box from the matching files, choosing a model
 * deserializes that vehicle file to list its axle types, and choosing an axle type deserializes a
 * file of that name from VehicleData\Axles. The modelFiles list is shared by these steps and must
 * stay index-aligned with the items of the box it was filled for, because the model handler opens
 * modelFiles at the model box's SelectedIndex. The nested classes define the XML shapes read by
 * XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using CALVENIA.Utilities;
using CALVENIA.Utilities.SoundSet;
using System.Runtime.InteropServices;
using PureComponents.EntrySet.Extenders;
using System.IO;


namespace CALVENIA.HomeBase
{
    /// <summary>
    /// Form holding the three cascading combo boxes and the tolerance panel; the model box is
    /// enabled by the manufacturer handler, and the axle box by the model handler.
    /// </summary>
    public class SelectVehicle : Form
    {
        /// <summary>
        /// Set by the manufacturer handler to the full listing of the vehicle folder; the
        /// constructor fills a local array of the same name instead, so this field stays null until
        /// a manufacturer is first chosen.
        /// </summary>
        private string[] files;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBoxManufactory;
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.ComboBox comboBoxModel;
        private System.Windows.Forms.ComboBox comboBoxFrontAxleType;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBoxTotalToe;
        /// <summary>
        /// One entry per scanned file, in file order, so duplicates are kept here and removed only
        /// when the combo box is filled.
        /// </summary>
        private List<string> manufactories = new List<string>();
        /// <summary>
        /// Model names parallel to the files scanned; in the manufacturer handler it holds only the
        /// chosen manufacturer's models, in the same order as files2.
        /// </summary>
        private List<string> models = new List<string>();
        /// <summary>
        /// Path of the file behind each combo box item, appended together with the item so that
        /// entry k belongs to item k; the model handler relies on this when it reads
        /// comboBoxModel.SelectedIndex.
        /// </summary>
        private List<string> modelFiles = new List<string>();

        public SelectVehicle()
        {
            // Must run first, since every following line uses controls it creates.
            InitializeComponent();

            comboBoxModel.Enabled = false;
            comboBoxFrontAxleType.Enabled = false;

            // Directory.GetFiles returns each path prefixed with the folder as given plus a
            // separator, so every entry starts with "VehicleData\Vehicles\", which is 21
            // characters; the Remove(0, 21) calls strip exactly that prefix. The path is relative
            // to the working directory.
            string[] files = Directory.GetFiles("VehicleData\\Vehicles");
            foreach (string s in files)
            {
                char[] split = new char[1];
                split[0] = '_';
                // Each file name must contain '_' or tmp[1] throws, and only the text up to a
                // second underscore is used as the model. Example:
                // "VehicleData\Vehicles\Make_X200.xml" splits into "...\Make" and "X200.xml"; the
                // first becomes "Make", and because "X200.xml" is longer than five characters its
                // last four are cut, leaving "X200". A second part of five characters or fewer is
                // kept whole.
                string[] tmp = s.Split(split);
                manufactories.Add(tmp[0].Remove(0, 21));
                if (tmp[1].Length > 5)
                {
                    models.Add(tmp[1].Remove(tmp[1].Length - 4, 4));
                }
                else
                {
                    models.Add(tmp[1]);
                }
            }

            // i walks the file array in step with manufactories, since both hold one entry per
            // file.
            int i = 0;
            modelFiles.Clear();

            // Adds a manufacturer only the first time it appears, found by a linear search of the
            // items already added, and records the file of that first occurrence at the matching
            // index of modelFiles.
            foreach (string s in manufactories)
            {
                bool addstring = true;
                foreach (string st in comboBoxManufactory.Items)
                {
                    if (s == st)
                    {
                        addstring = false;
                    }
                }

                if (addstring)
                {
                    comboBoxManufactory.Items.Add(s);
                    modelFiles.Add(files[i]);
                }
                i = i + 1;
            }
        }

        /// <summary>
        /// Rebuilds the model box for the chosen manufacturer: rescans the folder, keeps the files
        /// whose prefix-stripped first part equals the selected item, and lists their distinct
        /// model names in file order.
        /// </summary>
        private void comboBoxManufactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            models.Clear();
            files = Directory.GetFiles("VehicleData\\Vehicles");
            List<string> files2 = new List<string>();
            foreach (string s in files)
            {
                char[] split = new char[1];
                split[0] = '_';
                string[] tmp = s.Split(split);
                // String Equals against the selected object compares by value; when SelectedItem
                // is null no file matches.
                if (tmp[0].Remove(0, 21).Equals(comboBoxManufactory.SelectedItem))
                {
                    if (tmp[1].Length > 5)
                    {
                        models.Add(tmp[1].Remove(tmp[1].Length - 4, 4));
                    }
                    else
                    {
                        models.Add(tmp[1]);
                    }
                    // Added at the same position as the model name just added, so models[i] and
                    // files2[i] describe the same file.
                    files2.Add(s);
                }
            }


            // Items and paths are cleared together so that the realignment below starts from index
            // zero.
            comboBoxModel.Items.Clear();
            modelFiles.Clear();
            int i = 0;

            // Same first-occurrence rule as the constructor: when two files give the same model
            // name, only the first file's path enters modelFiles, so the later file cannot be
            // opened from the box.
            foreach (string s in models)
            {
                bool addstring = true;
                foreach (string st in comboBoxModel.Items)
                {
                    if (s == st)
                    {
                        addstring = false;
                    }
                }

                if (addstring)
                {
                    comboBoxModel.Items.Add(s);
                    // Enabled only when at least one model is added; with no match the box keeps
                    // its earlier state.
                    comboBoxModel.Enabled = true;
                    modelFiles.Add(files2[i]);
                }
                i = i + 1;
            }
        }
        /// <summary>
        /// Loads the vehicle file behind the chosen model and lists its axle types in
        /// comboBoxFrontAxleType.
        /// </summary>
        private void comboBoxModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            NewAxleData newADnull = new NewAxleData();
            Vehicle vehicle = new Vehicle();
            // The index lookup holds only because items and paths were appended in step; the open
            // sits outside the try, so an error opening the file is not caught here.
            FileStream fs = File.OpenRead(modelFiles[comboBoxModel.SelectedIndex]);

            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(Vehicle));
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are skipped, and with no resolver nothing outside the file is fetched while
                // reading.
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                vehicle = (Vehicle)xs.Deserialize(XmlReader.Create(fs, settings));

            }
            catch (Exception ex)
            {
                // After a parse failure the error text is shown and vehicle remains the fresh
                // instance, whose Axles is null, so the axle box ends up empty.
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                // Runs whether or not deserialization succeeded, releasing the file handle.
                fs.Close();
            }

            comboBoxFrontAxleType.Items.Clear();

            if (vehicle.Axles != null)
            {
                foreach (Axle a in vehicle.Axles)
                {
                    comboBoxFrontAxleType.Items.Add(a.Axletype);
                }
            }

            // Enabled even when no axle was listed.
            comboBoxFrontAxleType.Enabled = true;
        }

        /// <summary>
        /// Reads the axle file named by the chosen axle type and shows its total-toe range.
        /// </summary>
        private void comboBoxFrontAxleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            NewAxleData newAD = new NewAxleData();

            // The Axletype text from the vehicle file is used unchanged as the file name under
            // VehicleData\Axles, so it must name a file there exactly as written.
            FileStream fss = File.OpenRead("VehicleData\\Axles\\" + comboBoxFrontAxleType.SelectedItem.ToString());
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(NewAxleData));
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                newAD = (NewAxleData)xs.Deserialize(XmlReader.Create(fss, settings));

            }
            catch (Exception ex)
            {
                // If parsing fails, newAD keeps its default zeros and the box shows "0 - 0".
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                fss.Close();
            }

            // Minimum first, then maximum, joined by " - "; for example a minimum of -0.5 and a
            // maximum of 1.5 give "-0.5 - 1.5", written with the current culture's decimal
            // separator.
            textBoxTotalToe.Text = newAD.Total_Toe_Min.ToString() + " - " + newAD.Total_Toe_Max.ToString();
        }

        /// <summary>
        /// Disposes the designer container, which owns visualExtender1, before the base form
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates the three combo boxes and the panel holding textBoxTotalToe, styles each one
        /// through visualExtender1, and subscribes the three SelectedIndexChanged handlers that
        /// drive the selection chain.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption1 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds1 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink3 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink4 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle22 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle23 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle24 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink5 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background2 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption6 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle25 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle26 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle27 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle28 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink6 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title2 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.comboBoxManufactory = new System.Windows.Forms.ComboBox();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.comboBoxModel = new System.Windows.Forms.ComboBox();
            this.comboBoxFrontAxleType = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxTotalToe = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxManufactory
            // 
            caption1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption1.Description = "";
            captionStyle1.DefaultStyle = captionControlStyle1;
            captionStyle1.DisabledStyle = captionControlStyle2;
            captionStyle1.FocusStyle = captionControlStyle3;
            captionStyle1.HoverStyle = captionControlStyle4;
            caption1.Style = captionStyle1;
            caption1.Text = "Manufactory";
            caption1.Underline = false;
            caption1.VisibleCaption = true;
            caption1.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxManufactory, caption1);
            this.comboBoxManufactory.FormattingEnabled = true;
            hyperlink1.Style = hyperlinkStyle1;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this.comboBoxManufactory, hyperlink1);
            this.comboBoxManufactory.Location = new System.Drawing.Point(46, 96);
            this.comboBoxManufactory.Name = "comboBoxManufactory";
            requiredSign1.Style = requiredSignStyle1;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.comboBoxManufactory, requiredSign1);
            shadow1.Visible = false;
            this.visualExtender1.SetShadow(this.comboBoxManufactory, shadow1);
            this.comboBoxManufactory.Size = new System.Drawing.Size(277, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxManufactory, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Extender);
            this.comboBoxManufactory.TabIndex = 0;
            this.comboBoxManufactory.SelectedIndexChanged += new System.EventHandler(this.comboBoxManufactory_SelectedIndexChanged);
            // 
            // visualExtender1
            // 
            backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
            backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
            backgroundStyle1.ImageStyle = imageStyle1;
            watermarkStyle1.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle1.WatermarkStyle = watermarkStyle1;
            backgrounds1.Style = backgroundStyle1;
            backgrounds1.Visible = true;
            this.visualExtender1.Backgrounds = backgrounds1;
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionStyle2.FocusStyle = captionControlStyle7;
            captionStyle2.HoverStyle = captionControlStyle8;
            captions1.Style = captionStyle2;
            captions1.VisibleCaption = true;
            captions1.VisibleShape = true;
            this.visualExtender1.Captions = captions1;
            this.visualExtender1.HostingForm = this;
            hyperlinks1.Style = hyperlinkStyle2;
            hyperlinks1.Visible = true;
            this.visualExtender1.Hyperlinks = hyperlinks1;
            requiredSigns1.Style = requiredSignStyle2;
            requiredSigns1.Visible = true;
            this.visualExtender1.RequiredSigns = requiredSigns1;
            shadow2.Visible = true;
            this.visualExtender1.Shadows = shadow2;
            theme1.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            theme1.SelectionColor = System.Drawing.Color.FromArgb(255, 192, 111);
            this.visualExtender1.Theme = theme1;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // comboBoxModel
            // 
            caption2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption2.Description = "";
            captionStyle3.DefaultStyle = captionControlStyle9;
            captionStyle3.DisabledStyle = captionControlStyle10;
            captionStyle3.FocusStyle = captionControlStyle11;
            captionStyle3.HoverStyle = captionControlStyle12;
            caption2.Style = captionStyle3;
            caption2.Text = "Model";
            caption2.Underline = false;
            caption2.VisibleCaption = true;
            caption2.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxModel, caption2);
            this.comboBoxModel.FormattingEnabled = true;
            hyperlink2.Style = hyperlinkStyle3;
            hyperlink2.Visible = false;
            this.visualExtender1.SetHyperlink(this.comboBoxModel, hyperlink2);
            this.comboBoxModel.Location = new System.Drawing.Point(46, 154);
            this.comboBoxModel.Name = "comboBoxModel";
            requiredSign2.Style = requiredSignStyle3;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this.comboBoxModel, requiredSign2);
            shadow3.Visible = false;
            this.visualExtender1.SetShadow(this.comboBoxModel, shadow3);
            this.comboBoxModel.Size = new System.Drawing.Size(277, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxModel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Extender);
            this.comboBoxModel.TabIndex = 1;
            this.comboBoxModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxModel_SelectedIndexChanged);
            // 
            // comboBoxFrontAxleType
            // 
            caption3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption3.Description = "";
            captionStyle4.DefaultStyle = captionControlStyle13;
            captionStyle4.DisabledStyle = captionControlStyle14;
            captionStyle4.FocusStyle = captionControlStyle15;
            captionStyle4.HoverStyle = captionControlStyle16;
            caption3.Style = captionStyle4;
            caption3.Text = "Front axle";
            caption3.Underline = false;
            caption3.VisibleCaption = true;
            caption3.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxFrontAxleType, caption3);
            this.comboBoxFrontAxleType.FormattingEnabled = true;
            hyperlink3.Style = hyperlinkStyle4;
            hyperlink3.Visible = false;
            this.visualExtender1.SetHyperlink(this.comboBoxFrontAxleType, hyperlink3);
            this.comboBoxFrontAxleType.Location = new System.Drawing.Point(46, 212);
            this.comboBoxFrontAxleType.Name = "comboBoxFrontAxleType";
            requiredSign3.Style = requiredSignStyle4;
            requiredSign3.Visible = false;
            this.visualExtender1.SetRequiredSign(this.comboBoxFrontAxleType, requiredSign3);
            shadow4.Visible = false;
            this.visualExtender1.SetShadow(this.comboBoxFrontAxleType, shadow4);
            this.comboBoxFrontAxleType.Size = new System.Drawing.Size(277, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxFrontAxleType, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Extender);
            this.comboBoxFrontAxleType.TabIndex = 2;
            this.comboBoxFrontAxleType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFrontAxleType_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = false;
            this.visualExtender1.SetBackground(this.panel1, background1);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            caption4.Description = "";
            captionStyle5.DefaultStyle = captionControlStyle17;
            captionStyle5.DisabledStyle = captionControlStyle18;
            captionStyle5.FocusStyle = captionControlStyle19;
            captionStyle5.HoverStyle = captionControlStyle20;
            caption4.Style = captionStyle5;
            caption4.Text = "Caption";
            caption4.Underline = false;
            caption4.VisibleCaption = false;
            caption4.VisibleShape = false;
            this.visualExtender1.SetCaption(this.panel1, caption4);
            this.panel1.Controls.Add(this.textBoxTotalToe);
            hyperlink4.Style = hyperlinkStyle5;
            hyperlink4.Visible = false;
            this.visualExtender1.SetHyperlink(this.panel1, hyperlink4);
            this.panel1.Location = new System.Drawing.Point(418, 45);
            this.panel1.Name = "panel1";
            requiredSign4.Style = requiredSignStyle5;
            requiredSign4.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panel1, requiredSign4);
            shadow5.Visible = true;
            this.visualExtender1.SetShadow(this.panel1, shadow5);
            this.panel1.Size = new System.Drawing.Size(441, 467);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Extender);
            this.panel1.TabIndex = 3;
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle2.TitleColor = System.Drawing.Color.White;
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(255, 52, 48);
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
            titleStrip2.Size = 5;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Front axle tolerance";
            title1.TitleText = "Tolerance";
            title1.VisibleSubtitle = true;
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this.panel1, title1);
            // 
            // textBoxTotalToe
            // 
            caption5.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption5.Description = "";
            captionControlStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle6.DefaultStyle = captionControlStyle21;
            captionStyle6.DisabledStyle = captionControlStyle22;
            captionStyle6.FocusStyle = captionControlStyle23;
            captionStyle6.HoverStyle = captionControlStyle24;
            caption5.Style = captionStyle6;
            caption5.Text = "Total toe";
            caption5.Underline = false;
            caption5.VisibleCaption = true;
            caption5.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxTotalToe, caption5);
            this.textBoxTotalToe.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            hyperlink5.Style = hyperlinkStyle6;
            hyperlink5.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxTotalToe, hyperlink5);
            this.textBoxTotalToe.Location = new System.Drawing.Point(22, 75);
            this.textBoxTotalToe.Name = "textBoxTotalToe";
            requiredSign5.Style = requiredSignStyle6;
            requiredSign5.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxTotalToe, requiredSign5);
            shadow6.Visible = false;
            this.visualExtender1.SetShadow(this.textBoxTotalToe, shadow6);
            this.textBoxTotalToe.Size = new System.Drawing.Size(321, 26);
            this.visualExtender1.SetStyleSource(this.textBoxTotalToe, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Extender);
            this.textBoxTotalToe.TabIndex = 0;
            // 
            // SelectVehicle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            backgroundStyle3.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
            backgroundStyle3.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            backgroundStyle3.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
            backgroundStyle3.ImageStyle = imageStyle3;
            watermarkStyle3.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle3.WatermarkStyle = watermarkStyle3;
            background2.Style = backgroundStyle3;
            background2.Visible = true;
            this.visualExtender1.SetBackground(this, background2);
            caption6.Description = "";
            captionControlStyle25.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle25.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle7.DefaultStyle = captionControlStyle25;
            captionControlStyle26.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle26.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle7.DisabledStyle = captionControlStyle26;
            captionControlStyle27.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle27.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle7.FocusStyle = captionControlStyle27;
            captionControlStyle28.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle28.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle7.HoverStyle = captionControlStyle28;
            caption6.Style = captionStyle7;
            caption6.Text = "Caption";
            caption6.Underline = false;
            caption6.VisibleCaption = true;
            caption6.VisibleShape = true;
            this.visualExtender1.SetCaption(this, caption6);
            this.ClientSize = new System.Drawing.Size(962, 586);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.comboBoxFrontAxleType);
            this.Controls.Add(this.comboBoxModel);
            this.Controls.Add(this.comboBoxManufactory);
            hyperlinkStyle7.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            hyperlinkStyle7.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
            hyperlink6.Style = hyperlinkStyle7;
            hyperlink6.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink6);
            this.Name = "SelectVehicle";
            requiredSignStyle7.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            requiredSign6.Style = requiredSignStyle7;
            requiredSign6.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign6);
            shadow7.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            shadow7.Visible = false;
            this.visualExtender1.SetShadow(this, shadow7);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Extender);
            this.Text = "SelectVehicle";
            titleStyle3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle3.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            titleStyle3.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            titleStyle3.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStyle3.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle3.TitleColor = System.Drawing.Color.FromArgb(255, 255, 255);
            titleStrip3.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip3.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            titleStrip3.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            titleStrip3.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStrip3.Size = 5;
            titleStyle3.TitleStrip = titleStrip3;
            title2.Style = titleStyle3;
            title2.SubtitleText = "Subtitle text / description";
            title2.TitleText = "Title";
            title2.VisibleTitleStrip = false;
            this.visualExtender1.SetTitle(this, title2);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Serialization classes
        /// <summary>
        /// The class Axle contains the type and position of one axle.
        /// </summary>
        public class Axle
        {
            /// <summary>
            /// Used by the model handler both as the text of an axle item and as the file name
            /// loaded from VehicleData\Axles.
            /// </summary>
            public string Axletype;
            public bool Comment_AxleType;
            public string AxlePosition;
            public bool Comment_Axle_Position;
        }
        /// <summary>
        /// The class Vehicle, includes all the axles that belong to this vehicle.
        /// </summary>
        public class Vehicle
        {
            /// <summary>
            /// XmlSerializer maps each public field to an element of the same name; elements
            /// missing from a file leave the field at its default value.
            /// </summary>
            public string Manufacture;
            public string Model_Vehicle;
            public string Comment;
            public DateTime Model_Year_End;
            public DateTime Model_Year_Start;
            public string Axle_Configuration;
            public string Vehicle_Chassie_Number_End;
            public string Vehicle_Chassie_Number_Start;
            public int Country;
            /// <summary>
            /// The only Vehicle field this form reads; the model handler checks it for null before
            /// listing its entries.
            /// </summary>
            public List<Axle> Axles;
            public string Picture;
            public int Region;
            public bool Right_Steered;
            public string Vehicle_Type;
            public double Paralellism_1;
            public double Paralellism_2;
            public string Standard_Tiresize;

            public bool Comment_Paralellism_2;
            public bool Comment_Paralellism_1;
            public bool Comment_Vehicle_Type;
            public bool Comment_Right_Steered;
            public bool Comment_Region;
            public bool Comment_Picture;
            public bool Comment_Country;
            public bool Comment_Vehicle_Chassie_Number_End;  
            public bool Comment_Vehicle_Chassie_Number_Start;
            public bool Comment_Manufacture;
            public bool Comment_Model;
            public bool Comment_Model_Year_End;
            public bool Comment_Model_Year_Start;
            public bool Comment_Axle_Configuration;
        }
        /// <summary>
        /// The class NewAxleData, includes data for one axle. 
        /// </summary>
        public class NewAxleData
        {
            /// <summary>
            /// This form displays only Total_Toe_Min and Total_Toe_Max, though every field is
            /// filled from a matching element when one is present.
            /// </summary>
            public int File_Version;
            public string Model; 
            public string Place_Code;
            public DateTime Last_Updated;
            public int Axl_Nr;
            public string Chassi_Number;
            
            public double Tire_Height;	
            public double Drive_Height;	
            public string Drive_Height_Position_Info;	
            public string Drive_Height_Position_Picture;	
            public string Axle_Chassienr_Start;	
            public string Axle_Chassienr_End;

            public double Ratio_Max;
            public double Ratio_Min;
            public double Rim_Diameter;
            public double Twinsteer_Max;
            public double Twinsteer_Min;
            public double Twinsteer_Play_Max;
            public double Twinsteer_Play_Min;
            public string Double_Mounted;
            public string Independent;

            public string Model_Year_End_Axle;
            public string Model_Year_Start_Axle;
            public double Left_Camber_Max;
            public double Left_Camber_Min;
            public double Left_Caster_Max;
            public double Left_Caster_Min;
            public double Left_KPI_Max;
            public double Left_KPI_Min;
            public double Left_Max_Turn_Inner_Max;
            public double Left_Max_Turn_Inner_Min;
            public double Left_Max_Turn_Outer_Max;
            public double Left_Max_Turn_Outer_Min;
            public double Left_Toe_Max;
            public double Left_Toe_Min;
            public string Manufacture;
            public string Model_Year_Start;
            public string Model_Year_End;
            public double Out_Of_Square_Max;
            public double Out_Of_Square_Min;
            public double Right_Camber_Max;
            public double Right_Camber_Min;
            public double Right_Caster_Max;
            public double Right_Caster_Min;
            public double Right_KPI_Max;
            public double Right_KPI_Min;
            public double Right_Max_Turn_Inner_Max;
            public double Right_Max_Turn_Inner_Min;
            public double Right_Max_Turn_Outer_Max;
            public double Right_Max_Turn_Outer_Min;
            public double Right_Toe_Max;
            public double Right_Toe_Min;
            public double Toot_20_Left_Max;
            public double Toot_20_Left_Min;
            public double Toot_20_Right_Max;
            public double Toot_20_Right_Min;
            public string Total_Toe_Formula;
            public string Total_Toe_Formula_2;
            /// <summary>
            /// Upper bound, shown after the separator in textBoxTotalToe.
            /// </summary>
            public double Total_Toe_Max;
            /// <summary>
            /// Lower bound, shown before the separator in textBoxTotalToe.
            /// </summary>
            public double Total_Toe_Min;
            public string Axle_Type;
            public string Axle_Comments;
            public double H1;
            public double H2;
            public double H3;
            public double H4;

            public double Tolerance_Left_Camber;
            public double Tolerance_Right_Camber;
            public double Tolerance_Left_Caster;
            public double Tolerance_Right_Caster;
            public double Tolerance_Left_KPI;
            public double Tolerance_Right_KPI;
            public double Tolerance_Left_Toe;
            public double Tolerance_Right_Toe;
            public double Tolerance_Total_Toe;
            public double Tolerance_Left_Max_Turn_Inner;
            public double Tolerance_Right_Max_Turn_Inner;
            public double Tolerance_Left_Max_Turn_Outer;
            public double Tolerance_Right_Max_Turn_Outer;
            public double Tolerance_Out_Of_Square;
            public double Tolerance_Ratio;
            public double Tolerance_Twinsteer;
            public double Tolerance_Twinsteer_Play;
            public double Tolerance_Toot_20_Left;
            public double Tolerance_Toot_20_Right;

            public bool Nominal_Left_Camber;
            public bool Nominal_Right_Camber;
            public bool Nominal_Left_Caster;
            public bool Nominal_Right_Caster;
            public bool Nominal_Left_KPI;
            public bool Nominal_Right_KPI;
            public bool Nominal_Left_Toe;
            public bool Nominal_Right_Toe;
            public bool Nominal_Total_Toe;
            public bool Nominal_Left_Max_Turn_Inner;
            public bool Nominal_Right_Max_Turn_Inner;
            public bool Nominal_Left_Max_Turn_Outer;
            public bool Nominal_Right_Max_Turn_Outer;
            public bool Nominal_Out_Of_Square;
            public bool Nominal_Ratio;
            public bool Nominal_Twinsteer;
            public bool Nominal_Twinsteer_Play;
            public bool Nominal_Toot_20_Left;
            public bool Nominal_Toot_20_Right;
            
            public bool comment_Out_Of_Square_Max;
            public bool comment_Out_Of_Square_Min;
            public bool comment_Right_Camber_Max;
            public bool comment_Right_Camber_Min;
            public bool comment_Right_Caster_Max;
            public bool comment_Right_Caster_Min;
            public bool comment_Right_KPI_Max;
            public bool comment_Right_KPI_Min;
            public bool comment_Right_Max_Turn_Inner_Max;
            public bool comment_Right_Max_Turn_Inner_Min;
            public bool comment_Right_Max_Turn_Outer_Max;
            public bool comment_Right_Max_Turn_Outer_Min;
            public bool comment_Right_Toe_Max;
            public bool comment_Right_Toe_Min;
            public bool comment_Total_Toe_Max;
            public bool comment_Total_Toe_Min;
            public bool comment_Total_Toe_Formula;
	        public bool comment_Total_Toe_Formula_2;
	        public bool comment_Left_Camber_Max;
	        public bool comment_Left_Camber_Min;
	        public bool comment_Left_Caster_Max;
	        public bool comment_Left_Caster_Min;
	        public bool comment_Left_KPI_Max;
	        public bool comment_Left_KPI_Min;
	        public bool comment_Left_Max_Turn_Inner_Max;
	        public bool comment_Left_Max_Turn_Inner_Min;
	        public bool comment_Left_Max_Turn_Outer_Max;
	        public bool comment_Left_Max_Turn_Outer_Min;
	        public bool comment_Left_Toe_Max;
	        public bool comment_Left_Toe_Min;
	        public bool comment_Toot_20_Left_Max;
	        public bool comment_Toot_20_Left_Min;
	        public bool comment_Toot_20_Right_Max;
	        public bool comment_Toot_20_Right_Min;
	        public bool comment_Ratio_Max;
	        public bool comment_Ratio_Min;
	        public bool comment_Twinsteer_Max;
	        public bool comment_Twinsteer_Min;
	        public bool comment_Twinsteer_Play_Max;
	        public bool comment_Twinsteer_Play_Min;
	        public bool comment_Model;
            public bool comment_Axl_Nr;
            public bool comment_Axle_Chassienr_Start;
            public bool comment_Axle_Chassienr_End;
    	    public bool comment_Drive_Height;
    	    public bool comment_Drive_Height_Position_Info;
            public bool comment_File_Version;
	        public bool comment_Drive_Height_Position_Picture;
	        public bool comment_Manufacture;
	        public bool comment_Model_Year_Start;
	        public bool comment_Model_Year_End;
	        public bool comment_Place_Code;
	        public bool comment_Axle_Type;
	        public bool comment_Tire_Height;
            public bool comment_Double_Mounted;
            public bool comment_Independent;
            public bool comment_Rim_Diameter;
	        public bool comment_H1;
            public bool comment_H2;
            public bool comment_H3;
            public bool comment_H4;
        }
        #endregion       
    }
}
