/*
 * Builds one 96x96 button per plugin handed to SetPlugins, lays them out left to right, and closes
 * as soon as one is clicked. Each button carries its plugin in Tag, which plugin_Click copies into
 * ChoosenPlugin for the caller to read after the form closes. ChoosenPlugin stays null if the form
 * is closed without a click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase
{
    /// <summary>
    /// Shows a list of plugin with images and captions
    /// </summary>
    public partial class FormChosePlugin : FormBase
    {
        IPluginClient choosenPlugin;
        CALVENIA.HomeBase.cs.VehicleTypes selectedVehicleType;
        List<Button> Listbutton;
        /// <summary>
        /// Constructor
        /// </summary>
        public FormChosePlugin()
        {
            InitializeComponent();
            // Hides the placeholder text box from the designer, since the buttons take its place.
            this.richTextBox1.Visible = false;
        }

        /// <summary>
        /// Returns the plugin class
        /// </summary>
        public IPluginClient ChoosenPlugin
        {
            get { return choosenPlugin;}
        }

        public void SetPlugins(List<IPluginClient> listPlugin)
        {
            Listbutton = new List<Button>();
            
            // Horizontal offset of the next button: 96 pixels of width plus a 4-pixel gap per
            // step.
            int x = 0;
            foreach (IPluginClient c in listPlugin)
            {
                Button b = new Button();
                b.Tag = c;
                b.Size = new Size(96, 96);
                b.Location = new Point(31+x, 80);
                b.TextAlign = ContentAlignment.BottomCenter;
                b.Text = c.Caption;
                b.Image = c.Image;
                b.Click += new EventHandler(plugin_Click);
                Controls.Add(b);

                Listbutton.Add(b);
                // For three plugins the buttons start at 31, 131 and 231, and x ends at 300.
                x += 100;
            }
            
            // The form is sized to x plus 60, so three plugins give a width of 360 and an empty
            // list gives 60; the height is always 300.
            Size = new Size(x+60,300);
        }

        private void plugin_Click(object sender, EventArgs e)
        {
            Button b = sender as Button;
            // The Tag set in SetPlugins holds the plugin this button stands for.
            choosenPlugin = b.Tag as IPluginClient;

            Close();
        }
    }
}
