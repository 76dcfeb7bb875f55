/*
 * Computes a horizontal offset for a multi-binding from five bound values: a width, an offset from
 * the lift, a module's horizontal offset, the module's width, and an orientation string. "Right"
 * measures back from the right edge of the width, and "Left" adds the offsets from the left. A
 * wrong value count, any non-double in the first four slots, or any other orientation yields 0.
 * Both ConvertBack methods throw, so the bindings can only be one-way.
 */
namespace CALVENIA.TireManagment.Converters
{
	using System;
	using System.Globalization;
	using System.Windows.Data;

    public class OffsetConverter : IMultiValueConverter
    {
        /// <summary>
        /// Extra spacing added in both the Right and Left formulas.
        /// </summary>
        private const double Offset = 11;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length == 5)
            {
                object val = values[0];
                if(val is double)
                {
                    double ActualWidth = (double)val;

                    val = values[1];
                    if(val is double)
                    {

                        double TireContainerOffsetFromLift = (double)val;

                        val = values[2];
                        if(val is double)
                        {

                            double OverheadModuleHorizontalOffset = (double)val;

                            val = values[3];
                            if(val is double)
                            {

                                double OverheadModuleWidth = (double)val;

                                string Orientation = values[4] as string;
                                if (Orientation != null)
                                {
                                    switch (Orientation)
                                    {
                                        case "Right":
                                            // Example: width 1000 and module width 200 give 1000 -
                                            // 200 - 11 - 80 = 709.
                                            return ActualWidth - OverheadModuleWidth - Offset - 80.0;

                                        case "Left":
                                            // Example: lift offset 30 and module offset 40 give 30
                                            // + 40 + 11 + 250 = 331.
                                            return TireContainerOffsetFromLift + OverheadModuleHorizontalOffset + Offset + 250.0;
                                    }

                                }
                            }
                        }
                    }
                }
            }

            // The fallback is a boxed int 0, not a double.
            return 0;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
