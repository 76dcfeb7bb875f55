/*
 * Holds a tire manufacturer's name, serialized as an XML element.
 */
using System.Xml.Serialization;
using System.Xml;

namespace CALVENIA.TireManagment.DataSource
{
    public class TireManufacturer
    {

        [XmlElement]
        public string Name { get; set; }
    }
}
