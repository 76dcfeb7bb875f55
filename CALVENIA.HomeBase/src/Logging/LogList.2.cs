/*
 * The root object that XmlSerializer reads and writes: a History element in its own XML namespace,
 * holding every entry inside a Logs array.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CALVENIA.HomeBase.Logging
{
    [XmlRoot("History", Namespace = "http://www.calvenia.example", IsNullable = false)]
    public class LogList
    {
        [XmlArray("Logs")]
        public List<LogModel> Logs = new List<LogModel>();
    }
}
