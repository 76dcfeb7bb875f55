/*
 * Plain record of one calibration result; DateTime may be null, and UnitSerialNumber carries an
 * explicit XmlElement name for XML serialization.
 */
using System;
using System.Xml.Serialization;

namespace CALVENIA.HomeBase.Interfaces
{
    public class CalibrationModel
    {
        public DateTime? DateTime { get; set; }
        [XmlElement("UnitSerialNumber")]
        public string UnitSerialNumber { get; set; }
        public string Alfa { get; set; }
        public string Camber { get; set; }
        public int CalibrationResult { get; set; }
        public string DiffValue { get; set; }
        public int CalibrationType { get; set; }
    }
}
