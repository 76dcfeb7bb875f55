/*
 * Shows an angle in one of three entry modes (millimetres per metre, degrees with minutes, or
 * decimal degrees) and converts between the typed text and an Angle. The mode's grid row gets the
 * space and the other two rows collapse. Each AngleValue read parses the current mode's boxes,
 * turning them white on success or red on a parse failure. Empty or invalid input gives an angle
 * built from the sentinel _noValue. The setter writes an angle back into the current mode's boxes,
 * or clears every box when handed that sentinel. DoubleValue writes through the setter, ToString
 * reads through the getter, and SetError marks boxes red until a later successful read.
 */
using CALVENIA.Math;
using System;
using System.Windows.Controls;
using System.Globalization;
using System.Windows.Media;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFAngleBox.xaml
    /// </summary>
    public partial class WPFAngleBox : UserControl
    {
        /// <summary>
        /// Last angle passed to the AngleValue setter; the getter reads the text boxes instead, so
        /// this copy never feeds back into reads.
        /// </summary>
        private Angle _angle = new Angle();
        /// <summary>
        /// Sentinel meaning no value: the getter returns Angle.FromMillimetersPerMeter(_noValue)
        /// for empty or invalid input, and the setter clears all boxes for an angle whose
        /// MillimetersPerMeter equals it exactly.
        /// </summary>
        private double _noValue = -100000;
        /// <summary>
        /// Decides which row shows and which boxes the getter, setter and SetError use; the
        /// constructor replaces this initial value with millimetres.
        /// </summary>
        private AngleUnit _boxUnit = AngleUnit.DegreeMinuteSeconds;
        /// <summary>
        /// Holds the last DoubleValue exactly as given; it is not recomputed from the text, so
        /// edits typed into the box do not show up here.
        /// </summary>
        private double _doubleValue = 0;

        public WPFAngleBox()
        {
            InitializeComponent();
            // Goes through the property rather than the field so the rows are sized on creation;
            // it must follow InitializeComponent because the setter touches the named rows and
            // textBoxMM.
            DisplayUnit = AngleUnit.Millimeters;
        }

        public AngleUnit DisplayUnit
        {
            get { return _boxUnit; }
            set
            {
                _boxUnit = value;
                // The chosen row gets a star height and fills the space, while the other two get
                // zero pixels, which hides their boxes but keeps their text. An unlisted unit
                // leaves the row heights as they were.
                switch (_boxUnit)
                {
                    case AngleUnit.Millimeters:
                        rowMilimeterMeter.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
                        rowDegreesMinutes.Height = new System.Windows.GridLength(0, System.Windows.GridUnitType.Pixel);
                        rowDegreesDegree.Height = new System.Windows.GridLength(0, System.Windows.GridUnitType.Pixel);
                        break;
                    case AngleUnit.DegreeMinuteSeconds:
                        rowMilimeterMeter.Height = new System.Windows.GridLength(0, System.Windows.GridUnitType.Pixel);
                        rowDegreesMinutes.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
                        rowDegreesDegree.Height = new System.Windows.GridLength(0, System.Windows.GridUnitType.Pixel);
                        break;
                    case AngleUnit.Degrees:
                        rowMilimeterMeter.Height = new System.Windows.GridLength(0, System.Windows.GridUnitType.Pixel);
                        rowDegreesMinutes.Height = new System.Windows.GridLength(0, System.Windows.GridUnitType.Pixel);
                        rowDegreesDegree.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
                        break;
                }
                // Only the millimetre box is cleared, so text in the degree boxes is still there
                // after switching away and back.
                textBoxMM.Text = "";
            }
        }
        
        public double DoubleValue
        {
            get { return _doubleValue; }
            set 
            { 
                _doubleValue = value;
                // Also fills the visible boxes through the AngleValue setter; for example, passing
                // -100000 clears them, since it equals _noValue.
                AngleValue = Angle.FromMillimetersPerMeter(_doubleValue);
            }
        }

        /// <summary>
        /// Nothing here resets the colour; a later AngleValue read that parses successfully turns
        /// these boxes white again.
        /// </summary>
        public void SetError()
        {
            switch (_boxUnit)
            {
                case AngleUnit.Millimeters:
                    textBoxMM.Background = Brushes.Red;
                    break;
                case AngleUnit.DegreeMinuteSeconds:
                    textBoxDMDegree.Background = Brushes.Red;
                    textboxDMMinute.Background = Brushes.Red;
                    break;
                case AngleUnit.Degrees:
                    texBoxDDegrees.Background = Brushes.Red;
                    break;
            }
        }

        /// <summary>
        /// Sets or Gets the angle value of this text box
        /// </summary>
        public Angle AngleValue
        {
            get
            {
                // Each read reparses the current mode's text and recolours boxes, so reading this
                // property, including through ToString, has visible side effects.
                double doubleAngle = 0;
                int intAngle = 0;
                switch (_boxUnit)
                {
                    case AngleUnit.Millimeters:
                        if (textBoxMM.Text != null && textBoxMM.Text.Length > 0)
                        {
                            // Commas become dots, so both "1,5" and "1.5" parse as 1.5 under the
                            // invariant culture.
                            string value = textBoxMM.Text.Replace(',', '.');
                            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out doubleAngle))
                            {
                                textBoxMM.Background = Brushes.White;
                                return Angle.FromMillimetersPerMeter(double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                textBoxMM.Background = Brushes.Red;
                                return Angle.FromMillimetersPerMeter(_noValue);
                            }
                        }
                        else
                        {
                            // Empty text returns the sentinel without touching the background, so
                            // an earlier red mark stays.
                            return Angle.FromMillimetersPerMeter(_noValue);
                        }
                    case AngleUnit.DegreeMinuteSeconds:
                        // With degrees present, the minutes box is optional and defaults to 0.
                        // Unlike the decimal modes, both boxes are parsed with the current culture
                        // and without comma replacement.
                        if (textBoxDMDegree.Text != null && textBoxDMDegree.Text.Length > 0)
                        {
                            // The degree part must be a whole number, so "1.5" is marked red. The
                            // minute text must be a whole number of magnitude below 60.
                            if (int.TryParse(textBoxDMDegree.Text, out intAngle))
                            {
                                textBoxDMDegree.Background = Brushes.White;
                                textboxDMMinute.Background = Brushes.White;
                                if (textboxDMMinute.Text != null && textboxDMMinute.Text.Length > 0)
                                {
                                    int minutes;
                                    // A bad minutes value turns only the minute box red; the
                                    // degree box was already set white above.
                                    if (!int.TryParse(textboxDMMinute.Text, out minutes) || System.Math.Abs(minutes) >= 60)
                                    {
                                        textboxDMMinute.Background = Brushes.Red;
                                        return Angle.FromMillimetersPerMeter(_noValue);
                                    }
                                    // Angle.ParseDms gets the degrees, the degree label's content,
                                    // the minutes, the minute label's content and a fixed seconds
                                    // part "00\\", so seconds are always zero.
                                    return Angle.ParseDms(textBoxDMDegree.Text + labelDMDegree.Content + textboxDMMinute.Text + labelDMMinute.Content + "00\\");
                                }
                                else
                                {
                                    return Angle.ParseDms(textBoxDMDegree.Text + labelDMDegree.Content + "0" + labelDMMinute.Content + "00\\");
                                }
                            }
                            else
                            {
                                textBoxDMDegree.Background = Brushes.Red;
                                return Angle.FromMillimetersPerMeter(_noValue);
                            }
                        }
                        else
                        {
                            // Minutes alone form an angle smaller than one degree.
                            if (textboxDMMinute.Text != null && textboxDMMinute.Text.Length > 0)
                            {
                                if (int.TryParse(textboxDMMinute.Text, out intAngle) && System.Math.Abs(intAngle) < 60)
                                {
                                    textboxDMMinute.Background = Brushes.White;
                                    textBoxDMDegree.Background = Brushes.White;
                                    // A minus sign cannot sit on a zero degree part, so it is
                                    // moved in front of it: minutes "-30" become "-0", the degree
                                    // label, "30", the minute label and "00\\".
                                    if (System.Math.Sign(Convert.ToDouble(textboxDMMinute.Text)) < 0)
                                    {
                                        return Angle.ParseDms("-0" + labelDMDegree.Content + textboxDMMinute.Text.TrimStart(Convert.ToChar("-")) + labelDMMinute.Content + "00\\");
                                    }
                                    else
                                    {
                                        return Angle.ParseDms("0" + labelDMDegree.Content + textboxDMMinute.Text + labelDMMinute.Content + "00\\");
                                    }
                                }
                                else
                                {
                                    textboxDMMinute.Background = Brushes.Red;
                                    return Angle.FromMillimetersPerMeter(_noValue);
                                }
                            }
                            else
                            {
                                // Both boxes empty gives the sentinel with no colour change.
                                return Angle.FromMillimetersPerMeter(_noValue);
                            }
                        }
                    case AngleUnit.Degrees:
                        if (texBoxDDegrees.Text != null && texBoxDDegrees.Text.Length > 0)
                        {
                            // Same comma handling and colour rules as the millimetre case, but the
                            // number is read as decimal degrees.
                            string value = texBoxDDegrees.Text.Replace(',', '.');
                            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out doubleAngle))
                            {
                                texBoxDDegrees.Background = Brushes.White;
                                return Angle.FromDegrees(double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                texBoxDDegrees.Background = Brushes.Red;
                                return Angle.FromMillimetersPerMeter(_noValue);
                            }
                        }
                        else
                        {
                            return Angle.FromMillimetersPerMeter(_noValue);
                        }
                    // Any other unit yields the sentinel and leaves every box's colour unchanged.
                    default:
                        return Angle.FromMillimetersPerMeter(_noValue);
                }
            }
            set
            {
                _angle = value;
                // Exact double comparison with the sentinel; every other value, including 0, is
                // written to the boxes.
                if (_angle.MillimetersPerMeter != _noValue)
                {
                    switch (_boxUnit)
                    {
                        case AngleUnit.Millimeters:
                            // Rounded to two decimals and formatted with the current culture, so
                            // the text may hold a comma; the getter still accepts it because it
                            // swaps commas for dots.
                            textBoxMM.Text = System.Math.Round(_angle.MillimetersPerMeter, 2).ToString();
                            break;
                        case AngleUnit.DegreeMinuteSeconds:
                            // Whole degrees fill the degree box only when their magnitude is at
                            // least one; smaller angles leave it empty and carry their sign on the
                            // minutes, which matches the getter's minutes-only path.
                            if (_angle.Degrees >= 1 || _angle.Degrees <= -1)
                            {
                                // The integer part comes from splitting the formatted number at
                                // ',' or '.', which drops the fraction without rounding: 12.75
                                // gives "12" and -12.75 gives "-12".
                                string[] dms = (_angle.Degrees).ToString().Split(",.".ToCharArray());
                                textBoxDMDegree.Text = dms[0];
                                textboxDMMinute.Text = _angle.Minutes.ToString();
                            }
                            else
                            {
                                textBoxDMDegree.Text = "";
                                // The sign comes from Degrees, so -0.5 degrees puts a "-" before
                                // the minutes text.
                                if (System.Math.Sign(_angle.Degrees) < 0)
                                {
                                    textboxDMMinute.Text = "-" + _angle.Minutes.ToString();
                                }
                                else
                                {
                                    textboxDMMinute.Text = _angle.Minutes.ToString();
                                }

                            }
                            break;
                        case AngleUnit.Degrees:
                            // Rounded to two decimals like the millimetre box, so finer detail is
                            // not shown.
                            texBoxDDegrees.Text = System.Math.Round(_angle.Degrees, 2).ToString();
                            break;
                        default:
                            // Any other unit writes to the millimetre box.
                            textBoxMM.Text = System.Math.Round(_angle.MillimetersPerMeter, 2).ToString();
                            break;
                    }
                }
                else
                {
                    // All boxes are cleared here, whichever unit is shown.
                    textBoxMM.Text = "";
                    textBoxDMDegree.Text = "";
                    textboxDMMinute.Text = "";
                    texBoxDDegrees.Text = "";
                }
            }
        }

        /// <summary>
        /// Returns the text of the parsed angle, so calling it re-reads the boxes and can recolour
        /// them; empty or invalid input gives the sentinel angle's text.
        /// </summary>
        public override string ToString()
        {
            return AngleValue.ToString();
        }
    }
}
