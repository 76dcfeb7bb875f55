/*
 * Picks the ADAS sensor naming for a page. GetSensorTypeInfoFunc takes a page object, selects
 * FLR_FLC for AdasFLRFLC_Page and FLS_LPOS for anything else, then returns a new
 * SensorTypeInformation holding the matching camera and radar names.
 */
using System;

namespace CALVENIA.CamAligner.Pages.AdasFLRFLC
{
    public class AdasSensorTypes
    {
        /// <summary>
        /// A public static field, so other code can replace the function; each call builds a fresh
        /// SensorTypeInformation.
        /// </summary>
        public static Func<object, SensorTypeInformation> GetSensorTypeInfoFunc = x => GetSensorTypeInformation( GetSensorType_enum( x ) );

        private static SensorTypes GetSensorType_enum( object userControl )
        {
            if ( userControl is AdasFLRFLC_Page )
            {
                return SensorTypes.FLR_FLC;
            }

            // Any other object, including null, falls back to FLS_LPOS.
            return SensorTypes.FLS_LPOS;
        }

        private static SensorTypeInformation GetSensorTypeInformation( SensorTypes sensorType )
        {
            SensorTypeInformation sensorTypeInformation = new SensorTypeInformation();

            if ( sensorType.Equals( SensorTypes.FLS_LPOS ) )
            {
                sensorTypeInformation.Camera = "LPOS";
                sensorTypeInformation.Radar = "FLS";
                sensorTypeInformation.SensorType = sensorType;
                return sensorTypeInformation;
            }
            // Any value other than FLS_LPOS receives the FLC/FLR names.
            sensorTypeInformation.Camera = "FLC";
            sensorTypeInformation.Radar = "FLR";
            sensorTypeInformation.SensorType = sensorType;
            return sensorTypeInformation;
        }

        public class SensorTypeInformation
        {
            public SensorTypes SensorType { get; set; }
            public string Camera { get; set; }
            public string Radar { get; set; }
        }

        public enum SensorTypes
        {
            FLR_FLC,
            FLS_LPOS
        }
    }
}
