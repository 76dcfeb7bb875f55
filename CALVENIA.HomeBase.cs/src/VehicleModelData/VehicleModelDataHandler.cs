using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace CALVENIA.CamAligner.VehicleModelData
{
    /// <summary>
    /// Shared by 031 CamAligner and 037 itrack2, which do not reference each other.
    /// Reads the ADAS vehicle model list from its XML file in the working directory, beside the
    /// calibration files. A missing or unreadable file gives an empty list.
    /// </summary>
    public static class VehicleModelDataHandler
    {
        private const string FileName = "CamAligner.VehicleModelData.xml";

        public static List<VehicleModelDataEntry> GetVehicleModelDataList()
        {
            if (!File.Exists(FileName)) return new List<VehicleModelDataEntry>();
            try
            {
                using XmlReader reader = XmlReader.Create(FileName, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                return ((VehicleModelDataList)new XmlSerializer(typeof(VehicleModelDataList)).Deserialize(reader)).Items;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("VehicleModelDataHandler: load threw exception with message: " + ex.Message);
                return new List<VehicleModelDataEntry>();
            }
        }
    }
}
