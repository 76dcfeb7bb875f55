/*
 * Holds one calibration record stored as XML: time, unit serial, result, camber, Alfa and user.
 * Two read-only properties give display text for the serial and the date.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using CallaRio.CameraController.Controller.Enums;

namespace CALVENIA.CamAligner.CalibrationData
{
    public class Calibration
    {
        [XmlElement]
        public DateTime DateTime { get; set; }
        [XmlElement]
        public int UnitSerialNumber { get; set; }
        /// <summary>
        /// Get-only, so XmlSerializer leaves it out without XmlIgnore; 4660 gives "001234".
        /// </summary>
        public string FormattedSerialNumber => UnitSerialNumber.ToString("X6");
        [XmlIgnore]
        public string DateString => DateTime.ToString("g", CultureInfo.CurrentCulture);
        [XmlElement]
        public DeviceCalibrationResultType CalibrationResult { get; set; }
        [XmlElement]
        public double Camber { get; set; }
        [XmlElement]
        public double Alfa { get; set; }
        [XmlElement]
        public string? User { get; set; }
    }
}
