/*
 * XML root of the calibration log file, wrapping the list that CalibrationDataHandler reads and
 * writes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CALVENIA.HomeBase.Controls.Settings.TireManager.Calibration
{
    [XmlRoot("calibrationdata")]
    public class CalibrationData
    {
        public CalibrationData()
        {
            Items = new List<TreadReaderCalibration>();
        }

        public CalibrationData(List<TreadReaderCalibration> items)
        {
            this.Items = items;
        }

        /// <summary>
        /// Entries appear as repeated Calibration elements directly under the root.
        /// </summary>
        [XmlElement("Calibration")]
        public List<TreadReaderCalibration> Items { get; set; }
    }
}
