using System;
using System.Globalization;
using System.Windows.Forms;
using CALVENIA.Math;

namespace Calvenia.Windows.Forms
{
    /// <summary>
    /// A text box for one angle, shown and typed in DisplayUnit. An empty box holds the "no value"
    /// marker -100000 mm/m; text that is not an angle in the unit throws when AngleValue is read.
    /// </summary>
    public class AngleBox : UserControl
    {
        private const double NoValue = -100000;
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill };
        private AngleUnit displayUnit;
        private Angle angle = Angle.FromMillimetersPerMeter(NoValue);

        public event EventHandler textChanged;

        public AngleBox()
        {
            Controls.Add(textBox);
            textBox.TextChanged += (s, e) => textChanged?.Invoke(this, e);
        }

        public AngleUnit DisplayUnit
        {
            get { return displayUnit; }
            set { displayUnit = value; AngleValue = angle; }
        }

        public Angle AngleValue
        {
            get
            {
                string s = textBox.Text.Trim();
                if (s.Length == 0)
                    return Angle.FromMillimetersPerMeter(NoValue);
                switch (displayUnit)
                {
                    case AngleUnit.DecimalDegrees:
                    case AngleUnit.TwoDecimalDegrees:
                        return Angle.FromDegrees(double.Parse(s.TrimEnd('°'), NumberStyles.Float, CultureInfo.InvariantCulture));
                    case AngleUnit.MillimeterMeter:
                    case AngleUnit.Milliradians:
                        return Angle.FromMillimetersPerMeter(double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture));
                    case AngleUnit.DegreesFraction:
                        return Angle.ParseDecimalFraction(s);
                    case AngleUnit.InchFraction:
                        // The inverse of Angle.ToStringInchFractions over the 1.016 m wheel Format uses.
                        return Angle.FromRadians(Angle.ParseDecimalFraction(s.TrimEnd('"')).Degrees * 0.0254 / 1.016);
                    default:
                        return Angle.ParseDms(s);
                }
            }
            set
            {
                angle = value;
                textBox.Text = Angle.Format(value.MillimetersPerMeter, displayUnit);
            }
        }
    }
}
