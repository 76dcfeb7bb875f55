/*
 * One calibration record as stored in the XML log; every field is nullable, so missing elements
 * deserialize as null.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace CALVENIA.HomeBase.Controls.Settings.TireManager.Calibration
{
    public class TreadReaderCalibration
    {
        [XmlElement("DateTime")]
        public DateTime? DateTime { get; set; }

        [XmlElement("UnitSerialNumber")]
        public string UnitSerialNumber { get; set; }

        [XmlElement("Success")]
        public bool? Success { get; set; }
    }
}
