/*
 * Loads the tire manufacturer list from an XML file embedded in this assembly. The root element
 * TireManufacturerData maps to TireManufacturerDataList, and each TireManufacturer element becomes
 * one list entry.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using CALVENIA.TireManagment.DataSource;

namespace CALVENIA.TireManagment.Datasource
{
	public class TireManufacturerDataHandler
	{

		public static TireManufacturerDataList Load()
		{
			const string xmlSource = "TireManufacturers.xml";

			TireManufacturerDataList tireManufacturerData = new TireManufacturerDataList();
			XmlSerializer serializer = new XmlSerializer(typeof(TireManufacturerDataList));
			try
			{

				// The resource name must match the embedded name exactly. A missing resource gives
				// a null stream, and the StreamReader constructor then throws.
				using (StreamReader sr = new StreamReader(Assembly.GetAssembly(typeof(TireManufacturerDataHandler)).GetManifestResourceStream(string.Format("CALVENIA.TireManagment.Datasource.{0}", xmlSource))))
				{
					tireManufacturerData = (TireManufacturerDataList)serializer.Deserialize(sr);
				}
				return tireManufacturerData;
			}
			catch (Exception)
			{
				// Any read or deserialization failure returns null, so callers must check for it.
				return null;
			}
		}
	}

	[XmlRoot("TireManufacturerData")]
	public class TireManufacturerDataList
	{
		[XmlElement("TireManufacturer")]
		public List<TireManufacturer> TireManufacturers { get; set; }
	}
}
