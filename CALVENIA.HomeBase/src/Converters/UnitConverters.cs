/*
 * Value converters for WPF bindings. The pressure and tread-depth converters look up the
 * configured display unit through ServiceManager on every call, so a unit change applies from the
 * next conversion. Both show the value -100000 as an empty box and return -100000 for empty text.
 * Pressure is held in bar and shown in the configured unit, and typed text is read back into bar.
 * The other three converters turn axle data into pictures: an AxleConfiguration into a bundled
 * vehicle icon, an AxleType into a vector axle element and a frame type into a frame image. Each
 * of these three throws NotSupportedException when asked to convert back.
 */
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Interfaces;
using System;
using System.Windows.Data;
using CALVENIA.Math;
using CALVENIA.HomeBase.Properties;
using System.Xaml;
using CALVENIA.WPFUtilities;
using VectorAxle;

namespace CALVENIA.HomeBase.Converters
{
    /// <summary>
    /// TirePressureConverter
    /// </summary>
    public class TirePressureConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a boxed double takes the unit conversion. The number is taken as bar and then
            // rounded to two decimals in the configured unit; e.g. 2.456 with unit Bar gives 2.46.
            if (value is double)
            {
                double cvalue = (double)value;
                // This check runs before any conversion, so -100000 is never turned into a
                // pressure and shows as an empty box.
                if (cvalue == -100000) return string.Empty;

                Pressure p = new Pressure() { Bar = cvalue };
                // The unit is read from the configuration on each call. If it matches no case, the
                // switch breaks and control moves on to the check after the switch.
                switch (ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.UnitPressure)
                {
                    case PressureUnit.Millibar:
                        return System.Math.Round(p.Millibar, 2);
                    case PressureUnit.Bar:
                        return System.Math.Round(p.Bar, 2);
                    case PressureUnit.Pascal:
                        return System.Math.Round(p.Pascal, 2);
                    case PressureUnit.Atmosphere:
                        return System.Math.Round(p.Atmosphere, 2);
                    case PressureUnit.InchesOfMercury:
                        return System.Math.Round(p.InchesOfMercury, 2);
                    case PressureUnit.FootOfMercury:
                        return System.Math.Round(p.FootOfMercury, 2);
                    case PressureUnit.MillimetersOfMercury:
                        return System.Math.Round(p.MillimetersOfMercury, 2);
                    case PressureUnit.InchesOfWater:
                        return System.Math.Round(p.InchesOfWater, 2);
                    case PressureUnit.FootOfWater:
                        return System.Math.Round(p.FootOfWater, 2);
                    case PressureUnit.PoundsPerSquareInch:
                        return System.Math.Round(p.PoundsPerSquareInch, 2);
                    case PressureUnit.PoundsPerSquareFoot:
                        return System.Math.Round(p.PoundsPerSquareFoot, 2);
                    case PressureUnit.TonsUKPerSquareFoot:
                        return System.Math.Round(p.TonsUKPerSquareFoot, 2);
                    case PressureUnit.TonsUSPerSquareFoot:
                        return System.Math.Round(p.TonsUSPerSquareFoot, 2);
                    case PressureUnit.KiloPascals:
                        return System.Math.Round(p.KiloPascals, 2);
                    case PressureUnit.HektoPascal:
                        return System.Math.Round(p.HektoPascal, 2);
                    case PressureUnit.MegaPascals:
                        return System.Math.Round(p.MegaPascals, 2);
                    case PressureUnit.MillimetersOfWater:
                        return System.Math.Round(p.MillimetersOfWater, 2);
                    case PressureUnit.CentimetersOfWater:
                        return System.Math.Round(p.CentimetersOfWater, 2);
                    case PressureUnit.MetersOfWater:
                        return System.Math.Round(p.MetersOfWater, 2);
                    case PressureUnit.KgPerSquareCentimeter:
                        return System.Math.Round(p.KgPerSquareCentimeter, 2);
                    case PressureUnit.TonnesPerSquareCentimeter:
                        return System.Math.Round(p.TonnesPerSquareCentimeter, 2);
                    case PressureUnit.NewtonsPerSquareCentimeter:
                        return System.Math.Round(p.NewtonsPerSquareCentimeter, 2);
                    case PressureUnit.NewtonsPerSquareMeter:
                        return System.Math.Round(p.NewtonsPerSquareMeter, 2);
                    case PressureUnit.KiloNewtonsPerSquareMeter:
                        return System.Math.Round(p.KiloNewtonsPerSquareMeter, 2);
                    case PressureUnit.Torr:
                        return System.Math.Round(p.Torr, 2);
                    case PressureUnit.MilliTorr:
                        return System.Math.Round(p.MilliTorr, 2);
                    default:
                        break;
                }
            }
            if ((int)value == -100000) return string.Empty;
            else return value;
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //if we have a trailing comma, just wait for the second digit.
            string txt = value.ToString();
            // Text whose first comma or period is its last character, such as "2," or "2.",
            // returns Binding.DoNothing, so the bound value stays as it was while the user is
            // still typing. The empty check must come first: for "" IndexOf returns -1, which
            // equals Length - 1, so empty text would otherwise be held back instead of reaching
            // the -100000 return.
            if (!string.IsNullOrEmpty(txt) && (txt.IndexOf(',') == txt.Length - 1 || txt.IndexOf('.') == txt.Length - 1)) { return Binding.DoNothing; }

