/*
 * Dialog where the user states whether the scales are mounted on the vehicle and whether they are
 * reversed, with a picture chosen from a vehicle type code and the mounting choice. The
 * VehicleType setter picks the picture and the visibility of the reverse checkbox, and it stores
 * the code so that toggling the mounted checkbox can run it again. The two bool properties read
 * the checkboxes directly, so they reflect what the user ticked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CALVENIA.HomeBase
{
    public partial class FormMountScales : System.Windows.Forms.Form
    {
        bool _ScalesIsReverse;
        bool _ScalesAreMountOnVehicle;

        public FormMountScales()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Used until VehicleType is set, so toggling the mounted checkbox before then shows the
        /// type 2 pictures.
        /// </summary>
        int _VehicleType = 2;

        public int VehicleType
        {
            set
            {
                // Codes 2 and 3 and the pair 0/1 each get their own picture; any other code falls
                // through to the last branch.
                if (this.checkBoxScalesAreOnVehicle.Checked)
                {
                    if (value == 2)
                        this.pictureBox1.Image = CALVENIA.HomeBase.Properties.Resources.dolly;
                    else if (value == 3)
                        this.pictureBox1.Image = CALVENIA.HomeBase.Properties.Resources.semi_trailer;
                    else if (value == 1 || value == 0)
                        this.pictureBox1.Image = CALVENIA.HomeBase.Properties.Resources.TruckScalesOn;
                    else
                        this.pictureBox1.Image = CALVENIA.HomeBase.Properties.Resources.ArticulatedBusScalesOn;

                }
                else
                {
                    if (value == 2)
                        this.pictureBox1.Image = CALVENIA.HomeBase.Properties.Resources.Calvenia_i_track_trailer;
                    else if (value == 3)
                        this.pictureBox1.Image = CALVENIA.HomeBase.Properties.Resources.Calvenia_i_track_semi_trailer;
                    else if (value == 1 || value == 0)
                        this.pictureBox1.Image = CALVENIA.HomeBase.Properties.Resources.TruckScalesOff;
                    else
                        this.pictureBox1.Image = CALVENIA.HomeBase.Properties.Resources.ArticulatedBusScalesOff;
                }

                // The reverse option is hidden when the scales are mounted on the vehicle, and
                // also for codes 0, 1 and 4 either way. For example, code 3 unmounted shows it,
                // and code 4 unmounted hides it.
                if (this.checkBoxScalesAreOnVehicle.Checked)
                    this.checkBoxScaleReverse.Visible = false;
                else
                    this.checkBoxScaleReverse.Visible = true;

                if (value == 1 || value == 0 || value == 4)
                    this.checkBoxScaleReverse.Visible = false;

                // Stored so checkBoxScalesAreOnVehicle_CheckedChanged can redraw with the same
                // code.
                _VehicleType = value;


            }
        }

        public bool ScalesIsReverse
        {
            get { return this.checkBoxScaleReverse.Checked; }
            set
            {
                _ScalesIsReverse = value;
                this.checkBoxScaleReverse.Checked = value;
            }
        }

        public bool ScalesAreMountOnVehicle
        {
            get { return this.checkBoxScalesAreOnVehicle.Checked; }
            set
            {
                _ScalesAreMountOnVehicle = value;
                this.checkBoxScalesAreOnVehicle.Checked = value;
            }
        }


        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void checkBoxScaleReverse_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxScalesAreOnVehicle_CheckedChanged(object sender, EventArgs e)
        {
            // Reapplies the stored code so the picture and reverse option match the new mounting
            // state.
            this.VehicleType = _VehicleType;
        }

    }
}
