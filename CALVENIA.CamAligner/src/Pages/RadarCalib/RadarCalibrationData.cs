/*
 * Wraps a list of RadarCalibration entries for XML, under a calibrationdata root with each entry
 * written as a Calibration element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CALVENIA.CamAligner.Pages.RadarCalib
{
    [XmlRoot("calibrationdata")]
    public class RadarCalibrationData
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it starts Items as an empty list.
        /// </summary>
        public RadarCalibrationData()
        {
            Items = new List<RadarCalibration>();
        }

        public RadarCalibrationData(List<RadarCalibration> items)
        {
            // Stores the given list as is, so a null argument leaves Items null.
            Items = items;
        }
        [XmlElement("Calibration")]
        public List<RadarCalibration> Items { get; set; }
    }
}
