/*
 * Holds two helpers for the ADAS FLR/FLC page: a one-way binding converter that looks up a step
 * name in AdasFLRFLC_ViewModel.ConversionValues to get its step index, and AdasSensorTypes, which
 * decides from a control's type whether the FLR/FLC or the FLS/LPOS camera and radar names apply.
 */
using System;
using System.Globalization;
using System.Windows.Data;
namespace CALVENIA.CamAligner.Pages.AdasFLRFLC
{
    class StepNameToStepIndexConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-string values including null, a missing lookup table and unknown names all give
            // step index 0.
            if (!(value is string)) return 0;

            var txt = (string)value;

            if (AdasFLRFLC_ViewModel.ConversionValues == null) return 0;

            if (AdasFLRFLC_ViewModel.ConversionValues.ContainsKey(txt)) return AdasFLRFLC_ViewModel.ConversionValues[txt];

            return 0;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; a binding that tries to write back through this converter throws.
            throw new NotSupportedException();
        }
    }

    public class AdasSensorTypes 
    {
        /// <summary>
        /// Public static field, so callers can replace the lookup; by default any object that is
        /// not an AdasFLRFLC_Page, null included, is treated as FLS/LPOS.
        /// </summary>
        public static Func<object, SensorTypeInformation> GetSensorTypeInfoFunc = (x) =>
        {
            var type = GetSensorType_enum(x);

            var info = GetSensorTypeInformation(type);

            return info;
        };


        private static SensorTypes GetSensorType_enum(object userControl)
        {
            if (userControl is AdasFLRFLC_Page) 
                return SensorTypes.FLR_FLC;

            return SensorTypes.FLS_LPOS;
        } 

        private static SensorTypeInformation GetSensorTypeInformation(SensorTypes sensorType)
        {
            var info = new SensorTypeInformation();

            // FLS_LPOS gets camera LPOS and radar FLS; every other value falls through to FLC and
            // FLR.
            if (sensorType.Equals(SensorTypes.FLS_LPOS))
            {
                info.Camera = "LPOS";

                info.Radar = "FLS";

                info.SensorType = sensorType;

                return info;
            }

            info.Camera = "FLC";

            info.Radar = "FLR";

            info.SensorType = sensorType;

            return info;
        }

        public enum SensorTypes { FLR_FLC, FLS_LPOS }

        public class SensorTypeInformation 
        {
            public SensorTypes SensorType { get; set; }

            public string Camera { get; set; }

            public string Radar { get; set; } 
        }
    } 
}
