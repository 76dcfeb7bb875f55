/*
 * Root object that XmlSerializer writes as a History element in the given namespace, with every
 * entry inside a Logs array.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CALVENIA.HomeBase.Logging
{
	[XmlRoot("History", Namespace = "http://www.calvenia.se", IsNullable = false)]
	public class LogList
	{
		[XmlArray("Logs")]
		public List<LogModel> Logs = new List<LogModel>();
	}
}
