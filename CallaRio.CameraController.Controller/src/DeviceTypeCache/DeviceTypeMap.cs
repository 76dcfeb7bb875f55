using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using NORVEDEX.Logging.Core;
using CallaRio.CameraController.Controller.Enums;

namespace CallaRio.CameraController.Controller.DeviceTypeCache
{
    /// <summary>
    /// Maps a device type to the id of a camera, CTR or breakout
    /// </summary>
    public class DeviceTypeMap
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor.
        /// </summary>
        public DeviceTypeMap()
        {
            
        }

        /// <summary>
        /// The device type, camera, CTR or breakout
        /// </summary>
        [XmlElement("DeviceType")]
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// The id of the device
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }
    }

    /// <summary>
    /// Controls the reading/writing of a xml file offering persistence of <see cref="DeviceTypeMap"/>.
    /// </summary>
    public class DeviceTypeMapFileControl
    {
        /// <summary>
        /// Relative names, so both files resolve against the current working directory.
        /// </summary>
        private const string XmlFileName = "CameraController.DeviceTypeMaps.xml";
        /// <summary>
        /// The new content is written here first and then moved over the real file.
        /// </summary>
        private const string TempFileName = "~CameraController.DeviceTypeMaps.xml";

        /// <summary>
        /// Saves a list of DeviceTypeMaps, overrides if a type already exists for a device
        /// </summary>
        internal static bool ReplaceDeviceTypeMaps(IEnumerable<DeviceTypeMap> newMaps, ILogger log = null)
        {
            var savedData = new DeviceTypeMapList();

            // Within the given maps, a later entry with an already seen Id replaces the earlier
            // one, so each Id is saved once.
            foreach (var newMap in newMaps)
            {
                var correspondingType = savedData.Items.FirstOrDefault(x => x.Id == newMap.Id);
                if (correspondingType != null)
                {
                    savedData.Items.Remove(correspondingType);
                }

                savedData.Items.Add(newMap);
            }

            return Save(savedData, log);
        }

        /// <summary>
        /// Gets the cached <see cref="DeviceTypeMap"/>
        /// </summary>
        internal static ReadOnlyCollection<DeviceTypeMap> GetSavedMaps(ILogger log = null)
        {
            // Never throws for a missing or unreadable file, and may create the file.
            return Load(log).Items.AsReadOnly();
        }

        private static DeviceTypeMapList Load(ILogger log)
        {
            DeviceTypeMapList data;
            if (File.Exists(XmlFileName))
            {
                try
                {
                    data = Deserialize();
                }
                catch (Exception)
                {
                    log?.Warning("Failed loading saved devices");
                    data = new DeviceTypeMapList();
                }
            }
            else
            {
                // A missing file is created empty so later loads find it; a failed save still
                // returns the empty list.
                var defaultEmpty = new DeviceTypeMapList();
                Save(defaultEmpty, log);
                return defaultEmpty;
            }

            return data;
        }

        private static bool Save(DeviceTypeMapList data, ILogger log)
        {
            try
            {
                // A failing serialization stops before the real file is touched, leaving the old
                // content intact.
                Serialize(TempFileName, data);

                // File.Delete does not throw when the file is absent, so the first save works.
                File.Delete(XmlFileName);
                File.Move(TempFileName, XmlFileName);
            }
            catch (Exception)
            {
                log?.Warning("Failed saving devices");
                // Any failure is reported as false instead of an exception.
                return false;
            }

            return true;
        }

        private static void Serialize(string fileName, DeviceTypeMapList data)
        {
            // The new wrapper shares the same list; no items are copied.
            var toSerialize = new DeviceTypeMapList { Items = data.Items };

            // Make sure file is deleted so nothing is misinterpreted on deserialization
            File.Delete(fileName);

            var writerSettings = new XmlWriterSettings { Indent = true };
            using (var writer = XmlWriter.Create(fileName, writerSettings))
            {
                var serializer = new XmlSerializer(typeof(DeviceTypeMapList));
                serializer.Serialize(writer, toSerialize);
            }
        }

        private static DeviceTypeMapList Deserialize()
        {
            using (var reader = new StreamReader(XmlFileName))
            {
                var deserializer = new XmlSerializer(typeof(DeviceTypeMapList));
                return (DeviceTypeMapList)deserializer.Deserialize(reader);
            }
        }
    }

    /// <summary>
    /// A <see cref="DeviceTypeMap"/> wrapper that can be serialized.
    /// </summary>
    [XmlRoot("devicetypecache")]
    public class DeviceTypeMapList
    {
        public DeviceTypeMapList()
        {
            Items = new List<DeviceTypeMap>();
        }

        /// <summary>
        /// The list is used as given, not copied, and may be null.
        /// </summary>
        public DeviceTypeMapList(List<DeviceTypeMap> items)
        {
            Items = items;
        }

        /// <summary>
        /// Each item is written as a repeated DeviceTypeCache element directly under the root,
        /// without a wrapping element.
        /// </summary>
        [XmlElement("DeviceTypeCache")]
        public List<DeviceTypeMap> Items { get; set; }
    }
}
