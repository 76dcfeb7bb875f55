/*
 * Holds one stored calibration result, with XmlElement attributes setting the element names
 * XmlSerializer writes.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace CALVENIA.CamAligner.Pages.RadarCalib
{
    public class RadarCalibration
    {
        [XmlElement("DateTime")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Display form of Date in the current culture's short date and time pattern; XmlIgnore
        /// keeps it out of the file.
        /// </summary>
        [XmlIgnore]
        public string DateString
        {
            get => this.Date.ToString("g", CultureInfo.CurrentCulture);
        }

        [XmlElement("UnitSerialNumber")]
        public int UnitSerialNumber { get; set; }
       
        [XmlElement("Vertical Error")]
        public double vertError { get; set; }

        [XmlElement("Horizontal Error")]
        public double horzError { get; set; }

        [XmlElement("User")]
        public string User { get; set; }

    }
}
