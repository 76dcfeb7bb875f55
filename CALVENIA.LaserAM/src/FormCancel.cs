/*
 * A small fixed dialog with a centred message and Yes and No buttons; each button carries a
 * DialogResult, so clicking it closes a modally shown form with that result.
 */
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.LaserAM
{
	/// <summary>
	/// Asks whether an unfinished step may be abandoned: Yes abandons it, No stays.
	/// </summary>
	public class FormCancel : Form
	{
		private readonly Label labelMessage = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

		public FormCancel(IPluginHost host)
		{
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
			// With right-to-left flow the first added button, No, sits at the right edge and Yes
			// to its left.
			buttons.Controls.Add(new Button { Text = "No", DialogResult = DialogResult.No });
			buttons.Controls.Add(new Button { Text = "Yes", DialogResult = DialogResult.Yes });
			// The label is added before the bottom-docked buttons so it fills only the space left
			// above them.
			Controls.Add(labelMessage);
			Controls.Add(buttons);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Size = new System.Drawing.Size(400, 160);
			Text = "LaserAM";
		}

		public string Message
		{
			get { return labelMessage.Text; }
			set { labelMessage.Text = value; }
		}
	}
}
