/*
 * Wraps a list of Calibration entries as the XML root "calibrationdata", each serialized as a
 * repeated "Calibration" element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using CALVENIA.CamAligner.CalibrationData;

namespace CALVENIA.CamAligner.CalibrationData
{
	[XmlRoot("calibrationdata")]
	public class CalibrationData
	{
		public CalibrationData()
		{
			Items = new List<Calibration>();
		}

		public CalibrationData(List<Calibration> items)
		{
			Items = items;
		}

		[XmlElement("Calibration")]
		public List<Calibration> Items { get; set; }
	}
}