            // A decimal comma becomes a period so that, parsed with the invariant culture, "2,5"
            // and "2.5" both read as 2.5.
            int i = txt.IndexOf(',');
            if (i != -1)
            {
                txt = txt.Replace(',', '.');
            }
            if (string.IsNullOrEmpty(txt)) { return -100000; }

            double val = System.Convert.ToDouble(txt, System.Globalization.CultureInfo.InvariantCulture);

            // If the configured unit matches no case, p stays this freshly constructed Pressure.
            Pressure p = new Pressure();
            // Each case reads the typed number as a value in the display unit; e.g. with unit Bar,
            // "2,5" becomes Pressure.FromBar(2.5).
            switch (ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.UnitPressure)
            {
                case PressureUnit.Millibar:
                    p = Pressure.FromMilliBar(val); break;
                case PressureUnit.Bar:
                    p = Pressure.FromBar(val); break;
                case PressureUnit.Pascal:
                    p = Pressure.FromPascal(val); break;
                case PressureUnit.Atmosphere:
                    p = Pressure.FromAtmosphere(val); break;
                case PressureUnit.InchesOfMercury:
                    p = Pressure.FromInchesOfMercury(val); break;
                case PressureUnit.FootOfMercury:
                    p = Pressure.FromFootOfMercury(val); break;
                case PressureUnit.MillimetersOfMercury:
                    p = Pressure.FromMillimetersOfMercury(val); break;
                case PressureUnit.InchesOfWater:
                    p = Pressure.FromInchesOfWater(val); break;
                case PressureUnit.FootOfWater:
                    p = Pressure.FromFootOfWater(val); break;
                case PressureUnit.PoundsPerSquareInch:
                    p = Pressure.FromPoundsPerSquareInch(val); break;
                case PressureUnit.PoundsPerSquareFoot:
                    p = Pressure.FromPoundsPerSquareFoot(val); break;
                case PressureUnit.TonsUKPerSquareFoot:
                    p = Pressure.FromTonsUKPerSquareFoot(val); break;
                case PressureUnit.TonsUSPerSquareFoot:
                    p = Pressure.FromTonsUSPerSquareFoot(val); break;
                case PressureUnit.KiloPascals:
                    p = Pressure.FromKiloPascals(val); break;
                case PressureUnit.HektoPascal:
                    p = Pressure.FromHektoPascal(val); break;
                case PressureUnit.MegaPascals:
                    p = Pressure.FromMegaPascals(val); break;
                case PressureUnit.MillimetersOfWater:
                    p = Pressure.FromMillimetersOfWater(val); break;
                case PressureUnit.CentimetersOfWater:
                    p = Pressure.FromCentimetersOfWater(val); break;
                case PressureUnit.MetersOfWater:
                    p = Pressure.FromMetersOfWater(val); break;
                case PressureUnit.KgPerSquareCentimeter:
                    p = Pressure.FromKgPerSquareCentimeter(val); break;
                case PressureUnit.TonnesPerSquareCentimeter:
                    p = Pressure.FromTonnesPerSquareCentimeter(val); break;
                case PressureUnit.NewtonsPerSquareCentimeter:
                    p = Pressure.FromNewtonsPerSquareCentimeter(val); break;
                case PressureUnit.NewtonsPerSquareMeter:
                    p = Pressure.FromNewtonsPerSquareMeter(val); break;
                case PressureUnit.KiloNewtonsPerSquareMeter:
                    p = Pressure.FromKiloNewtonsPerSquareMeter(val); break;
                case PressureUnit.Torr:
                    p = Pressure.FromTorr(val); break;
                case PressureUnit.MilliTorr:
                    p = Pressure.FromMilliTorr(val); break;
                default:
                    break;
            }
            // The source always receives bar, whatever unit was shown, which is the form Convert
            // expects when it sets Bar = cvalue. Unlike Convert, no rounding is applied here.
            return p.Bar;
        }
    }

    /// <summary>
    /// Shows a tread depth either as a fraction of an inch or as a number with one decimal, chosen
    /// by the configured UnitTreadDepth, and reads typed text back the same way.
    /// </summary>
    class TreadDepthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double d;
            // The value is parsed from its text with the current culture; a value whose text does
            // not parse as a double shows as an empty box.
            if (double.TryParse(value.ToString(), out d))
            {
                if (d == -100000) return string.Empty;

                // In fractional-inch mode the text from Lenght.Format has double-quote characters
                // trimmed from both ends, so only the fraction itself is shown. Otherwise the
                // number is shown with one decimal, e.g. 4.56 as "4.6".
                if (ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.UnitTreadDepth == LenghtUnit.FractionalInches)
                {
                    return Lenght.Format(d, LenghtUnit.FractionalInches, null).Trim(new char[] { '\"' });
                }
                else
                    return d.ToString("f1");
            }
            else
            {
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //if we have a trailing comma, just wait for the second digit.
            string txt = value.ToString();
            // As in the pressure converter, text whose first comma, period or slash is its last
            // character, such as "5/" or "4,", leaves the source unchanged until more is typed.
            // The empty check keeps "" from matching, since IndexOf then returns -1, which equals
            // Length - 1.
            if (!string.IsNullOrEmpty(txt) && (txt.IndexOf(',') == txt.Length - 1 || txt.IndexOf('.') == txt.Length - 1 || txt.IndexOf('/') == txt.Length - 1)) { return Binding.DoNothing; }

            // The unit is checked before the empty test, but both branches return -100000 for
            // empty text.
            if (ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.UnitTreadDepth == LenghtUnit.FractionalInches)
            {
                if (string.IsNullOrEmpty(txt)) { return -100000; };
                int numerator = 0;
                int denominator = 1;
                // Text with exactly one slash is read as numerator/denominator, e.g. "5/32" gives
                // 5 and 32. Any other split count, including "1/2/3", goes to the whole-number
                // branch.
                var vars = txt.Split(new char[] { '/' });
                if (vars.Length == 2)
                {
                    // A failed TryParse sets its out value to 0. Unreadable text, or a zero
                    // denominator, therefore yields 0/1.
                    if (System.Int32.TryParse(vars[0], out numerator))
                    {
                        if (!System.Int32.TryParse(vars[1], out denominator) || denominator == 0)
                        {
                            numerator = 0;
                            denominator = 1;
                        }
                    }
                }
                else
                {
                    // Without a single slash the text must be a whole number of inches, e.g. "1"
                    // gives 1/1. Decimals such as "0.5" fail the integer parse and leave 0/1.
                    int val;
                    if (System.Int32.TryParse(txt, out val))
                    {
                        numerator = val;
                    }
                }
                // Both paths end here, with the fraction passed to
                // Lenght.ConvertFractionalInchToMeter and the result multiplied by 1000.
                // Unreadable text therefore yields the conversion of 0/1.
                return Lenght.ConvertFractionalInchToMeter(numerator, denominator) * 1000d;

            }
            else
            {
                // In decimal mode the typed number is returned unchanged after the comma-to-period
                // step, with no unit conversion, so "4,5" becomes 4.5.
                int i = txt.IndexOf(',');
                if (i != -1)
                {
                    txt = txt.Replace(',', '.');
                }
                if (string.IsNullOrEmpty(txt)) { return -100000; };
                return System.Convert.ToDouble(txt, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>
    /// AxleConfigurationNameToImageConverter
    /// </summary>
    public class AxleConfigurationNameToImageConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Builds a vehicle icon file name from the axle layout and loads it from
            // Icons/iCollection in CALVENIA.WPFUtilities. Any other value is passed through
            // unchanged.
            CALVENIA.HomeBase.Data.AxleConfiguration p = value as CALVENIA.HomeBase.Data.AxleConfiguration;
            if (p != null)
            {
                // path stays empty for a vehicle type that has no case below. steer and nonSteer
                // count axles, and each case clamps them before they go into the name.
                string path = string.Empty;
                int steer = 0;
                int nonSteer = 0;
                switch ((cs.VehicleTypes)p.VehicleType)
                {
                    case cs.VehicleTypes.Car:
                        {
                            // isSteer is set on the first DriveOnlyAxle, NonSteering, TAG or
                            // DriveTAG axle and is never reset. Every axle before it, in frame
                            // order, counts as steer, and that axle and every later one count as
                            // nonSteer, whatever their own types.
                            bool isSteer = false;
                            path = ((cs.VehicleTypes)p.VehicleType).ToString().ToLower();
                            foreach (Data.FrameType curFrame in p.Frames)
                            {
                                foreach (Data.AxleType curAxle in curFrame.Axles)
                                {
                                    if (isSteer == false)
                                    {
                                        if (curAxle.Type == (int)cs.AxleTypes.DriveOnlyAxle || curAxle.Type == (int)cs.AxleTypes.NonSteering || curAxle.Type == (int)cs.AxleTypes.TAG || curAxle.Type == (int)cs.AxleTypes.DriveTAG)
                                        {
                                            isSteer = true;
                                        }
                                    }

                                    if (isSteer == false)
                                    {
                                        steer++;
                                    }
                                    else
                                    {
                                        nonSteer++;
                                    }
                                }
                            }
                            // The counts are clamped to 2 and 3 and give car_{total*2}x2; e.g.
                            // Steering then NonSteering gives steer 1, nonSteer 1 and car_4x2.
                            if (steer > 2) steer = 2;
                            if (nonSteer > 3) nonSteer = 3;
                            path += "_" + ((nonSteer + steer) * 2).ToString() + "x2";
                            // With two leading steer axles, e.g. two Steering and one NonSteering
                            // giving car_6x2, the _twinsteer suffix is added only if
                            // car_6x2_twinsteer.png exists as a resource in the
                            // CALVENIA.WPFUtilities assembly. Otherwise the plain name stays.
                            if(steer > 1)
                            {
                                if (ResourceHelper.ResourceExists(ResourceHelper.GetAssemblyByName("CALVENIA.WPFUtilities"), "Icons/iCollection/" + path + "_twinsteer.png") == true)
                                {
                                    path += "_twinsteer";
                                }
                            }
                            path += ".png";
                        }
                        break;
                    case cs.VehicleTypes.Truck:
                        {
                            path = ((cs.VehicleTypes)p.VehicleType).ToString().ToLower();
                            foreach (Data.FrameType curFrame in p.Frames)
                            {
                                foreach (Data.AxleType curAxle in curFrame.Axles)
                                {
                                    // Unlike the car case, each axle is classed by its own type:
                                    // IndependentSteering and Steering count as steer, and every
                                    // other type as nonSteer.
                                    if (curAxle.Type == (int)cs.AxleTypes.IndependentSteering || curAxle.Type == (int)cs.AxleTypes.Steering)
                                        steer++;
                                    else
                                        nonSteer++;

                                }
                            }
                            // Both counts clamp at 2, so the largest name is truck_8x2.png. E.g.
                            // one steer and three nonSteer axles clamp to 1 and 2 and give
                            // truck_6x2.png.
                            if (steer > 2) steer = 2;
                            if (nonSteer > 2) nonSteer = 2;
                            path += "_" + ((nonSteer + steer) * 2).ToString() + "x2";
                            path += ".png";
                        }
                        break;
                    case cs.VehicleTypes.Trailer:
                        {
                            path = ((cs.VehicleTypes)p.VehicleType).ToString().ToLower();
                            // Here the counts are not axle types but the number of axles on the
                            // first and second frame; a missing frame counts as 0.
                            if (p.Frames != null && p.Frames.Count > 0)
                                steer = p.Frames[0].Axles.Count;
                            if (p.Frames != null && p.Frames.Count > 1)
                                nonSteer = p.Frames[1].Axles.Count;

                            if (steer > 2) steer = 2;
                            if (nonSteer > 2) nonSteer = 2;

                            // The name is trailer_{first}x{second}, each count clamped to 2; e.g.
                            // a single frame with three axles gives trailer_2x0.png.
                            path = path + "_" + steer.ToString() + "x" + nonSteer.ToString() + ".png";
                        }
                        break;
                    case cs.VehicleTypes.Segment:
                        {
                            path = ((cs.VehicleTypes)p.VehicleType).ToString().ToLower();
                            // Only the first frame's axle count is used, clamped to 3 and appended
                            // with no underscore, e.g. segment2.png. No frames gives segment0.png.
                            if (p.Frames != null && p.Frames.Count > 0)
                                nonSteer = p.Frames[0].Axles.Count;

                            if (nonSteer > 3) nonSteer = 3;

                            path = path + nonSteer.ToString() + ".png";
                        }
                        break;
                    case cs.VehicleTypes.Bus:
                        {
                            path = ((cs.VehicleTypes)p.VehicleType).ToString().ToLower();
                            foreach (Data.FrameType curFrame in p.Frames)
                            {
                                foreach (Data.AxleType curAxle in curFrame.Axles)
                                {
                                    // A bus counts four types as steering: IndependentSteering,
                                    // IndependentSecondarySteering, Steering and OtherSteering.
                                    if (curAxle.Type == (int)cs.AxleTypes.IndependentSteering || curAxle.Type == (int)cs.AxleTypes.IndependentSecondarySteering || curAxle.Type == (int)cs.AxleTypes.Steering || curAxle.Type == (int)cs.AxleTypes.OtherSteering)
                                        steer++;
                                    else
                                        nonSteer++;
                                }
                            }
                            if (steer > 2) steer = 2;
                            if (nonSteer > 2) nonSteer = 2;

                            // The name is bus_{(steer+nonSteer)*2}x{nonSteer*2}, with both counts
                            // clamped to 2; e.g. one steer and one nonSteer axle give bus_4x2.png.
                            path = path + "_" + ((nonSteer + steer) * 2).ToString() + "x" + (nonSteer * 2).ToString() + ".png";
                        }
                        break;
                    case cs.VehicleTypes.BusArticulated:
                        {
                            path = "bus_art";
                            // Only the first frame's axles are classed, using the same four
                            // steering types as the bus case. steer and nonSteer are not clamped
                            // in this case.
                            foreach(Data.AxleType curAxle in p.Frames[0].Axles)
                            {
                                if (curAxle.Type == (int)cs.AxleTypes.IndependentSteering || curAxle.Type == (int)cs.AxleTypes.IndependentSecondarySteering || curAxle.Type == (int)cs.AxleTypes.Steering || curAxle.Type == (int)cs.AxleTypes.OtherSteering)
                                    steer++;
                                else
                                    nonSteer++;
                            }
                            var countFirstFrame = steer + nonSteer;
                            int countSecondFrame = 0;
                            if (p.Frames != null && p.Frames.Count > 1)
                                countSecondFrame = p.Frames[1].Axles.Count;

                            if (countFirstFrame > 3) countFirstFrame = 3;
                            if (countSecondFrame > 1) countSecondFrame = 1;


                            // The second frame adds at most one axle to the total. E.g. a first
                            // frame with one steer and one nonSteer axle and a second frame with
                            // two axles give (1+1+1)*2 = 6 and 1*2 = 2, so bus_art_6x2.png.
                            path = path + "_" + ((nonSteer + countSecondFrame + steer) * 2).ToString() + "x" + (nonSteer * 2).ToString() + ".png";
                        }
                        break;
                }
                // The file name is appended to a pack URI that points into the Icons/iCollection
                // folder of the CALVENIA.WPFUtilities assembly, and ResourceHelper loads the
                // bitmap on each call.
                return ResourceHelper.LoadBitmapFromResource("pack://application:,,,/CALVENIA.WPFUtilities;component/Icons/iCollection/" + path);
            }
            return value;
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        /// <exception cref="NotSupportedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // An icon cannot be turned back into a configuration, so this converter only serves
            // one-way bindings.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Maps an AxleType to a newly created vector drawing element on each call.
    /// </summary>
    class AxleTypeToVectorAxleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Steering is the fallback. A null or non-AxleType value, or a Type with no case below
            // such as DriveTAG, yields a plain Steering element with RightSteer left unset.
            System.Windows.UIElement uiElement = new Steering();
            var axleType = value as Data.AxleType;
            if (axleType != null)
            {
                switch (axleType.Type)
                {
                    case (int)cs.AxleTypes.Steering:
                        // The two steering drawings, here and for IndependentSteering, copy
                        // RightSteered into RightSteer. The other elements take no axle
                        // properties.
                        uiElement = new Steering()
                        {
                            RightSteer = axleType.RightSteered
                        };
                        break;
                    case (int)cs.AxleTypes.OtherSteering:
                        uiElement = new OtherSteering();
                        break;
                    case (int)cs.AxleTypes.NonSteering:
                        // A NonSteering axle picks its drawing from Driven: the driven variant
                        // when true, the plain one otherwise.
                        if(axleType.Driven == true)
                        {
                            uiElement = new NonSteeringDr();
                        }
                        else
                        {
                            uiElement = new NonSteering();
                        }
                        break;
                    case (int)cs.AxleTypes.TAG:
                        uiElement = new TAG();
                        break;
                    case (int)cs.AxleTypes.IndependentSteering:
                        uiElement = new IndependentSteering()
                        {
                            RightSteer = axleType.RightSteered
                        };
                        break;
                    case (int)cs.AxleTypes.IndependentSecondarySteering:
                        uiElement = new IndependentSecondarySteering();
                        break;
                    case (int)cs.AxleTypes.IndependentNonSteering:
                        uiElement = new IndependentNonSteering();
                        break;
                    case (int)cs.AxleTypes.DriveNonSteering:
                        // DriveNonSteering and DriveOnlyAxle share the driven non-steering drawing
                        // with a driven NonSteering axle.
                        uiElement = new NonSteeringDr();
                        break;
                    case (int)cs.AxleTypes.DriveOnlyAxle:
                        uiElement = new NonSteeringDr();
                        break;
                    case (int)cs.AxleTypes.SingleTreadAxle:
                        uiElement = new NonSteeringSingleWheel();
                        break;
                    case (int)cs.AxleTypes.SingleDriveAxle:
                        uiElement = new NonSteeringSingleWheelDriven();
                        break;
                }
            }
            return uiElement;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    class FrameTypeToFrameImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a cs.FrameType returns Binding.DoNothing, so the target keeps
            // whatever image it already shows.
            if (value is cs.FrameType)
            {
                cs.FrameType FrameType = (cs.FrameType)value;
                switch (FrameType)
                {
                    case cs.FrameType.normalAndPuller:
                        return ResourceHelper.LoadBitmapFromResource("Images/frameCombined.png");
                    case cs.FrameType.normalAndTrailer:
                        return ResourceHelper.LoadBitmapFromResource("Images/frameStraight.png");
                    case cs.FrameType.truckAndTrailer:
                        return ResourceHelper.LoadBitmapFromResource("Images/frameYShaped.png");
                    // Unlisted frame types fall back to the same combined-frame image as
                    // normalAndPuller.
                    default:
                        return ResourceHelper.LoadBitmapFromResource("Images/frameCombined.png");
                }
            }
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
