/*
 * Root object for XML serialization of vehicle model data, named VehicleModelData, with each item
 * written as a repeated Entry element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using CALVENIA.Metadata;

namespace CALVENIA.CamAligner.VehicleModelData

{
    [XmlRoot("VehicleModelData")]

    public class VehicleModelDataList
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it starts with an empty list.
        /// </summary>
        public VehicleModelDataList()
        {
            Items = new List<VehicleModelDataEntry>();
            
        }

        public VehicleModelDataList(List<VehicleModelDataEntry> items)
        {
            Items = items;
            
        }

        [XmlElement("Entry")]
        public List<VehicleModelDataEntry> Items { get; set; }
    }
    

}
