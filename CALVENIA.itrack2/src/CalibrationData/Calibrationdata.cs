using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace CALVENIA.itrack2.CalibrationData
{
    /// <summary>
    /// The calibration log kept in Calibrations.xml in the working directory: every toe and camber
    /// calibration written to a head is appended to it.
    /// </summary>
    [XmlRoot("calibrationdata")]
    public class Calibrationdata
    {
        private const string FileName = "Calibrations.xml";

        [XmlElement("Calibration")]
        public List<Calibration> Items { get; set; } = new List<Calibration>();

        /// <summary>
        /// Replaces Items with the file's entries; with no file there are none.
        /// </summary>
        public void Load()
        {
            if (!File.Exists(FileName))
                return;
            using (var stream = File.OpenRead(FileName))
                Items = ((Calibrationdata)new XmlSerializer(typeof(Calibrationdata)).Deserialize(stream)).Items;
        }

        public void Save()
        {
            using (var stream = File.Create(FileName))
                new XmlSerializer(typeof(Calibrationdata)).Serialize(stream, this);
        }

        public Calibrationdata GetCalibrationList()
        {
            Load();
            return this;
        }
    }

    /// <summary>
    /// Calibration.CalibrationType values: 0 is toe, any other value camber.
    /// </summary>
    public static class CalibrationType
    {
        public const int Toe = 0;
    }

    public enum EcCalibration
    {
        CambersensorOffset = 1
    }
}
