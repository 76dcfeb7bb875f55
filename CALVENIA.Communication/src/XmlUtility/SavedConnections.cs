/*
 * XML root wrapper whose DeviceItems list is written as a Devices element; BluetoothClass saves
 * and loads its device list through it.
 */
using CALVENIA.Communication.WpfUtility;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CALVENIA.Communication.XmlUtility
{
    [XmlRoot("Connection", Namespace = "http://www.devicevendor.example", IsNullable = false)]
    public class SavedConnections<T> where T : WpfCommunicationDevice
    {
        [XmlArray("Devices")]
        public List<T> DeviceItems = new List<T>();
    }
}
