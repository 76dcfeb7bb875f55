/*
 * Tag and value string pair for calibration data that converts itself to and from JSON with
 * DataContractJsonSerializer. SerializeToJson writes the instance into a memory stream and decodes
 * the bytes as UTF-8. DeserializeFromJson does the reverse: it encodes the text as UTF-8 and reads
 * a CalibrationValue back. Only the two DataMember properties, Tag and Value, appear in the JSON.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.Calibration
{
    /// <summary>
    /// These known-type entries let a serializer that meets a CalibrationValue, or an array of
    /// them, behind an interface-typed member resolve the concrete type.
    /// </summary>
    [System.Runtime.Serialization.KnownType(typeof(CalibrationValue[]))]
    [System.Runtime.Serialization.KnownType(typeof(CalibrationValue))]
    [System.Runtime.Serialization.DataContract]
    public class CalibrationValue : ICalibrationValue
    {
        [System.Runtime.Serialization.DataMember]
        public string Tag { get; private set; }

        [System.Runtime.Serialization.DataMember]
        public string Value { get; private set; }

        public CalibrationValue(string tag, string value)
        {
            Tag = tag;
            Value = value;
        }

        public string SerializeToJson()
        {
            var streamCalibramtionValues = new MemoryStream();
            var serializerCalibrationValues = new DataContractJsonSerializer(typeof(CalibrationValue));
            serializerCalibrationValues.WriteObject(streamCalibramtionValues, this);
            // ToArray copies the written bytes before the stream is closed, so the UTF-8 decoding
            // below works on a buffer that stays valid.
            var calibrationValuesData = streamCalibramtionValues.ToArray();
            streamCalibramtionValues.Close();
            streamCalibramtionValues.Dispose();
            return Encoding.UTF8.GetString(calibrationValuesData, 0, calibrationValuesData.Length);
        }

        public static ICalibrationValue DeserializeFromJson(string json)
        {
            var l_oMemoryStreamLog = new MemoryStream(Encoding.UTF8.GetBytes(json));
            var l_oJsonSerializerLog = new DataContractJsonSerializer(typeof(CalibrationValue));
            var l_CalibrationValueLog = l_oJsonSerializerLog.ReadObject(l_oMemoryStreamLog) as CalibrationValue;
            l_oMemoryStreamLog.Close();
            l_oMemoryStreamLog.Dispose();
            return l_CalibrationValueLog;
        }
    }
}
