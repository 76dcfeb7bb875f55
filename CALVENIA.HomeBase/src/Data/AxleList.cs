/*
 * Wraps a list of AxleType entries for XML serialization under an AxleList root; the constructor
 * starts it empty, not null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CALVENIA.HomeBase.Data
{
    [Serializable()]
    [XmlRoot("AxleList")]
    public class AxleList
    {

        public AxleList()
        {
            ListAxleType = new List<AxleType>();
        }

        [XmlElement("ListAxleType")]
        public System.Collections.Generic.List<AxleType> ListAxleType { get; set; }

    }
}
