/*
 * Keeps one shared PersistantData instance in a static field and mirrors it to an XML file given
 * by a relative path, so the file resolves against the process's current directory. Load reads the
 * file, or writes the current data when the file is missing or unreadable; Save rewrites the whole
 * file. Failures go to the optional static Logger and are not thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using NORVEDEX.Logging.Core;

namespace CallaRio.CameraController.Adapter.Modules.RadioUtility
{
    [XmlRootAttribute("BLEPersistantData")]
    public class PersistantData
    {
        /// <summary>
        /// These defaults are what a first Save writes when no file exists yet.
        /// </summary>
        public int Channel { get; set; } = 12;
        public List<ulong> Adresses { get; set; } = new List<ulong>();
    }

    internal class Persistance
    {
        private static readonly string PersistantStoragePath = "BLEPersistantData.xml";
        internal static PersistantData Data = new PersistantData();
        public static ILogger Logger { private get; set; }
        internal static void Save()
        {
            try
            {
                XmlSerializer stream = new XmlSerializer(typeof(PersistantData));
                // FileMode.Create truncates any existing file, so each Save replaces the whole
                // content.
                using (FileStream fs = new FileStream(PersistantStoragePath, FileMode.Create))
                {
                    stream.Serialize(fs, Data);
                }
            }
            catch (Exception x)
            {
                Logger?.Critical("Unable to write to " + PersistantStoragePath, x);
            }
        }
        internal static void Load()
        {
            if (!File.Exists(PersistantStoragePath))
            {
                Save();
                return;
            }
            try
            {
                XmlSerializer stream = new XmlSerializer(typeof(PersistantData));
                // If deserialization throws, Data is not reassigned and keeps its previous value,
                // which the catch block then writes over the file.
                using (FileStream fs = new FileStream(PersistantStoragePath, FileMode.OpenOrCreate))
                {
                    Data = stream.Deserialize(fs) as PersistantData;
                }
            }
            catch (Exception x)
            {
                Logger?.Error(PersistantStoragePath + " Seems to be corrupt, trying to recover by overwriting with default", x);
                Save();
            }
        }
    }
}
