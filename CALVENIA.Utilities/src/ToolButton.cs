/*
 * Builds a fixed-size ToolStrip button with a background taken from a named palette entry, an
 * image drawn at its own size and white text. Everything is set once in the constructor, and
 * nothing updates the color afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CALVENIA.Utilities
{
    public class ToolButton : ToolStripButton
    {
        /// <summary>
        /// Separate from Windows8Color.Windows8Colors, and the numbers differ from Red on (Red is 7
        /// here and 6 there), so convert between the two by name, not by int.
        /// </summary>
        public enum Windows8Colors
        {
            Orange,
            SkyBlue,
            Marine,
            Blue,
            Purple,
            Green,
            DarkGreen,
            Red,
            RubyRed,
            Yellow,
            Teal,
            Toolbar,
        }

        public ToolButton(Image image, Windows8Colors color, bool leftPosition = true, int SizeX = 300, int SizeY = 64) : base()
        {
            // Every member has a case, so any defined value sets BackColor; a value cast from an
            // undefined number matches nothing and keeps the inherited BackColor.
            switch(color)
            {
                case Windows8Colors.Blue:
                    this.BackColor = ColorTranslator.FromHtml("#1FAEFF");
                    break;
                case Windows8Colors.Green:
                    this.BackColor = ColorTranslator.FromHtml("#199900");
                    break;
                case Windows8Colors.DarkGreen:
                    this.BackColor = ColorTranslator.FromHtml("#1e7145");
                    break;
                case Windows8Colors.Marine:
                    this.BackColor = ColorTranslator.FromHtml("#006AC1");
                    break;
                case Windows8Colors.Orange:
                    this.BackColor = ColorTranslator.FromHtml("#FF981D");
                    break;
                case Windows8Colors.Purple:
                    this.BackColor = ColorTranslator.FromHtml("#7200AC");
                    break;
                case Windows8Colors.Red:
                    this.BackColor = ColorTranslator.FromHtml("#FF3012");
                    break;
                case Windows8Colors.RubyRed:
                    this.BackColor = ColorTranslator.FromHtml("#B01E00");
                    break;
                case Windows8Colors.SkyBlue:
                    this.BackColor = ColorTranslator.FromHtml("#2272EB");
                    break;
                case Windows8Colors.Yellow:
                    this.BackColor = ColorTranslator.FromHtml("#FFC40D");
                    break;
                case Windows8Colors.Teal:
                    this.BackColor = ColorTranslator.FromHtml("#00aba9");
                    break;
                case Windows8Colors.Toolbar:
                    this.BackColor = ColorTranslator.FromHtml("#555555");
                    break;
            }

            // Only right alignment is set explicitly; true keeps the ToolStripItem default of
            // Left.
            if(!leftPosition)
            {
                this.Alignment = ToolStripItemAlignment.Right;
            }

            this.Image = image;
            // With AutoSize on, the item would size itself to its content and the Size set below
            // would not hold.
            this.AutoSize = false;
            // None draws the image at its own pixel size rather than scaling it to the strip's
            // ImageScalingSize.
            this.ImageScaling = ToolStripItemImageScaling.None;
            this.Size = new Size(SizeX, SizeY);

            this.ForeColor = Color.White;
            // A zero margin lets neighbouring buttons sit edge to edge with no gap.
            this.Margin = new Padding(0, 0, 0, 0);
        }
    }
}
