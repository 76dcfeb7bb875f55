/*
 * Keeps the embedded limits control in step with the axle options. Each change to a steering type
 * button, the driven box or the left/right choice, and the form's load, calls ChangeAxleType with
 * the current steering type, the driven state and whether left steering is checked.
 */
using System;
using System.Windows.Forms;

namespace CALVENIA.HomeBase
{
    public partial class FormAxleLimits : Form
    {
        public FormAxleLimits()
        {
            InitializeComponent();
        }

        private void rbPrimarySteering_CheckedChanged(object sender, EventArgs e)
        {
			inputLimitsItem1.ChangeAxleType(cs.AxleTypes.PrimarySteering, cbDriven.Checked, rbLeftSteering.Checked);
        }

        private void rbSecondarySteering_CheckedChanged(object sender, EventArgs e)
        {
			inputLimitsItem1.ChangeAxleType(cs.AxleTypes.SecondarySteering, cbDriven.Checked, rbLeftSteering.Checked);
        }

        private void rbNonSteering_CheckedChanged(object sender, EventArgs e)
        {
			inputLimitsItem1.ChangeAxleType(cs.AxleTypes.NonSteering, cbDriven.Checked, rbLeftSteering.Checked);
        }

        private void cbDriven_CheckedChanged(object sender, EventArgs e)
        {
			// The steering type is not known from this event, so it is read back from the radio
			// buttons.
			inputLimitsItem1.ChangeAxleType(CheckedRadioButton, cbDriven.Checked, rbLeftSteering.Checked);
        }

        private void rbLeftSteering_CheckedChanged(object sender, EventArgs e)
        {
            // Left and right share panel1, so rbLeftSteering.Checked alone tells which side is
            // chosen.
            inputLimitsItem1.ChangeAxleType(CheckedRadioButton, cbDriven.Checked, rbLeftSteering.Checked);
        }

        private void rbRightSteering_CheckedChanged(object sender, EventArgs e)
        {
            inputLimitsItem1.ChangeAxleType(CheckedRadioButton, cbDriven.Checked, rbLeftSteering.Checked);
        }

        /// <summary>
        /// Tests each button in turn, so a later match wins; with none checked it falls back to
        /// PrimarySteering.
        /// </summary>
        private cs.AxleTypes CheckedRadioButton
        {
            get 
            {
                cs.AxleTypes at = cs.AxleTypes.PrimarySteering;
                if (rbPrimarySteering.Checked)
                    at = cs.AxleTypes.PrimarySteering;
                if (rbSecondarySteering.Checked)
                    at = cs.AxleTypes.SecondarySteering;
                if (rbNonSteering.Checked)
                    at = cs.AxleTypes.NonSteering;
                return at;
            }
        }

        private void FormAxleLimits_Load(object sender, EventArgs e)
        {
            // Primary steering matches the button the designer checks by default.
            inputLimitsItem1.ChangeAxleType(cs.AxleTypes.PrimarySteering, cbDriven.Checked, rbLeftSteering.Checked);
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
    }
}
