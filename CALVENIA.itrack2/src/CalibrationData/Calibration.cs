/*
 * Holds one calibration record and maps each property to an XML element of the same name for
 * XmlSerializer. It stores when the calibration ran, the unit serial number, the calibration type
 * as both a number and a string, the old and new values, their difference, and the user.
 */
using System;
using System.Xml.Serialization;

namespace CALVENIA.itrack2.CalibrationData
{
    public class Calibration
    {
        [XmlElement("DateTime")]
        public DateTime DateTime
        {
            get;
            set;
        }

        [XmlElement("UnitSerialNumber")]
        public string UnitSerialNumber
        {
            get;
            set;
        }

        [XmlElement("CalibrationType")]
        public int CalibrationType
        {
            get;
            set;
        }

        [XmlElement("CalibrationTypeString")]
        public string CalibrationTypeString
        {
            get;
            set;
        }

        /// <summary>
        /// NewValue and OldValue may be null, but DiffValue is not nullable and is never derived
        /// from them here, so the caller must set it.
        /// </summary>
        [XmlElement("NewValue")]
        public double? NewValue
        {
            get;
            set;
        }

        [XmlElement("OldValue")]
        public double? OldValue
        {
            get;
            set;
        }

        [XmlElement("DiffValue")]
        public double DiffValue
        {
            get;
            set;
        }

        [XmlElement("User")]
        public string User
        {
            get;
            set;
        }
    }
}
