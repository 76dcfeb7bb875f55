using System.Xml.Serialization;

namespace CALVENIA.CamAligner.VehicleModelData
{
    /// <summary>
    /// One vehicle model of the ADAS list: where its sensor unit is placed, in millimetres.
    /// </summary>
    public class VehicleModelDataEntry
    {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlElement]
        public VehicleType Type { get; set; }
        [XmlElement]
        public DistanceReferenceType DistanceReferenceType { get; set; }
        [XmlElement]
        public int DistanceMm { get; set; }
        [XmlElement]
        public int DistanceToleranceMm { get; set; }
        [XmlElement]
        public int HeightMm { get; set; }

        public override string ToString() => Name;
    }
}
